using System.Collections.Generic;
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
        /// job) is cancelled. Returns whether it was refused.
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
                });
            });
            Ui.Call(top, "syncToolStripMenuItem_Click");
            return refused;
        }

        [Fact]
        public void DownloadRankingsUpdatesGamesWithNumericIds()
        {
            TopLevel top = Ui.Start("");
            Game crown = game("70101", rank: 5), dungeon = game("70102", rank: 655), local = game(new Game().isbnNum, rank: 3);
            Assert.False(sync(top, "mRankingsRadio", ""));
            Assert.Equal(412u, crown.Rank);
            Assert.Equal(655u, dungeon.Rank);
            Assert.Equal(3u, local.Rank);
            Assert.Same(crown, Assert.Single(Media.ourChangedMedia));
            Assert.True(top.Changed);
            Assert.Empty(Ui.Messages);
            top.Dispose();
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
