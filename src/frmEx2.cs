/*
 * Shows the second step's example picture in a window without maximize or minimize buttons. The
 * window is centred on its parent and kept out of the taskbar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReshackerScriptCreator.Properties;

namespace ReshackerScriptCreator
{
	public class frmEx2: System.Windows.Forms.Form
	{
		#region "VARIABLES"
			private System.Windows.Forms.PictureBox picExample;
			private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region "DISPOSE"
			protected override void Dispose(bool disposing)
			{
				if ( disposing && components != null )
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		#endregion
		
		#region "INITIALIZE"
			/// <summary>
			/// The picture box auto-sizes to its image, and the form grows and shrinks around it,
			/// so the window's size follows the picture.
			/// </summary>
			private void InitializeComponent()
			{
				this.picExample = new System.Windows.Forms.PictureBox();
				((System.ComponentModel.ISupportInitialize)(this.picExample)).BeginInit();
				this.SuspendLayout();
				// 
				// picExample
				// 
				this.picExample.Image = Resources.example2;
				this.picExample.Location = new System.Drawing.Point(0, 0);
				this.picExample.Name = "picExample";
				this.picExample.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
				this.picExample.TabIndex = 0;
				this.picExample.TabStop = false;
				// 
				// frmEx2
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.AutoSize = true;
				this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.Controls.Add(this.picExample);
				this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.Icon = Resources.MainIco;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "frmEx2";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "Step 2 Example: File Names and Resource Address";
				((System.ComponentModel.ISupportInitialize)(this.picExample)).EndInit();
				this.ResumeLayout(false);
				this.PerformLayout();
			}
		#endregion
		
		#region "MAIN AND METHODS"
			public frmEx2()
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
		#endregion
	}
}
