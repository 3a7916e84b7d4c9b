/*
 * Exercises the online lookup behind the main window's search box and the New Item dialog on the
 * book, DVD and game tabs. An identifier opens the kind's edit dialog, which ok answers. A title
 * opens a chooser, which choose answers while recording the More button and the chosen titles in a
 * seen list that each test then compares. Each handler is queued before the call that opens its
 * dialog. Results are checked in the static lists, the new and changed media lists, the tab's grid
 * and the messages Ui collects.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    /// <summary>The search box's internet search and Edit > New Item's search, on each tab.</summary>
    public class InternetSearchTests
    {
        /// <summary>Types into the search box of the given tab, as after a click into it.</summary>
        private static ToolStripTextBox type(TopLevel top, int tab, string text)
        {
            // The selected tab decides which kind of item the search looks up.
            Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
            // Text is assigned here without a click, so the private flag a click into the box
            // would set is set by reflection.
            typeof(TopLevel).GetField("searchBoxClicked", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(top, true);
            ToolStripTextBox box = (ToolStripTextBox)Ui.Field(top, "searchBox");
            box.Text = text;
            return box;
        }

        /// <summary>
        /// Answers the next chooser of type T: notes the More button's text, presses it when
        /// asked, chooses the given rows and presses OK. The texts go to seen: the More text
        /// before and after, then the row count, then the titles chosen.
        /// </summary>
        private static void choose<T>(List<string> seen, bool more, params int[] rows) where T : MediaChooser
        {
            Ui.Answer<T>(dlg =>
            {
                // nextBtn is the More button. "disabled" is recorded in place of its text whenever
                // it cannot be pressed.
                Button next = Ui.Find<Button>(dlg, "nextBtn");
                DataGridView grid = Ui.Find<MediaGrid>(dlg, "mediaGrid").grid;
                seen.Add(next.Enabled ? next.Text : "disabled");
                if (more)
                    next.PerformClick();
                seen.Add(next.Enabled ? next.Text : "disabled");
                seen.Add(grid.Rows.Count.ToString());
                // Clearing the selection first means only the given rows are selected when OK is
                // pressed.
                grid.ClearSelection();
                foreach (int row in rows)
                {
                    grid.Rows[row].Selected = true;
                    // The title is read from the binding source at the row's index, so it names
                    // the selected row while rows follow binding order.
                    seen.Add(((Media)Ui.Find<MediaGrid>(dlg, "mediaGrid").bindingSource[row]).Title);
                }
                dlg.AcceptButton.PerformClick();
            });
        }

        private static void ok<T>(List<string> seen) where T : Form
        {
            Ui.Answer<T>(dlg =>
            {
                seen.Add(typeof(T).Name);
                // Records the dialog's type name, then accepts the dialog unchanged.
                Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
            });
        }

        /// <summary>The titles a grid shows, sorted, and the same of the titles in seen from index.</summary>
        private static List<string> titles(MediaGrid grid)
        {
            List<string> list = new List<string>();
            foreach (Media m in grid.bindingSource)
                list.Add(m.Title);
            // Sorting makes the comparison with sorted(seen, 3) ignore the grid's row order.
            list.Sort();
            return list;
        }

        private static List<string> sorted(List<string> seen, int index)
        {
            // Copies from index to the end and leaves seen itself unchanged.
            List<string> list = seen.GetRange(index, seen.Count - index);
            list.Sort();
            return list;
        }

        [Fact]
        public void AmazonSearchAddsByIsbnAndTitleWithMorePages()
        {
            TopLevel top = Ui.Start("");
            MediaGrid books = Ui.Find<MediaGrid>(top, "mBookGrid");
            List<string> seen = new List<string>();

            // An ISBN opens the book's dialog and OK adds it; the grid shows it.
            type(top, 0, "0976120143");
            // Queued before the search, which then opens the book dialog.
            ok<BookDialog>(seen);
            Ui.Call(top, "onSearchInternet");
            Book rivers = Assert.Single(Book.ourBooks);
            Assert.Equal(new[] { "BookDialog" }, seen);
            Assert.Equal("A Short History of Rivers", rivers.Title);
            Assert.Equal("Ann Calder", rivers.AuthorList[0].Name);
            Assert.Equal(288, rivers.NumPages);
            // The book is the only new item and the only row in the book grid.
            Assert.Same(rivers, Assert.Single(Media.ourNewMedia));
            Assert.Same(rivers, Assert.Single(books.bindingSource));

            // A title opens the chooser; More brings page 2 (13 matches) into the same list.
            seen.Clear();
            type(top, 0, "history");
            choose<BookChooser>(seen, true, 10, 12);
            Ui.Call(top, "onSearchInternet");
            // "More (1)" shows before the press and "disabled" after, since page 2 is the last.
            // The 13 rows mean both pages sit in one list, so rows 10 and 12 come from page 2.
            Assert.Equal(new[] { "More (1)", "disabled", "13" }, seen.GetRange(0, 3));
            Assert.Equal(3, Book.ourBooks.Count);
            Assert.Equal(3, books.bindingSource.Count);
            // seen[3] and seen[4] are the two chosen titles, and each must be stored and counted
            // as new.
            foreach (string title in seen.GetRange(3, 2))
                Assert.Contains(Book.ourBooks, b => b.Title == title && Media.ourNewMedia.Contains(b));

            // DVDs, by Enter in the box: 11 matches, so page 2 too.
            seen.Clear();
            ToolStripTextBox box = type(top, 1, "night");
            choose<DVDChooser>(seen, true, 0, 10);
            // Enter is simulated by invoking the private key handler with Keys.Return.
            typeof(TopLevel).GetMethod("onSearchBoxKey", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(top, new object[] { box, new KeyEventArgs(Keys.Return) });
            // 11 matches fill a page of ten plus one, so row 10 is the only row from page 2.
            Assert.Equal(new[] { "More (1)", "disabled", "11" }, seen.GetRange(0, 3));
            Assert.Equal(2, DVD.ourDVDs.Count);
            Assert.Equal(sorted(seen, 3), titles(Ui.Find<MediaGrid>(top, "mDVDGrid")));

            // A DVD's number opens the DVD's dialog, as its Binding says.
            seen.Clear();
            type(top, 1, "0790729385");
            ok<DVDDialog>(seen);
            Ui.Call(top, "onSearchInternet");
            Assert.Equal(new[] { "DVDDialog" }, seen);
            Assert.Contains(DVD.ourDVDs, d => d.Title == "Harbor Lights");
            // Six new items, three books and three DVDs, which the status text confirms.
            Assert.Equal(6, Media.ourNewMedia.Count);
            Assert.Equal("3 book(s), 3 DVD(s), 0 Games(s).", top.StatusText);
            Assert.True(top.Changed);
            top.Dispose();
        }

        [Fact]
        public void BoardGameGeekSearchAddsByIdAndTitleWithMorePages()
        {
            TopLevel top = Ui.Start("");
            List<string> seen = new List<string>();

            // 12 games are named with "quest": ten a page.
            type(top, 2, "quest");
            // Rows 10 and 11 are the two games on page 2.
            choose<GameChooser>(seen, true, 10, 11);
            Ui.Call(top, "onSearchInternet");
            Assert.Equal(new[] { "More (1)", "disabled", "12" }, seen.GetRange(0, 3));
            Assert.Equal(sorted(seen, 3), titles(Ui.Find<MediaGrid>(top, "mGameGrid")));
            Assert.Equal(2, Media.ourNewMedia.Count);

            // A game's id opens its dialog.
            seen.Clear();
            type(top, 2, "70113");
            ok<GameDialog>(seen);
            Ui.Call(top, "onSearchInternet");
            Assert.Equal(new[] { "GameDialog" }, seen);
            // The game's id is held in isbnNum, so the game is found by that field.
            Game mines = Assert.Single(Game.ourGames, g => g.isbnNum == "70113");
            Assert.Equal("Copper Mines", mines.Title);
            Assert.Equal("Greta Holm", mines.Designer);
            Assert.Equal(540u, mines.Rank);
            Assert.Equal(3, Media.ourNewMedia.Count);
            top.Dispose();
        }

        [Fact]
        public void TitlesOfSeveralWordsOrWithAccentsAreSearchedAsTyped()
        {
            TopLevel top = Ui.Start("");
            List<string> seen = new List<string>();
            type(top, 0, "lost maps");
            choose<BookChooser>(seen, false, 0);
            Ui.Call(top, "onSearchInternet");
            // One match fits on one page, so More is disabled both before and after.
            Assert.Equal(new[] { "disabled", "disabled", "1", "The History of Lost Maps" }, seen);
            Assert.Equal("The History of Lost Maps", Assert.Single(Book.ourBooks).Title);
            seen.Clear();
            type(top, 1, "night owls");
            choose<DVDChooser>(seen, false, 0);
            Ui.Call(top, "onSearchInternet");
            Assert.Equal(new[] { "disabled", "disabled", "1", "Night Owls" }, seen);
            Assert.Equal("Night Owls", Assert.Single(DVD.ourDVDs).Title);
            // The service takes the request, and has no such book.
            type(top, 0, "crème brûlée");
            // No answer is queued, because the lookup finds nothing and only reports its message.
            Ui.Call(top, "onSearchInternet");
            Assert.Equal(new[] { "Couldn't find any matching items: No item found with title:crème brûlée" }, Ui.Messages);
            top.Dispose();
        }

        [Fact]
        public void LookupWorksUnderACultureWithAnotherTimeSeparator()
        {
            // fi-FI writes times as 09.48.01.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is set before the window starts and put back in finally, so later tests
            // run under the previous culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
            try
            {
                TopLevel top = Ui.Start("");
                List<string> seen = new List<string>();
                type(top, 0, "0976120143");
                ok<BookDialog>(seen);
                Ui.Call(top, "onSearchInternet");
                Assert.Equal(new[] { "BookDialog" }, seen);
                Assert.Equal("A Short History of Rivers", Assert.Single(Book.ourBooks).Title);
                top.Dispose();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GameSearchListsTheClosestTitlesFirst()
        {
            // Of the 12 games named with "quest", all but Questing Knights and Lantern Road (also
            // called Quest of Lanterns) have the word in their first name: those ten come first.
            TopLevel top = Ui.Start("");
            List<string> seen = new List<string>();
            type(top, 2, "quest");
            choose<GameChooser>(seen, false, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
            Ui.Call(top, "onSearchInternet");
            // Without a press, More keeps its text and the list holds only the first ten.
            Assert.Equal(new[] { "More (1)", "More (1)", "10" }, seen.GetRange(0, 3));
            Assert.DoesNotContain("Questing Knights", seen);
            Assert.DoesNotContain("Lantern Road", seen);
            // All ten rows were chosen, so ten games are added.
            Assert.Equal(10, Game.ourGames.Count);
            top.Dispose();
        }

        [Fact]
        public void NewItemSearchesByIsbnOrTitle()
        {
            TopLevel top = Ui.Start("");
            List<string> seen = new List<string>();
            string[] texts = { "0553910124", "sunday" };
            for (int tab = 0; tab < 2; tab++)
            {
                Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = tab;
                string text = texts[tab];
                // The AddMediaDlg answer types an ISBN on the Books tab and a title on the DVD
                // tab, then presses OK. The answer queued next handles the dialog the lookup opens
                // after that.
                Ui.Answer<AddMediaDlg>(dlg =>
                {
                    Ui.Find<TextBox>(dlg, "mSearchBox").Text = text;
                    Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
                });
                if (tab == 0)
                    ok<BookDialog>(seen);
                else
                    choose<DVDChooser>(seen, false, 0);
                top.OnNewMedia(top, System.EventArgs.Empty);
                // seen grows by one for the book dialog's name, then by four for the chooser: two
                // More texts, the row count and one title.
                Assert.Equal(tab == 0 ? 1 : 5, seen.Count);
            }
            Assert.Equal(new[] { "BookDialog", "disabled", "disabled", "1", "Slow Sunday Road" }, seen);
            Assert.Equal("The Glass Harbor", Assert.Single(Book.ourBooks).Title);
            Assert.Equal("Slow Sunday Road", Assert.Single(DVD.ourDVDs).Title);
            Assert.Single(Ui.Find<MediaGrid>(top, "mBookGrid").bindingSource);
            Assert.Single(Ui.Find<MediaGrid>(top, "mDVDGrid").bindingSource);
            Assert.Equal(2, Media.ourNewMedia.Count);
            top.Dispose();
        }

        [Fact]
        public void ChoosingAnItemAlreadyThereReplacesIt()
        {
            TopLevel top = Ui.Start("");
            // mine shares its identifier with the first "rivers" result, so choosing that result
            // replaces mine instead of adding a second book.
            Book mine = new Book("0976120143");
            mine.Title = "My Rivers";
            Book.ourBooks.Add(mine);
            List<string> seen = new List<string>();
            type(top, 0, "rivers");
            choose<BookChooser>(seen, false, 0);
            Ui.Call(top, "onSearchInternet");
            Book chosen = Assert.Single(Book.ourBooks);
            Assert.NotSame(mine, chosen);
            Assert.Equal("A Short History of Rivers", chosen.Title);
            // The replacement counts as changed, not new, and the grid shows the new object.
            Assert.Same(chosen, Assert.Single(Media.ourChangedMedia));
            Assert.Empty(Media.ourNewMedia);
            Assert.Same(chosen, Assert.Single(Ui.Find<MediaGrid>(top, "mBookGrid").bindingSource));
            top.Dispose();
        }

        [Fact]
        public void UnknownIsbnOrTitleReportsAndAddsNothing()
        {
            TopLevel top = Ui.Start("");
            type(top, 0, "0000000000");
            Ui.Call(top, "onSearchInternet");
            type(top, 0, "no such words");
            Ui.Call(top, "onSearchInternet");
            Assert.Equal(new[] { "Error searching Amazon: Couldn't find Media with ASIN/ISBN:0000000000",
                "Couldn't find any matching items: No item found with title:no such words" }, Ui.Messages);

            // With no connection to the service, the searches report it as well.
            System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
            // DefaultWebProxy is process-wide, so it is swapped for an unusable proxy only inside
            // this block and restored in finally.
            System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
            try
            {
                Ui.Messages.Clear();
                type(top, 0, "0976120143");
                Ui.Call(top, "onSearchInternet");
                type(top, 1, "night owls");
                Ui.Call(top, "onSearchInternet");
                // The book lookup and the DVD lookup both report with the same prefix.
                Assert.Equal(2, Ui.Messages.FindAll(m => m.StartsWith("Error searching Amazon: ")).Count);
            }
            finally
            {
                System.Net.WebRequest.DefaultWebProxy = proxy;
            }
            Assert.Empty(Book.ourBooks);
            Assert.Empty(DVD.ourDVDs);
            Assert.Empty(Media.ourNewMedia);
            // Failed lookups leave the collection unchanged.
            Assert.False(top.Changed);
            top.Dispose();
        }
    }
}
