/*
 * Round-trips a collection through the SQLite file the program saves to and checks what each step
 * keeps. AddSamples puts one fully filled book, DVD and game into the lists and the added-media
 * list, as new items arrive, and AssertSamples checks every field after a reload. Saves are
 * checked to write only the recorded changes, to keep those changes when a delete fails, and to
 * open files of older layouts, which oldFile builds by hand. The exec and count helpers open their
 * own connections to the file to change or count tables outside the program.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    public class FileTests
    {
        /// <summary>
        /// A book, a DVD and a game with every list filled and a picture, added as the program
        /// adds new items.
        /// </summary>
        public static void AddSamples()
        {
            Book book = new Book("0441172717");
            // The comma and the quotes check that text with characters needing quoting in text
            // formats comes back unchanged.
            book.Title = "Dune, \"the\" novel";
            book.EAN = "9780441172719";
            book.Type = "Hardcover";
            book.NumPages = 412;
            book.Category = "Science Fiction";
            book.PubDate = new DateTime(1990, 9, 1);
            // Two authors, so the list as a whole, not one entry, must round-trip.
            book.AuthorList.Add(new StringWrapper("Frank Herbert"));
            book.AuthorList.Add(new StringWrapper("Brian Herbert"));
            book.Image = new Bitmap(20, 30);
            DVD dvd = new DVD("B00003CXCT");
            dvd.Title = "The Matrix";
            dvd.Rating = "R";
            dvd.Runtime = "136";
            dvd.Category = "Action";
            dvd.DirectorList.Add(new StringWrapper("Lana Wachowski"));
            dvd.ActorList.Add(new StringWrapper("Keanu Reeves"));
            dvd.ActorList.Add(new StringWrapper("Carrie-Anne Moss"));
            dvd.FeatureList.Add(new StringWrapper("Widescreen"));
            dvd.Image = new Bitmap(20, 30);
            Game game = new Game("13");
            game.Title = "Settlers";
            game.Designer = "Klaus";
            game.MinAllowedPlayers = 3;
            game.MaxAllowedPlayers = 4;
            game.PlayTime = 90;
            game.Rank = 7;
            game.Rating = 8.5;
            game.YearPub = 1995;
            game.CategoryList.Add(new StringWrapper("Negotiation"));
            game.MechanicList.Add(new StringWrapper("Dice Rolling"));
            game.MechanicList.Add(new StringWrapper("Trading"));
            game.Image = new Bitmap(20, 30);
            // Added to the lists and recorded with Media.addedMedia, so the next save writes them
            // as new items.
            Book.ourBooks.Add(book);
            DVD.ourDVDs.Add(dvd);
            Game.ourGames.Add(game);
            Media.addedMedia(book);
            Media.addedMedia(dvd);
            Media.addedMedia(game);
        }

        /// <summary>Everything a save and load or an export and import must keep.</summary>
        public static void AssertSamples()
        {
            Book book = Assert.Single(Book.ourBooks);
            Assert.Equal("Dune, \"the\" novel", book.Title);
            Assert.Equal("9780441172719", book.EAN);
            Assert.Equal("Hardcover", book.Type);
            Assert.Equal(412, book.NumPages);
            Assert.Equal("Science Fiction", book.Category);
            Assert.Equal(new DateTime(1990, 9, 1), book.PubDate);
            // Each author comes back last name first and ends with a newline: "Frank Herbert"
            // reads as "Herbert, Frank\n".
            Assert.Equal("Herbert, Frank\nHerbert, Brian\n", book.Authors);
            Assert.NotNull(book.Image);
            DVD dvd = Assert.Single(DVD.ourDVDs);
            // "The Matrix" reads back with its leading "The" moved to the end: "Matrix, The".
            Assert.Equal("Matrix, The", dvd.Title);
            Assert.Equal("R", dvd.Rating);
            Assert.Equal("136", dvd.Runtime);
            Assert.Equal("Action", dvd.Category);
            Assert.Equal("Wachowski, Lana\n", dvd.Directors);
            Assert.Equal("Reeves, Keanu\nMoss, Carrie-Anne\n", dvd.Actors);
            Assert.Equal("Widescreen\n", dvd.Features);
            Assert.NotNull(dvd.Image);
            Game game = Assert.Single(Game.ourGames);
            Assert.Equal("13", game.isbnNum);
            Assert.Equal("Settlers", game.Title);
            // MinAllowedPlayers 3 and MaxAllowedPlayers 4 read back as the range "3-4".
            Assert.Equal("3-4", game.AllowedPlayerRange);
            Assert.Equal(90u, game.PlayTime);
            Assert.Equal(7u, game.Rank);
            Assert.Equal(8.5, game.Rating);
            Assert.Equal(1995u, game.YearPub);
            Assert.Equal("Negotiation\n", game.Categories);
            Assert.Equal("Dice Rolling\nTrading\n", game.Mechanics);
            Assert.NotNull(game.Image);
        }

        [Fact]
        public void SaveAsNewAndOpenKeepTheCollection()
        {
            string file = Ui.TempFile("saved.db");
            TopLevel top = Ui.Start("");
            AddSamples();
            Ui.AnswerFile(file);
            // The answered file name becomes Program.LibraryFileName, and the save clears Changed.
            Ui.Call(top, "onFileSaveAs");
            Assert.Equal(file, Program.LibraryFileName);
            Assert.False(top.Changed);

            Ui.Call(top, "OnNewCollection");
            Assert.Empty(Book.ourBooks);
            Assert.Equal("0 book(s), 0 DVD(s), 0 Games(s).", top.StatusText);

            Ui.AnswerFile(file);
            Ui.Call(top, "OnOpenCollection");
            AssertSamples();
            Assert.Equal("1 book(s), 1 DVD(s), 1 Games(s).", top.StatusText);
            top.Dispose();

            // The file named as the first argument is opened at the start.
            top = Ui.Start(file);
            AssertSamples();
            Assert.EndsWith("saved.db", top.Text);
            top.Dispose();
        }

        [Fact]
        public void SaveWritesOnlyTheChanges()
        {
            string file = Ui.TempFile("changes.db");
            TopLevel top = Ui.Start("");
            AddSamples();
            // The save goes to this name; no file dialog answer is set up for it.
            Program.LibraryFileName = file;
            Ui.Call(top, "onSaveColleciton");
            // After the first save writes all three items, only the book is recorded as changed
            // and the DVD as deleted. The game is left alone and must still load.
            Book.ourBooks[0].Comment = "signed";
            Media.changedMedia(Book.ourBooks[0]);
            Media.deletedMedia(DVD.ourDVDs[0]);
            DVD.ourDVDs.Clear();
            Ui.Call(top, "onSaveColleciton");
            top.Dispose();

            top = Ui.Start(file);
            Assert.Equal("signed", Assert.Single(Book.ourBooks).Comment);
            // Rewriting the changed book must not add a second row for its author.
            Assert.Single(Book.ourBooks[0].AuthorList.FindAll(a => a.Name == "Frank Herbert"));
            Assert.Empty(DVD.ourDVDs);
            Assert.Single(Game.ourGames);
            top.Dispose();
        }

        /// <summary>
        /// Opens its own connection to the file and runs the commands in order.
        /// </summary>
        private static void exec(string file, params string[] commands)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                exec(conn, commands);
            }
        }

        /// <summary>
        /// Returns a table's row count, read straight from the file; the table name is joined into
        /// the SQL text.
        /// </summary>
        private static long count(string file, string table)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                return (long)new SQLiteCommand("select count(*) from " + table, conn).ExecuteScalar();
            }
        }

        [Fact]
        public void AFailedDeleteSavesNothingAndTheNextSaveWritesIt()
        {
            string file = Ui.TempFile("failed.db");
            TopLevel top = Ui.Start("");
            AddSamples();
            Program.LibraryFileName = file;
            Ui.Call(top, "onSaveColleciton");
            // Each kind's second table to delete from is missing, so its delete fails part way.
            exec(file, "ALTER TABLE BookImage RENAME TO B", "ALTER TABLE Feature RENAME TO F", "ALTER TABLE GameMechanic RENAME TO G");
            Media.deletedMedia(Book.ourBooks[0]);
            Media.deletedMedia(DVD.ourDVDs[0]);
            Media.deletedMedia(Game.ourGames[0]);
            // The items leave the lists, so only the deleted list still holds them.
            Book.ourBooks.Clear();
            DVD.ourDVDs.Clear();
            Game.ourGames.Clear();
            // The deletes bypass the UI, so Changed is set by hand; the failed save must leave it
            // true.
            top.Changed = true;
            Ui.Call(top, "onSaveColleciton");
            Assert.True(top.Changed);
            Assert.Equal(3, Ui.Messages.FindAll(m => m.Contains("Couldn't delete from existing DB")).Count);
            // The samples have 2 authors, 2 actors and 1 category. Counts still at those numbers
            // show that none of a failed item's rows were removed, even from tables before the
            // missing one.
            Assert.Equal(new long[] { 2, 2, 1 }, new[] { count(file, "Author"), count(file, "Actor"), count(file, "GameCategory") });

            // With the tables renamed back, the next save must carry out the same three deletes,
            // clear Changed and leave an empty collection in the file.
            exec(file, "ALTER TABLE B RENAME TO BookImage", "ALTER TABLE F RENAME TO Feature", "ALTER TABLE G RENAME TO GameMechanic");
            Ui.Call(top, "onSaveColleciton");
            Assert.False(top.Changed);
            top.Dispose();
            top = Ui.Start(file);
            Assert.Equal("0 book(s), 0 DVD(s), 0 Games(s).", top.StatusText);
            top.Dispose();
        }

        [Fact]
        public void ThumbnailsOfLargePicturesKeepNoMemory()
        {
            // A red 300 by 300 picture: the thumbnail must be 75 by 75 and red at its middle, so
            // it is a scaled copy of the picture.
            Book book = new Book("1") { Image = new Bitmap(300, 300) };
            using (Graphics g = Graphics.FromImage(book.Image))
                g.Clear(Color.Red);
            Image thumb = book.Thumbnail;
            Assert.Equal(new Size(75, 75), thumb.Size);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)thumb).GetPixel(40, 40).ToArgb());
            long before = memory();
            // Every redraw of the grid reads it, here a few thousand times.
            for (int i = 0; i < 3000; i++)
                book.Thumbnail.Dispose();
            // The working set may grow by at most 20 MiB (20L << 20 = 20,971,520 bytes) and may
            // shrink. At 4 bytes a pixel, one 75 by 75 thumbnail holds 22,500 bytes, so 3,000 of
            // them kept in memory would take about 67.5 MB and fail the check.
            Assert.InRange(memory() - before, long.MinValue, 20L << 20);
        }

        private static long memory()
        {
            // Collecting and running finalizers first frees what disposed and unreachable images
            // held, so the working set counts only what is still kept.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return System.Diagnostics.Process.GetCurrentProcess().WorkingSet64;
        }

        private static void exec(SQLiteConnection conn, params string[] commands)
        {
            // Runs each command in order; one that fails throws and stops the rest.
            foreach (string command in commands)
                new SQLiteCommand(command, conn).ExecuteNonQuery();
        }

        /// <summary>
        /// Builds a file of an older layout: no Version table (the first), or Version 1.0, 1.1
        /// or 1.2, with one book and one DVD, and from 1.1 on one game.
        /// </summary>
        private static string oldFile(string version)
        {
            // Layouts differ by version. Null gives Books without EAN and Category, DVDs without
            // Category and no Version table. Any other value adds those columns and a Version row
            // holding that value. Every value but "1.0" adds the game tables, with a Rank column
            // only for "1.2".
            string file = Ui.TempFile("old.db");
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                string extra = version == null ? "" : ", EAN text, Category text";
                exec(conn,
                    "CREATE TABLE Books (ISBN text primary key, Title text, Publisher text, Date text, Type text, Pages integer, Comment text" + extra + ")",
                    "CREATE TABLE Author(ISBN text, Name text)", "CREATE TABLE BookImage(ISBN text, Data blob)",
                    "CREATE TABLE DVDs (ISBN text primary key, Title text, Publisher text, Date text, Rating text, Runtime text, Comment text" + (version == null ? "" : ", Category text") + ")",
                    "CREATE TABLE Director(ISBN text, Name text)", "CREATE TABLE Actor(ISBN text, Name text)",
                    "CREATE TABLE Feature(ISBN text, Name text)", "CREATE TABLE DVDImage(ISBN text, Data blob)",
                    "INSERT INTO Author VALUES ('1111111111', 'Old Author')",
                    "INSERT INTO Director VALUES ('B000000001', 'Old Director')");
                if (version == null)
                    exec(conn, "INSERT INTO Books VALUES ('1111111111', 'Old Book', 'Pub', '1/2/1999', 'Paperback', 100, '')",
                        "INSERT INTO DVDs VALUES ('B000000001', 'Old DVD', 'Studio', '1/2/1999', 'PG', '90', '')");
                else
                {
                    exec(conn, "CREATE TABLE Version (Version text primary key)",
                        "INSERT INTO Version VALUES ('" + version + "')",
                        "INSERT INTO Books VALUES ('1111111111', 'Old Book', 'Pub', '1/2/1999', 'Paperback', 100, '', '', 'Cat')",
                        "INSERT INTO DVDs VALUES ('B000000001', 'Old DVD', 'Studio', '1/2/1999', 'PG', '90', '', 'Cat')");
                    if (version != "1.0")
                        exec(conn, "CREATE TABLE Games (ID text primary key, Title text, Publisher text, Date text, Comment text, Designer text, MinAllowedPlayers int, MaxAllowedPlayers int, MinIdealPlayers int, MaxIdealPlayers int, PlayTime int, Theme text, Type text, Value real, Description text, BaseGame text" + (version == "1.2" ? ", Rank int" : "") + ")",
                            "CREATE TABLE GameCategory(ID text, Name text)", "CREATE TABLE GameMechanic(ID text, Name text)", "CREATE TABLE GameImage(ID text, Data blob)",
                            "INSERT INTO Games (ID, Title, Publisher, Date, Comment, Designer, MinAllowedPlayers, MaxAllowedPlayers, MinIdealPlayers, MaxIdealPlayers, PlayTime, Theme, Type, Value, Description, BaseGame) VALUES ('42', 'Old Game', '', '1/1/2000', '', '', 2, 4, 3, 4, 60, '', '', 0, '', '<NONE>')");
                }
            }
            return file;
        }

        [Fact]
        public void OlderLayoutsAreUpgradedAndUnknownVersionsRefused()
        {
            // Each layout must load its book, author, DVD and director, and a game only for 1.1
            // and 1.2, with no message shown.
            foreach (string version in new string[] { null, "1.0", "1.1", "1.2" })
            {
                TopLevel top = Ui.Start(oldFile(version));
                Assert.Equal("Old Book", Assert.Single(Book.ourBooks).Title);
                Assert.Equal("Old Author", Book.ourBooks[0].AuthorList[0].Name);
                Assert.Equal("Old Director", Assert.Single(DVD.ourDVDs).DirectorList[0].Name);
                Assert.Equal(version == "1.1" || version == "1.2" ? 1 : 0, Game.ourGames.Count);
                Assert.Empty(Ui.Messages);

                // The upgraded file saves and opens again as the current layout.
                Game game = new Game("7");
                Game.ourGames.Add(game);
                Media.addedMedia(game);
                Ui.Call(top, "onSaveColleciton");
                // The save goes to the file that was opened, so its name is read back to start
                // again on it.
                string file = Program.LibraryFileName;
                top.Dispose();
                top = Ui.Start(file);
                Assert.Contains(Game.ourGames, g => g.isbnNum == "7");
                top.Dispose();
            }

            // "9.9" is no layout this program knows. Loading must fail with the message shown,
            // load no books and leave no file name.
            string newer = oldFile("9.9");
            TopLevel refused = Ui.Start(newer);
            Assert.Empty(Book.ourBooks);
            Assert.Equal("", Program.LibraryFileName);
            Assert.Contains("Failed to load: Unrecognized database version: 9.9. Can't load file: " + newer, Ui.Messages);
            refused.Dispose();
        }
    }
}
