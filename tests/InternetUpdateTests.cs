/*
 * Checks that online lookups fill in or replace items. A CSV of bare identifiers is imported
 * through the service, and on each tab one saved item has its blanks filled while another is
 * updated in full. select picks one grid row by id. reopen saves, disposes the window and starts a
 * new one from the saved file, so the later checks read what was written to disk.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    /// <summary>Import of bare ISBNs, Update Blank Data and Update All Data, and their saves.</summary>
    public class InternetUpdateTests
    {
        /// <summary>
        /// Grid names are indexed by tab: 0 books, 1 DVDs, 2 games.
        /// </summary>
        private static readonly string[] ourGrids = { "mBookGrid", "mDVDGrid", "mGameGrid" };

        /// <summary>Selects only the row of the item with this id on the given tab.</summary>
        private static MediaGrid select(TopLevel top, int tab, string id)
        {
            Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
            MediaGrid grid = Ui.Find<MediaGrid>(top, ourGrids[tab]);
            grid.grid.ClearSelection();
            for (int i = 0; i < grid.bindingSource.Count; i++)
                if (((Media)grid.bindingSource[i]).isbnNum == id)
                    grid.grid.Rows[i].Selected = true;
            // Exactly one row must carry the id, so a missing or repeated id fails here.
            Assert.Single(grid.grid.SelectedRows);
            return grid;
        }

        private static TopLevel reopen(TopLevel top)
        {
            // Saving must clear Changed. The file name is read before Dispose and then used to
            // start the new window.
            Ui.Call(top, "onSaveColleciton");
            Assert.False(top.Changed);
            string file = Program.LibraryFileName;
            top.Dispose();
            return Ui.Start(file);
        }

        [Fact]
        public void ImportOfBareIsbnsAddsWhatTheServiceFinds()
        {
            string csv = Ui.TempFile("isbns.csv");
            // A book by ISBN-10 and by EAN, a DVD by ASIN, and an ISBN no one knows.
            File.WriteAllLines(csv, new[] { "0976120143", "9780976120278", "B0009LNG02", "0000000000" });
            TopLevel top = Ui.Start("");
            // OK and the file path are queued before OnImport opens its message box and file
            // dialog.
            Ui.AnswerMessage(DialogResult.OK);
            Ui.AnswerFile(csv);
            Ui.Call(top, "OnImport");
            Assert.Equal(2, Book.ourBooks.Count);
            // Books keep the file's order. The unknown id adds nothing and leaves one error
            // message.
            Assert.Equal("A Short History of Rivers", Book.ourBooks[0].Title);
            Assert.Equal("The History of Lost Maps", Book.ourBooks[1].Title);
            Assert.Equal("Long Night, The", Assert.Single(DVD.ourDVDs).Title);
            Assert.Equal("Sara Vance", DVD.ourDVDs[0].DirectorList[0].Name);
            Assert.Equal(3, Media.ourNewMedia.Count);
            Assert.Contains("Error searching Amazon: Couldn't find Media with ASIN/ISBN:0000000000", Ui.Messages);
            Assert.Equal(2, Ui.Find<MediaGrid>(top, "mBookGrid").bindingSource.Count);
            Assert.True(top.Changed);
            Assert.Equal("2 book(s), 1 DVD(s), 0 Games(s).", top.StatusText);
            top.Dispose();
        }

        [Fact]
        public void UpdateBlankAndAllDataOnEachTabAreSaved()
        {
            // On each tab the first item gets its blanks filled, the second is updated whole.
            TopLevel top = Ui.Saved(Ui.TempFile("update.db"),
                new Book("0976120143") { Title = "My Rivers" }, new Book("0976120275") { Title = "Old Maps", Comment = "signed" },
                new DVD("B0007NGH01") { Title = "My Harbor" }, new DVD("B0009LNG02") { Title = "Old Night", Comment = "boxed" },
                new Game("70101") { Title = "My Crown" }, new Game("70113") { Title = "Old Mines", Comment = "mint", Rating = 7 });
            string[][] ids = { new[] { "0976120143", "0976120275" }, new[] { "B0007NGH01", "B0009LNG02" }, new[] { "70101", "70113" } };
            for (int tab = 0; tab < 3; tab++)
            {
                select(top, tab, ids[tab][0]);
                Ui.Call(top, "onAmazonFillBlanks");
                MediaGrid grid = select(top, tab, ids[tab][1]);
                // The item selected before the update is kept to show that the update swaps in a
                // new object.
                Media old = (Media)grid.bindingSource[grid.grid.SelectedRows[0].Index];
                Ui.Call(top, "onAmazonUpdate");
                // Refreshes the grid through the search box handler.
                Ui.Call(top, "onSearchBoxChange");
                // The list holds the new object and a refresh doesn't bring back the old one.
                Media now = Media.getMediaByISBN(ids[tab][1]);
                Assert.NotSame(old, now);
                Assert.True(grid.bindingSource.Contains(now));
                Assert.False(grid.bindingSource.Contains(old));
            }
            // Both items on all three tabs count as changed, six in all.
            Assert.Equal(6, Media.ourChangedMedia.Count);
            Assert.True(top.Changed);
            Assert.Empty(Ui.Messages);

            top = reopen(top);
            Book filled = (Book)Media.getMediaByISBN("0976120143"), updated = (Book)Media.getMediaByISBN("0976120275");
            // Filling blanks keeps the user's own title but adds the author, pages and EAN from
            // the service.
            Assert.Equal("My Rivers", filled.Title);
            Assert.Equal("Ann Calder", filled.AuthorList[0].Name);
            Assert.Equal(288, filled.NumPages);
            Assert.Equal("9780976120148", filled.EAN);
            Assert.Equal("The History of Lost Maps", updated.Title);
            // A full update replaces the title but keeps the user's comment.
            Assert.Equal("signed", updated.Comment);
            Assert.Equal("Tomas Rell", updated.AuthorList[0].Name);
            DVD harbor = (DVD)Media.getMediaByISBN("B0007NGH01"), night = (DVD)Media.getMediaByISBN("B0009LNG02");
            Assert.Equal("My Harbor", harbor.Title);
            Assert.Equal("Rafe Colton", harbor.DirectorList[0].Name);
            Assert.Equal("Long Night, The", night.Title);
            Assert.Equal("boxed", night.Comment);
            Assert.Equal("R", night.Rating);
            Game crown = (Game)Media.getMediaByISBN("70101"), mines = (Game)Media.getMediaByISBN("70113");
            Assert.Equal("My Crown", crown.Title);
            Assert.Equal("Lena Hartwig", crown.Designer);
            Assert.Equal(412u, crown.Rank);
            Assert.Equal("Recover a lost crown.", crown.Description);
            Assert.Equal("Copper Mines", mines.Title);
            Assert.Equal("mint", mines.Comment);
            // The game's own comment and its rating of 7 survive the full update.
            Assert.Equal(7, mines.Rating);
            top.Dispose();
        }
    }
}
