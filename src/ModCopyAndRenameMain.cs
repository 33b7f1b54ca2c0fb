/*
 * Lists .mod video files from a source folder, lets the user check some of them, and copies the
 * checked files into a new output folder under names built from a pattern. The list view holds the
 * working state: LoadFileList fills it, the check links change which rows are checked, and
 * SetDestinationName recomputes each checked row's target name and the size and duration totals
 * after every change. On Make, the form values are copied into Settings, and a BackgroundWorker
 * does the copying from those settings alone. The worker and the UI thread take turns at each
 * progress report through a ManualResetEvent, so the progress window is updated before each file
 * is copied.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Management;
using System.Resources;
using System.Globalization;
using System.Collections.Generic;
using ModCopyAndRename.Properties;

namespace ModCopyAndRename
	{
	public class ModCopyAndRenameMain : System.Windows.Forms.Form
		{
		#region private fields

		/// <summary>
		/// Column comparer attached to the list view in ModCopy_Load, where its Order is set to
		/// ascending and Sort is called once.
		/// </summary>
		private ListViewColumnSorter lvwColumnSorter;
		/// <summary>
		/// Holds the persisted values. The form reads it on load and writes it back on close and
		/// before each copy run, and the worker thread reads only this object.
		/// </summary>
		private Settings settings = new Settings();
		/// <summary>
		/// True only while ModCopy_Load runs, so textBoxSourcePath_TextChanged does not reload the
		/// list when CopySettingsToForm sets the source path; Load reloads the list once itself.
		/// </summary>
		private bool initilisation = false;
		/// <summary>
		/// Created by buttonMake_Click when null, then disposed and cleared in
		/// backgroundWorker_RunWorkerCompleted, so a copy run has one window.
		/// </summary>
		private ProgressBarForm progressForm = null;
		/// <summary>
		/// Handshake between worker and UI thread: the worker resets it, reports progress and
		/// waits, and backgroundWorker_ProgressChanged sets it after handling each report.
		/// </summary>
		private System.Threading.ManualResetEvent mre = new System.Threading.ManualResetEvent(false);
		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader columnHeaderSource;
		private System.Windows.Forms.ColumnHeader columnHeaderDestination;
		private System.Windows.Forms.ColumnHeader columnHeaderCreated;
		private System.Windows.Forms.Button buttonBrowseDestination;
		private System.Windows.Forms.TextBox textBoxBaseFolder;
		private System.Windows.Forms.Button buttonMake;
		private System.Windows.Forms.Button buttonClose;
		private System.ComponentModel.BackgroundWorker backgroundWorker;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.Label labelCounterLength;
		private System.Windows.Forms.NumericUpDown numericUpDown;
		private System.Windows.Forms.Label labelHelper;
		private System.Windows.Forms.ColumnHeader columnHeaderDuration;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.LinkLabel linkLabelHomepage;
		private System.Windows.Forms.Label labelCopyright;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.TextBox textBoxSourcePath;
		private System.Windows.Forms.Button buttonBrowseSource;
		private System.Windows.Forms.Label labelPattern;
		private System.Windows.Forms.TextBox textBoxMuster;
		private System.Windows.Forms.TextBox textBoxNewName;
		private System.Windows.Forms.Label labelOutputDirectory;
		private System.Windows.Forms.Label labelDestinationFolder;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button buttonOpenDestinationFolder;
		private System.Windows.Forms.LinkLabel linkLabelRemoveFirstDay;
		private System.Windows.Forms.LinkLabel linkLabelAddNextDay;
		private System.Windows.Forms.LinkLabel linkLabelRemoveLastDay;
		private System.Windows.Forms.LinkLabel linkLabelAddPreviousDay;
		private System.Windows.Forms.Label labelFreeSpace;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelDuration;
		private System.Windows.Forms.Label labelSizeInfo;
		private System.Windows.Forms.GroupBox groupBoxInfo;
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.LinkLabel linkLabelUnselectAll;
		private System.Windows.Forms.LinkLabel linkLabelSelectAll;
		private System.Windows.Forms.LinkLabel linkLabelUnselect;
		private System.Windows.Forms.LinkLabel linkLabelSelect;
		private System.Windows.Forms.LinkLabel linkLabelRemoveThisDay;
		private System.Windows.Forms.LinkLabel linkLabelSelectThisDay;
		private System.Windows.Forms.LinkLabel linkLabelSelectInverse;
		private System.ComponentModel.IContainer components = null;
		private ColorPanel panel1Source;
		private System.Windows.Forms.CheckBox checkBoxSearchSubDirectories;
		private System.Windows.Forms.PictureBox pictureBox1;
		private ColorPanel colorPanel1;
		private ColorPanel colorPanel2;
		private ColorPanel colorPanel3;

		#endregion

		#region constructor / overwrite functions

		public ModCopyAndRenameMain()
			{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// UserPaint with AllPaintingInWmPaint and DoubleBuffer draws the gradient background
			// off screen. ResizeRedraw repaints the whole form on resize, so the diagonal gradient
			// is redrawn for the new size.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			}
		#endregion

		#region form event functions

		private void ModCopy_Load(object sender, EventArgs e)
			{
			// Set before CopySettingsToForm so that the source path change it causes is ignored by
			// textBoxSourcePath_TextChanged.
			initilisation = true;
			labelVersion.Text = string.Format(labelVersion.Text, Application.ProductVersion);
			settings.LoadSettings();
			CopySettingsToForm();
			// Fills the list before the sorter is attached. SetDestinationName below then clears
			// the destination cells and resets the totals, because LoadFileList adds every row
			// unchecked.
			LoadFileList();
			lvwColumnSorter = new ListViewColumnSorter();
			lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			listView.ListViewItemSorter = lvwColumnSorter;
			listView.Sort();
			SetDestinationName();
			// Each picture is copied into a new Bitmap whose pure blue pixels are made
			// transparent, so the icon blends with the panel behind it.
			Bitmap controlImage = new Bitmap(pictureBox1.Image);
			controlImage.MakeTransparent(Color.Blue);
			pictureBox1.Image = controlImage;
			controlImage = new Bitmap(pictureBox2.Image);
			controlImage.MakeTransparent(Color.Blue);
			pictureBox2.Image = controlImage;
			initilisation = false;
			}

		private void ModCopy_FormClosing(object sender, FormClosingEventArgs e)
			{
			// Closing is refused while a copy is running, and settings are saved only when the
			// close goes through.
			if (backgroundWorker.IsBusy == true)
				{
				e.Cancel = true;
				}
			else
				{
				CopyFormToSettings();
				settings.SaveSettings();
				}
			}

		protected override void OnPaintBackground(PaintEventArgs e)
			{
			base.OnPaintBackground(e);
			// Uses the full window Size rather than the client area, so the gradient runs from
			// light blue at the top left to white at the bottom right.
			Rectangle backgroundrect = new Rectangle(0, 0, Size.Width, Size.Height);
			using (LinearGradientBrush gradient = new LinearGradientBrush(backgroundrect, Color.LightBlue, Color.White, LinearGradientMode.ForwardDiagonal))
				e.Graphics.FillRectangle(gradient, backgroundrect);
			}

		private void CopyFormToSettings()
			{
			settings.SourcePath = textBoxSourcePath.Text;
			settings.BaseDestinationPath = textBoxBaseFolder.Text;
			settings.DestinationPath = labelOutputDirectory.Text;
			settings.Name = textBoxNewName.Text;
			settings.Pattern = textBoxMuster.Text;
			settings.NummerLength = (int)numericUpDown.Value;
			// The file list is rebuilt from scratch each time. Only checked rows are stored, keyed
			// by the row text (the path relative to the source folder, e.g. "Day1\clip.mod"), with
			// the computed destination name as the value.
			settings.FileList.Clear();
			foreach (ListViewItem item in listView.Items)
				{
				if (item.Checked == false)
					{
					continue;
					}
				settings.FileList.Add(item.SubItems[0].Text, item.SubItems[1].Text);
				}
			}

		private void CopySettingsToForm()
			{
			textBoxSourcePath.Text = settings.SourcePath;
			textBoxBaseFolder.Text = settings.BaseDestinationPath;
			labelOutputDirectory.Text = settings.DestinationPath;
			textBoxNewName.Text = settings.Name;
			textBoxMuster.Text = settings.Pattern;
			numericUpDown.Value = settings.NummerLength;
			}

		private void ClearFileList()
			{
			listView.Items.Clear();
			}

		/// <summary>
		/// Clears the list, then loads from the source text box's path. LoadFileList(root, sub)
		/// never clears, so its recursive calls append.
		/// </summary>
		private void LoadFileList()
			{
			listView.Items.Clear();
			LoadFileList(textBoxSourcePath.Text, string.Empty);
			}

		/// <summary>
		/// Adds one row per *.mod file in rootPath, or in rootPath joined with subPath. The row
		/// text is relative to rootPath, so a file in a subfolder shows as "Day1\clip.mod". Only
		/// the top-level call (subPath empty) looks for subfolders, and the calls it makes pass a
		/// non-empty subPath, so only direct subfolders of the root are scanned.
		/// </summary>
		private void LoadFileList(string rootPath, string subPath)
			{
			// An empty source path adds nothing.
			if (string.IsNullOrEmpty(rootPath))
				return;
			string localDirectoryPath = rootPath;
			if (subPath.Length > 0)
				localDirectoryPath += Path.DirectorySeparatorChar + subPath;
			string[] arrFiles;
			// If the folder can't be listed, the error goes to Trace and no rows are added for
			// that folder.
			try
				{
				arrFiles = Directory.GetFiles(localDirectoryPath, "*.mod");
				}
			catch (System.Exception ex)
				{
				Trace.WriteLine(ex.ToString());
				return;
				}
			foreach (string fullPath in arrFiles)
				{
				FileInfo fileinfo = new FileInfo(fullPath);
				MOI_File moiFile = new MOI_File(fullPath);
				ListViewItemInformation item = new ListViewItemInformation();
				if (subPath.Length > 0)
					item.Text = subPath + Path.DirectorySeparatorChar + fileinfo.Name;
				else
					item.Text = fileinfo.Name;
                // Columns are added in a fixed order: source, destination (filled later by
                // SetDestinationName), created, duration, size. Other methods read and write
                // SubItems[1] as the destination cell.
                item.SubItems.Add(string.Empty); // destination
				// A DateTime.MinValue from MOI_File counts as no recorded time, so the file's last
				// write time is used both as the day value and for display.
				if (moiFile.CreationTime != DateTime.MinValue)
					{
					item.CreationTime = moiFile.CreationTime;
					item.SubItems.Add(moiFile.CreationTimeDisplay);
					}
				else
					{
					item.CreationTime = fileinfo.LastWriteTime;
					item.SubItems.Add(fileinfo.LastWriteTime.ToString());
					}
				item.Duration = moiFile.Duration;
				item.SubItems.Add(moiFile.DurationDisplay);
				item.FileSize = fileinfo.Length;
				item.SubItems.Add(fileinfo.Length.ToString("N0", CultureInfo.CurrentCulture));
				// Every row starts unchecked, so a reload drops any earlier check state.
				item.Checked = false;
				listView.Items.Add(item);
				}

            // do this only in the first recursivly "call"
            if (checkBoxSearchSubDirectories.Checked && subPath.Length == 0)
				{
				string[] dirPaths = Directory.GetDirectories(localDirectoryPath);
				foreach (string dir in dirPaths)
					{
					// Strips the root to get the relative name. With root "C:\Video" and dir
					// "C:\Video\Day1" the substring is "\Day1", and removing the leading separator
					// gives "Day1".
					string subDirectory = dir.Substring(rootPath.Length);
					if (subDirectory.StartsWith(Path.DirectorySeparatorChar.ToString()))
						subDirectory = subDirectory.Remove(0, 1);
					LoadFileList(rootPath, subDirectory);
					}
				}
			}

		/// <summary>
		/// Walks the rows in list order. Each checked row gets a name built from the pattern, and
		/// each unchecked row has its destination cell cleared. {n} is the new name text, {f} the
		/// row text, and {c} a counter padded with zeros to the NumericUpDown width. With pattern
		/// "{n}_{c}.mod", name "Trip" and width 4, the first two checked rows become
		/// "Trip_0001.mod" and "Trip_0002.mod". Any exception is shown in a message box.
		/// </summary>
		private void SetDestinationName()
			{
			string newFilename = textBoxNewName.Text;
			string pattern = textBoxMuster.Text;
			// A custom numeric format of only zeros pads the number: width 4 gives "0000", so 7
			// formats as "0007" and 12345 still prints in full.
			string formatZeroString = new string('0', (int)numericUpDown.Value);
			try
				{
				Int64 totalFileSize = 0;
				TimeSpan totalDuration = new TimeSpan();
				int startCounter = 1;
				foreach (ListViewItemInformation item in listView.Items)
					{
					if (item.Checked == false)
						{
						item.SubItems[1].Text = string.Empty;
						continue;
						}
					string destinationName = pattern;
					destinationName = destinationName.Replace("{n}", newFilename);
					destinationName = destinationName.Replace("{f}", item.Text);
					destinationName = destinationName.Replace("{c}", startCounter.ToString(formatZeroString));
					item.SubItems[1].Text = destinationName;
					// The counter advances only for checked rows, so unchecked rows leave no gaps
					// in the numbering.
					startCounter = startCounter + 1;
					totalFileSize += item.FileSize;
					// A MinValue duration counts as unknown and is left out of the total.
					if (item.Duration != TimeSpan.MinValue)
						totalDuration += item.Duration;
					}
				// The first division is on Int64, so any part below one KiB is dropped before the
				// decimal step. 3,146,000 bytes gives 3072, then 3, shown as "3 MByte".
				decimal dezMegaBytes = totalFileSize / 1024;
				dezMegaBytes = dezMegaBytes / 1024;
				labelSizeInfo.Text = string.Format("{0:N0} MByte", dezMegaBytes);
				labelDuration.Text = totalDuration.ToString();
				}
			catch (Exception ex)
				{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}

		private void buttonBrowseSource_Click(object sender, EventArgs e)
			{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = textBoxSourcePath.Text;
			// The dialog result isn't checked; on cancel, SelectedPath keeps the value set above.
			// Setting the text raises textBoxSourcePath_TextChanged, and the explicit calls below
			// reload even when the path is unchanged.
			dialog.ShowDialog();
			textBoxSourcePath.Text = dialog.SelectedPath;
			LoadFileList();
			SetDestinationName();
			}

		private void buttonBrowseDestination_Click(object sender, EventArgs e)
			{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = textBoxBaseFolder.Text;
			dialog.ShowDialog();
			textBoxBaseFolder.Text = dialog.SelectedPath;
			// Setting the text also raises textBoxDestinationPath_TextChanged, which calls
			// SetOutputDirectory; the direct call covers an unchanged path.
			SetOutputDirectory();
			}

		#endregion

		#region button functions

		/// <summary>
		/// Wired to both the pattern text box and the counter-width NumericUpDown.
		/// </summary>
		private void MusterChanged(object sender, EventArgs e)
			{
			SetDestinationName();
			}

		private void buttonClose_Click(object sender, EventArgs e)
			{
			Close();
			}

		/// <summary>
		/// Checks run in this order: source folder, at least one checked row, base folder. The
		/// first failure shows its message and stops. The output directory is created here on the
		/// UI thread, so a failure is reported before any copy starts.
		/// </summary>
		private void buttonMake_Click(object sender, EventArgs e)
			{
			if (textBoxSourcePath.Text.Length == 0)
				{
				MessageBox.Show(this, Resources.msgSelectSourceFolder, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
			if (listView.CheckedItems.Count == 0)
				{
				MessageBox.Show(this, Resources.msgSelectFilesToCopy, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
			if (textBoxBaseFolder.Text.Length == 0)
				{
				MessageBox.Show(this, Resources.msgSelectBaseDestinationFolder, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
			if (Directory.Exists(labelOutputDirectory.Text) == false)
				{
				try
					{
					Directory.CreateDirectory(labelOutputDirectory.Text);
					}
				catch (System.Exception ex)
					{
					MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
					}
				}
			// A window left over from an earlier run is reused;
			// backgroundWorker_RunWorkerCompleted normally disposes it and sets it to null.
			if (progressForm == null)
				{
				progressForm = new ProgressBarForm();
				progressForm.Owner = this;
				progressForm.Show(this);
				}
			// The worker reads only settings, so the form values, including the checked rows and
			// their destination names, must be copied there before RunWorkerAsync.
			CopyFormToSettings();
			// Disabling the form blocks edits and a second start until
			// backgroundWorker_RunWorkerCompleted enables it again.
			this.Enabled = false;
			this.DialogResult = DialogResult.None;
			backgroundWorker.RunWorkerAsync();
			}

		#endregion

		#region dialog contol functions

		private void textBoxSourcePath_TextChanged(object sender, EventArgs e)
			{
			// Skipped during ModCopy_Load, which loads the list itself.
			if (initilisation)
				return;
			// A path that doesn't exist, for example a half-typed one, only clears the rows.
			if (Directory.Exists(textBoxSourcePath.Text))
				{
				LoadFileList();
				SetDestinationName();
				}
			else
				{
				ClearFileList();
				}
			}

		/// <summary>
		/// Toggling subfolder search reloads the list from scratch, which unchecks every row.
		/// </summary>
		private void checkBoxSearchSubDirectories_CheckedChanged(object sender, EventArgs e)
			{
			if (Directory.Exists(textBoxSourcePath.Text))
				{
				LoadFileList();
				SetDestinationName();
				}
			}
		#endregion

		#region background worker

		/// <summary>
		/// Runs on a worker thread and reports everything through ReportProgress with a
		/// ProtokollEventArgs, which backgroundWorker_ProgressChanged handles on the UI thread.
		/// Order: refuse equal folders, refuse if any destination file exists, start the progress
		/// bar, copy each pair, close the progress bar, report the count. An exception during
		/// copying is reported with its message and stack trace.
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
			{
			ProtokollEventArgs ev = new ProtokollEventArgs();
			string srcPath = settings.SourcePath;
			string destPath = settings.DestinationPath;
			// Compared without regard to case, so "C:\Video" and "c:\video" count as equal.
			if (srcPath.ToLowerInvariant() == destPath.ToLowerInvariant())
				{
				ev.Text1 = Resources.msgSourceAndDestinationEqual;
				ev.Type = ProtokollType.Error;
				backgroundWorker.ReportProgress(0, ev);
				return;
				}
			// All destinations are checked before the first copy, so a name clash stops the run
			// with nothing copied.
			foreach (KeyValuePair<string, string> item in settings.FileList)
				{
				string destFilePath = Path.Combine(destPath, item.Value);
				if (File.Exists(destFilePath))
					{
					string txtError = string.Format(Resources.msgFilesAlreadyExists, destFilePath, destPath);
					ev = new ProtokollEventArgs();
					ev.Text1 = txtError;
					ev.Type = ProtokollType.Error;
					backgroundWorker.ReportProgress(0, ev);
					return;
					}
				}
			try
				{
				int counter = 0;
				// Sends the file count as the progress maximum and waits until the UI has applied
				// it before the copy loop begins.
				ev.Type = ProtokollType.InitProgress;
				ev.Value = settings.FileList.Count;
				// reset mre to block main program
				mre.Reset();
				// give main thread process to update window
				backgroundWorker.ReportProgress(0, ev);
				// wait for signal from main thread that init could be done
				mre.WaitOne();
				// begin copy loop
				foreach (KeyValuePair<string, string> item in settings.FileList)
					{
					string srcFilePath = Path.Combine(srcPath, item.Key);
					string destFilePath = Path.Combine(destPath, item.Value);
					ev = new ProtokollEventArgs();
					ev.Text1 = srcFilePath;
					ev.Text2 = destFilePath;
					ev.Type = ProtokollType.ProgressValue;
					ev.Value = counter;
					// reset mre to block main program
					mre.Reset();
					// give main thread process to update window
					backgroundWorker.ReportProgress(0, ev);
					// wait for signal from main thread that init could be done
					mre.WaitOne();
					// A name from {f} can hold the source's subfolder, which is created here.
					Directory.CreateDirectory(Path.GetDirectoryName(destFilePath));
					// With overwrite false, a file that appeared after the pre-check makes
					// File.Copy throw, which ends the run through the catch block.
					File.Copy(srcFilePath, destFilePath, false);
					// counter counts finished copies. It is sent as the progress value before the
					// next copy, so the bar shows the files already done.
					counter = counter + 1;
					// wait for one second(!) to avoid same name error somewise on different file systems
					Thread.Sleep(1000);
					// A cancel is seen only after the current file's copy and the one-second
					// pause, and the abort message reports how many files were copied.
					if (progressForm.Canceled == true)
						{
						ev.Type = ProtokollType.EndProgress;
						mre.Reset();
						backgroundWorker.ReportProgress(0, ev);
						mre.WaitOne();
						string txtOk;
						// A count of 1 picks the singular resource; any other count picks the
						// plural one.
						if (counter == 1)
							txtOk = string.Format(Resources.msgCopyAbort1, counter);
						else
							txtOk = string.Format(Resources.msgCopyAbortN, counter);
						ev = new ProtokollEventArgs();
						ev.Text1 = txtOk;
						ev.Type = ProtokollType.Exclamation;
						// The final message is reported without waiting on mre; the worker
						// returns, and the handler still sets the event afterwards.
						backgroundWorker.ReportProgress(0, ev);
						return;
						}
					}
				// Reuses the last event object and changes only Type, which is all the EndProgress
				// case reads.
				ev.Type = ProtokollType.EndProgress;
				// reset mre to block main program
				mre.Reset();
				// give main thread process to update window
				backgroundWorker.ReportProgress(0, ev);
				// wait for signal from main thread that init could be done
				mre.WaitOne();
				string txt;
				if (counter == 1)
					txt = string.Format(Resources.msgFileCopy, counter);
				else
					txt = string.Format(Resources.msgFilesCopy, counter);
				ev = new ProtokollEventArgs();
				ev.Text1 = txt;
				ev.Type = ProtokollType.Information;
				backgroundWorker.ReportProgress(0, ev);
				}
			catch (System.Exception ex)
				{
				ev = new ProtokollEventArgs();
				ev.Text1 = ex.Message;
				ev.Text2 = ex.StackTrace;
				ev.Type = ProtokollType.Error;
				backgroundWorker.ReportProgress(0, ev);
				return;
				}
			} 

		/// <summary>
		/// Runs on the UI thread for each report. Message types show a modal box, and progress
		/// types update progressForm. mre.Set at the end releases the worker, which waits after
		/// InitProgress, ProgressValue and EndProgress reports.
		/// </summary>
		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
			{
			ProtokollEventArgs ev = (ProtokollEventArgs)e.UserState;
			// A named mutex is visible to other processes that open the same name, so this
			// handling is serialized with other instances of the program. It is created, released
			// and closed for each report.
			Mutex mutex = new System.Threading.Mutex(false, "ModCopyAndRename_Mutex");
			mutex.WaitOne();
			switch (ev.Type)
				{
				case ProtokollType.Error:
					MessageBox.Show(this, ev.Text1, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case ProtokollType.Information:
					MessageBox.Show(this, ev.Text1, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
				case ProtokollType.Exclamation:
					MessageBox.Show(this, ev.Text1, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					break;
				case ProtokollType.InitProgress:
					progressForm.Comment1 = string.Empty;
					progressForm.Comment2 = string.Empty;
					progressForm.Maximum = ev.Value;
					progressForm.Value = 0;
					break;
				case ProtokollType.ProgressValue:
					progressForm.Comment1 = ev.Text1;
					progressForm.Comment2 = ev.Text2;
					progressForm.Value = ev.Value;
					break;
				case ProtokollType.EndProgress:
					progressForm.Comment1 = string.Empty;
					progressForm.Comment2 = string.Empty;
					progressForm.Value = 0;
					// The window closes here, but progressForm stays non-null until
					// backgroundWorker_RunWorkerCompleted disposes and clears it.
					progressForm.Close();
					break;
				}
			mutex.ReleaseMutex();
			mutex.Close();
			mre.Set();
			}

		/// <summary>
		/// Runs after DoWork returns, whether the run finished, was aborted or failed.
		/// SetOutputDirectory refreshes the free-space figure after the copy.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
			{
			if (progressForm != null)
				{
				progressForm.Dispose();
				progressForm = null;
				}
			this.Enabled = true;
			SetOutputDirectory();
			}

		private void listView_ItemChecked(object sender, ItemCheckedEventArgs e)
			{
			// Every check change recomputes all destination names and totals, so the bulk check
			// links below trigger this once per row they change.
			SetDestinationName();
			}

		/// <summary>
		/// Checks each highlighted row; listView_ItemChecked then renumbers.
		/// </summary>
		private void linkLabelSelect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
         // loop throw on, but all selected items; status in header includes checked
			foreach (ListViewItem item in listView.SelectedItems)
				{
				item.Checked = true;
				}
			}

		/// <summary>
		/// For each highlighted row, checks every row whose creation date, ignoring the time,
		/// matches that row's date.
		/// </summary>
		private void linkLabelSelectThisDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			// loop throw on, but all selected items; status in header includes checked
			foreach (ListViewItem current in listView.SelectedItems)
				{
				// the actual day
				ListViewItemInformation item0 = (ListViewItemInformation)current;
                // only in the same day
				var day = item0.CreationTime.Date;
                // find all items to check
				foreach (ListViewItem item in listView.Items)
					{
					ListViewItemInformation item1 = (ListViewItemInformation)item;
                    // the same day
					if (item1.CreationTime.Date == day) item1.Checked = true;
					}
				}
			}

		private void linkLabelSelectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
            // loop throw all items
			foreach (ListViewItem item in listView.Items)
				{
				if (item.Checked)
					continue;
				item.Checked = true;
				}
			}

		/// <summary>
		/// Flips every row's check state.
		/// </summary>
		private void linkLabelSelectInverse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			// loop throw all items
			foreach (ListViewItem item in listView.Items)
				{
				item.Checked = (item.Checked == false);
				}
			}

		private void linkLabelUnselect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
            // loop throw on, but all selected items; status in header includes checked
			foreach (ListViewItem item in listView.SelectedItems)
				{
				item.Checked = false;
				}
			}

		/// <summary>
		/// Wired to linkLabelRemoveThisDay; unchecks every row that shares a creation date with any
		/// highlighted row.
		/// </summary>
		private void linkLabelUnselectThisDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			foreach (ListViewItem current in listView.SelectedItems)
				{
				// the actual day
				ListViewItemInformation item0 = (ListViewItemInformation)current;
				// only in the same day
				var day = item0.CreationTime.Date;
				// find all items to check
				foreach (ListViewItem item in listView.Items)
					{
					ListViewItemInformation item1 = (ListViewItemInformation)item;
                    // the same day
					if (item1.CreationTime.Date == day) item1.Checked = false;
					}
				}
			}

		private void linkLabelUnselectAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			// loop throw all items
			foreach (ListViewItem item in listView.Items)
				{
				if (item.Checked == false)
					continue;
				item.Checked = false;
				}
			}

		/// <summary>
		/// Extends the checked rows forward by one day. Starting just after the last checked row
		/// (or at the top when none is checked), it checks rows while their date equals that of the
		/// first row met, and stops at the first other date. With dates A,A,B,B,C and only row 1
		/// checked, rows 2 and 3 get checked. It works on runs of neighbouring rows, so it follows
		/// the list's current order.
		/// </summary>
		private void linkLabelAddNextDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			int firstIndex = -1;
			var day = DateTime.MinValue;
            // find the last checked item index
			if (listView.CheckedIndices.Count > 0)
				{
				firstIndex = listView.CheckedIndices[listView.CheckedIndices.Count - 1];
				}
			// new index for checking
			int search = firstIndex + 1;
            // find the next "this day" items
			for (; search < listView.Items.Count; search++)
				{
                // the next items
			    var item1 = listView.Items[search] as ListViewItemInformation;
                // the last checked day has not bin set
				if (day == DateTime.MinValue)
					{
					day = item1.CreationTime.Date;
					}
                // is the last check day also the next item day
				if(item1.CreationTime.Date == day)
					item1.Checked = true;
				else 
					break;
                }
			}

		/// <summary>
		/// Mirror of the forward case: starts just before the first checked row (or at the last row
		/// when none is checked) and checks backward through the run of rows sharing that row's
		/// date.
		/// </summary>
		private void linkLabelAddPreviousDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			int firstIndex = listView.Items.Count;
			var day = DateTime.MinValue;
            // find the last checked item index
			if (listView.CheckedIndices.Count > 0)
			    {
			    firstIndex = listView.CheckedIndices[0];
			    }
			// new index for checking
			int search = firstIndex - 1;
			// find the next "this day" items
            for (; search >= 0; search--)
                {
                // the next items
                var item1 = listView.Items[search] as ListViewItemInformation;
                // the last checked day has not bin set
                if (day == DateTime.MinValue)
                    {
                    day = item1.CreationTime.Date;
                    }
                // is the last check day also the next item day
                if (item1.CreationTime.Date == day)
                    item1.Checked = true;
                else
                    break;
                }
        }

		/// <summary>
		/// Unchecks the run of neighbouring rows, starting at the first checked row, that share its
		/// date; rows of that date after a different date are left alone. Does nothing when no row
		/// is checked.
		/// </summary>
		private void linkLabelRemoveFirstDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			int firstIndex = -1;
			var day = DateTime.MinValue;
            // find the last checked item index
			if (listView.CheckedIndices.Count == 0)
			    {
			    return;
			}
			firstIndex = listView.CheckedIndices[0];
			int search = firstIndex;
			// find the next "this day" items
			for (; search < listView.Items.Count; search++)
				{
				// the next items
				var item1 = listView.Items[search] as ListViewItemInformation;
				// the last checked day has not bin set
				if (day == DateTime.MinValue)
					{
					day = item1.CreationTime.Date;
					}
				// is the last check day also the next item day
				if (item1.CreationTime.Date == day)
                    item1.Checked = false;
				else
					break;
				}
        }

		/// <summary>
		/// Starts at the last checked row and unchecks backward while the dates match. With nothing
		/// checked the start index is -1, so the loop doesn't run.
		/// </summary>
		private void linkLabelRemoveLastDay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			int firstIndex = -1;
			var day = DateTime.MinValue;
            // find the last checked item index
			if (listView.CheckedIndices.Count > 0)
				{
				firstIndex = listView.CheckedIndices[listView.CheckedIndices.Count - 1];
				}
			// new index for checking
			int search = firstIndex;
            // find the next "this day" items
			for (; search >= 0; search--)
				{
                // the next items
                var item1 = listView.Items[search] as ListViewItemInformation;
                // the last checked day has not bin set
                if (day == DateTime.MinValue)
					{
					day = item1.CreationTime.Date;
					}
                // is the last check day also the next item day
                if (item1.CreationTime.Date == day)
					item1.Checked = false;
				else 
					break;
				}
			}

		private void linkLabelHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
			{
			try
				{
				// Process.Start hands the URL to the shell's default handler, and any failure is
				// shown in a message box.
				Process.Start("https://homepage.example/project");
				}
			catch (System.Exception ex)
				{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

		private void buttonHelp_Click(object sender, EventArgs e)
			{
			try
				{
				// Looks for ModCopyAndRename.htm beside the executable and falls back to the
				// homepage when it is missing.
				string helpFilePath = Path.GetDirectoryName(Application.ExecutablePath);
				helpFilePath = helpFilePath + Path.DirectorySeparatorChar + "ModCopyAndRename.htm";
				if (File.Exists(helpFilePath))
					Process.Start(helpFilePath);
				else
					Process.Start("https://homepage.example/project");
				}
			catch (System.Exception ex)
				{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

		/// <summary>
		/// The new name feeds both the {n} placeholder and the output folder name, so both are
		/// refreshed.
		/// </summary>
		private void textBoxNewName_TextChanged(object sender, EventArgs e)
			{
			SetDestinationName();
			SetOutputDirectory();
			}

		private void textBoxDestinationPath_TextChanged(object sender, EventArgs e)
			{
			SetOutputDirectory();
			}

		/// <summary>
		/// Builds the output folder as base folder + separator + new name, normalised by
		/// Path.GetFullPath: base "D:\Videos\" and name "Trip" give "D:\Videos\Trip". For a
		/// drive-letter root, free space comes from WMI: "D:\" trimmed to "D:" is the
		/// Win32_LogicalDisk DeviceID. Any other root form, such as a UNC share, leaves the label
		/// empty, and any exception text is shown in the label.
		/// </summary>
		private void SetOutputDirectory()
			{
			// first get path from base folder and new name
			labelOutputDirectory.Text = textBoxBaseFolder.Text;
			// Adds a separator only when it is missing, so "D:\Videos" and "D:\Videos\" give the
			// same result.
			if (textBoxBaseFolder.Text.EndsWith(new string(Path.DirectorySeparatorChar, 1)) == false)
				labelOutputDirectory.Text += Path.DirectorySeparatorChar;
			labelOutputDirectory.Text += textBoxNewName.Text;
			// resove strings like \\..\\ in path
			try
				{
				labelOutputDirectory.Text = Path.GetFullPath(labelOutputDirectory.Text);
				// determ free space of new directory
				string drive = Path.GetPathRoot(labelOutputDirectory.Text);
				drive = drive.TrimEnd(new char[] { Path.DirectorySeparatorChar });
				if ((drive.Length == 2) && (drive[1] == Path.VolumeSeparatorChar))
					{ // this is part of a logical drive
					ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + "\"");
					disk.Get();
					UInt64 freeSpaceinBytes = (UInt64)disk["FreeSpace"];
					// Integer division twice by 1024 turns bytes into MByte: 5,368,709,120 bytes
					// gives 5120.
					freeSpaceinBytes = freeSpaceinBytes / 1024 / 1024;
					labelFreeSpace.Text = string.Format("{0:N0} MByte", freeSpaceinBytes);
					}
				else
					{ // invalid path
					labelFreeSpace.Text = string.Empty;
					}
				}
			catch (System.Exception ex)
				{
				labelFreeSpace.Text = ex.Message;
				}
			}

		private void buttonOpenDestinationFolder_Click(object sender, EventArgs e)
			{
			string directoryPath = labelOutputDirectory.Text;
			// The folder may not exist until a copy run creates it.
			if (Directory.Exists(directoryPath) == false)
				{
				MessageBox.Show(this, Resources.msgOutputDirectoryNotExists, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
				}
			try
				{
				// Passing a folder path to Process.Start opens it in the shell's file browser.
				Process.Start(labelOutputDirectory.Text);
				}
			catch (System.Exception ex)
				{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
			{
			// Previews only when exactly one row is highlighted. The row text is relative to the
			// source folder, so combining the two gives the full path.
			if (listView.SelectedItems.Count != 1)
				return;
			string filePath = Path.Combine(textBoxSourcePath.Text, listView.SelectedItems[0].Text);
			axWindowsMediaPlayer.URL = filePath;
			}
		#endregion

		/// <summary>
		/// Disposes the designer-created components, such as the tool tip, together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designer-Unterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModCopyAndRenameMain));
			this.buttonMake = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.labelVersion = new System.Windows.Forms.Label();
			this.linkLabelHomepage = new System.Windows.Forms.LinkLabel();
			this.labelCopyright = new System.Windows.Forms.Label();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
			this.colorPanel3 = new ColorPanel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelFreeSpace = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxBaseFolder = new System.Windows.Forms.TextBox();
			this.labelDestinationFolder = new System.Windows.Forms.Label();
			this.buttonOpenDestinationFolder = new System.Windows.Forms.Button();
			this.buttonBrowseDestination = new System.Windows.Forms.Button();
			this.labelOutputDirectory = new System.Windows.Forms.Label();
			this.colorPanel2 = new ColorPanel();
			this.listView = new System.Windows.Forms.ListView();
			this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDestination = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCreated = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDuration = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.linkLabelSelectInverse = new System.Windows.Forms.LinkLabel();
			this.linkLabelSelect = new System.Windows.Forms.LinkLabel();
			this.linkLabelRemoveThisDay = new System.Windows.Forms.LinkLabel();
			this.linkLabelSelectThisDay = new System.Windows.Forms.LinkLabel();
			this.groupBoxInfo = new System.Windows.Forms.GroupBox();
			this.labelDuration = new System.Windows.Forms.Label();
			this.labelSizeInfo = new System.Windows.Forms.Label();
			this.linkLabelRemoveFirstDay = new System.Windows.Forms.LinkLabel();
			this.linkLabelAddPreviousDay = new System.Windows.Forms.LinkLabel();
			this.linkLabelRemoveLastDay = new System.Windows.Forms.LinkLabel();
			this.linkLabelUnselect = new System.Windows.Forms.LinkLabel();
			this.linkLabelAddNextDay = new System.Windows.Forms.LinkLabel();
			this.linkLabelSelectAll = new System.Windows.Forms.LinkLabel();
			this.linkLabelUnselectAll = new System.Windows.Forms.LinkLabel();
			this.colorPanel1 = new ColorPanel();
			this.textBoxNewName = new System.Windows.Forms.TextBox();
			this.textBoxMuster = new System.Windows.Forms.TextBox();
			this.labelPattern = new System.Windows.Forms.Label();
			this.numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.labelCounterLength = new System.Windows.Forms.Label();
			this.labelHelper = new System.Windows.Forms.Label();
			this.panel1Source = new ColorPanel();
			this.checkBoxSearchSubDirectories = new System.Windows.Forms.CheckBox();
			this.textBoxSourcePath = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonBrowseSource = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
            this.colorPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.colorPanel2.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.colorPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.panel1Source.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonMake
            // 
            resources.ApplyResources(this.buttonMake, "buttonMake");
            this.buttonMake.Name = "buttonMake";
            this.buttonMake.UseVisualStyleBackColor = true;
            this.buttonMake.Click += new System.EventHandler(this.buttonMake_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Name = "labelVersion";
            // 
            // linkLabelHomepage
            // 
            resources.ApplyResources(this.linkLabelHomepage, "linkLabelHomepage");
            this.linkLabelHomepage.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelHomepage.Name = "linkLabelHomepage";
            this.linkLabelHomepage.TabStop = true;
            this.linkLabelHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHomepage_LinkClicked);
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyright.Name = "labelCopyright";
            // 
            // buttonHelp
            // 
            resources.ApplyResources(this.buttonHelp, "buttonHelp");
            this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // axWindowsMediaPlayer
            // 
            resources.ApplyResources(this.axWindowsMediaPlayer, "axWindowsMediaPlayer");
            this.axWindowsMediaPlayer.Name = "axWindowsMediaPlayer";
            this.axWindowsMediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer.OcxState")));
            // 
            // colorPanel3
            // 
            resources.ApplyResources(this.colorPanel3, "colorPanel3");
            this.colorPanel3.BackColor = System.Drawing.Color.White;
            this.colorPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPanel3.Controls.Add(this.pictureBox2);
            this.colorPanel3.Controls.Add(this.labelFreeSpace);
            this.colorPanel3.Controls.Add(this.label1);
            this.colorPanel3.Controls.Add(this.textBoxBaseFolder);
            this.colorPanel3.Controls.Add(this.labelDestinationFolder);
            this.colorPanel3.Controls.Add(this.buttonOpenDestinationFolder);
            this.colorPanel3.Controls.Add(this.buttonBrowseDestination);
            this.colorPanel3.Controls.Add(this.labelOutputDirectory);
            this.colorPanel3.Name = "colorPanel3";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // labelFreeSpace
            // 
            resources.ApplyResources(this.labelFreeSpace, "labelFreeSpace");
            this.labelFreeSpace.BackColor = System.Drawing.Color.Transparent;
            this.labelFreeSpace.Name = "labelFreeSpace";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // textBoxBaseFolder
            // 
            resources.ApplyResources(this.textBoxBaseFolder, "textBoxBaseFolder");
            this.textBoxBaseFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxBaseFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.textBoxBaseFolder.Name = "textBoxBaseFolder";
            this.textBoxBaseFolder.TextChanged += new System.EventHandler(this.textBoxDestinationPath_TextChanged);
            // 
            // labelDestinationFolder
            // 
            resources.ApplyResources(this.labelDestinationFolder, "labelDestinationFolder");
            this.labelDestinationFolder.BackColor = System.Drawing.Color.Transparent;
            this.labelDestinationFolder.Name = "labelDestinationFolder";
            // 
            // buttonOpenDestinationFolder
            // 
            resources.ApplyResources(this.buttonOpenDestinationFolder, "buttonOpenDestinationFolder");
            this.buttonOpenDestinationFolder.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOpenDestinationFolder.Name = "buttonOpenDestinationFolder";
            this.buttonOpenDestinationFolder.UseVisualStyleBackColor = false;
            this.buttonOpenDestinationFolder.Click += new System.EventHandler(this.buttonOpenDestinationFolder_Click);
            // 
            // buttonBrowseDestination
            // 
            resources.ApplyResources(this.buttonBrowseDestination, "buttonBrowseDestination");
            this.buttonBrowseDestination.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBrowseDestination.Name = "buttonBrowseDestination";
            this.buttonBrowseDestination.UseVisualStyleBackColor = false;
            this.buttonBrowseDestination.Click += new System.EventHandler(this.buttonBrowseDestination_Click);
            // 
            // labelOutputDirectory
            // 
            resources.ApplyResources(this.labelOutputDirectory, "labelOutputDirectory");
            this.labelOutputDirectory.BackColor = System.Drawing.Color.Transparent;
            this.labelOutputDirectory.Name = "labelOutputDirectory";
            // 
            // colorPanel2
            // 
            resources.ApplyResources(this.colorPanel2, "colorPanel2");
            this.colorPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPanel2.Controls.Add(this.listView);
            this.colorPanel2.Controls.Add(this.linkLabelSelectInverse);
            this.colorPanel2.Controls.Add(this.linkLabelSelect);
            this.colorPanel2.Controls.Add(this.linkLabelRemoveThisDay);
            this.colorPanel2.Controls.Add(this.linkLabelSelectThisDay);
            this.colorPanel2.Controls.Add(this.groupBoxInfo);
            this.colorPanel2.Controls.Add(this.linkLabelRemoveFirstDay);
            this.colorPanel2.Controls.Add(this.linkLabelAddPreviousDay);
            this.colorPanel2.Controls.Add(this.linkLabelRemoveLastDay);
            this.colorPanel2.Controls.Add(this.linkLabelUnselect);
            this.colorPanel2.Controls.Add(this.linkLabelAddNextDay);
            this.colorPanel2.Controls.Add(this.linkLabelSelectAll);
            this.colorPanel2.Controls.Add(this.linkLabelUnselectAll);
            this.colorPanel2.Name = "colorPanel2";
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.CheckBoxes = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSource,
            this.columnHeaderDestination,
            this.columnHeaderCreated,
            this.columnHeaderDuration,
            this.columnHeaderSize});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Name = "listView";
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // columnHeaderSource
            // 
            resources.ApplyResources(this.columnHeaderSource, "columnHeaderSource");
            // 
            // columnHeaderDestination
            // 
            resources.ApplyResources(this.columnHeaderDestination, "columnHeaderDestination");
            // 
            // columnHeaderCreated
            // 
            resources.ApplyResources(this.columnHeaderCreated, "columnHeaderCreated");
            // 
            // columnHeaderDuration
            // 
            resources.ApplyResources(this.columnHeaderDuration, "columnHeaderDuration");
            // 
            // columnHeaderSize
            // 
            resources.ApplyResources(this.columnHeaderSize, "columnHeaderSize");
            // 
            // linkLabelSelectInverse
            // 
            resources.ApplyResources(this.linkLabelSelectInverse, "linkLabelSelectInverse");
            this.linkLabelSelectInverse.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSelectInverse.Name = "linkLabelSelectInverse";
            this.linkLabelSelectInverse.TabStop = true;
            this.linkLabelSelectInverse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectInverse_LinkClicked);
            // 
            // linkLabelSelect
            // 
            resources.ApplyResources(this.linkLabelSelect, "linkLabelSelect");
            this.linkLabelSelect.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSelect.Name = "linkLabelSelect";
            this.linkLabelSelect.TabStop = true;
            this.linkLabelSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelect_LinkClicked);
            // 
            // linkLabelRemoveThisDay
            // 
            resources.ApplyResources(this.linkLabelRemoveThisDay, "linkLabelRemoveThisDay");
            this.linkLabelRemoveThisDay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelRemoveThisDay.Name = "linkLabelRemoveThisDay";
            this.linkLabelRemoveThisDay.TabStop = true;
            this.linkLabelRemoveThisDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnselectThisDay_LinkClicked);
            // 
            // linkLabelSelectThisDay
            // 
            resources.ApplyResources(this.linkLabelSelectThisDay, "linkLabelSelectThisDay");
            this.linkLabelSelectThisDay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSelectThisDay.Name = "linkLabelSelectThisDay";
            this.linkLabelSelectThisDay.TabStop = true;
            this.linkLabelSelectThisDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectThisDay_LinkClicked);
            // 
            // groupBoxInfo
            // 
            resources.ApplyResources(this.groupBoxInfo, "groupBoxInfo");
            this.groupBoxInfo.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxInfo.Controls.Add(this.labelDuration);
            this.groupBoxInfo.Controls.Add(this.labelSizeInfo);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.TabStop = false;
            // 
            // labelDuration
            // 
            resources.ApplyResources(this.labelDuration, "labelDuration");
            this.labelDuration.Name = "labelDuration";
            // 
            // labelSizeInfo
            // 
            resources.ApplyResources(this.labelSizeInfo, "labelSizeInfo");
            this.labelSizeInfo.Name = "labelSizeInfo";
            // 
            // linkLabelRemoveFirstDay
            // 
            resources.ApplyResources(this.linkLabelRemoveFirstDay, "linkLabelRemoveFirstDay");
            this.linkLabelRemoveFirstDay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelRemoveFirstDay.Name = "linkLabelRemoveFirstDay";
            this.linkLabelRemoveFirstDay.TabStop = true;
            this.linkLabelRemoveFirstDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRemoveFirstDay_LinkClicked);
            // 
            // linkLabelAddPreviousDay
            // 
            resources.ApplyResources(this.linkLabelAddPreviousDay, "linkLabelAddPreviousDay");
            this.linkLabelAddPreviousDay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelAddPreviousDay.Name = "linkLabelAddPreviousDay";
            this.linkLabelAddPreviousDay.TabStop = true;
            this.linkLabelAddPreviousDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddPreviousDay_LinkClicked);
            // 
            // linkLabelRemoveLastDay
            // 
            resources.ApplyResources(this.linkLabelRemoveLastDay, "linkLabelRemoveLastDay");
            this.linkLabelRemoveLastDay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelRemoveLastDay.Name = "linkLabelRemoveLastDay";
            this.linkLabelRemoveLastDay.TabStop = true;
            this.linkLabelRemoveLastDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRemoveLastDay_LinkClicked);
            // 
            // linkLabelUnselect
            // 
            resources.ApplyResources(this.linkLabelUnselect, "linkLabelUnselect");
            this.linkLabelUnselect.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelUnselect.Name = "linkLabelUnselect";
            this.linkLabelUnselect.TabStop = true;
            this.linkLabelUnselect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnselect_LinkClicked);
            // 
            // linkLabelAddNextDay
            // 
            resources.ApplyResources(this.linkLabelAddNextDay, "linkLabelAddNextDay");
            this.linkLabelAddNextDay.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelAddNextDay.Name = "linkLabelAddNextDay";
            this.linkLabelAddNextDay.TabStop = true;
            this.linkLabelAddNextDay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAddNextDay_LinkClicked);
            // 
            // linkLabelSelectAll
            // 
            resources.ApplyResources(this.linkLabelSelectAll, "linkLabelSelectAll");
            this.linkLabelSelectAll.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSelectAll.Name = "linkLabelSelectAll";
            this.linkLabelSelectAll.TabStop = true;
            this.linkLabelSelectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSelectAll_LinkClicked);
            // 
            // linkLabelUnselectAll
            // 
            resources.ApplyResources(this.linkLabelUnselectAll, "linkLabelUnselectAll");
            this.linkLabelUnselectAll.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelUnselectAll.Name = "linkLabelUnselectAll";
            this.linkLabelUnselectAll.TabStop = true;
            this.linkLabelUnselectAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelUnselectAll_LinkClicked);
            // 
            // colorPanel1
            // 
            resources.ApplyResources(this.colorPanel1, "colorPanel1");
            this.colorPanel1.BackColor = System.Drawing.Color.White;
            this.colorPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPanel1.Controls.Add(this.textBoxNewName);
            this.colorPanel1.Controls.Add(this.textBoxMuster);
            this.colorPanel1.Controls.Add(this.labelPattern);
            this.colorPanel1.Controls.Add(this.numericUpDown);
            this.colorPanel1.Controls.Add(this.labelCounterLength);
            this.colorPanel1.Controls.Add(this.labelHelper);
            this.colorPanel1.Name = "colorPanel1";
            // 
            // textBoxNewName
            // 
            resources.ApplyResources(this.textBoxNewName, "textBoxNewName");
            this.textBoxNewName.Name = "textBoxNewName";
            this.textBoxNewName.TextChanged += new System.EventHandler(this.textBoxNewName_TextChanged);
            // 
            // textBoxMuster
            // 
            resources.ApplyResources(this.textBoxMuster, "textBoxMuster");
            this.textBoxMuster.Name = "textBoxMuster";
            this.textBoxMuster.TabStop = false;
            this.textBoxMuster.TextChanged += new System.EventHandler(this.MusterChanged);
            // 
            // labelPattern
            // 
            resources.ApplyResources(this.labelPattern, "labelPattern");
            this.labelPattern.BackColor = System.Drawing.Color.Transparent;
            this.labelPattern.Name = "labelPattern";
            // 
            // numericUpDown
            // 
            resources.ApplyResources(this.numericUpDown, "numericUpDown");
            this.numericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.TabStop = false;
            this.numericUpDown.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown.ValueChanged += new System.EventHandler(this.MusterChanged);
            // 
            // labelCounterLength
            // 
            resources.ApplyResources(this.labelCounterLength, "labelCounterLength");
            this.labelCounterLength.BackColor = System.Drawing.Color.Transparent;
            this.labelCounterLength.Name = "labelCounterLength";
            // 
            // labelHelper
            // 
            resources.ApplyResources(this.labelHelper, "labelHelper");
            this.labelHelper.BackColor = System.Drawing.Color.Transparent;
            this.labelHelper.Name = "labelHelper";
            // 
            // panel1Source
            // 
            resources.ApplyResources(this.panel1Source, "panel1Source");
            this.panel1Source.BackColor = System.Drawing.Color.White;
            this.panel1Source.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1Source.Controls.Add(this.checkBoxSearchSubDirectories);
            this.panel1Source.Controls.Add(this.textBoxSourcePath);
            this.panel1Source.Controls.Add(this.pictureBox1);
            this.panel1Source.Controls.Add(this.buttonBrowseSource);
            this.panel1Source.Name = "panel1Source";
            // 
            // checkBoxSearchSubDirectories
            // 
            resources.ApplyResources(this.checkBoxSearchSubDirectories, "checkBoxSearchSubDirectories");
            this.checkBoxSearchSubDirectories.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSearchSubDirectories.Checked = true;
            this.checkBoxSearchSubDirectories.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSearchSubDirectories.Name = "checkBoxSearchSubDirectories";
            this.checkBoxSearchSubDirectories.UseVisualStyleBackColor = false;
            this.checkBoxSearchSubDirectories.CheckedChanged += new System.EventHandler(this.checkBoxSearchSubDirectories_CheckedChanged);
            // 
            // textBoxSourcePath
            // 
            resources.ApplyResources(this.textBoxSourcePath, "textBoxSourcePath");
            this.textBoxSourcePath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxSourcePath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.textBoxSourcePath.Name = "textBoxSourcePath";
            this.textBoxSourcePath.TextChanged += new System.EventHandler(this.textBoxSourcePath_TextChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // buttonBrowseSource
            // 
            resources.ApplyResources(this.buttonBrowseSource, "buttonBrowseSource");
            this.buttonBrowseSource.BackColor = System.Drawing.SystemColors.Control;
            this.buttonBrowseSource.Name = "buttonBrowseSource";
            this.buttonBrowseSource.UseVisualStyleBackColor = false;
            this.buttonBrowseSource.Click += new System.EventHandler(this.buttonBrowseSource_Click);
            // 
            // ModCopyAndRenameMain
            // 
            this.AcceptButton = this.buttonMake;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.colorPanel3);
            this.Controls.Add(this.colorPanel2);
            this.Controls.Add(this.colorPanel1);
            this.Controls.Add(this.panel1Source);
            this.Controls.Add(this.axWindowsMediaPlayer);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.linkLabelHomepage);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonMake);
            this.Name = "ModCopyAndRenameMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModCopy_FormClosing);
            this.Load += new System.EventHandler(this.ModCopy_Load);
            ((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
            this.colorPanel3.ResumeLayout(false);
            this.colorPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.colorPanel2.ResumeLayout(false);
            this.colorPanel2.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.colorPanel1.ResumeLayout(false);
            this.colorPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).EndInit();
            this.panel1Source.ResumeLayout(false);
            this.panel1Source.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

			}

		#endregion
		
}
}
