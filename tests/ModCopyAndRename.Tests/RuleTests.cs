/*
 * Checks the rules behind the jobs: how missing, short or foreign MOI data is handled, that files
 * without it add no duration, that the counter grows past its width, how the column sorter orders,
 * and each reason the copy refuses or stops. As in JobTests, each window test builds files with
 * Folder and runs on the UI thread through Window.Run. It then checks both the window and the
 * disk.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ModCopyAndRename.Tests
{
    /// <summary>
    /// The rules and error paths the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        private static readonly DateTime May3 = new DateTime(2026, 5, 3, 10, 15, 0);

        [Fact]
        public void MoiFilesThatAreShortOrNotV6GiveNoRecordingData()
        {
            using (Folder folder = new Folder())
            {
                string shortMoi = folder.Mod("a", 10);
                // A ten-byte MOI, shorter than the eighteen bytes Folder.Mod writes, so it holds
                // no duration.
                File.WriteAllBytes(Path.ChangeExtension(shortMoi, "MOI"), new byte[] { (byte)'V', (byte)'6', 0, 0, 0, 0, 7, 234, 5, 3 });
                string notV6 = folder.Mod("b", 10);
                // c's MOI is copied with its version byte changed to '5', so b's MOI is valid
                // apart from its version mark.
                byte[] moi = File.ReadAllBytes(Path.ChangeExtension(folder.Mod("c", 10, May3, 5000), "MOI"));
                moi[1] = (byte)'5';
                File.WriteAllBytes(Path.ChangeExtension(notV6, "MOI"), moi);
                // Neither a nor b can use its MOI, so both fall back to their write times, one and
                // two days after c, and are listed after c.
                File.SetLastWriteTime(shortMoi, May3.AddDays(1));
                File.SetLastWriteTime(notV6, May3.AddDays(2));
                Window.Run(() =>
                {
                    using (Window window = new Window(folder.Settings()))
                    {
                        Assert.Equal(new[] { "c.mod", "a.mod", "b.mod" }, window.Column(0));
                        Assert.Equal(new[] { May3.ToString(), May3.AddDays(1).ToString(), May3.AddDays(2).ToString() }, window.Column(2));
                        // Only c shows a duration; rejected MOI data leaves the cell empty, just
                        // as a missing MOI does.
                        Assert.Equal(new[] { "00:00:05", "", "" }, window.Column(3));
                    }
                });
            }
        }

        [Fact]
        public void FilesWithoutMoiDataAddNoDuration()
        {
            using (Folder folder = new Folder())
            {
                folder.Mod("a", 10, May3, 123450);
                folder.Mod("b", 10);
                folder.Mod("c", 10);
                Window.Run(() =>
                {
                    using (Window window = new Window(folder.Settings()))
                    {
                        // Checking rows without MOI data must neither add to the total nor show a
                        // message, so the total is a's 123450 ms alone: 00:02:03.
                        window.Check(0, 1, 2);
                        Assert.Equal("00:02:03", window.Get<Label>("labelDuration").Text);
                        Assert.Empty(window.Messages);
                    }
                });
            }
        }

        [Fact]
        public void CounterWiderThanItsDigitsIsNotCut()
        {
            using (Folder folder = new Folder())
            {
                for (int i = 0; i < 10; i++) folder.Mod("f" + i, 10, May3.AddMinutes(i));
                Settings saved = folder.Settings();
                // Counter width 1 with ten files means the tenth counter needs two digits.
                saved.NummerLength = 1;
                Window.Run(() =>
                {
                    using (Window window = new Window(saved))
                    {
                        window.Link("linkLabelSelectAll");
                        // The width is a minimum: 9 fills one digit, and 10 keeps both of its
                        // digits.
                        Assert.Equal("Video - 9.mpeg", window.Column(1)[8]);
                        Assert.Equal("Video - 10.mpeg", window.Column(1)[9]);
                    }
                });
            }
        }

        [Fact]
        public void SorterOrdersDescendingOrLeavesTheOrder()
        {
            ListViewItemInformation early = new ListViewItemInformation { CreationTime = May3 };
            ListViewItemInformation late = new ListViewItemInformation { CreationTime = May3.AddDays(1) };
            ListViewColumnSorter sorter = new ListViewColumnSorter { Order = SortOrder.Descending };
            // Descending puts the later time first, so the earlier item compares greater.
            Assert.True(sorter.Compare(early, late) > 0);
            sorter.Order = SortOrder.None;
            // With no order set, the sorter reports items as equal and leaves the list as it is.
            Assert.Equal(0, sorter.Compare(early, late));
        }

        [Fact]
        public void CopyRefusesWithoutSourceFolderCheckedFilesOrBaseFolder()
        {
            using (Folder folder = new Folder())
            using (Folder target = new Folder())
            {
                folder.Mod("a", 10, May3);
                Window.Run(() =>
                {
                    using (Window window = new Window(new Settings { BaseDestinationPath = target.Path }))
                    {
                        // The message box opens modally inside the click, and Window's timer ticks
                        // in its loop, records the text and closes it, so Click returns with the
                        // message recorded. This first click fails for lack of a source folder.
                        window.Click("buttonMake");
                        window.Type("textBoxSourcePath", folder.Path);
                        // The source is now given, but nothing is checked.
                        window.Click("buttonMake");
                        window.Check(0);
                        // Emptying the base folder leaves only that piece missing.
                        window.Type("textBoxBaseFolder", "");
                        window.Click("buttonMake");
                        Assert.Equal(new[] { Window.Message("msgSelectSourceFolder"), Window.Message("msgSelectFilesToCopy"), Window.Message("msgSelectBaseDestinationFolder") }, window.Messages);
                    }
                });
                // None of the three refusals wrote to the base folder.
                Assert.Empty(Directory.GetFileSystemEntries(target.Path));
            }
        }

        [Fact]
        public void CopyRefusesSameFolderAndExistingDestinationFile()
        {
            using (Folder folder = new Folder())
            using (Folder target = new Folder())
            {
                folder.Mod("a", 10, May3);
                folder.Mod("b", 10, May3.AddHours(1));
                // target/Video is the source and, with the default name Video, also the output
                // folder.
                target.Mod("Video/x", 10);
                string output = Path.Combine(target.Path, "Trip");
                // The default four-digit counter gives this name to the second checked file, so
                // copying would overwrite it.
                string existing = Path.Combine(output, "Trip - 0002.mpeg");
                Directory.CreateDirectory(output);
                File.WriteAllText(existing, "kept");
                Window.Run(() =>
                {
                    using (Window window = new Window(new Settings { SourcePath = Path.Combine(target.Path, "Video"), BaseDestinationPath = target.Path }))
                    {
                        window.Check(0);
                        window.Click("buttonMake");
                        // The first refusal: source and output folder are the same.
                        window.WaitFor(() => window.Form.Enabled && window.Messages.Count == 1);
                        window.Type("textBoxSourcePath", folder.Path);
                        window.Type("textBoxNewName", "Trip");
                        window.Check(0, 1);
                        window.Click("buttonMake");
                        window.WaitFor(() => window.Form.Enabled && window.Messages.Count == 2);
                        // The existing file is reported together with the output folder, and no
                        // progress window is left open.
                        Assert.Equal(new[] { Window.Message("msgSourceAndDestinationEqual"), Window.Message("msgFilesAlreadyExists", existing, output) }, window.Messages);
                        Assert.Empty(Application.OpenForms.OfType<ProgressBarForm>());
                    }
                });
                // Nothing was copied: the old file keeps its contents, and target/Video still
                // holds only x.mod.
                Assert.Equal(new[] { existing }, Directory.GetFiles(output));
                Assert.Equal("kept", File.ReadAllText(existing));
                Assert.Equal(new[] { "x.mod" }, Directory.GetFiles(Path.Combine(target.Path, "Video")).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void CancelStopsAfterTheCurrentFile()
        {
            using (Folder folder = new Folder())
            using (Folder target = new Folder())
            {
                for (int i = 0; i < 3; i++) folder.Mod("f" + i, 10, May3.AddMinutes(i));
                Window.Run(() =>
                {
                    using (Window window = new Window(folder.Settings(target.Path)))
                    {
                        window.Link("linkLabelSelectAll");
                        window.Click("buttonMake");
                        // Click pumps only briefly, so the copy is still running and its progress
                        // window is open.
                        Form progress = Application.OpenForms.OfType<ProgressBarForm>().Single();
                        Button cancel = (Button)progress.Controls.Find("buttonCancel", true).Single();
                        // The cancel button must lie wholly inside the progress window.
                        Assert.True(progress.ClientRectangle.Contains(cancel.Bounds), cancel.Bounds + " outside " + progress.ClientRectangle);
                        cancel.PerformClick();
                        window.WaitFor(() => window.Form.Enabled && window.Messages.Count > 0);
                        // After cancel, the message reports one copied file, and only the first
                        // counter's file exists in the output folder.
                        Assert.Equal(new[] { Window.Message("msgCopyAbort1", 1) }, window.Messages);
                    }
                });
                Assert.Equal(new[] { "Video - 0001.mpeg" }, Directory.GetFiles(Path.Combine(target.Path, "Video")).Select(Path.GetFileName));
            }
        }
    }
}
