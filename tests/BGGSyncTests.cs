using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    /// <summary>
    /// Edit > Sync with BoardGameGeek.com. The stand-in keeps collection changes for its life:
    /// uploads go only to "rook" and assert only on the games they add; "meeple" is only read.
    /// </summary>
    public class BGGSyncTests
    {
        private static Game game(string id, double rating = 0, uint rank = 0)
        {
            Game g = new Game(id) { Title = "Game " + id, Rating = rating, Rank = rank };
            Game.ourGames.Add(g);
            return g;
        }

        /// <summary>
        /// Opens the sync dialog from the Games tab and runs the job of the given radio button;
        /// the dialog closes itself when the job is done. A dialog still open after Go (a refused
        /// job), or once Go is enabled again (a job that ended in an error) or after a minute, is
        /// cancelled. Returns whether it was left open so.
        /// </summary>
        private static bool sync(TopLevel top, string radio, string user, string password = "")
        {
            Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = 2;
            Assert.True(((ToolStripMenuItem)Ui.Field(top, "syncToolStripMenuItem")).Enabled);
            bool refused = false;
            Ui.Answer<BGGSyncDlg>(dlg =>
            {
                Ui.Find<RadioButton>(dlg, radio).Checked = true;
                Ui.Find<TextBox>(dlg, "mUsernameText").Text = user;
                Ui.Find<TextBox>(dlg, "mPasswordText").Text = password;
                Button go = Ui.Find<Button>(dlg, "mGoBtn");
                // Go runs after this tick: under Mono the timer doesn't tick again inside its own
                // tick, so it couldn't close the message box of a refusal.
                dlg.BeginInvoke((MethodInvoker)delegate
                {
                    go.PerformClick();
                    refused = go.Enabled;
                    if (refused)
                        Ui.Close(dlg, DialogResult.Cancel);
                    int ticks = 0;
                    System.Windows.Forms.Timer wait = new System.Windows.Forms.Timer { Interval = 100 };
                    wait.Tick += delegate
                    {
                        bool open = dlg.Visible && dlg.DialogResult == DialogResult.None;
                        if (open && !go.Enabled && ++ticks < 600)
                            return;
                        wait.Dispose();
                        if (open)
                        {
                            refused = true;
                            Ui.Close(dlg, DialogResult.Cancel);
                        }
                    };
                    wait.Start();
                });
            });
            Ui.Call(top, "syncToolStripMenuItem_Click");
            return refused;
        }

        [Fact]
        public void DownloadRankingsUpdatesGamesWithNumericIds()
        {
            TopLevel top = Ui.Start("");
            // A second game of the same id is left as it is.
            Game crown = game("70101", rank: 5), copy = game("70101", rank: 5), dungeon = game("70102", rank: 655), local = game(new Game().isbnNum, rank: 3);
            Assert.False(sync(top, "mRankingsRadio", ""));
            Assert.Equal(412u, crown.Rank);
            Assert.Equal(5u, copy.Rank);
            Assert.Equal(655u, dungeon.Rank);
            Assert.Equal(3u, local.Rank);
            Assert.Same(crown, Assert.Single(Media.ourChangedMedia));
            Assert.True(top.Changed);
            Assert.Empty(Ui.Messages);
            top.Dispose();
        }

        [Fact]
        public void AJobThatFailsIsReportedAndGoIsEnabledAgain()
        {
            // An ID that is no number can't be uploaded: the upload stops with its error.
            TopLevel top = Ui.Start("");
            game("X7", 6);
            Assert.True(sync(top, "mUploadRadio", "rook", "castle9"));
            Assert.StartsWith("Error syncing with BoardGameGeek: ", Assert.Single(Ui.Messages));
            Assert.False(top.Changed);
            top.Dispose();
        }

        [Fact]
        public void DownloadCollectionSkipsAGameTheSiteDoesNotReturn()
        {
            // pawn: 70199, owned and rated 7, is no game of the site's; 70115 owned, rated 8.
            TopLevel top = Ui.Start("");
            Assert.False(sync(top, "mDownloadCollectionRadio", "pawn"));
            Assert.Equal(new[] { "Error searching BoardGameGeek: Couldn't find Game with ID:70199" }, Ui.Messages);
            Game rooks = Assert.Single(Game.ourGames);
            Assert.Equal("Castle Rooks", rooks.Title);
            Assert.Equal(8, rooks.Rating);
            Assert.Same(rooks, Assert.Single(Media.ourNewMedia));
            Assert.True(top.Changed);
            top.Dispose();
        }

        [Fact]
        public void RatingsGoBothWaysUnderACommaDecimalCulture()
        {
            // fi-FI writes 6.5 as "6,5"; the site reads and writes "6.5" whatever the user's culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, threads = CultureInfo.DefaultThreadCurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("fi-FI");
            try
            {
                TopLevel top = Ui.Start("");
                game("70117", 6.5);
                Assert.False(sync(top, "mUploadRadio", "rook", "castle9"));
                Assert.Empty(Ui.Messages);
                Assert.Equal(6.5, BoardGameGeekIF.lookupCollection("rook")[70117].rating);
                top.Dispose();

                top = Ui.Start("");
                Assert.False(sync(top, "mDownloadCollectionRadio", "meeple"));
                Assert.Equal(6.5, ((Game)Media.getMediaByISBN("70113")).Rating);
                top.Dispose();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                CultureInfo.DefaultThreadCurrentCulture = threads;
            }
        }

        [Fact]
        public void DownloadCollectionAddsOwnedGamesAndUpdatesRatings()
        {
            // meeple: 70101 rated 8, 70113 rated 6.5 and 70104 owned, 70120 rated 7.5 not owned.
            TopLevel top = Ui.Start("");
            Game crown = game("70101", 5);
            Assert.False(sync(top, "mDownloadCollectionRadio", "meeple"));
            Assert.Equal(8, crown.Rating);
            Assert.Same(crown, Assert.Single(Media.ourChangedMedia));
            Assert.Equal(new[] { "70101", "70104", "70113" }, ids(Game.ourGames));
            Assert.Equal(6.5, ((Game)Media.getMediaByISBN("70113")).Rating);
            Assert.Equal("Copper Mines", ((Game)Media.getMediaByISBN("70113")).Title);
            Assert.Equal(2, Media.ourNewMedia.Count);
            Assert.Equal(3, Ui.Find<MediaGrid>(top, "mGameGrid").bindingSource.Count);
            Assert.True(top.Changed);
            top.Dispose();
        }

        private static List<string> ids(IEnumerable<Game> games)
        {
            List<string> list = new List<string>();
            foreach (Game g in games)
                list.Add(g.isbnNum);
            list.Sort();
            return list;
        }

        [Fact]
        public void UploadAddsGamesWithRatingAndOwnership()
        {
            TopLevel top = Ui.Start("");
            game("70105", 7.5);
            game("70108");
            game(new Game().isbnNum, 9);
            Assert.False(sync(top, "mUploadRadio", "rook", "castle9"));
            Assert.Empty(Ui.Messages);
            Assert.Empty(Media.ourChangedMedia);
            Dictionary<int, BoardGameGeekIF.BGGCollectionItem> rook = BoardGameGeekIF.lookupCollection("rook");
            Assert.Equal(7.5, rook[70105].rating);
            Assert.Equal(1u, rook[70105].owned);
            Assert.Equal(0, rook[70108].rating);
            Assert.Equal(1u, rook[70108].owned);
            top.Dispose();
        }

        [Fact]
        public void WrongPasswordOrMissingUsernameIsRefusedAndChangesNothing()
        {
            TopLevel top = Ui.Start("");
            game("70125", 6);
            int before = BoardGameGeekIF.lookupCollection("rook").Count;
            Assert.True(sync(top, "mUploadRadio", "rook", "wrong"));
            Assert.True(sync(top, "mDownloadCollectionRadio", ""));
            Assert.Equal(new[] { "Failed to upload collection: Couldn't login to BoardGameGeek.",
                "Failed to download collection: Enter your BoardGameGeek.com username" }, Ui.Messages);
            Assert.Equal(before, BoardGameGeekIF.lookupCollection("rook").Count);
            Assert.Single(Game.ourGames);
            Assert.Empty(Media.ourChangedMedia);
            Assert.False(top.Changed);
            top.Dispose();
        }
    }
}
