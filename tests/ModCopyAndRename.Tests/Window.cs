/*
 * Runs all WinForms work of the tests on one background STA thread, which takes queued test bodies
 * one after another; Run makes the test thread wait for each body and rethrows its error. Window
 * opens the main form, pumps its messages after every simulated action, and reads lists, labels
 * and message boxes back. A timer records and closes each message box. Folder makes temporary .mod
 * files with MOI data in the layout the program reads.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ModCopyAndRename.Tests
{
    /// <summary>
    /// The real main window, shown on the display and driven through its controls. All windows
    /// live on one UI thread, as in the program, where the copy's progress events are handled.
    /// </summary>
    sealed class Window : IDisposable
    {
        /// <summary>
        /// Queue of test bodies, consumed only by the UI thread that the static constructor starts.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        /// <summary>
        /// Reads the program's own message texts, so tests compare against what the form shows.
        /// </summary>
        private static readonly ResourceManager resources = new ResourceManager("ModCopyAndRename.Properties.Resources", typeof(ModCopyAndRenameMain).Assembly);

        public readonly ModCopyAndRenameMain Form = new ModCopyAndRenameMain();
        /// <summary>The texts of the message boxes the window showed, each closed at once.</summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread, even inside a modal message box's nested loop,
        /// which is how boxes get closed while a click is still in progress.
        /// </summary>
        private readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 50 };

        static Window()
        {
            // Loops for the life of the process; as a background thread it does not keep the test
            // process alive.
            Thread ui = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        public static void Run(Action test)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // Exceptions are caught on the UI thread so the loop keeps serving later tests,
                // and done is set either way.
                work.Add(() => { try { test(); } catch (Exception ex) { error = ex; } done.Set(); });
                done.Wait();
            }
            // Capture keeps the original stack trace when the failure is rethrown on the test
            // thread.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Opens the window after saving the given settings, as a former run would.</summary>
        public Window(Settings saved)
        {
            // Saving must succeed before Show, because the form reads the settings as it opens.
            if (saved != null) Assert.True(saved.SaveSettings());
            this.boxCloser.Tick += (sender, e) =>
            {
                // Finds open message boxes by their form type's name and reads their text from a
                // private field by reflection. ToList copies the list first, because Close changes
                // OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    this.Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            this.boxCloser.Start();
            this.Form.Show();
            // Pump lets the form's load and list filling finish before the test reads anything.
            Pump();
        }

        public static string Message(string name, params object[] args)
        {
            return string.Format(resources.GetString(name), args);
        }

        public T Get<T>(string name) where T : Control
        {
            // Searches nested controls too; Single fails the test when the name matches no control
            // or more than one.
            return (T)this.Form.Controls.Find(name, true).Single();
        }

        public ListView List { get { return Get<ListView>("listView"); } }

        public string[] Column(int index)
        {
            // Cells are read in list order; index 0 holds the file's relative path.
            return this.List.Items.Cast<ListViewItem>().Select(item => item.SubItems[index].Text).ToArray();
        }

        public bool[] Checks { get { return this.List.Items.Cast<ListViewItem>().Select(item => item.Checked).ToArray(); } }

        public void Check(params int[] rows)
        {
            foreach (int row in rows) this.List.Items[row].Checked = true;
            Pump();
        }

        public void Select(params int[] rows)
        {
            // Clearing first makes the given rows the only selected ones.
            this.List.SelectedItems.Clear();
            foreach (int row in rows) this.List.Items[row].Selected = true;
            Pump();
        }

        public void Type(string name, string text)
        {
            Get<Control>(name).Text = text;
            Pump();
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
            Pump();
        }

        /// <summary>Raises the link label's own LinkClicked event, as a click on its link does.</summary>
        public void Link(string name)
        {
            LinkLabel link = Get<LinkLabel>(name);
            // OnLinkClicked is protected, so it is called by reflection with the label's first
            // link.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Pump();
        }

        public void WaitFor(Func<bool> done)
        {
            // Pumps until done or until thirty seconds pass; the final assert turns a timeout into
            // a test failure instead of a hang.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end) Pump();
            Assert.True(done());
        }

        public static void Pump()
        {
            // Five rounds of DoEvents with short sleeps give queued messages, timer ticks and
            // events posted from other threads time to run.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            this.boxCloser.Stop();
            // Closing runs the form's closing handlers, which save the settings; the pump lets
            // them finish before Dispose.
            this.Form.Close();
            Pump();
            this.Form.Dispose();
        }
    }

    /// <summary>
    /// A temporary folder of .mod files, each with the .MOI file a camcorder writes beside it.
    /// </summary>
    sealed class Folder : IDisposable
    {
        /// <summary>
        /// Each instance gets a new random folder name under the temp folder.
        /// </summary>
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());

        public Folder()
        {
            Directory.CreateDirectory(this.Path);
        }

        /// <summary>Writes name.mod with size bytes, and name.MOI when a recording time is given.</summary>
        public string Mod(string name, int size, DateTime? recorded = null, int durationMs = 0)
        {
            string file = System.IO.Path.Combine(this.Path, name + ".mod");
            // Names such as "sub/c" need their subfolder created first.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            // The content depends on the name's length, so files of the same size can still
            // differ.
            File.WriteAllBytes(file, Enumerable.Range(0, size).Select(i => (byte)(i * 7 + name.Length)).ToArray());
            if (recorded.HasValue)
            {
                DateTime t = recorded.Value;
                // MOI layout: a 'V','6' version mark, then the year in bytes 6-7 with the high
                // byte first, then month, day, hour and minute; seconds are not stored. The
                // duration in ms fills bytes 14-17 high byte first, so 123450 gives 0, 1, 226, 58.
                byte[] moi = new byte[18];
                moi[0] = (byte)'V';
                moi[1] = (byte)'6';
                moi[6] = (byte)(t.Year >> 8);
                moi[7] = (byte)t.Year;
                moi[8] = (byte)t.Month;
                moi[9] = (byte)t.Day;
                moi[10] = (byte)t.Hour;
                moi[11] = (byte)t.Minute;
                for (int i = 0; i < 4; i++) moi[14 + i] = (byte)(durationMs >> (24 - 8 * i));
                File.WriteAllBytes(System.IO.Path.ChangeExtension(file, "MOI"), moi);
            }
            return file;
        }

        public Settings Settings(string baseFolder = "")
        {
            // The source is this folder; the base folder stays empty unless one is given.
            return new Settings { SourcePath = this.Path, BaseDestinationPath = baseFolder };
        }

        public void Dispose()
        {
            // Deletes the folder with everything in it, including any copies made there.
            Directory.Delete(this.Path, true);
        }
    }
}
