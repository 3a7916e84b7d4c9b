/*
 * Checks the search box filter, the title order after a collection loads, header sorting with and
 * without Stable Sort, and how ranks compare. Items are added straight to the static lists that
 * Ui.Start has just replaced, and the grids are read back through their binding sources.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    public class SearchSortTests
    {
        /// <summary>
        /// Adds the book to the shared book list as well as returning it, so the open window's grid
        /// can show it once refreshed.
        /// </summary>
        private static Book book(string isbn, string title, string author)
        {
            Book b = new Book(isbn);
            b.Title = title;
            b.AuthorList.Add(new StringWrapper(author));
            Book.ourBooks.Add(b);
            return b;
        }

        private static List<string> titles(MediaGrid grid)
        {
            List<string> list = new List<string>();
            foreach (Media m in grid.bindingSource)
                list.Add(m.Title);
            return list;
        }

        [Fact]
        public void SearchBoxFiltersTheCurrentTabAndClearingShowsAll()
        {
            TopLevel top = Ui.Start("");
            book("1", "Dune", "Frank Herbert");
            book("2", "Dune Messiah", "Frank Herbert");
            book("3", "Emma", "Jane Austen");
            Game game = new Game("5");
            game.Title = "Dune";
            Game.ourGames.Add(game);
            MediaGrid books = Ui.Find<MediaGrid>(top, "mBookGrid");
            ToolStripTextBox box = (ToolStripTextBox)Ui.Field(top, "searchBox");
            // searchBoxClicked is set by reflection before typing, as a click into the box would
            // set it.
            top.GetType().GetField("searchBoxClicked", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(top, true);

            // Matching ignores case and covers titles and authors: "dune" finds two books, "dune
            // mess" finds one, and part of an author's name finds that author's books.
            box.Text = "dune";
            Assert.Equal(new[] { "Dune", "Dune Messiah" }, titles(books));
            box.Text = "dune mess";
            Assert.Equal(new[] { "Dune Messiah" }, titles(books));
            box.Text = "herb";
            Assert.Equal(new[] { "Dune", "Dune Messiah" }, titles(books));
            box.Text = "austen";
            Assert.Equal(new[] { "Emma" }, titles(books));
            // Only the current tab is filtered, so the game titled Dune remains the single row of
            // its grid.
            Assert.Single(Ui.Find<MediaGrid>(top, "mGameGrid").bindingSource);
            box.Text = "";
            Assert.Equal(3, books.bindingSource.Count);
            top.Dispose();
        }

        [Fact]
        public void OpeningACollectionSortsEveryTabByTitle()
        {
            Book b = new Book("1"), a = new Book("2");
            DVD z = new DVD("B1"), y = new DVD("B2");
            Game castle = new Game("1"), empire = new Game("2"), dragon = new Game("3");
            b.Title = "B"; a.Title = "A"; z.Title = "Z"; y.Title = "Y";
            castle.Title = "Castle"; empire.Title = "Empire"; dragon.Title = "Dragon";
            string file = Ui.TempFile("order.mdb");
            // The window Saved returns is disposed at once. The new TopLevel opens the same file
            // because Program.LibraryFileName still names it.
            Ui.Saved(file, b, a, z, y, castle, empire, dragon).Dispose();
            TopLevel top = new TopLevel();
            Assert.Equal(new[] { "A", "B" }, titles(Ui.Find<MediaGrid>(top, "mBookGrid")));
            Assert.Equal(new[] { "Y", "Z" }, titles(Ui.Find<MediaGrid>(top, "mDVDGrid")));
            Assert.Equal(new[] { "Castle", "Dragon", "Empire" }, titles(Ui.Find<MediaGrid>(top, "mGameGrid")));
            top.Dispose();
        }

        [Fact]
        public void HeaderSortIsStableOnlyWithStableSort()
        {
            bool stable = Properties.Settings.Default.StableSort;
            TopLevel top = Ui.Start("");
            // Even i gives "Same" and odd i gives "Other " + (11 - i), so i = 1 is "Other 10" and
            // i = 11 is "Other 0".
            for (int i = 0; i < 12; i++)
                book(i.ToString(), i % 2 == 0 ? "Same" : "Other " + (11 - i), "A");
            // Called so that the grid shows the books added directly to the list.
            Ui.Call(top, "onSearchBoxChange");
            DataGridView grid = Ui.Find<MediaGrid>(top, "mBookGrid").grid;

            Properties.Settings.Default.StableSort = true;
            grid.Sort(grid.Columns[1], ListSortDirection.Ascending);
            List<string> isbns = new List<string>();
            foreach (Book b in Ui.Find<MediaGrid>(top, "mBookGrid").bindingSource)
                isbns.Add(b.isbnNum);
            // Titles compare as text, so "Other 10" (isbn 1) sorts before "Other 2" (isbn 9). The
            // six "Same" books keep their insertion order 0, 2, …, 10 only because the sort is
            // stable.
            Assert.Equal(new[] { "11", "1", "9", "7", "5", "3", "0", "2", "4", "6", "8", "10" }, isbns);

            Properties.Settings.Default.StableSort = false;
            // Without Stable Sort, equal titles may come out in any order. Only the direction and
            // the two ends are checked: descending puts a "Same" first and "Other 0" last.
            grid.Sort(grid.Columns[1], ListSortDirection.Descending);
            BindingSource list = Ui.Find<MediaGrid>(top, "mBookGrid").bindingSource;
            Assert.True(list.IsSorted);
            Assert.Equal(ListSortDirection.Descending, list.SortDirection);
            List<string> sorted = titles(Ui.Find<MediaGrid>(top, "mBookGrid"));
            Assert.Equal("Same", sorted[0]);
            Assert.Equal("Other 0", sorted[11]);
            Properties.Settings.Default.StableSort = stable;
            top.Dispose();
        }

        [Fact]
        public void RanksSortNumericallyWithUnrankedLast()
        {
            // Rank 9 before 10 shows that ranks compare as numbers. A game with no rank sorts
            // after ranked ones when ascending, and descending reverses the 9 against 10 result.
            PropertyDescriptor rank = TypeDescriptor.GetProperties(typeof(Game))["RankString"];
            MediaComparator up = new MediaComparator(rank, ListSortDirection.Ascending);
            Game nine = new Game("1") { Rank = 9 }, ten = new Game("2") { Rank = 10 }, none = new Game("3");
            Assert.True(up.Compare(nine, ten) < 0);
            Assert.True(up.Compare(ten, none) < 0);
            Assert.True(new MediaComparator(rank, ListSortDirection.Descending).Compare(nine, ten) > 0);
        }
    }
}
