/*
 * Keeps the in-memory book collection and moves it to and from a SQLite file, CSV rows and an HTML
 * table. loadBooks rebuilds the static ourBooks list from the Books, Author and BookImage tables,
 * and searches run over that list. saveBooks writes back only the books in Media's deleted,
 * changed and new lists, deleting old rows before inserting through insertBook, all inside one
 * transaction. A shared category list grows through the Category setter, which every load path and
 * copy uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Globalization;

namespace MediaDB
{
    /// <summary>
    /// A Media entry with authors, page count, binding type, category and EAN; each field below
    /// takes part in loading, saving, searching and export.
    /// </summary>
    public class Book : Media
    {
        /// <summary>
        /// INVALID marks a book whose binding is unknown; updateMissing treats it as unset.
        /// </summary>
        public enum BookType
        {
            Paperback,
            Hardcover,
            Audio,
            EBook,
            INVALID
        }


        #region Static objects

        /// <summary>
        /// The single collection that loadBooks fills and that the search methods and the static
        /// dumpHTML read.
        /// </summary>
        public static MediaList<Book> ourBooks = new MediaList<Book>();

        /// <summary>
        /// Every category ever assigned through the Category setter, without duplicates; entries
        /// are only added here, and loadBooks does not clear it.
        /// </summary>
        public static List<string> ourCategories = new List<string>();


        #endregion

        #region Static Functions
        /// <summary>
        /// Case-insensitive substring match on the title, appended to the caller's list without
        /// clearing it; an empty title matches every book.
        /// </summary>
        public static void getBooksByTitle(string title, MediaList<Book> list)
        {
            foreach (Book curbook in ourBooks)
                if (curbook.Title.ToUpper().Contains(title.ToUpper()))
                    list.Add(curbook);
        }

        /// <summary>
        /// Appends each book whose fields match any search word, as decided by the instance
        /// matchesString.
        /// </summary>
        public static void getMatchingBooks(string search, MediaList<Book> list)
        {
            foreach (Book curbook in ourBooks)
                if (curbook.matchesString(search))
                    list.Add( curbook );
        }

        /// <summary>
        /// Books are read first because the author and image rows are attached to already-loaded
        /// books by ISBN; reading them in another order would leave every lookup null.
        /// </summary>
        public static void loadBooks(string filename)
        {
            // Replaces the whole collection, so books added before the load are lost.
            ourBooks.Clear();
            SQLiteConnectionStringBuilder constring = new SQLiteConnectionStringBuilder();
            constring.DataSource = filename;
            using (SQLiteConnection oLink = new SQLiteConnection(constring.ConnectionString))
            {
                oLink.Open();
                using (SQLiteCommand command = new SQLiteCommand(oLink))
                {

                    try
                    {
                        command.CommandText = "select ISBN, EAN, Title, Publisher, Date, Type, Pages, Comment, Category from Books";
                        SQLiteDataReader reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // Column order follows the select list: 0 ISBN, 1 EAN, 2 Title, 3
                            // Publisher, 4 Date, 5 Type, 6 Pages, 7 Comment, 8 Category.
                            Book newbook = new Book(reader.GetString(0));
                            newbook.EAN = reader.IsDBNull(1) ? "" : reader.GetString(1);
                            newbook.Title = reader.GetString(2);
                            newbook.Publisher = reader.GetString(3);
                            // The invariant "yyyy-MM-dd" form written by insertBook is tried
                            // first; any other text falls back to a parse under the current
                            // culture.
                            if (!DateTime.TryParseExact(reader.GetString(4), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out newbook.myDate) &&
                                !DateTime.TryParse(reader.GetString(4),out newbook.myDate))
                            {
                                MessageBox.Show("Error loading Book: " + newbook.Title + " date is invalid: "+ reader.GetString(4));
                                // After both parses fail, the date becomes DateTime's default,
                                // 0001-01-01.
                                newbook.myDate = new DateTime();
                            }
                            // The Type setter uses Enum.Parse, so a stored name that is not a
                            // BookType member throws ArgumentException, which the SQLiteException
                            // handler below does not catch.
                            newbook.Type = reader.GetString(5);
                            newbook.NumPages = reader.GetInt32(6);
                            if (reader.IsDBNull(7))
                                newbook.Comment = "";
                            else
                                newbook.Comment = reader.GetString(7);

                            // A null Category column loads as "Un-categorized".
                            if (reader.IsDBNull(8))
                                newbook.Category = "Un-categorized";
                            else
                                newbook.Category = reader.GetString(8);

                            ourBooks.Add(newbook);
                        }
                        reader.Close();
                        command.CommandText = "select ISBN, Name from Author";
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            // An author row whose ISBN matches no loaded book is reported and
                            // skipped, so one book may end up with several authors and another
                            // with none.
                            Book book = (Book)getMediaByISBN(reader.GetString(0));
                            if (book == null)
                                MessageBox.Show("Couldn't find book with ISBN " + reader.GetString(0) + " specified in author table");
                            else
                                book.AuthorList.Add(new StringWrapper(reader.GetString(1)));
                        }
                        reader.Close();
                        command.CommandText = "select ISBN, Data from BookImage";
                        reader = command.ExecuteReader();
                        while (reader.Read())
                        {
                            Book book = (Book)getMediaByISBN(reader.GetString(0));
                            if (book == null)
                                MessageBox.Show("Couldn't find book with ISBN " + reader.GetString(0) + " specified in Image table");
                            else
                            {
                                // The blob is expected to hold encoded image bytes; insertBook
                                // stores JPEG.
                                MemoryStream str = new MemoryStream((byte[])reader.GetValue(1));
                                try
                                {
                                    // An undecodable blob leaves the book without an image and the
                                    // load continues.
                                    book.myImage = Image.FromStream(str);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    catch (SQLiteException e)
                    {
                        // A SQL failure stops loading partway, so ourBooks keeps the books read
                        // before the error.
                        MessageBox.Show(e.Message, "Failed to load data from " + filename, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                oLink.Close();
            }
        }

        /// <summary>
        /// Returns false, after showing a message, if the connection cannot open or any delete or
        /// insert fails; true only after COMMIT succeeds.
        /// </summary>
        public static bool saveBooks(string filename)
        {
            SQLiteConnectionStringBuilder constring = new SQLiteConnectionStringBuilder();
            constring.DataSource = filename;
            SQLiteConnection oLink = new SQLiteConnection(constring.ConnectionString);

            try
            {
                oLink.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Failed to save books", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            using (SQLiteCommand command = new SQLiteCommand(oLink))
            {
                try
                {
                    // Deletes and inserts share one transaction, so a failure before COMMIT leaves
                    // none of them committed.
                    command.CommandText = "BEGIN TRANSACTION";
                    command.ExecuteNonQuery();

                    //Delete the book data from database.
                    bool delete = false;
                    // Builds one IN list for all affected ISBNs, e.g. "where ISBN in ('a','b',",
                    // finished below.
                    StringBuilder build = new StringBuilder("where ISBN in (");

                    // The exact type test skips any subclass of Book, which this method does not
                    // save.
                    foreach (Media curmedia in Media.ourDeletedMedia)
                        if (curmedia.GetType() == typeof(Book))
                        {
                            delete = true;
                            build.Append("'" + escapeSql(curmedia.isbnNum) + "',");
                        }

                    // A changed book is deleted here and inserted again below, which replaces its
                    // author and image rows as well.
                    foreach (Media curmedia in Media.ourChangedMedia)
                        if (curmedia.GetType() == typeof(Book))
                        {
                            delete = true;
                            build.Append("'" + escapeSql(curmedia.isbnNum) + "',");
                        }

                    //Erase the last comma and replace it with end-of-list...
                    if (delete)
                    {
                        // Turns the trailing comma into the closing parenthesis: "('a','b',"
                        // becomes "('a','b')"; with no books the list is never used.
                        build.Replace(',', ')', build.Length - 1, 1);

                        // Author and BookImage rows are removed before the Books rows, using the
                        // same ISBN list.
                        command.CommandText = "DELETE from Author " + build.ToString();
                        command.ExecuteNonQuery();

                        command.CommandText = "DELETE from BookImage " + build.ToString();
                        command.ExecuteNonQuery();

                        command.CommandText = "DELETE from Books " + build.ToString();
                        command.ExecuteNonQuery();
                    }
                }
                catch (SQLiteException e)
                {
                    MessageBox.Show("Couldn't delete from existing DB: " + filename + "Error: " + e.Message, "Failed to delete Book", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    oLink.Close();
                    return false;
                }

                //Add the changed books, and new books to the database
                try
                {
                    // Changed books are inserted before new ones; both come from Media's shared
                    // lists, which are not cleared here.
                    foreach (Media curmedia in Media.ourChangedMedia)
                        if (curmedia.GetType() == typeof(Book))
                            insertBook((Book)curmedia, command);
                    foreach (Media curmedia in Media.ourNewMedia)
                        if (curmedia.GetType() == typeof(Book))
                            insertBook((Book)curmedia, command);


                    command.CommandText = "COMMIT";
                    command.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    // The message includes the statement that was running, which identifies the
                    // failing book.
                    MessageBox.Show("Failed trying to execute:'" + command.CommandText + "'\n" + e, "Failed to insert Book", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    oLink.Close();
                    return false;
                }
                oLink.Close();
            }
            return true;
        }


        /// <summary>
        /// Writes one HTML table row per book and saves each cover as "pics/&lt;ISBN&gt;.jpg" next
        /// to the output file, overwriting existing images.
        /// </summary>
        public static void dumpHTML(string filename, bool full)
        {


            char[] delim = { '/', '\\' };
            string imagepath = "pics";

            // For "C:\out\books.html" the image folder is "C:\out/pics"; a bare file name gives
            // "pics" relative to the current directory.
            if (filename.LastIndexOfAny(delim) != -1)
            {
                imagepath = filename.Substring(0, filename.LastIndexOfAny(delim)) + "/pics";
            }

            if (!Directory.Exists(imagepath))
            {
                Directory.CreateDirectory(imagepath);
            }

            StreamWriter stream = new StreamWriter(filename);

            stream.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\"");
            stream.WriteLine("\"http://www.w3.org/TR/html4/strict.dtd\">");

            stream.WriteLine("<html><head>");
            stream.WriteLine("<title>Book Collection - " + DateTime.Now.ToShortDateString() + "</title>");
            stream.WriteLine("</head><body>");

            // Create Header
            stream.WriteLine("<table rules=\"all\" border=\"2px\"><thead>" + htmlHeader(full) + "</thead><tbody>");

            foreach (Book book in ourBooks)
            {
                if (book.Image != null)
                    book.Image.Save(imagepath + "/" + book.isbnNum + ".jpg", ImageFormat.Jpeg);

                stream.WriteLine(book.dumpHTML(full));
            }

            stream.WriteLine("</tbody></table>");
            stream.WriteLine("</body></html>");
            stream.Close();

        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: O'Brien becomes
        /// O''Brien; null becomes an empty string.
        /// </summary>
        private static string escapeSql(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts one book, its authors and its image using the caller's command and therefore the
        /// caller's transaction. The command is reused, so each statement clears its parameters
        /// once executed and the next one starts with only its own.
        /// </summary>
        private static void insertBook(Book book, SQLiteCommand command)
        {
            // Type goes in as the enum name and the date in invariant "yyyy-MM-dd", the forms that
            // loadBooks reads back first.
            command.CommandText = "insert into Books (ISBN, EAN, Title, Type, Pages, Publisher, Date, Comment, Category) values('" +
            escapeSql(book.isbnNum) + "', '" +
            escapeSql(book.EAN) + "', @Title, '" +
            book.Type + "','" +
            book.NumPages + "', @Publisher, '" +
            book.PubDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "', @Comment, @Category)";

            SQLiteParameter titleParam = new SQLiteParameter("@Title", DbType.String);
            titleParam.Value = book.Title;
            command.Parameters.Add(titleParam);

            SQLiteParameter publisherParam = new SQLiteParameter("@Publisher", DbType.String);
            publisherParam.Value = book.Publisher;
            command.Parameters.Add(publisherParam);

            SQLiteParameter commentParam = new SQLiteParameter("@Comment", DbType.String);
            commentParam.Value = book.Comment;
            command.Parameters.Add(commentParam);

            SQLiteParameter catParam = new SQLiteParameter("@Category", DbType.String);
            catParam.Value = book.Category;
            command.Parameters.Add(catParam);

            command.ExecuteNonQuery();
            command.Parameters.Clear();

            // One Author row per author, in list order, all with the book's ISBN.
            foreach (StringWrapper author in book.AuthorList)
            {
                command.CommandText = "insert into Author values('" + escapeSql(book.isbnNum) + "', @Author)";
                SQLiteParameter authorParam = new SQLiteParameter("@Author", DbType.String);
                authorParam.Value = author.Name;
                command.Parameters.Add(authorParam);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }

            if (book.myImage != null)
            {
                // The image is re-encoded as JPEG before storing, so other formats are converted
                // on every save.
                command.CommandText = "insert into BookImage (ISBN, Data)values ('" + escapeSql(book.isbnNum) + "', @data)";
                SQLiteParameter imageParam = new SQLiteParameter("@data", DbType.Binary);
                MemoryStream str = new MemoryStream();
                book.myImage.Save(str, ImageFormat.Jpeg);
                imageParam.Value = str.ToArray();
                command.Parameters.Add(imageParam);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
        }



#endregion

        /// <summary>
        /// These fields hold the unset values that updateMissing checks for: 0 pages, empty EAN, no
        /// authors, INVALID type and the "Un-categorized" category.
        /// </summary>
        protected int myNumPages;
        protected string myEAN = "";
        protected List<StringWrapper> myAuthors = new List<StringWrapper>();
        protected BookType myType = BookType.INVALID;
        protected string myCategory = "Un-categorized";

        public Book()
            : base()
        {
        }

        public Book(string isbnNum)
            : base(isbnNum)
        {
        }

        /// <summary>
        /// Copies the author entries into a new list, so adding to one book's list does not change
        /// the other's; assigning Category through the property also registers it in ourCategories.
        /// </summary>
        public Book(Book other)
            : base(other)
        {
            myAuthors.AddRange(other.myAuthors);
            myNumPages = other.myNumPages;
            myEAN = other.myEAN;
            myType = other.myType;
            Category = (string)other.myCategory.Clone();
        }

        /// <summary>
        /// Fills only fields that are still empty here: no authors, INVALID type, the default
        /// category, zero pages, or no EAN.
        /// </summary>
        public override void updateMissing(Media other)
        {
            // Casts other to Book, so a different Media type throws InvalidCastException.
            base.updateMissing(other);
            Book tmpBook = (Book)other;

            if (myAuthors.Count == 0)
                myAuthors.AddRange(tmpBook.myAuthors);

            if (myType == BookType.INVALID)
                myType = tmpBook.myType;

            if (Category.Equals("Un-categorized"))
                Category = (string)tmpBook.Category.Clone();

            if (myNumPages == 0)
                myNumPages = tmpBook.NumPages;

            if (myEAN.Length == 0)
                myEAN = tmpBook.EAN;
        }

        #region Search related functions
        /// <summary>
        /// Upper-cases the query before splitting it into words, because the fields below are
        /// compared in upper case.
        /// </summary>
        public bool matchesString(string item)
        {
            return matchesString(getWords(item.ToUpper()));
        }

        /// <summary>
        /// Matches when any base field or any book field fits; Authors is in "Last, First" form, so
        /// either part of a name can match.
        /// </summary>
        public bool matchesString(List<string> searchWords)
        {
            return (base.matchesString(searchWords) ||
                    stringsMatch(searchWords, Authors.ToUpper()) ||
                    stringsMatch(searchWords, Type.ToUpper()) ||
                    stringsMatch(searchWords, NumPages.ToString()) ||
                    stringsMatch(searchWords, Category.ToUpper()) ||
                    stringsMatch(searchWords, EAN.ToUpper()));

        }

        #endregion

        #region Properties

        /// <summary>
        /// Includes INVALID, since it lists every enum name.
        /// </summary>
        public string[] GetBookTypes
        {
            get
            {
                return Enum.GetNames(typeof(BookType));
            }
        }

        public string EAN
        {
            get
            {
                return myEAN;
            }
            set
            {
                myEAN = value;
            }
        }

        public List<StringWrapper> AuthorList
        {
            get
            {
                return myAuthors;
            }
            set
            {
                myAuthors = value;
            }
        }

        /// <summary>
        /// Formats each author as "Last, First" plus a newline, splitting at the last space: "Mary
        /// Ann Lee" becomes "Lee, Mary Ann"; a name without a space is kept as is.
        /// </summary>
        public string Authors
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                string curName;

                foreach (StringWrapper curAuthor in AuthorList)
                {
                    curName = curAuthor.Name;
                    if (curName.Contains(" "))
                        builder.Append(curName.Substring(curName.LastIndexOf(' ') + 1) + ", " + curName.Substring(0, curName.LastIndexOf(' ')) + "\n");
                    else
                        builder.Append(curName + "\n");
                }
                return builder.ToString();
            }
        }

        public int NumPages
        {
            get
            {
                return myNumPages;
            }
            set
            {
                myNumPages = value;
            }
        }

        public string Type
        {
            get
            {
                // Returns the enum name, e.g. "Hardcover", which the setter parses back.
                return Enum.GetName(typeof(BookType), myType);
            }
            set
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException for a name
                // outside BookType.
                myType = (BookType)Enum.Parse(typeof(BookType), value);
            }
        }

        public string Category
        {
            get
            {
                return myCategory;
            }
            // A null value is stored as an empty string; each new value is added once to the
            // shared category list.
            set
            {
                myCategory = value;
                if( myCategory == null)
                    myCategory = "";
                if (!ourCategories.Contains(value))
                    ourCategories.Add(value);
            }
        }

        public List<string> Categories
        {
            get
            {
                return ourCategories;
            }
        }
        #endregion

#region Import and Exports
        /// <summary>
        /// Reads columns 7 to 11 after the base columns; any exception stops parsing silently, so
        /// e.g. a non-numeric page count leaves Category and EAN unchanged.
        /// </summary>
        public override void loadCSV(String[] parms)
        {
            base.loadCSV(parms);
            try
            {
                string[] authors;
                // Authors share one column separated by commas; spaces after a comma stay on the
                // name.
                authors = parms[7].Split(',');
                foreach (string auth in authors)
                    myAuthors.Add(new StringWrapper(auth));

                // Accepts single-letter codes and full names, e.g. "H", "HardBack" or "Hardcover"
                // for Hardcover; anything else becomes INVALID.
                switch (parms[8])
                {
                    case "P":
                    case "Paperback":
                        myType = BookType.Paperback;
                        break;
                    case "H":
                    case "HardBack":
                    case "Hardcover":
                        myType = BookType.Hardcover;
                        break;
                    case "A":
                    case "Audio":
                        myType = BookType.Audio;
                        break;
                    case "E":
                    case "EBook":
                        myType = BookType.EBook;
                        break;
                    default:
                        myType = BookType.INVALID;
                        break;
                }

                NumPages = Convert.ToInt32(parms[9]);
                Category = parms[10];
                EAN = parms[11];
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Appends the book columns in the order loadCSV reads them; Type is written as the enum
        /// name, which loadCSV's switch accepts.
        /// </summary>
        public override String dumpCSV()
        {
            StringBuilder builder = new StringBuilder(base.dumpCSV());
            builder.Append("," + StringUtil.toExcelFormat(AuthorList));
            builder.Append("," + StringUtil.toExcelFormat(Type));
            builder.Append("," + StringUtil.toExcelFormat(NumPages.ToString()));
            builder.Append("," + StringUtil.toExcelFormat(Category));
            builder.Append("," + StringUtil.toExcelFormat(EAN));
            return builder.ToString();
        }

        /// <summary>
        /// Column order here must match the instance dumpHTML cells: authors, pages, binding, then
        /// category and EAN only when full is set.
        /// </summary>
        public static String htmlHeader(bool full)
        {
            StringBuilder builder = new StringBuilder("<tr>");
            builder.Append(Media.htmlHeader(full));
            builder.Append("<th>Author(s)</th>");
            builder.Append("<th>Pages</th>");
            builder.Append("<th>Binding</th>");
            if (full)
            {
                builder.Append("<th>Category</th>");
                builder.Append("<th>EAN</th>");
            }
            builder.Append("</tr>");
            return builder.ToString();
        }

        /// <summary>
        /// Builds one table row whose cells follow htmlHeader's order; full adds the category and
        /// EAN cells.
        /// </summary>
        public override String dumpHTML(bool full)
        {
            StringBuilder builder = new StringBuilder("<tr>");
            builder.Append(base.dumpHTML(full));
            builder.Append("<td>" + StringUtil.toHTMLFormat(AuthorList) + "</td>");
            builder.Append("<td>" + StringUtil.toHTMLFormat(NumPages.ToString()) + "</td>");
            builder.Append("<td>" + StringUtil.toHTMLFormat(Type) + "</td>");
            if (full)
            {
                builder.Append("<td>" + StringUtil.toHTMLFormat(Category) + "</td>");
                builder.Append("<td>" + StringUtil.toHTMLFormat(EAN) + "</td>");
            }
            builder.Append("</tr>");
            return builder.ToString();

        }
#endregion Import and Exports
    }
}
