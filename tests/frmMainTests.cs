/*
 * Exercises frmMain by clicking its controls and then checking the dialogs and script files that
 * result. The constructor shows the form, fetches its private worker by reflection and starts a
 * polling timer that passes each new dialog to answer. A test swaps answer before it clicks.
 * WaitForScripts lets the worker finish reporting, and Dispose waits for it, stops the timer,
 * closes the form and deletes the temporary tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReshackerScriptCreator.Tests
{
	/// <summary>
	/// Drives frmMain as a user would. Every dialog a job opens is modal; a timer hands the
	/// newest one to <see cref="answer"/> (which closes it by default), and closes it itself
	/// if it is still open at the next tick, so that no test can hang.
	/// </summary>
	public class frmMainTests: IDisposable
	{
		private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly List<Form> dialogs = new List<Form>();
		private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer();
		private readonly frmMain form;
		private readonly BackgroundWorker worker;
		private Action<Form> answer = dialog => dialog.Close();

		public frmMainTests()
		{
			// This is set before the form and worker exist so that the worker's completion is
			// posted back to this thread and runs inside DoEvents, not on a pool thread.
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			form = new frmMain();
			// The field is looked up by its name as a string, so if scriptWorker is renamed,
			// GetField returns null and this line throws.
			worker = (BackgroundWorker)typeof(frmMain).GetField("scriptWorker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
			form.Show();
			closer.Interval = 100;
			closer.Tick += delegate
			{
				// Only the last open form is checked, on the basis that the newest modal dialog
				// sits on top.
				Form top = Application.OpenForms[Application.OpenForms.Count - 1];
				if ( top == form || !top.Visible )
				{
					return;
				}
				// The dialog was already seen on an earlier tick and answer did not close it, so
				// closing it here releases ShowDialog.
				if ( dialogs.Contains(top) )
				{
					top.Close();
				}
				else
				{
					dialogs.Add(top);
					answer(top);
				}
			};
			closer.Start();
		}

		/// <summary>
		/// Pumps messages until frmMain's script worker has finished and reported (30 s at most).
		/// </summary>
		private void WaitForScripts()
		{
			Stopwatch watch = Stopwatch.StartNew();
			while ( worker.IsBusy && watch.Elapsed.TotalSeconds < 30 )
			{
				// IsBusy only turns false once the posted completion has run, so without pumping
				// messages this loop would spin until the 30 second limit.
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		public void Dispose()
		{
			// Waiting first stops the worker from writing into root while it is being deleted.
			WaitForScripts();
			closer.Stop();
			form.Close();
			if ( Directory.Exists(root) )
			{
				Directory.Delete(root, true);
			}
		}

		private List<string> Captions()
		{
			return dialogs.ConvertAll(dialog => dialog.Text);
		}

		private T Find<T>(Control parent, string name) where T: Control
		{
			// The search covers nested controls too; a name that matches nothing throws
			// IndexOutOfRangeException.
			return (T)parent.Controls.Find(name, true)[0];
		}

		private void FillBoxes(string dir)
		{
			Find<TextBox>(form, "txtDir").Text = dir;
			Find<TextBox>(form, "txtExe").Text = @"C:\in";
			Find<TextBox>(form, "txtSaveAs").Text = @"C:\out";
			Find<TextBox>(form, "txtLog").Text = @"C:\log";
			Find<TextBox>(form, "txtResourceAddress").Text = @"C:\res";
		}

		private string MakeFile(params string[] parts)
		{
			string path = Path.Combine(root, Path.Combine(parts));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, "");
			return path;
		}

		[Fact]
		public void BrowsePutsTheChosenFolderIntoTheBox()
		{
			answer = dialog =>
			{
				foreach ( Control control in dialog.Controls )
				{
					TreeView tree = control as TreeView;
					if ( tree != null )
					{
						// Mono's folder tree: Desktop, then Personal (the home folder) below it.
						tree.SelectedNode = tree.Nodes[0].Nodes[0];
					}
				}
				((IButtonControl)dialog.AcceptButton).PerformClick();
			};

			Find<Button>(form, "btnBrowse").PerformClick();

			Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Find<TextBox>(form, "txtDir").Text);
		}

		[Fact]
		public void CreateWritesOneScriptPerFolderAndReplacesAnEarlierOne()
		{
			// set1 should get one script for its own three files, and the nested folder more
			// should get a separate script.
			MakeFile("app.exe", "set1", "101.avi");
			MakeFile("app.exe", "set1", "5.bmp");
			MakeFile("app.exe", "set1", "3.ico");
			MakeFile("app.exe", "set1", "more", "9.ico");
			// The stale set1.txt checks that the run overwrites the old script and does not list
			// that script among its commands.
			File.WriteAllText(MakeFile("app.exe", "set1", "set1.txt"), "left by an earlier run\r\n");
			FillBoxes(root);

			Find<Button>(form, "btnCreate").PerformClick();
			WaitForScripts();

			Assert.Equal(new[] { "Complete" }, Captions());
			// The header names the folder that holds the script's folder, so app.exe here and set1
			// for more. Each extension maps to a resource type, and the file name gives the
			// number.
			Assert.Equal(new[] {
				"[FILENAMES]",
				@"Exe = C:\in\app.exe",
				@"SaveAs =C:\out\app.exe",
				@"Log =C:\log\app.exe.log",
				"",
				"[COMMANDS]",
				@"-modify ""C:\res\app.exe\101.avi"", AVI, 101,",
				@"-modify ""C:\res\app.exe\5.bmp"", BITMAP, 5,",
				@"-modify ""C:\res\app.exe\3.ico"", ICONGROUP, 3,",
			}, File.ReadAllLines(Path.Combine(root, "app.exe", "set1", "set1.txt")));
			// Only 9.ico appears here, because a script lists only the files directly inside its
			// own folder.
			Assert.Equal(new[] {
				"[FILENAMES]",
				@"Exe = C:\in\set1",
				@"SaveAs =C:\out\set1",
				@"Log =C:\log\set1.log",
				"",
				"[COMMANDS]",
				@"-modify ""C:\res\set1\9.ico"", ICONGROUP, 9,",
			}, File.ReadAllLines(Path.Combine(root, "app.exe", "set1", "more", "more.txt")));
		}

		[Fact]
		public void CreateWritesTheBoxesAsClickedAndASecondClickWhileBusyIsIgnored()
		{
			MakeFile("app.exe", "set1", "101.avi");
			FillBoxes(root);
			// Holds the worker until the test lets it go, ahead of frmMain's own DoWork handler.
			ManualResetEvent gate = new ManualResetEvent(false);
			// frmMain's handler is rebuilt from its method name. Delegates with the same target
			// and method compare equal, so it can be removed and re-added behind the gate.
			DoWorkEventHandler work = (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), form, "scriptWorkerDoWork");
			worker.DoWork -= work;
			worker.DoWork += delegate { gate.WaitOne(); };
			worker.DoWork += work;

			Find<Button>(form, "btnCreate").PerformClick();
			Find<TextBox>(form, "txtExe").Text = @"C:\changed";
			Find<Button>(form, "btnCreate").PerformClick();
			gate.Set();
			WaitForScripts();

			Assert.Equal(new[] { "Complete" }, Captions());
			// The Exe line still holds the first value, so the boxes were read at the first click.
			Assert.Equal(@"Exe = C:\in\app.exe", File.ReadAllLines(Path.Combine(root, "app.exe", "set1", "set1.txt"))[1]);
		}

		[Fact]
		public void CreateWithAnEmptyBoxWarnsAndWritesNoScript()
		{
			MakeFile("app.exe", "set1", "101.avi");
			FillBoxes(root);
			Find<TextBox>(form, "txtLog").Text = "";

			Find<Button>(form, "btnCreate").PerformClick();

			Assert.Equal(new[] { "Missing information" }, Captions());
			Assert.Empty(Directory.GetFiles(root, "*.txt", SearchOption.AllDirectories));
		}

		[Fact]
		public void AboutOpensAndItsOkButtonAnswersOk()
		{
			answer = dialog => Find<Button>(dialog, "btnOK").PerformClick();

			Find<Button>(form, "btnAbout").PerformClick();

			Assert.IsType<frmAbout>(Assert.Single(dialogs));
			Assert.Equal(DialogResult.OK, dialogs[0].DialogResult);
		}

		[Fact]
		public void EachStepPictureShowsItsOwnExample()
		{
			ResourceManager art = new ResourceManager("ReshackerScriptCreator.Properties.Resources", typeof(frmMain).Assembly);
			List<Size> shown = new List<Size>();
			answer = dialog =>
			{
				shown.Add(Find<PictureBox>(dialog, "picExample").Image.Size);
				dialog.Close();
			};

			foreach ( string step in new[] { "picStep1Click", "picStep2Click" } )
			{
				// The click handlers are private, so they are invoked by name, with the form
				// passed as the sender.
				typeof(frmMain).GetMethod(step, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
			}

			Assert.IsType<frmEx1>(dialogs[0]);
			Assert.IsType<frmEx2>(dialogs[1]);
			for ( int step = 0; step < 2; step++ )
			{
				// The two placeholder images differ in size.
				Assert.Equal(((Bitmap)art.GetObject("example" + (step + 1))).Size, shown[step]);
			}
		}
	}
}
