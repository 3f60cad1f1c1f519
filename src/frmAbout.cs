/*
 * A fixed-size About dialog that shows the main icon, the program name and the assembly's version.
 * OK is both its accept button and a DialogResult.OK button, so Enter or a click ends a modal
 * showing with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReshackerScriptCreator.Properties;

namespace ReshackerScriptCreator
{
	public class frmAbout: System.Windows.Forms.Form
	{
		#region "VARIABLES"
			private System.Windows.Forms.PictureBox picIcon;
			private System.Windows.Forms.Label lblName;
			private System.Windows.Forms.Label lblVersion;
			private System.Windows.Forms.Button btnOK;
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
			/// The version text is read from the assembly's metadata at run time.
			/// </summary>
			private void InitializeComponent()
			{
				this.picIcon = new System.Windows.Forms.PictureBox();
				this.lblName = new System.Windows.Forms.Label();
				this.lblVersion = new System.Windows.Forms.Label();
				this.btnOK = new System.Windows.Forms.Button();
				((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
				this.SuspendLayout();
				// 
				// picIcon
				// 
				this.picIcon.Image = Resources.MainIco.ToBitmap();
				this.picIcon.Location = new System.Drawing.Point(12, 12);
				this.picIcon.Name = "picIcon";
				this.picIcon.Size = new System.Drawing.Size(32, 32);
				this.picIcon.TabIndex = 0;
				this.picIcon.TabStop = false;
				// 
				// lblName
				// 
				this.lblName.AutoSize = true;
				this.lblName.Location = new System.Drawing.Point(56, 12);
				this.lblName.Name = "lblName";
				this.lblName.TabIndex = 1;
				this.lblName.Text = "Reshacker Script Creator";
				// 
				// lblVersion
				// 
				this.lblVersion.AutoSize = true;
				this.lblVersion.Location = new System.Drawing.Point(56, 31);
				this.lblVersion.Name = "lblVersion";
				this.lblVersion.TabIndex = 2;
				this.lblVersion.Text = "Version " + typeof(frmAbout).Assembly.GetName().Version;
				// 
				// btnOK
				// 
				this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.btnOK.Location = new System.Drawing.Point(157, 60);
				this.btnOK.Name = "btnOK";
				this.btnOK.Size = new System.Drawing.Size(75, 23);
				this.btnOK.TabIndex = 3;
				this.btnOK.Text = "OK";
				this.btnOK.UseVisualStyleBackColor = true;
				// 
				// frmAbout
				// 
				this.AcceptButton = this.btnOK;
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(244, 95);
				this.Controls.Add(this.btnOK);
				this.Controls.Add(this.lblVersion);
				this.Controls.Add(this.lblName);
				this.Controls.Add(this.picIcon);
				this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.Icon = Resources.MainIco;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "frmAbout";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "About";
				((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
				this.ResumeLayout(false);
				this.PerformLayout();
			}
		#endregion
		
		#region "MAIN AND METHODS"
			public frmAbout()
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
		#endregion
	}
}
