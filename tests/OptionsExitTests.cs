/*
 * Exercises the commands that touch the database file, the stored settings and the closing of the
 * main window. Private handlers are driven through Ui.Call, and the dialogs they open are answered
 * from queued answers. Tests that change settings run inside KeepingSettings, which snapshots
 * every setting and restores them even when an assertion throws. Each test opens its own window
 * through Ui.Start or Ui.Saved and disposes it before opening the next one.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Settings = MediaDB.Properties.Settings;

namespace MediaDB.Tests
{
    /// <summary>The Options and Help menus, File > Exit and closing the main window.</summary>
    public class OptionsExitTests
    {
        /// <summary>Runs the test and then puts every setting back as it was.</summary>
        private static void KeepingSettings(Action test)
        {
            Dictionary<string, object> saved = new Dictionary<string, object>();
            foreach (SettingsProperty p in Settings.Default.Properties)
                saved[p.Name] = Settings.Default[p.Name];
            try
            {
                test();
            }
            finally
            {
                foreach (KeyValuePair<string, object> p in saved)
                    Settings.Default[p.Key] = p.Value;
                // Save writes the restored values back to the stored settings, so values the
                // program saved during the test are overwritten too.
                Settings.Default.Save();
            }
        }

        [Fact]
        public void CompactDatabaseShrinksTheFileAndKeepsTheData()
        {
            string file = Ui.TempFile("compact.db");
            // Each book carries a 2000-character comment, so 200 books make a file large enough
            // that dropping most of them shows a clear shrink.
            TopLevel top = Ui.Saved(file, books(200));
            DataGridView grid = Ui.Find<MediaGrid>(top, "mBookGrid").grid;
            // The current cell is on row 0 and rows 10 to 199 are selected. The delete therefore
            // removes 190 books and keeps the first 10, which the reopened status line counts.
            grid.CurrentCell = grid[1, 0];
            for (int i = 10; i < 200; i++)
                grid.Rows[i].Selected = true;
            Ui.Call(top, "OnDeleteMedia");
            // Saving first means before is the size with the deletions written. Compacting must
            // then bring the file below a quarter of that, and the assertion message shows both
            // sizes if it does not.
            Ui.Call(top, "onSaveColleciton");
            long before = new FileInfo(file).Length;
            Ui.Call(top, "optimizeDatabaseToolStripMenuItem_Click");
            Assert.True(new FileInfo(file).Length < before / 4, new FileInfo(file).Length + " of " + before);
            top.Dispose();

            top = Ui.Start(file);
            Assert.Equal("10 book(s), 0 DVD(s), 0 Games(s).", top.StatusText);
            Assert.Empty(Ui.Messages);
            // A collection never saved has no file: the error is shown, and nothing breaks.
            Ui.Call(top, "OnNewCollection");
            Ui.Call(top, "optimizeDatabaseToolStripMenuItem_Click");
            Assert.Single(Ui.Messages);
            top.Dispose();
        }

        [Fact]
        public void ChangeAmazonAssociateIdAndWebsite()
        {
            KeepingSettings(() =>
            {
                // Setting the site first fixes what the website dialog should offer as its
                // starting entry, which is captured in shown.
                Settings.Default.AmazonSite = "com";
                TopLevel top = Ui.Start("");
                ToolStripButton button = (ToolStripButton)Ui.Field(top, "mInternetSearchBtn");
                string shown = null;
                Ui.Answer<TextEntryDialog>(dlg => { dlg.UserEntry = "mytag-20"; Ui.Find<Button>(dlg, "mOkBtn").PerformClick(); });
                Ui.Call(top, "onChangeAssociateID");
                Assert.Equal("mytag-20", Settings.Default.AssociateID);
                // The answer records the dialog's prefilled entry before replacing it, so both the
                // value offered and the value stored are checked.
                Ui.Answer<TextEntryDialog>(dlg => { shown = dlg.UserEntry; dlg.UserEntry = "co.uk"; Ui.Find<Button>(dlg, "mOkBtn").PerformClick(); });
                Ui.Call(top, "changeAmazonWebsiteToolStripMenuItem_Click");
                Assert.Equal("com", shown);
                Assert.Equal("co.uk", Settings.Default.AmazonSite);
                Assert.Equal("Search Amazon.co.uk", button.Text);
                // Cancelling after typing shows that the entry is stored only when the dialog
                // returns OK.
                Ui.Answer<TextEntryDialog>(dlg => { dlg.UserEntry = "de"; Ui.Close(dlg, DialogResult.Cancel); });
                Ui.Call(top, "changeAmazonWebsiteToolStripMenuItem_Click");
                Assert.Equal("co.uk", Settings.Default.AmazonSite);

                TabControl tabs = Ui.Find<TabControl>(top, "mTabControl");
                // Index 2 is the Games tab, whose button text ignores the site setting. Going back
                // to tab 1 brings back the site-based text.
                tabs.SelectedIndex = 2;
                Assert.Equal("Search BoardGameGeek.com", button.Text);
                tabs.SelectedIndex = 1;
                Assert.Equal("Search Amazon.co.uk", button.Text);
                top.Dispose();
            });
        }

        /// <summary>The Visit link hands its address to the browser stand-in that with-stubs.sh puts on PATH.</summary>
        [Fact]
        public void VisitLinkOpensTheSiteWithTheAssociateId()
        {
            KeepingSettings(() =>
            {
                string log = Ui.TempFile("browser.log");
                Environment.SetEnvironmentVariable("MEDIADB_BROWSER_LOG", log);
                TopLevel top = Ui.Start("");
                // An empty id must give the bare site address, and a set id is added to the path.
                // Both are visited on the tab open at start.
                foreach (string id in new[] { "", "mytag-20" })
                {
                    Settings.Default.AssociateID = id;
                    Ui.Call(top, "mInetLinkLabel_Click");
                }
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = 2;
                Ui.Call(top, "mInetLinkLabel_Click");
                string[] expected = { "http://www.amazon.com", "http://www.amazon.com/ref=br_ss_null/mytag-20", "http://www.boardgamegeek.com" };
                // The browser runs outside this process, so the test polls every 100 ms for up to
                // 5 seconds until three lines exist. The lines are then sorted because the
                // launches can finish in any order.
                for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 3); i++)
                    Thread.Sleep(100);
                Assert.Equal(expected, File.ReadAllLines(log).OrderBy(l => l).ToArray());
                top.Dispose();
            });
        }

        [Fact]
        public void HelpAboutShowsNameAndVersion()
        {
            TopLevel top = Ui.Start("");
            Ui.Call(top, "OnHelpAbout");
            AboutBox about = null;
            // No answer was queued, so a visible about box found here after OnHelpAbout has
            // returned means the box was not waited on modally.
            foreach (Form f in Application.OpenForms)
                if (f is AboutBox)
                    about = (AboutBox)f;
            Assert.NotNull(about);
            Assert.True(about.Visible);
            Assert.Equal("MediaDB", Ui.Find<Label>(about, "mNameLabel").Text);
            Assert.Equal("Version " + Properties.Resources.Version, Ui.Find<Label>(about, "mVersionLabel").Text);
            Ui.Find<Button>(about, "mOkBtn").PerformClick();
            Assert.False(about.Visible);
            top.Dispose();
        }

        /// <summary>
        /// Exit with changes asks to save: Cancel keeps the window, Yes saves and closes. Yes with
        /// the Save As of a new collection cancelled saves nothing, so New and Exit keep it.
        /// </summary>
        [Fact]
        public void ExitWithChangesAsksToSave()
        {
            KeepingSettings(() =>
            {
                TopLevel top = Ui.Start("");
                // The book is added to the list and registered as added, and Changed is set, so
                // the window holds unsaved work before any command runs.
                Book.ourBooks.Add((Book)books(1)[0]);
                Media.addedMedia(Book.ourBooks[0]);
                top.Changed = true;
                // For both New and Exit, the save prompt is answered Yes and the Save As dialog is
                // cancelled. Nothing is saved, so the window and the one book must stay.
                foreach (string command in new[] { "OnNewCollection", "OnExit" })
                {
                    Ui.AnswerMessage(DialogResult.Yes);
                    Ui.CancelFile();
                    Ui.Call(top, command);
                    Assert.True(top.Visible);
                    Assert.Single(Book.ourBooks);
                }
                top.Changed = false;
                top.Dispose();

                string file = Ui.TempFile("exit.db");
                // The collection now has a file. The book added through the dialogs below is its
                // one unsaved change.
                top = Ui.Saved(file, books(1));
                Ui.Answer<AddMediaDlg>(dlg => Ui.Close(dlg, DialogResult.OK));
                Ui.Answer<BookDialog>(dlg =>
                {
                    Ui.Find<TextBox>(dlg, "mTitleBox").Text = "Unsaved";
                    Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
                });
                top.OnNewMedia(top, EventArgs.Empty);
                // Cancel on the save prompt keeps the window shown and undisposed, and exactly one
                // prompt text is recorded.
                Ui.AnswerMessage(DialogResult.Cancel);
                Ui.Call(top, "OnExit");
                Assert.Equal(new[] { "Save Changes: Save Changes?" }, Ui.Messages);
                Assert.True(top.Visible);
                Assert.False(top.IsDisposed);

                // No file answer is queued, so Yes must save straight to the named file. The
                // window hides, and reopening it below shows 2 books.
                Ui.AnswerMessage(DialogResult.Yes);
                Ui.Call(top, "OnExit");
                Assert.Equal(2, Ui.Messages.Count);
                Assert.False(top.Visible);
                top.Dispose();

                top = Ui.Start(file);
                Assert.Equal("2 book(s), 0 DVD(s), 0 Games(s).", top.StatusText);
                top.Dispose();
            });
        }

        /// <summary>
        /// Closing stores the window's place and size, the tab, Stable Sort and each grid's
        /// column widths, and the next main window comes back with them. (Mono's grid has no
        /// dragging of columns, so their order stays as designed.)
        /// </summary>
        [Fact]
        public void ClosingKeepsWindowTabSortAndColumns()
        {
            KeepingSettings(() =>
            {
                TopLevel top = Ui.Start("");
                string[] grids = { "mBookGrid", "mDVDGrid", "mGameGrid" };
                ToolStripMenuItem stable = (ToolStripMenuItem)Ui.Field(top, "stableSortToolStripMenuItem");
                // The expected Stable Sort state is the opposite of the current one, so the toggle
                // is detectable whatever the stored value was.
                bool sort = !stable.Checked;
                top.Location = new Point(40, 30);
                top.Size = new Size(900, 640);
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = 2;
                stable.PerformClick();
                List<string> widths = new List<string>();
                foreach (string name in grids)
                {
                    DataGridView grid = Ui.Find<MediaGrid>(top, name).grid;
                    // The widths 150, 151 and 152 differ per grid, so a mix-up between grids fails
                    // the check. Each grid's full width list is recorded after the change.
                    grid.Columns[1].Width = 150 + widths.Count;
                    widths.Add(Widths(grid));
                }
                // Closing must save the layout without any message. Afterwards the window may be
                // disposed or merely hidden.
                top.Close();
                Assert.Empty(Ui.Messages);
                Assert.True(top.IsDisposed || !top.Visible);
                top.Dispose();

                top = Ui.Start("");
                Assert.Equal(new Point(40, 30), top.Location);
                Assert.Equal(new Size(900, 640), top.Size);
                Assert.Equal(2, Ui.Find<TabControl>(top, "mTabControl").SelectedIndex);
                Assert.Equal(sort, ((ToolStripMenuItem)Ui.Field(top, "stableSortToolStripMenuItem")).Checked);
                Assert.Equal(sort, Settings.Default.StableSort);
                for (int i = 0; i < grids.Length; i++)
                    Assert.Equal(widths[i], Widths(Ui.Find<MediaGrid>(top, grids[i]).grid));
                top.Dispose();
            });
        }

        /// <summary>
        /// Builds count books numbered ten digits wide, so i = 7 gives 0000000007. They are titled
        /// "Book 0" onwards and carry a 2000-character comment to enlarge the saved file.
        /// </summary>
        private static Media[] books(int count)
        {
            Media[] items = new Media[count];
            for (int i = 0; i < count; i++)
                items[i] = new Book(string.Format("{0:D10}", i)) { Title = "Book " + i, Comment = new string('x', 2000) };
            return items;
        }

        /// <summary>
        /// Joins the widths in column order with spaces; columns of 40, 150 and 100 give "40 150
        /// 100". This lets two grids compare as a single string.
        /// </summary>
        private static string Widths(DataGridView grid)
        {
            List<int> cols = new List<int>();
            foreach (DataGridViewColumn col in grid.Columns)
                cols.Add(col.Width);
            return string.Join(" ", cols);
        }
    }
}
