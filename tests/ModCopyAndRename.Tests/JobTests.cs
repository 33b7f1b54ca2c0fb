/*
 * Drives the program's main window through its real controls, with one test per user job: loading
 * saved settings, listing recordings, naming and totalling checked files, the check links, the
 * destination label, copying, opening the output folder, preview, and saving on close. Each test
 * builds temporary .mod folders with Folder, then runs its body on the shared UI thread through
 * Window.Run. Window pumps messages after every action and records and closes any message box.
 * Results are read back from the list's columns and the labels, and checks on the copied files run
 * after Run has returned.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ModCopyAndRename.Tests
{
    /// <summary>
    /// One test for each job the main window offers its user.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Fixed base recording time with zero seconds; the MOI data that Folder.Mod writes holds
        /// only year to minute, so times shown from MOI compare equal to it.
        /// </summary>
        private static readonly DateTime May3 = new DateTime(2026, 5, 3, 10, 15, 0);

        [Fact]
        public void StartShowsSavedSettingsAndListsSourceByRecordingTime()
        {
            using (Folder folder = new Folder())
            {
                // The files are created out of time order, so the list's order can only come from
                // the recording times: early, middle, late.
                folder.Mod("late", 10, May3.AddHours(2));
                folder.Mod("early", 10, May3);
                folder.Mod("middle", 10, May3.AddHours(1));
                // Window's constructor saves these settings before the form opens, so the form
                // starts from them as it would after an earlier run.
                Settings saved = folder.Settings("/tmp/videos");
                saved.Name = "Trip";
                saved.Pattern = "{n}-{c}.mpg";
                saved.NummerLength = 2;
                Window.Run(() =>
                {
                    using (Window window = new Window(saved))
                    {
                        Assert.Equal(folder.Path, window.Get<TextBox>("textBoxSourcePath").Text);
                        Assert.Equal("/tmp/videos", window.Get<TextBox>("textBoxBaseFolder").Text);
                        Assert.Equal("Trip", window.Get<TextBox>("textBoxNewName").Text);
                        Assert.Equal("{n}-{c}.mpg", window.Get<TextBox>("textBoxMuster").Text);
                        Assert.Equal(2, window.Get<NumericUpDown>("numericUpDown").Value);
                        Assert.Equal(new[] { "early.mod", "middle.mod", "late.mod" }, window.Column(0));
                        // The version label shows three parts of the assembly version: major,
                        // minor and build.
                        Assert.Equal("Version " + typeof(ModCopyAndRenameMain).Assembly.GetName().Version.ToString(3), window.Get<Label>("labelVersion").Text);
                    }
                });
            }
        }

        [Fact]
        public void ListRecordingsWithMoiDataAndSubfolders()
        {
            using (Folder folder = new Folder())
            {
                // a has MOI data with 123450 ms, b has no MOI, and c sits in a subfolder.
                folder.Mod("a", 1234, May3, 123450);
                string b = folder.Mod("b", 10);
                DateTime written = new DateTime(2026, 5, 4, 8, 30, 5);
                // Without MOI data, b is listed by its last write time, which falls between a's
                // and c's recording times and puts b in the middle row.
                File.SetLastWriteTime(b, written);
                folder.Mod("sub/c", 10, May3.AddDays(2));
                Window.Run(() =>
                {
                    using (Window window = new Window(new Settings()))
                    {
                        window.Type("textBoxSourcePath", folder.Path);
                        Assert.Equal(new[] { "a.mod", "b.mod", "sub" + Path.DirectorySeparatorChar + "c.mod" }, window.Column(0));
                        // Column 2 shows the recording time, or the write time in b's case.
                        Assert.Equal(new[] { May3.ToString(), written.ToString(), May3.AddDays(2).ToString() }, window.Column(2));
                        // Durations are truncated to whole seconds: 123450 ms is 123 s, shown as
                        // 00:02:03. b has no MOI, so its cell is empty, while c's MOI holds zero
                        // ms and shows 00:00:00.
                        Assert.Equal(new[] { "00:02:03", "", "00:00:00" }, window.Column(3));
                        // Column 4 is the size in bytes, with the group separators of the current
                        // culture.
                        Assert.Equal(1234.ToString("N0", CultureInfo.CurrentCulture), window.Column(4)[0]);
                        CheckBox subDirectories = window.Get<CheckBox>("checkBoxSearchSubDirectories");
                        subDirectories.Checked = false;
                        // Pump lets the checkbox change rebuild the list; without subfolders c is
                        // gone, and checking the box again brings all three rows back.
                        Window.Pump();
                        Assert.Equal(new[] { "a.mod", "b.mod" }, window.Column(0));
                        subDirectories.Checked = true;
                        Window.Pump();
                        Assert.Equal(3, window.List.Items.Count);
                    }
                });
            }
        }

        [Fact]
        public void CheckedFilesAreNamedFromThePatternAndTotalled()
        {
            using (Folder folder = new Folder())
            {
                // Sizes and durations are chosen so the totals come out exact: 1 MiB and 2 MiB, 60
                // s and 3 s.
                folder.Mod("a", 1024 * 1024, May3, 60000);
                folder.Mod("b", 10, May3.AddHours(1), 1000);
                folder.Mod("c", 2 * 1024 * 1024, May3.AddHours(2), 3000);
                Settings saved = folder.Settings();
                saved.Name = "Trip";
                saved.Pattern = "{n}_{f}_{c}";
                saved.NummerLength = 3;
                Window.Run(() =>
                {
                    using (Window window = new Window(saved))
                    {
                        // Rows are in time order a, b, c, and only a and c are checked.
                        window.Check(2, 0);
                        // The counter counts checked rows only, so c gets 002 and the unchecked b
                        // gets no name; {f} is the source file name with its extension.
                        Assert.Equal(new[] { "Trip_a.mod_001", "", "Trip_c.mod_002" }, window.Column(1));
                        // Totals cover checked rows only: 1 MiB + 2 MiB gives 3 MByte, and 60000 +
                        // 3000 ms gives 00:01:03.
                        Assert.Equal("3 MByte", window.Get<Label>("labelSizeInfo").Text);
                        Assert.Equal("00:01:03", window.Get<Label>("labelDuration").Text);
                        window.Type("textBoxNewName", "Home");
                        window.Type("textBoxMuster", "{c}-{n}");
                        window.Get<NumericUpDown>("numericUpDown").Value = 1;
                        // Changing the name, pattern and counter width renames the checked rows at
                        // once; width 1 gives 1 and 2.
                        Window.Pump();
                        Assert.Equal(new[] { "1-Home", "", "2-Home" }, window.Column(1));
                    }
                });
            }
        }

        [Fact]
        public void LinksCheckAndUncheckRows()
        {
            using (Folder folder = new Folder())
            {
                // Four files one minute apart, all on one day, so only row selection matters here.
                for (int i = 0; i < 4; i++) folder.Mod("f" + i, 10, May3.AddMinutes(i));
                Window.Run(() =>
                {
                    using (Window window = new Window(folder.Settings()))
                    {
                        // Select marks rows as selected, not checked; the link then checks the
                        // selected rows 0 and 2.
                        window.Select(0, 2);
                        window.Link("linkLabelSelect");
                        Assert.Equal(new[] { true, false, true, false }, window.Checks);
                        window.Select(0);
                        window.Link("linkLabelUnselect");
                        Assert.Equal(new[] { false, false, true, false }, window.Checks);
                        // Inverse flips every row: false, false, true, false becomes true, true,
                        // false, true.
                        window.Link("linkLabelSelectInverse");
                        Assert.Equal(new[] { true, true, false, true }, window.Checks);
                        window.Link("linkLabelSelectAll");
                        Assert.Equal(new[] { true, true, true, true }, window.Checks);
                        window.Link("linkLabelUnselectAll");
                        Assert.Equal(new[] { false, false, false, false }, window.Checks);
                    }
                });
            }
        }

        [Fact]
        public void LinksCheckAndUncheckWholeDays()
        {
            using (Folder folder = new Folder())
            {
                // i / 2 puts two files on each of three days: rows 0-1, 2-3 and 4-5.
                for (int i = 0; i < 6; i++) folder.Mod("f" + i, 10, May3.AddDays(i / 2).AddMinutes(i));
                Window.Run(() =>
                {
                    using (Window window = new Window(folder.Settings()))
                    {
                        // Row 2 picks the second day, so checking this day checks rows 2 and 3.
                        window.Select(2);
                        window.Link("linkLabelSelectThisDay");
                        Assert.Equal(new[] { false, false, true, true, false, false }, window.Checks);
                        // Add next day and add previous day each extend the checked span by one
                        // whole day at that end.
                        window.Link("linkLabelAddNextDay");
                        Assert.Equal(new[] { false, false, true, true, true, true }, window.Checks);
                        window.Link("linkLabelAddPreviousDay");
                        Assert.Equal(new[] { true, true, true, true, true, true }, window.Checks);
                        // Remove first day and remove last day uncheck the earliest and the latest
                        // checked day.
                        window.Link("linkLabelRemoveFirstDay");
                        Assert.Equal(new[] { false, false, true, true, true, true }, window.Checks);
                        window.Link("linkLabelRemoveLastDay");
                        Assert.Equal(new[] { false, false, true, true, false, false }, window.Checks);
                        // Row 3 lies in the only day still checked, so removing this day leaves
                        // nothing checked.
                        window.Select(3);
                        window.Link("linkLabelRemoveThisDay");
                        Assert.Equal(new[] { false, false, false, false, false, false }, window.Checks);
                    }
                });
            }
        }

        [Fact]
        public void DestinationShowsBaseFolderPlusNewName()
        {
            using (Folder folder = new Folder())
            {
                Window.Run(() =>
                {
                    using (Window window = new Window(new Settings()))
                    {
                        window.Type("textBoxBaseFolder", folder.Path);
                        window.Type("textBoxNewName", "Trip");
                        // The output folder is the base folder joined with the new name.
                        Assert.Equal(Path.Combine(folder.Path, "Trip"), window.Get<Label>("labelOutputDirectory").Text);
                        // The free space label is expected to stay empty here.
                        Assert.Equal("", window.Get<Label>("labelFreeSpace").Text);
                    }
                });
            }
        }

        [Fact]
        public void CopyPutsCheckedFilesUnderTheirNewNames()
        {
            using (Folder folder = new Folder())
            using (Folder target = new Folder())
            {
                // In time order the rows are a, b, sub/c, so rows 0 and 2 are a and sub/c.
                string a = folder.Mod("a", 300, May3);
                string c = folder.Mod("sub/c", 200, May3.AddHours(2));
                folder.Mod("b", 100, May3.AddHours(1));
                // No pattern is set, so names come from the default pattern, which the assertions
                // show as "name - counter.mpeg" with a two-digit counter here.
                Settings saved = folder.Settings(target.Path);
                saved.Name = "Trip";
                saved.NummerLength = 2;
                Window.Run(() =>
                {
                    using (Window window = new Window(saved))
                    {
                        window.Check(0, 2);
                        window.Click("buttonMake");
                        // Waiting until the form is enabled again and a message has appeared marks
                        // the end of the copy.
                        window.WaitFor(() => window.Form.Enabled && window.Messages.Count > 0);
                        Assert.Equal(new[] { Window.Message("msgFilesCopy", 2) }, window.Messages);
                        // {f} keeps a file's subfolder, which the copy creates in the output folder.
                        window.Messages.Clear();
                        window.Type("textBoxMuster", "{f}");
                        window.Click("buttonMake");
                        window.WaitFor(() => window.Form.Enabled && window.Messages.Count > 0);
                        Assert.Equal(new[] { Window.Message("msgFilesCopy", 2) }, window.Messages);
                    }
                });
                // After both copies, the output root holds the two numbered files and a.mod, while
                // c.mod lands in the sub folder. The ordinal sort puts "Trip" before "a" because
                // upper-case letters come first.
                string output = Path.Combine(target.Path, "Trip");
                Assert.Equal(new[] { "Trip - 01.mpeg", "Trip - 02.mpeg", "a.mod" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
                Assert.Equal(File.ReadAllBytes(a), File.ReadAllBytes(Path.Combine(output, "Trip - 01.mpeg")));
                Assert.Equal(File.ReadAllBytes(c), File.ReadAllBytes(Path.Combine(output, "Trip - 02.mpeg")));
                Assert.Equal(File.ReadAllBytes(c), File.ReadAllBytes(Path.Combine(output, "sub", "c.mod")));
            }
        }

        [Fact]
        public void OpenOutputFolderTellsWhenItIsMissing()
        {
            using (Folder target = new Folder())
            {
                Window.Run(() =>
                {
                    using (Window window = new Window(new Settings { BaseDestinationPath = target.Path }))
                    {
                        // Nothing has created base folder + default name, so the button reports
                        // the output folder as missing.
                        window.Click("buttonOpenDestinationFolder");
                        window.WaitFor(() => window.Messages.Count > 0);
                        Assert.Equal(new[] { Window.Message("msgOutputDirectoryNotExists") }, window.Messages);
                    }
                });
            }
        }

        [Fact]
        public void PreviewGetsTheSelectedFilesFullPath()
        {
            using (Folder folder = new Folder())
            {
                folder.Mod("a", 10, May3);
                folder.Mod("sub/c", 10, May3.AddHours(1));
                Window.Run(() =>
                {
                    using (Window window = new Window(folder.Settings()))
                    {
                        // Row 1 is sub/c; selecting it hands the player its full source path,
                        // including the subfolder.
                        window.Select(1);
                        Assert.Equal(Path.Combine(folder.Path, "sub", "c.mod"), window.Get<AxWMPLib.AxWindowsMediaPlayer>("axWindowsMediaPlayer").URL);
                    }
                });
            }
        }

        [Fact]
        public void CloseSavesTheSettingsForTheNextStart()
        {
            using (Folder folder = new Folder())
            {
                Window.Run(() =>
                {
                    using (Window window = new Window(new Settings()))
                    {
                        window.Type("textBoxSourcePath", folder.Path);
                        window.Type("textBoxBaseFolder", "/tmp/videos");
                        window.Type("textBoxNewName", "Trip");
                        window.Type("textBoxMuster", "{c} {n}.mpg");
                        // Leaving the using block disposes Window, which closes the form, and
                        // closing writes these values.
                        window.Get<NumericUpDown>("numericUpDown").Value = 6;
                    }
                    // The next start is another process: it reads what Mono wrote to its registry files.
                    string stored = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono/registry/CurrentUser/software/lannonor/modcopyandrename/values.xml");
                    // The source path must be in the stored registry values file itself, not only
                    // in memory.
                    Assert.Contains(folder.Path, File.ReadAllText(stored));
                    // Passing null skips saving, so this window starts only from what the close
                    // stored.
                    using (Window window = new Window(null))
                    {
                        Assert.Equal(folder.Path, window.Get<TextBox>("textBoxSourcePath").Text);
                        Assert.Equal("/tmp/videos", window.Get<TextBox>("textBoxBaseFolder").Text);
                        Assert.Equal("Trip", window.Get<TextBox>("textBoxNewName").Text);
                        Assert.Equal("{c} {n}.mpg", window.Get<TextBox>("textBoxMuster").Text);
                        Assert.Equal(6, window.Get<NumericUpDown>("numericUpDown").Value);
                    }
                });
            }
        }
    }
}
