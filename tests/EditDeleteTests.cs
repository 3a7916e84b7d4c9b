/*
 * Drives the main window's Edit Data and Delete Row handlers, and the grids' own Delete key and
 * cell edits. It then checks the item lists, the change lists Media.ourChangedMedia and
 * Media.ourDeletedMedia, the status text and the "*" the title bar shows while changes are
 * unsaved. Edit, Select and Grids are the shared steps: a tab is chosen, a row is made current by
 * its title, and a dialog's answer is set before the call that opens it. Most tests then save and
 * start again on the same file twice, so the first pass checks memory and the second checks what
 * the file kept.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    /// <summary>Edit > Edit Data and Delete Row, and edits and deletes made in the grids.</summary>
    public class EditDeleteTests
    {
        /// <summary>
        /// Chooses the tab first, since OnEditMedia works on that tab's grid. OK is given by
        /// clicking mOkBtn, so the dialog's own OK handling runs and the typed title reaches the
        /// item. Any other result just closes the dialog, and the title typed into it must then be
        /// lost.
        /// </summary>
        private static void Edit(TopLevel top, int tab, string title, DialogResult result)
        {
            Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
            Ui.Answer<Form>(dlg =>
            {
                Ui.Find<TextBox>(dlg, "mTitleBox").Text = title;
                if (result == DialogResult.OK)
                    Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
                else
                    Ui.Close(dlg, result);
            });
            Ui.Call(top, "OnEditMedia");
        }

        /// <summary>
        /// In tab order (books, DVDs, games), so a tab index picks its grid from this array.
        /// </summary>
        private static MediaGrid[] Grids(TopLevel top)
        {
            return new MediaGrid[] { Ui.Find<MediaGrid>(top, "mBookGrid"), Ui.Find<MediaGrid>(top, "mDVDGrid"), Ui.Find<MediaGrid>(top, "mGameGrid") };
        }

        [Fact]
        public void EditDataOnEachTabChangesTheItemAndSavesIt()
        {
            string file = Ui.TempFile("edit.db");
            Book book = new Book("0000000001") { Title = "Old Book", EAN = "9780000000012" };
            TopLevel top = Ui.Saved(file, book, new DVD("D1") { Title = "Old DVD" }, new Game("77") { Title = "Old Game" });
            MediaGrid[] grids = Grids(top);
            string[] titles = { "New Book", "New DVD", "New Game" };
            // Cancel on each tab comes first: the "Cancelled" title typed into the dialog must
            // leave the old title, an empty change list and Changed false.
            for (int tab = 0; tab < 3; tab++)
            {
                Edit(top, tab, "Cancelled", DialogResult.Cancel);
                Assert.StartsWith("Old", ((Media)grids[tab].bindingSource[0]).Title);
                Assert.Empty(Media.ourChangedMedia);
            }
            Assert.False(top.Changed);
            for (int tab = 0; tab < 3; tab++)
            {
                Edit(top, tab, titles[tab], DialogResult.OK);
                Media edited = (Media)grids[tab].bindingSource[0];
                Assert.Equal(titles[tab], edited.Title);
                Assert.Contains(edited, Media.ourChangedMedia.ToArray());
            }
            // Pass 0 checks the unsaved edits in memory, with "*" in the title. After the save and
            // restart, pass 1 checks the same values read back from the file, with no "*". The
            // EAN, which no dialog here touches, must survive the edit and the reload.
            for (int saved = 0; saved < 2; saved++)
            {
                Assert.Equal(titles, new[] { Book.ourBooks[0].Title, DVD.ourDVDs[0].Title, Game.ourGames[0].Title });
                Assert.Equal("9780000000012", Book.ourBooks[0].EAN);
                Assert.Equal("1 book(s), 1 DVD(s), 1 Games(s).", top.StatusText);
                Assert.Equal(saved == 0, top.Text.EndsWith("*"));
                Ui.Call(top, "onSaveColleciton");
                top.Dispose();
                top = Ui.Start(file);
            }
            top.Dispose();
        }

        /// <summary>
        /// An edit that changes the ISBN or ID replaces the item, in the lists and in the file.
        /// </summary>
        [Fact]
        public void EditDataThatChangesTheIdReplacesTheItem()
        {
            string file = Ui.TempFile("id.db");
            TopLevel top = Ui.Saved(file, new Book("0000000001") { Title = "Book" }, new DVD("D1") { Title = "DVD" }, new Game("77") { Title = "Game" });
            // Books and DVDs take their new ID in mIsbnBox and games in mIdBox. Each new ID is
            // also the isbnNum the item must end with.
            string[] boxes = { "mIsbnBox", "mIsbnBox", "mIdBox" }, ids = { "0000000002", "D2", "78" };
            for (int tab = 0; tab < 3; tab++)
            {
                // Copied so the lambda holds this pass's index; a for loop's variable is one
                // variable shared by every pass.
                int box = tab;
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
                Ui.Answer<Form>(dlg =>
                {
                    Ui.Find<TextBox>(dlg, boxes[box]).Text = ids[box];
                    Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
                });
                Ui.Call(top, "OnEditMedia");
            }
            for (int saved = 0; saved < 2; saved++)
            {
                // Assert.Single shows the old item was replaced, not kept beside a new one.
                Assert.Equal(ids, new[] { Assert.Single(Book.ourBooks).isbnNum, Assert.Single(DVD.ourDVDs).isbnNum, Assert.Single(Game.ourGames).isbnNum });
                Ui.Call(top, "onSaveColleciton");
                top.Dispose();
                top = Ui.Start(file);
            }
            top.Dispose();
        }

        /// <summary>
        /// The save writes what the change lists hold: an item edited twice, or added and then
        /// edited, is saved with its last values, and one added, edited and deleted stays gone.
        /// </summary>
        [Fact]
        public void EditsOfEditedOrNewItemsSaveTheLastValues()
        {
            string file = Ui.TempFile("twice.db");
            TopLevel top = Ui.Saved(file, new Book("0000000001") { Title = "Saved" });
            MediaGrid books = Grids(top)[0];
            Select(books, "Saved");
            Edit(top, 0, "First", DialogResult.OK);
            Select(books, "First");
            Edit(top, 0, "Second", DialogResult.OK);
            // Trace: "Saved" becomes "First" and then "Second"; "Added" is added, then edited to
            // "Added Edited"; "Gone" is added, edited to "Gone Edited" and deleted below. So two
            // books remain, and the file must hold just "Added Edited" and "Second".
            foreach (string title in new[] { "Added", "Gone" })
            {
                // A new book takes two dialogs, AddMediaDlg answered OK and then BookDialog with
                // the title typed in; both answers are set before OnNewMedia opens them.
                Ui.Answer<AddMediaDlg>(dlg => Ui.Close(dlg, DialogResult.OK));
                Ui.Answer<BookDialog>(dlg =>
                {
                    Ui.Find<TextBox>(dlg, "mTitleBox").Text = title;
                    Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
                });
                top.OnNewMedia(top, System.EventArgs.Empty);
                Select(books, title);
                Edit(top, 0, title + " Edited", DialogResult.OK);
            }
            Select(books, "Gone Edited");
            Ui.Call(top, "OnDeleteMedia");
            Assert.Equal(2, Book.ourBooks.Count);
            Ui.Call(top, "onSaveColleciton");
            top.Dispose();

            top = Ui.Start(file);
            Assert.Equal(new[] { "Added Edited", "Second" }, Titles());
            top.Dispose();
        }

        [Fact]
        public void DeleteRowOnEachTabRemovesTheItemFromTheFile()
        {
            string file = Ui.TempFile("delete.db");
            TopLevel top = Ui.Saved(file, new Book("0000000001") { Title = "A Book" }, new Book("0000000002") { Title = "B Book" },
                new DVD("D1") { Title = "A DVD" }, new DVD("D2") { Title = "B DVD" }, new Game("1") { Title = "A Game" }, new Game("2") { Title = "B Game" });
            MediaGrid[] grids = Grids(top);
            string[] kinds = { "Book", "DVD", "Game" };
            for (int tab = 0; tab < 3; tab++)
            {
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
                Select(grids[tab], "A " + kinds[tab]);
                Ui.Call(top, "OnDeleteMedia");
                Assert.Single(grids[tab].bindingSource);
                Assert.Equal("B " + kinds[tab], ((Media)grids[tab].bindingSource[0]).Title);
                // One item is deleted per tab, in tab order, so the deleted list holds the book,
                // the DVD and the game at indices 0, 1 and 2.
                Assert.Equal("A " + kinds[tab], ((Media)Media.ourDeletedMedia[tab]).Title);
            }
            // The title's "*" shows that the three deletes are not yet saved.
            Assert.EndsWith("*", top.Text);
            for (int saved = 0; saved < 2; saved++)
            {
                Assert.Equal("1 book(s), 1 DVD(s), 1 Games(s).", top.StatusText);
                Assert.Equal(new[] { "B Book", "B DVD", "B Game" }, new[] { Book.ourBooks[0].Title, DVD.ourDVDs[0].Title, Game.ourGames[0].Title });
                Ui.Call(top, "onSaveColleciton");
                top.Dispose();
                top = Ui.Start(file);
            }
            top.Dispose();
        }

        [Fact]
        public void DeleteRowInAnEmptyGridDoesNothing()
        {
            TopLevel top = Ui.Start("");
            for (int tab = 0; tab < 3; tab++)
            {
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
                // With no row to delete, each call must leave the collection unchanged.
                Ui.Call(top, "OnDeleteMedia");
            }
            Assert.False(top.Changed);
            top.Dispose();
        }

        /// <summary>
        /// With several rows selected, Delete Row deletes each of them and no other; after File >
        /// Import it deletes the one item too.
        /// </summary>
        [Fact]
        public void DeleteRowOfSelectedRowsAndAfterImport()
        {
            string csv = Ui.TempFile("dvds.csv");
            TopLevel top = Ui.Saved(Ui.TempFile("rows.db"), new DVD("D1") { Title = "A DVD" }, new DVD("D2") { Title = "B DVD" }, new DVD("D3") { Title = "C DVD" });
            Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = 1;
            // The three DVDs are exported to the CSV first, so the import below can bring them
            // back.
            Ui.AnswerFile(csv);
            Ui.Call(top, "OnExport");
            DataGridView grid = Grids(top)[1].grid;
            // The current cell is on row 0, but rows 0 and 2 are both selected. Delete Row must
            // remove "A DVD" and "C DVD" and keep "B DVD", the one in between.
            grid.CurrentCell = grid[1, 0];
            grid.Rows[0].Selected = true;
            grid.Rows[2].Selected = true;
            Ui.Call(top, "OnDeleteMedia");
            Assert.Equal("B DVD", Assert.Single(DVD.ourDVDs).Title);
            Assert.Single(Grids(top)[1].bindingSource);
            Assert.Equal(2, Media.ourDeletedMedia.Count);

            // Each message box answer is set before the call that raises it: No for New Collection
            // and OK for Import.
            Ui.AnswerMessage(DialogResult.No);
            Ui.Call(top, "OnNewCollection");
            Ui.AnswerMessage(DialogResult.OK);
            Ui.AnswerFile(csv);
            Ui.Call(top, "OnImport");
            Assert.Equal(3, DVD.ourDVDs.Count);
            // Only a current cell is set now, with no rows selected, so Delete Row removes just
            // that one of the three imported DVDs.
            grid.CurrentCell = grid[1, 0];
            Ui.Call(top, "OnDeleteMedia");
            Assert.Equal(2, DVD.ourDVDs.Count);
            Assert.Equal(2, Grids(top)[1].bindingSource.Count);
            top.Dispose();
        }

        /// <summary>
        /// A row deleted with the Delete key and a cell edited in the grid are recorded and saved.
        /// </summary>
        [Fact]
        public void GridDeleteKeyAndCellEditAreSaved()
        {
            string file = Ui.TempFile("grid.db");
            TopLevel top = Ui.Saved(file, new Book("0000000001") { Title = "A Book" }, new Book("0000000002") { Title = "B Book" }, new Book("0000000003") { Title = "C Book" });
            MediaGrid books = Grids(top)[0];
            Select(books, "B Book");
            books.grid.CurrentRow.Selected = true;
            // OnKeyDown is protected, so it is called by reflection to pass the grid a Delete key
            // press as the keyboard would. The current row was selected just above, so the grid
            // has a row to delete.
            typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(books.grid, new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(2, books.bindingSource.Count);
            // The Delete key must record the deletion as Delete Row does: one deleted item, two
            // rows left and "*" in the title.
            Assert.Equal("B Book", ((Media)Assert.Single(Media.ourDeletedMedia.ToArray())).Title);
            Assert.Equal("2 book(s), 0 DVD(s), 0 Games(s).", top.StatusText);
            Assert.EndsWith("*", top.Text);

            Select(books, "A Book");
            // BeginEdit(true) opens the current cell, which Select put in column 1. Typing over it
            // and calling EndEdit must set the item's Title and record the item as changed.
            books.grid.BeginEdit(true);
            books.grid.EditingControl.Text = "Typed";
            books.grid.EndEdit();
            Assert.Equal("Typed", ((Media)Assert.Single(Media.ourChangedMedia.ToArray())).Title);
            Ui.Call(top, "onSaveColleciton");
            top.Dispose();

            top = Ui.Start(file);
            // The file keeps the cell edit and drops the row deleted by key.
            Assert.Equal(new[] { "C Book", "Typed" }, Titles());
            top.Dispose();
        }

        [Fact]
        public void EditDataEditsTheRowSelectedByItsHeader()
        {
            TopLevel top = Ui.Saved(Ui.TempFile("header.db"), new Book("2222222222") { Title = "A Book" }, new Book("3333333333") { Title = "B Book" });
            DataGridView grid = Grids(top)[0].grid;
            // GetCellDisplayRectangle with column -1 gives the row header of row 1. A left press 5
            // pixels inside it selects "B Book" by its header, and Edit Data must then change that
            // book, not "A Book".
            System.Drawing.Rectangle header = grid.GetCellDisplayRectangle(-1, 1, false);
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + 5, 0) });
            Assert.True(grid.Rows[1].Selected);
            Edit(top, 0, "Edited", DialogResult.OK);
            Assert.Equal(new[] { "A Book", "Edited" }, Titles());
            top.Dispose();
        }

        /// <summary>
        /// Edit Data, Delete Row and New Item do their work while a cell of the last row is in edit
        /// mode, on a tab with several rows and on one with a single row.
        /// </summary>
        [Fact]
        public void ActionsWorkWhileACellIsInEditMode()
        {
            TopLevel top = Ui.Saved(Ui.TempFile("editing.db"), new Book("2222222222") { Title = "A Book" }, new Book("3333333333") { Title = "B Book" }, new Game("5") { Title = "A Game" });
            MediaGrid[] grids = Grids(top);
            // Puts a cell of the tab's last row, in column 1, into edit mode, asserting that
            // BeginEdit succeeded.
            System.Action<int> editCell = tab =>
            {
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
                grids[tab].grid.CurrentCell = grids[tab].grid[1, grids[tab].bindingSource.Count - 1];
                Assert.True(grids[tab].grid.BeginEdit(true));
            };
            // Trace: the single game is edited while in edit mode. Then "B Book", the last of two
            // books, is edited to "Edited Book" and then deleted, each time while in edit mode.
            // Last, a book is added while "A Book", now alone, is being edited; edit mode must end
            // and no message may show.
            editCell(2);
            Edit(top, 2, "Edited Game", DialogResult.OK);
            Assert.Equal("Edited Game", Assert.Single(Game.ourGames).Title);
            editCell(0);
            Edit(top, 0, "Edited Book", DialogResult.OK);
            Assert.Equal(new[] { "A Book", "Edited Book" }, Titles());
            editCell(0);
            Ui.Call(top, "OnDeleteMedia");
            Assert.Equal(new[] { "A Book" }, Titles());
            editCell(0);
            Ui.Answer<AddMediaDlg>(dlg => Ui.Close(dlg, DialogResult.OK));
            Ui.Answer<BookDialog>(dlg =>
            {
                Ui.Find<TextBox>(dlg, "mTitleBox").Text = "New Book";
                Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
            });
            top.OnNewMedia(top, System.EventArgs.Empty);
            Assert.Equal(new[] { "A Book", "New Book" }, Titles());
            Assert.Equal(2, grids[0].bindingSource.Count);
            Assert.False(grids[0].grid.IsCurrentCellInEditMode);
            Assert.Empty(Ui.Messages);
            top.Dispose();
        }

        /// <summary>
        /// Makes the row with this title current through its column 1 cell. With duplicate titles
        /// the last match wins, and with none the assert fails.
        /// </summary>
        private static void Select(MediaGrid grid, string title)
        {
            for (int i = 0; i < grid.bindingSource.Count; i++)
                if (((Media)grid.bindingSource[i]).Title == title)
                    grid.grid.CurrentCell = grid.grid[1, i];
            Assert.Equal(title, ((Media)grid.bindingSource.Current).Title);
        }

        /// <summary>
        /// Sorted so the asserts don't depend on the order of Book.ourBooks.
        /// </summary>
        private static string[] Titles()
        {
            return Book.ourBooks.Select(b => b.Title).OrderBy(t => t).ToArray();
        }
    }
}
