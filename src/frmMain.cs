/*
 * Turns a folder tree of resource files into editing scripts. Create copies the five text boxes
 * into fields and starts a background worker. The worker walks the chosen folder's subfolders and
 * writes one .txt script into each nested folder: a [FILENAMES] section built from the entered
 * paths, then one -modify command for each .avi, .bmp and .ico file in that folder. The step
 * images and About button open other forms modally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using ReshackerScriptCreator.Properties;

namespace ReshackerScriptCreator
{
	public class frmMain: System.Windows.Forms.Form
	{
		#region "VARIABLES"
			private System.Windows.Forms.PictureBox picHeader;
			private System.Windows.Forms.GroupBox gbxDir;
			private System.Windows.Forms.Button btnCreate;
			private System.Windows.Forms.TextBox txtDir;
			private System.Windows.Forms.Button btnBrowse;
			private System.Windows.Forms.GroupBox gbxFileNames;
			private System.Windows.Forms.TextBox txtExe;
			private System.Windows.Forms.Label lblExe;
			private System.Windows.Forms.TextBox txtLog;
			private System.Windows.Forms.Label lblLog;
			private System.Windows.Forms.TextBox txtSaveAs;
			private System.Windows.Forms.Label lblSaveAs;
			private System.Windows.Forms.PictureBox picStep1;
			private System.Windows.Forms.PictureBox picStep2;
			private System.Windows.Forms.PictureBox picStep3;
			private System.ComponentModel.BackgroundWorker scriptWorker;
			private System.Windows.Forms.Button btnAbout;
			private System.Windows.Forms.GroupBox gbxCommands;
			private System.Windows.Forms.TextBox txtResourceAddress;
			private System.Windows.Forms.ToolTip toolTip;
			private System.Windows.Forms.Label lblResourceAddress;
			private System.Windows.Forms.ProgressBar progressBar;
			/// <summary>
			/// Name of the folder whose subfolders WriteScript is scripting; it is reassigned on
			/// every loop pass and used in the Exe, SaveAs and Log lines.
			/// </summary>
			private string fileName;
			// The boxes as they were when Create was clicked; the script worker reads these, not the boxes.
			private string dirText;
			private string exeText;
			private string saveAsText;
			private string logText;
			private string resourceAddressText;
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
			private void InitializeComponent()
			{
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
				this.gbxDir = new System.Windows.Forms.GroupBox();
				this.btnBrowse = new System.Windows.Forms.Button();
				this.txtDir = new System.Windows.Forms.TextBox();
				this.btnCreate = new System.Windows.Forms.Button();
				this.gbxFileNames = new System.Windows.Forms.GroupBox();
				this.txtLog = new System.Windows.Forms.TextBox();
				this.lblLog = new System.Windows.Forms.Label();
				this.txtSaveAs = new System.Windows.Forms.TextBox();
				this.lblSaveAs = new System.Windows.Forms.Label();
				this.txtExe = new System.Windows.Forms.TextBox();
				this.lblExe = new System.Windows.Forms.Label();
				this.scriptWorker = new System.ComponentModel.BackgroundWorker();
				this.btnAbout = new System.Windows.Forms.Button();
				this.gbxCommands = new System.Windows.Forms.GroupBox();
				this.lblResourceAddress = new System.Windows.Forms.Label();
				this.txtResourceAddress = new System.Windows.Forms.TextBox();
				this.toolTip = new System.Windows.Forms.ToolTip(this.components);
				this.progressBar = new System.Windows.Forms.ProgressBar();
				this.picStep3 = new System.Windows.Forms.PictureBox();
				this.picStep2 = new System.Windows.Forms.PictureBox();
				this.picStep1 = new System.Windows.Forms.PictureBox();
				this.picHeader = new System.Windows.Forms.PictureBox();
				this.gbxDir.SuspendLayout();
				this.gbxFileNames.SuspendLayout();
				this.gbxCommands.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.picStep3)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.picStep2)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.picStep1)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
				this.SuspendLayout();
				// 
				// gbxDir
				// 
				this.gbxDir.Controls.Add(this.btnBrowse);
				this.gbxDir.Controls.Add(this.txtDir);
				this.gbxDir.Location = new System.Drawing.Point(12, 104);
				this.gbxDir.Name = "gbxDir";
				this.gbxDir.Size = new System.Drawing.Size(318, 52);
				this.gbxDir.TabIndex = 0;
				this.gbxDir.TabStop = false;
				this.gbxDir.Text = "Resource Folder";
				// 
				// btnBrowse
				// 
				this.btnBrowse.Location = new System.Drawing.Point(285, 17);
				this.btnBrowse.Name = "btnBrowse";
				this.btnBrowse.Size = new System.Drawing.Size(27, 23);
				this.btnBrowse.TabIndex = 0;
				this.btnBrowse.Text = "...";
				this.btnBrowse.UseVisualStyleBackColor = true;
				this.btnBrowse.Click += new System.EventHandler(this.btnBrowseClick);
				// 
				// txtDir
				// 
				this.txtDir.Location = new System.Drawing.Point(6, 19);
				this.txtDir.Name = "txtDir";
				this.txtDir.Size = new System.Drawing.Size(273, 21);
				this.txtDir.TabIndex = 1;
				this.toolTip.SetToolTip(this.txtDir, "Choose the folder where your resources are stored.");
				// 
				// btnCreate
				// 
				this.btnCreate.Location = new System.Drawing.Point(255, 407);
				this.btnCreate.Name = "btnCreate";
				this.btnCreate.Size = new System.Drawing.Size(75, 23);
				this.btnCreate.TabIndex = 3;
				this.btnCreate.Text = "Create";
				this.btnCreate.UseVisualStyleBackColor = true;
				this.btnCreate.Click += new System.EventHandler(this.btnCreateClick);
				// 
				// gbxFileNames
				// 
				this.gbxFileNames.Controls.Add(this.txtLog);
				this.gbxFileNames.Controls.Add(this.lblLog);
				this.gbxFileNames.Controls.Add(this.txtSaveAs);
				this.gbxFileNames.Controls.Add(this.lblSaveAs);
				this.gbxFileNames.Controls.Add(this.txtExe);
				this.gbxFileNames.Controls.Add(this.lblExe);
				this.gbxFileNames.Location = new System.Drawing.Point(12, 200);
				this.gbxFileNames.Name = "gbxFileNames";
				this.gbxFileNames.Size = new System.Drawing.Size(318, 107);
				this.gbxFileNames.TabIndex = 1;
				this.gbxFileNames.TabStop = false;
				this.gbxFileNames.Text = "[FILENAMES]";
				// 
				// txtLog
				// 
				this.txtLog.Location = new System.Drawing.Point(66, 74);
				this.txtLog.Name = "txtLog";
				this.txtLog.Size = new System.Drawing.Size(246, 21);
				this.txtLog.TabIndex = 5;
				this.toolTip.SetToolTip(this.txtLog, "Refers to the log file location where the process information will be stored.");
				// 
				// lblLog
				// 
				this.lblLog.AutoSize = true;
				this.lblLog.Location = new System.Drawing.Point(6, 77);
				this.lblLog.Name = "lblLog";
				this.lblLog.Size = new System.Drawing.Size(35, 13);
				this.lblLog.TabIndex = 4;
				this.lblLog.Text = "Log =";
				// 
				// txtSaveAs
				// 
				this.txtSaveAs.Location = new System.Drawing.Point(66, 47);
				this.txtSaveAs.Name = "txtSaveAs";
				this.txtSaveAs.Size = new System.Drawing.Size(246, 21);
				this.txtSaveAs.TabIndex = 3;
				this.toolTip.SetToolTip(this.txtSaveAs, "Refers to the saved file location");
				// 
				// lblSaveAs
				// 
				this.lblSaveAs.AutoSize = true;
				this.lblSaveAs.Location = new System.Drawing.Point(6, 50);
				this.lblSaveAs.Name = "lblSaveAs";
				this.lblSaveAs.Size = new System.Drawing.Size(54, 13);
				this.lblSaveAs.TabIndex = 2;
				this.lblSaveAs.Text = "SaveAs =";
				// 
				// txtExe
				// 
				this.txtExe.Location = new System.Drawing.Point(66, 20);
				this.txtExe.Name = "txtExe";
				this.txtExe.Size = new System.Drawing.Size(246, 21);
				this.txtExe.TabIndex = 1;
				this.toolTip.SetToolTip(this.txtExe, "Refers to the original file location");
				// 
				// lblExe
				// 
				this.lblExe.AutoSize = true;
				this.lblExe.Location = new System.Drawing.Point(6, 23);
				this.lblExe.Name = "lblExe";
				this.lblExe.Size = new System.Drawing.Size(36, 13);
				this.lblExe.TabIndex = 0;
				this.lblExe.Text = "Exe =";
				// 
				// scriptWorker
				// 
				this.scriptWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.scriptWorkerDoWork);
				this.scriptWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.scriptWorkerRunWorkerCompleted);
				// 
				// btnAbout
				// 
				this.btnAbout.Location = new System.Drawing.Point(12, 410);
				this.btnAbout.Name = "btnAbout";
				this.btnAbout.Size = new System.Drawing.Size(75, 23);
				this.btnAbout.TabIndex = 4;
				this.btnAbout.Text = "About...";
				this.btnAbout.UseVisualStyleBackColor = true;
				this.btnAbout.Click += new System.EventHandler(this.btnAboutClick);
				// 
				// gbxCommands
				// 
				this.gbxCommands.Controls.Add(this.lblResourceAddress);
				this.gbxCommands.Controls.Add(this.txtResourceAddress);
				this.gbxCommands.Location = new System.Drawing.Point(12, 313);
				this.gbxCommands.Name = "gbxCommands";
				this.gbxCommands.Size = new System.Drawing.Size(318, 52);
				this.gbxCommands.TabIndex = 2;
				this.gbxCommands.TabStop = false;
				this.gbxCommands.Text = "[COMMANDS]";
				// 
				// lblResourceAddress
				// 
				this.lblResourceAddress.AutoSize = true;
				this.lblResourceAddress.Location = new System.Drawing.Point(7, 22);
				this.lblResourceAddress.Name = "lblResourceAddress";
				this.lblResourceAddress.Size = new System.Drawing.Size(94, 13);
				this.lblResourceAddress.TabIndex = 1;
				this.lblResourceAddress.Text = "Resource Address";
				// 
				// txtResourceAddress
				// 
				this.txtResourceAddress.Location = new System.Drawing.Point(107, 19);
				this.txtResourceAddress.Name = "txtResourceAddress";
				this.txtResourceAddress.Size = new System.Drawing.Size(205, 21);
				this.txtResourceAddress.TabIndex = 0;
				this.toolTip.SetToolTip(this.txtResourceAddress, "\"Resource Address\" refers to the resource location.");
				// 
				// toolTip
				// 
				this.toolTip.AutoPopDelay = 10000;
				this.toolTip.InitialDelay = 100;
				this.toolTip.ReshowDelay = 100;
				this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
				this.toolTip.ToolTipTitle = "Reshacker Script Creator Usage";
				// 
				// progressBar
				// 
				this.progressBar.Location = new System.Drawing.Point(93, 409);
				this.progressBar.Name = "progressBar";
				this.progressBar.Size = new System.Drawing.Size(156, 23);
				this.progressBar.TabIndex = 8;
				// 
				// picStep3
				// 
				this.picStep3.Cursor = System.Windows.Forms.Cursors.Arrow;
				this.picStep3.Image = Resources.step3;
				this.picStep3.Location = new System.Drawing.Point(155, 371);
				this.picStep3.Name = "picStep3";
				this.picStep3.Size = new System.Drawing.Size(32, 32);
				this.picStep3.TabIndex = 7;
				this.picStep3.TabStop = false;
				this.toolTip.SetToolTip(this.picStep3, "Click \"Create\" to start the process. You will be notified after its completion.");
				// 
				// picStep2
				// 
				this.picStep2.Cursor = System.Windows.Forms.Cursors.Hand;
				this.picStep2.Image = Resources.step2;
				this.picStep2.Location = new System.Drawing.Point(155, 162);
				this.picStep2.Name = "picStep2";
				this.picStep2.Size = new System.Drawing.Size(32, 32);
				this.picStep2.TabIndex = 6;
				this.picStep2.TabStop = false;
				this.toolTip.SetToolTip(this.picStep2, resources.GetString("picStep2.ToolTip"));
				this.picStep2.Click += new System.EventHandler(this.picStep2Click);
				// 
				// picStep1
				// 
				this.picStep1.Cursor = System.Windows.Forms.Cursors.Hand;
				this.picStep1.Image = Resources.step1;
				this.picStep1.Location = new System.Drawing.Point(155, 66);
				this.picStep1.Name = "picStep1";
				this.picStep1.Size = new System.Drawing.Size(32, 32);
				this.picStep1.TabIndex = 5;
				this.picStep1.TabStop = false;
				this.toolTip.SetToolTip(this.picStep1, resources.GetString("picStep1.ToolTip"));
				this.picStep1.Click += new System.EventHandler(this.picStep1Click);
				// 
				// picHeader
				// 
				this.picHeader.Image = Resources.Header;
				this.picHeader.Location = new System.Drawing.Point(0, 0);
				this.picHeader.Name = "picHeader";
				this.picHeader.Size = new System.Drawing.Size(342, 60);
				this.picHeader.TabIndex = 0;
				this.picHeader.TabStop = false;
				// 
				// frmMain
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(342, 444);
				this.Controls.Add(this.progressBar);
				this.Controls.Add(this.gbxCommands);
				this.Controls.Add(this.btnAbout);
				this.Controls.Add(this.picStep3);
				this.Controls.Add(this.picStep2);
				this.Controls.Add(this.picStep1);
				this.Controls.Add(this.gbxFileNames);
				this.Controls.Add(this.btnCreate);
				this.Controls.Add(this.gbxDir);
				this.Controls.Add(this.picHeader);
				this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
				this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MaximizeBox = false;
				this.Name = "frmMain";
				this.Text = "Reshacker Script Creator [ALPHA]";
				this.gbxDir.ResumeLayout(false);
				this.gbxDir.PerformLayout();
				this.gbxFileNames.ResumeLayout(false);
				this.gbxFileNames.PerformLayout();
				this.gbxCommands.ResumeLayout(false);
				this.gbxCommands.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.picStep3)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.picStep2)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.picStep1)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
				this.ResumeLayout(false);
			}
		#endregion
		
		#region "MAIN AND METHODS"
			public frmMain()
			{
				// Required for Windows Form Designer support
				InitializeComponent();
			}
			
			/// <summary>
			/// Checks each immediate subfolder of dirText in order. A subfolder holding any file
			/// that matches ext ends the search with true at once. A subfolder without a match is
			/// passed to WriteScript first, then the loop moves on. Returns false if no subfolder
			/// matched or an exception was shown.
			/// </summary>
			private bool findResources(string ext)
			{
				try
				{
					string strDir;
					string[] resourceDirs = System.IO.Directory.GetDirectories(dirText);
					for (int dirs = 0; dirs < resourceDirs.Length; dirs++)
					{
						strDir = resourceDirs[dirs];
						string[] resourceFiles = System.IO.Directory.GetFiles(strDir, ext);
						for (int files = 0; files < resourceFiles.Length; files++)
						{
							return true;
						} // end for
						WriteScript(strDir);
					} // end for
				}
				catch (Exception err)
				{
					MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				return false;
			} // end function
			
			/// <summary>
			/// For each subfolder rDir of sDir, writes rDir\&lt;rDir name&gt;.txt and then recurses
			/// into rDir, so every folder two or more levels below the start gets a script.
			/// Example: sDir C:\res\app.exe with subfolder ICON holding 1.ico writes ICON\ICON.txt
			/// with "Exe = &lt;exe&gt;\app.exe" and the line -modify
			/// "&lt;address&gt;\app.exe\1.ico", ICONGROUP, 1,.
			/// </summary>
			private void WriteScript(string sDir)
			{
				try
				{
					string rDir; // resource
					string resourceFile;
					FileStream FS;
					StreamWriter SW;
					
					string[] resourceDirs = System.IO.Directory.GetDirectories(sDir);
					for (int dirs = 0; dirs < resourceDirs.Length; dirs++)
					{
						rDir = resourceDirs[dirs];
						fileName = System.IO.Path.GetFileName(sDir);
						// FileMode.Create replaces any script already at this path.
						FS = new FileStream(rDir + @"\" + System.IO.Path.GetFileName(rDir) +".txt", FileMode.Create);
						// Encoding.Default writes in the system's ANSI code page.
						SW = new StreamWriter(FS, Encoding.Default);
						SW.WriteLine("[FILENAMES]");
						SW.WriteLine("Exe = " + exeText + @"\" + fileName);
						SW.WriteLine("SaveAs =" + saveAsText + @"\" + fileName);
						SW.WriteLine("Log =" + logText + @"\" + fileName + ".log");
						SW.WriteLine("");
						SW.WriteLine("[COMMANDS]");
						string[] resources = System.IO.Directory.GetFiles(rDir, "*.avi");
						for (int files = 0; files < resources.Length; files++)
						{
							resourceFile = resources[files];
							// The resource name is the file name without its extension, so 101.avi
							// becomes resource 101 of type AVI.
							SW.WriteLine(@"-modify """ + resourceAddressText + @"\" + System.IO.Path.GetFileName(sDir) + @"\" + System.IO.Path.GetFileName(resourceFile) + @""", AVI, " + System.IO.Path.GetFileNameWithoutExtension(resourceFile) + @",");
						}
						resources = System.IO.Directory.GetFiles(rDir, "*.bmp");
						for (int files = 0; files < resources.Length; files++)
						{
							resourceFile = resources[files];
							SW.WriteLine(@"-modify """ + resourceAddressText + @"\" + System.IO.Path.GetFileName(sDir) + @"\" + System.IO.Path.GetFileName(resourceFile) + @""", BITMAP, " + System.IO.Path.GetFileNameWithoutExtension(resourceFile) + @",");
						}
						resources = System.IO.Directory.GetFiles(rDir, "*.ico");
						for (int files = 0; files < resources.Length; files++)
						{
							resourceFile = resources[files];
							SW.WriteLine(@"-modify """ + resourceAddressText + @"\" + System.IO.Path.GetFileName(sDir) + @"\" + System.IO.Path.GetFileName(resourceFile) + @""", ICONGROUP, " + System.IO.Path.GetFileNameWithoutExtension(resourceFile) + @",");
						}
						SW.Close();
						// Recursion happens only after the current script is closed, so each file
						// is complete before deeper folders are handled.
						WriteScript(rDir);
					} // end for
				}
				catch (Exception err)
				{
					// The exception ends the loop at this level, so the remaining sibling folders
					// get no script, but the caller's loop continues.
					MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			} // end function
		#endregion
		
		#region "BUTTONS"
			void btnBrowseClick(object sender, System.EventArgs e)
			{
				FolderBrowserDialog FBD = new FolderBrowserDialog();
				FBD.Description = "Choose your resource folder.";
				FBD.ShowNewFolderButton = false;
				if ( FBD.ShowDialog(this) == DialogResult.OK )
				{
					txtDir.Text = FBD.SelectedPath;
				}
			}
			
			void btnCreateClick(object sender, System.EventArgs e)
			{
				// The non-short-circuit | still tests every box; one empty box is enough to show
				// the warning.
				if ( txtDir.Text.Length == 0 | txtExe.Text.Length == 0 | txtLog.Text.Length == 0 | txtSaveAs.Text.Length == 0 | txtResourceAddress.Text.Length == 0 )
				{
					MessageBox.Show(this, "Please, be sure to enter all information.", "Missing information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else if ( !scriptWorker.IsBusy )
				{
					// The worker reads these fields instead of the controls, which belong to the
					// UI thread.
					dirText = txtDir.Text;
					exeText = txtExe.Text;
					saveAsText = txtSaveAs.Text;
					logText = txtLog.Text;
					resourceAddressText = txtResourceAddress.Text;
					// A click while the worker is busy does nothing.
					scriptWorker.RunWorkerAsync();
				}
			}
			
			void scriptWorkerDoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
			{
				// || stops at the first extension that findResources reports as found, so later
				// extensions are searched only when earlier ones return false.
				if ( findResources("*.avi") || findResources("*.bmp") || findResources("*.ico") )
				{
					WriteScript(dirText);
				}
			}
			
			void scriptWorkerRunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
			{
				// Shown whenever the worker ends, even if errors were reported along the way.
				MessageBox.Show("Process complete.", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			
			void btnAboutClick(object sender, System.EventArgs e)
			{
				frmAbout winAbout = new frmAbout();
				if ( winAbout.ShowDialog(this) == DialogResult.OK )
				{
					winAbout.Close();
				}
				// A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
				// disposed here.
				winAbout.Dispose();
			}
			
			void picStep1Click(object sender, System.EventArgs e)
			{
				frmEx1 winEx1 = new frmEx1();
				winEx1.ShowDialog(this);
				winEx1.Dispose();
			}
			
			void picStep2Click(object sender, System.EventArgs e)
			{
				frmEx2 winEx2 = new frmEx2();
				winEx2.ShowDialog(this);
				winEx2.Dispose();
			}
		#endregion
	}
}
