/*
 * Media is the shared base for books, DVDs and games, and its static members hold the program's
 * catalogue logic. They find an item by ISBN across the Book, DVD and Game lists, run word
 * searches, and record new, changed and deleted items in three lists that saveMedia uses.
 * saveMedia creates the SQLite schema for a new or empty file and then asks each type to write
 * itself, clearing only that type's recorded changes when its write succeeds. loadMedia clears the
 * recorded changes and brings an older file's schema up to version 1.3. The import and export
 * methods read and write CSV and HTML with a pics folder beside the output, and instances hold the
 * common fields that subclasses extend through the virtual CSV, HTML and merge methods.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace MediaDB
{
    public class Media
    {
        #region Shared Methods and Data

        /// <summary>
        /// Counter behind the LOCAL ids that the default constructor hands out. The isbnNum setter
        /// pushes it past any LOCAL number it sees, so new ids never reuse a loaded one: setting
        /// "LOCAL00042" while the counter is 10 raises it to 43.
        /// </summary>
        public static int ourCurISBN = 0;

        /// <summary>
        /// Searches books, then DVDs, then games, and returns the first item whose ISBN is exactly
        /// equal (case-sensitive), or null if there is none.
        /// </summary>
        public static Media getMediaByISBN(string isbn)
        {
            foreach (Book book in Book.ourBooks)
            {
                if (book.isbnNum == isbn)
                    return book;
            }
            foreach (DVD dvd in DVD.ourDVDs)
            {
                if (dvd.isbnNum == isbn)
                    return dvd;
            }
            foreach (Game game in Game.ourGames)
            {
                if (game.isbnNum == isbn)
                    return game;
            }
            return null;
        }

        /// <summary>
        /// Every search word must occur as a substring of at least one word of target. Across
        /// search words this is an AND. Example: ["HARR","POT"] against "HARRY POTTER" gives true.
        /// An empty search list gives true. The comparison is case-sensitive, so callers uppercase
        /// both sides.
        /// </summary>
        public static bool stringsMatch(List<string> searchWords, string target)
        {
            List<string> targWords = getWords(target);
            foreach (string searchWord in searchWords)
            {
                bool found = false;
                foreach (string targWord in targWords)
                {
                    if (targWord.Contains(searchWord))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Splits on the separator characters and drops the empty pieces that adjacent separators
        /// leave. Example "a, b": ',' at 1 adds "a", the space at 2 adds nothing, and the tail adds
        /// "b". An empty line gives an empty list, and hyphens and apostrophes stay inside words.
        /// </summary>
        public static List<string> getWords(string line)
        {
            List<string> retval = new List<string>();
            int nextPos, startPos = 0;
            char[] separators = new char[] { ' ', '.', ',', '?', '!', '#', '(', ')', '[', ']', '{', '}', ':', ';', '"' };
            while ((nextPos = line.IndexOfAny(separators, startPos)) != -1)
            {
                if (nextPos > startPos)
                    retval.Add(line.Substring(startPos, nextPos - startPos));
                startPos = nextPos + 1;
            }
            if (line.Length > startPos)
                retval.Add(line.Substring(startPos));
            return retval;
        }

        // Saving latest changes of each type

        public static ArrayList ourDeletedMedia = new ArrayList();
        /// <summary>
        /// Each entry is the Media object that saveMedia will write. A single item sits in at most
        /// one of the new and changed lists, because changedMedia and deletedMedia move it between
        /// them.
        /// </summary>
        public static ArrayList ourChangedMedia = new ArrayList();
        public static ArrayList ourNewMedia = new ArrayList();

        /// <summary>
        /// The three lists hold only the edits since the last load or save. saveMedia clears each
        /// type's edits once they are written, and loadMedia clears them before reading.
        /// </summary>
        public static void clearChanges()
        {
            ourDeletedMedia.Clear();
            ourChangedMedia.Clear();
            ourNewMedia.Clear();
        }

        /// <summary>
        /// Drops the changes of one type only, once saveMedia has written that type.
        /// </summary>
        public static void clearChanges(Type type)
        {
            // Matches the exact runtime type, so only items whose GetType() equals the argument
            // are dropped. The loop runs backwards so that RemoveAt does not shift an unvisited
            // entry into the slot just checked.
            foreach (ArrayList list in new ArrayList[] { ourDeletedMedia, ourChangedMedia, ourNewMedia })
                for (int i = list.Count - 1; i >= 0; i--)
                    if (list[i].GetType() == type)
                        list.RemoveAt(i);
        }

        /// <summary>
        /// Remove drops the first entry equal to the given object and does not match by ISBN the
        /// way changedMedia does. The item is listed as deleted even when it was only ever new.
        /// </summary>
        public static void deletedMedia(Object media)
        {
            ourNewMedia.Remove(media);
            ourChangedMedia.Remove(media);
            ourDeletedMedia.Add(media);
        }

        /// <summary>
        /// An item that is new or already changed is matched by ISBN, not by reference, so it is
        /// listed at most once, as its latest object, and a new item is never also listed as
        /// changed.
        /// </summary>
        public static void changedMedia(Object media)
        {
            // The argument must be a Media; any other object makes this cast throw
            // InvalidCastException.
            Media newMedia = (Media)media;

            // If it's already new, it stays new, as this object: an edit works on a copy, so
            // the save must write the latest one.
            bool found = false;
            for (int i = 0; i < ourNewMedia.Count; i++)
            {
                Media newOtherMedia = (Media)ourNewMedia[i];
                if (newOtherMedia.isbnNum == newMedia.isbnNum)
                {
                    ourNewMedia[i] = media;
                    found = true;
                    break;
                }
            }

            // If it's already changed, this object takes its place.
            for (int i = 0; i < ourChangedMedia.Count && !found; i++)
            {
                Media newOtherMedia = (Media)ourChangedMedia[i];
                if (newOtherMedia.isbnNum == newMedia.isbnNum)
                {
                    ourChangedMedia[i] = media;
                    found = true;
                    break;
                }
            }

            // Only an item found in neither list is appended. So editing the same ISBN three times
            // leaves a single entry holding the last object.
            if (!found)
                ourChangedMedia.Add(media);
        }

        /// <summary>
        /// No duplicate check is made here; changedMedia is the method that matches by ISBN.
        /// </summary>
        public static void addedMedia(Object media)
        {
            ourNewMedia.Add(media);
        }

        #endregion

        #region Persistence

        public static bool saveMedia(string filename)
        {
            // If we're saving to a new file ...
            FileInfo f = new FileInfo(filename);
            // An existing but zero-length file is treated like a missing one, so its tables get
            // created.
            if (!f.Exists || f.Length == 0)
            {
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
                builder.DataSource = filename;

                SQLiteConnection conn = new SQLiteConnection(builder.ConnectionString);
                try
                {
                    // On an open failure nothing has been written and the change lists are
                    // untouched, so a later save can retry everything.
                    conn.Open();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Failed to Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }


                SQLiteCommand com = new SQLiteCommand(conn);
                try
                {
                    // The whole schema is created in one transaction, so COMMIT makes all tables
                    // appear together.
                    com.CommandText = "BEGIN TRANSACTION";
                    com.ExecuteNonQuery();
                    com.CommandText = " CREATE TABLE Version (Version text primary key)";
                    com.ExecuteNonQuery();
                    // The Version column is text, so SQLite stores the numeric 1.3 as the text
                    // "1.3", which is the string loadMedia compares against.
                    com.CommandText = " INSERT INTO Version (Version) values (1.3)";
                    com.ExecuteNonQuery();

                    com.CommandText =
                        "CREATE TABLE Books " +
                        " (ISBN text primary key, EAN text, Title text, " +
                        "  Publisher text, Date text, Type text, " +
                        "  Pages integer, Comment text, Category text)";
                    com.ExecuteNonQuery();

                    // Author, BookImage and the DVD side tables have no key and link back by ISBN,
                    // so one item can have several rows.
                    com.CommandText = "CREATE TABLE Author(ISBN text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE BookImage(ISBN text, Data blob)";
                    com.ExecuteNonQuery();

                    com.CommandText =
                        "CREATE TABLE DVDs " +
                        " (ISBN text primary key, Title text, " +
                        "  Publisher text, Date text, Rating text, " +
                        "  Runtime text, Comment text, Category text)";
                    com.ExecuteNonQuery();

                    com.CommandText = "CREATE TABLE Director(ISBN text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE Actor(ISBN text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE Feature(ISBN text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE DVDImage(ISBN text, Data blob)";
                    com.ExecuteNonQuery();

                    // Games are keyed by ID rather than ISBN. This definition must stay identical
                    // to the two copies in loadMedia's upgrade paths.
                    com.CommandText =
                        "CREATE TABLE Games " +
                        " (ID text primary key, Title text, " +
                        "  Publisher text, Date text, Comment text, " +
                        "  Designer text, MinAllowedPlayers int, " +
                        "  MaxAllowedPlayers int, MinIdealPlayers int, " +
                        "  MaxIdealPlayers int, PlayTime int, " +
                        "  Theme text, Type text, Value real, " +
                        "  Description text, BaseGame text, Rank int, Rating real)";
                    com.ExecuteNonQuery();

                    com.CommandText = "CREATE TABLE GameCategory(ID text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE GameMechanic(ID text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE GameImage(ID text, Data blob)";
                    com.ExecuteNonQuery();
                    com.CommandText = "COMMIT";
                    com.ExecuteNonQuery();
                }
                catch (SQLiteException e)
                {
                    MessageBox.Show("Couldn't create new database: " + filename +
                                    "\nError: " + e.Message, "Failed to Save", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    conn.Close();
                    return false;
                }
                conn.Close();
            }

            // Each type writes to the same file after the tables are known to exist. A type's
            // changes are cleared only when its save succeeds, so a failed one is written again by
            // the next save.
            bool saved = true;
            // All three types are attempted even if an earlier one fails, and the result is false
            // if any of them failed.
            if (Book.saveBooks(filename))
                clearChanges(typeof(Book));
            else
                saved = false;
            if (DVD.saveDVDs(filename))
                clearChanges(typeof(DVD));
            else
                saved = false;
            if (Game.saveGames(filename))
                clearChanges(typeof(Game));
            else
                saved = false;
            return saved;
        }

        public static bool loadMedia(string filename)
        {
            // A null or empty name, or a missing or empty file, returns false before the change
            // lists are cleared.
            if(filename == null || filename.Length == 0)
                return false;
            
            // Check if it's an empty file.
            FileInfo f = new FileInfo(filename);
            if (!f.Exists || f.Length == 0)
                return false;

            // Changes are dropped before the file is opened, so even a failed load discards
            // unsaved edits.
            clearChanges();

            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = filename;

            SQLiteConnection conn = new SQLiteConnection(builder.ConnectionString);
            // Open is outside the try, so a failure to open propagates to the caller instead of
            // showing a message.
            conn.Open();
            SQLiteCommand com = new SQLiteCommand(conn);

            try
            {
                com.CommandText = "select Version from Version";
                SQLiteDataReader reader = com.ExecuteReader();
                reader.Read();
                string version = reader.GetString(0);
                reader.Close();

                // Each older version is upgraded straight to 1.3. Version 1.0 lacks the game
                // tables, 1.1 lacks Rank and Rating, and 1.2 lacks only Rating.
                if (version.Equals("1.0"))
                {
                    com.CommandText = 
                        "CREATE TABLE Games " +
                        " (ID text primary key, Title text, " +
                        "  Publisher text, Date text, Comment text, " +
                        "  Designer text, MinAllowedPlayers int, " +
                        "  MaxAllowedPlayers int, MinIdealPlayers int, " +
                        "  MaxIdealPlayers int, PlayTime int, " +
                        "  Theme text, Type text, Value real, " +
                        "  Description text, BaseGame text, Rank int, Rating real)";
                    com.ExecuteNonQuery();

                    com.CommandText = "CREATE TABLE GameCategory(ID text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE GameMechanic(ID text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE GameImage(ID text, Data blob)";
                    com.ExecuteNonQuery();

                    com.CommandText = "UPDATE Version SET Version = '1.3'";
                    com.ExecuteNonQuery();
                }
                else if (version.Equals("1.1"))
                {
                    com.CommandText = "ALTER TABLE Games " + " ADD COLUMN Rank int";
                    com.ExecuteNonQuery();

                    com.CommandText = "ALTER TABLE Games " +" ADD COLUMN Rating real";
                    com.ExecuteNonQuery();
                    // ADD COLUMN leaves existing rows null, so existing games are given a rating
                    // of 0.0.
                    com.CommandText = "UPDATE Games " + " SET Rating = 0.0";
                    com.ExecuteNonQuery();

                    com.CommandText = "UPDATE Version SET Version = '1.3'";
                    com.ExecuteNonQuery();
                }
                else if (version.Equals("1.2"))
                {
                    com.CommandText = "ALTER TABLE Games " + " ADD COLUMN Rating real";
                    com.ExecuteNonQuery();
                    com.CommandText = "UPDATE Games " + " SET Rating = 0.0";
                    com.ExecuteNonQuery();
                    com.CommandText = "UPDATE Version SET Version = '1.3'";
                    com.ExecuteNonQuery();
                }
                else if (!version.Equals("1.3"))
                {
                    MessageBox.Show("Unrecognized database version: " + version +
                                    ". Can't load file: " + filename, "Failed to load", 
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    conn.Close();
                    return false; // Unrecognized version number.
                }
            }
            catch (Exception e)
            {
                // A missing Version table marks a file from before versioning. Such a file gets
                // the game tables, the EAN and Category columns, and a Version table. Unlike a new
                // file, this Version table has no primary key. The error is recognised by the
                // uppercased text of its message.
                if (e.Message.ToUpper().Contains("NO SUCH TABLE"))
                {
                    // Comes from the 1.0 version. Just fill in the missing tables.
                    com.CommandText =
                    "CREATE TABLE Games " +
                    " (ID text primary key, Title text, " +
                    "  Publisher text, Date text, Comment text, " +
                    "  Designer text, MinAllowedPlayers int, " +
                    "  MaxAllowedPlayers int, MinIdealPlayers int, " +
                    "  MaxIdealPlayers int, PlayTime int, " +
                    "  Theme text, Type text, Value real, " +
                    "  Description text, BaseGame text, Rank int, Rating real)";
                    com.ExecuteNonQuery();

                    com.CommandText = "CREATE TABLE GameCategory(ID text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE GameMechanic(ID text, Name text)";
                    com.ExecuteNonQuery();
                    com.CommandText = "CREATE TABLE GameImage(ID text, Data blob)";
                    com.ExecuteNonQuery();

                    com.CommandText = 
                        "ALTER TABLE Books ADD COLUMN EAN text";
                    com.ExecuteNonQuery();
                    com.CommandText = 
                        "ALTER TABLE Books ADD COLUMN Category text";
                    com.ExecuteNonQuery();
                    com.CommandText = 
                        "ALTER TABLE DVDs ADD COLUMN Category text";
                    com.ExecuteNonQuery();

                    com.CommandText = "CREATE TABLE Version ( Version text )";
                    com.ExecuteNonQuery();
                    com.CommandText = "INSERT INTO Version (Version) values ( 1.3 )";
                    com.ExecuteNonQuery();
                }
                else
                {
                    // Any other error, including one raised by the upgrade statements above, ends
                    // up here and the load reports failure.
                    MessageBox.Show("Database error: " + e.ToString() + ". Can't load file: " + filename);
                    conn.Close();
                    return false; // Unrecognized database format.
                }
            }

            conn.Close();
            return true;
        }

        /// <summary>
        /// Expected columns are a type tag in 0, the base fields in 1 to 5 and an image path in 6.
        /// Subclasses read further columns in their own loadCSV.
        /// </summary>
        public static void loadCSV(string filename)
        {
            // Extract the path, if there is one, so we can prepend to the URLs.
            char[] possibleSeps = new char[] {'/', '\\'};
            string pathSoFar = "";
            // Takes the folder of the CSV file plus "/" for relative image paths. Example:
            // "C:\data\list.csv" gives "C:\data/"; a bare file name gives "".
            if (filename.LastIndexOfAny(possibleSeps) != -1)
                pathSoFar = filename.Substring(0, filename.LastIndexOfAny(possibleSeps)) + "/";

            // Stream open
            StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't open file.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Stream read
            string oneLine;
            while ((oneLine = sr.ReadLine()) != null)
            {
                // Blank or unparsable lines, where the parser returns null or no fields, are
                // skipped.
                string[] parms = StringUtil.parseExcelLine(oneLine);

                if(parms == null || parms.Length == 0)
                    continue;

                Media newMedia = null;

                // Tags are compared exactly and case-sensitively. A line with an unknown tag and
                // no 10- or 13-character first field leaves newMedia null and is ignored.
                if (parms[0].Equals("book"))
                {
                    newMedia = new Book();
                    newMedia.loadCSV(parms);
                    Book.ourBooks.Add((Book)newMedia);
                }
                else if (parms[0].Equals("dvd"))
                {
                    newMedia = new DVD();
                    newMedia.loadCSV(parms);
                    DVD.ourDVDs.Add((DVD)newMedia);
                }
                else if (parms[0].Equals("game"))
                {
                    newMedia = new Game();
                    newMedia.loadCSV(parms);
                    Game.ourGames.Add((Game)newMedia);
                }
                else if (parms[0].Length == 10 || parms[0].Length == 13)
                {
                    // ISBN search. Just query Amazon.
                    newMedia = AmazonIF.findMedia(parms[0]);
                    if (newMedia is Book)
                        Book.ourBooks.Add((Book)newMedia);
                    else if (newMedia is DVD)
                        DVD.ourDVDs.Add((DVD)newMedia);
                }

                // The image column is used only when it exists, is non-empty and contains neither
                // "None" nor "no-image".
                if (newMedia != null && parms.Length >= 7 && parms[6].Length > 0 &&
                        !parms[6].Contains("None") && !parms[6].Contains("no-image"))
                {
                    // A colon, as in a drive letter like "C:\pics\a.jpg", marks an absolute path.
                    // Otherwise the path is taken relative to the CSV, so "pics/1.jpg" becomes
                    // "C:\data/pics/1.jpg".
                    if (parms[6].IndexOf(':') != -1)
                        newMedia.addImageFromFile(parms[6]);
                    else
                        newMedia.addImageFromFile(pathSoFar + parms[6]);
                }

                // Imported items go straight into the new list, with the same effect as
                // addedMedia, so the next save writes them.
                if (newMedia != null)
                    Media.ourNewMedia.Add(newMedia);
            }

            sr.Close();
        }

        /// <summary>
        /// Writes the items the three binding sources enumerate, one line per item with a quoted
        /// type tag in front of the item's own columns.
        /// </summary>
        public static void dumpCSV(string filename, BindingSource books, BindingSource dvds, BindingSource games)
        {
            // Create pics directory.
            char[] possibleSeps = new char[] {'/', '\\'};
            // With no separator in the name, pics is created relative to the working directory.
            string groupPath = "pics";
            if (filename.LastIndexOfAny(possibleSeps) != -1)
                groupPath = filename.Substring(0, filename.LastIndexOfAny(possibleSeps)) + "/pics";
            if (!System.IO.Directory.Exists(groupPath))
                System.IO.Directory.CreateDirectory(groupPath);

            // Stream Open
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filename);

            foreach (Book book in books)
            {
                // Images are saved as pics/<isbnNum>.jpg beside the CSV. That is the relative path
                // Media.dumpCSV writes, so loadCSV can find them again through its folder prefix.
                if(book.Image != null)
                    book.Image.Save(groupPath + "/" + book.isbnNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                sw.WriteLine("\"book\"," + book.dumpCSV());
            }
            foreach (DVD dvd in dvds)
            {
                if (dvd.Image != null)
                    dvd.Image.Save(groupPath + "/" + dvd.isbnNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                sw.WriteLine("\"dvd\"," + dvd.dumpCSV());
            }
            foreach (Game game in games)
            {
                if (game.Image != null)
                    game.Image.Save(groupPath + "/" + game.isbnNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                sw.WriteLine("\"game\"," + game.dumpCSV());
            }

            sw.Close();
        }

        /// <summary>
        /// Writes three pages, root_Books.html, root_DVDs.html and root_Games.html, sharing one
        /// pics folder beside them.
        /// </summary>
        public static void dumpHTML(string baseFileName, BindingSource books, BindingSource dvds, BindingSource games, bool full)
        {
            // Create pics directory.
            char[] possibleSeps = new char[] {'/', '\\'};
            string groupPath = "pics";
            if (baseFileName.LastIndexOfAny(possibleSeps) != -1)
                groupPath = baseFileName.Substring(0, baseFileName.LastIndexOfAny(possibleSeps)) + "/pics";
            if (!System.IO.Directory.Exists(groupPath))
                System.IO.Directory.CreateDirectory(groupPath);

            // Separate out the actual filename root (Ignore the user's extension.)
            string root = System.IO.Path.ChangeExtension(baseFileName, null);

            // Stream Open
            System.IO.StreamWriter sw = new System.IO.StreamWriter(root + "_Books.html");
            sw.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\"");
            sw.WriteLine("\"http://www.w3.org/TR/html4/strict.dtd\">");
            sw.WriteLine("<html><head>");
            // The stylesheet is looked up one folder above the pages.
            sw.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"../default.css\" />");
            sw.WriteLine("<body>");
            // The header comes from the type's htmlHeader with the same full flag as the rows, so
            // both must produce the same columns in the same order.
            sw.WriteLine("<table class='ruled'><thead>" + Book.htmlHeader(full) + "</thead><tbody>");
            foreach (Book book in books)
            {
                if (book.Image != null)
                    book.Image.Save(groupPath + "/" + book.isbnNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                sw.WriteLine(book.dumpHTML(full));
            }
            sw.WriteLine("</tbody></table>");
            sw.WriteLine("</body></html>");
            sw.Close();

            // Stream Open
            sw = new System.IO.StreamWriter(root + "_DVDs.html");
            sw.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\"");
            sw.WriteLine("\"http://www.w3.org/TR/html4/strict.dtd\">");
            sw.WriteLine("<html><head>");
            sw.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"../default.css\" />");
            sw.WriteLine("<body>");
            sw.WriteLine("<table class='ruled'><thead>" + DVD.htmlHeader(full) + "</thead><tbody>");
            foreach (DVD dvd in dvds)
            {
                if (dvd.Image != null)
                    dvd.Image.Save(groupPath + "/" + dvd.isbnNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                sw.WriteLine(dvd.dumpHTML(full));
            }
            sw.WriteLine("</tbody></table>");
            sw.WriteLine("</body></html>");
            sw.Close();

            // Stream Open
            sw = new System.IO.StreamWriter(root + "_Games.html");
            sw.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\"");
            sw.WriteLine("\"http://www.w3.org/TR/html4/strict.dtd\">");
            sw.WriteLine("<html><head>");
            sw.WriteLine("<link rel=\"stylesheet\" type=\"text/css\" href=\"../default.css\" />");
            sw.WriteLine("<body>");
            sw.WriteLine("<table class='ruled'><thead>" + Game.htmlHeader(full) + "</thead><tbody>");
            foreach (Game game in games)
            {
                if (game.Image != null)
                    game.Image.Save(groupPath + "/" + game.isbnNum + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                sw.WriteLine(game.dumpHTML(full));
            }
            sw.WriteLine("</tbody></table>");
            sw.WriteLine("</body></html>");
            sw.Close();
        }

        #endregion

        #region Base Object methods

        /// <summary>
        /// Takes the next counter value as "LOCAL" plus at least five zero-padded digits. Example:
        /// a counter of 7 gives "LOCAL00007" and leaves the counter at 8. It writes myISBN
        /// directly, so the setter's counter check does not run.
        /// </summary>
        public Media()
        {
            myISBN = String.Format("LOCAL{0:D5}", ourCurISBN++);
        }

        /// <summary>
        /// Goes through the isbnNum setter, so a LOCAL id passed in raises the counter.
        /// </summary>
        public Media(string isbn)
        {
            isbnNum = isbn;
        }

        /// <summary>
        /// Copies every base field. The image is cloned so the copy can change it without affecting
        /// the original. String Clone returns the same immutable instance, and the ISBN is copied
        /// without passing through the setter.
        /// </summary>
        public Media(Media other)
        {
            myISBN = (string)other.myISBN.Clone();
            if (other.myImage != null)
                myImage = (Image)other.myImage.Clone();
            myTitle = (string)other.myTitle.Clone();
            myPublisher = (string)other.myPublisher.Clone();
            myDate = Convert.ToDateTime(other.myDate);
            myComment = (string)other.myComment.Clone();
        }

        /// <summary>
        /// On failure a message is shown and any previous image is kept. GDI+ keeps the source file
        /// open while the loaded image is alive.
        /// </summary>
        public void addImageFromFile(string filename)
        {
            try
            {
                myImage = Image.FromFile(filename);
            }
            catch (Exception e)
            {
                MessageBox.Show("Couldn't load image: '" + filename + "'\n" + e.ToString());
            }
        }

        /// <summary>
        /// Uppercases the query before splitting, to match the uppercased fields.
        /// </summary>
        public bool matchesString(string item)
        {
            return matchesString(getWords(item.ToUpper()));
        }

        /// <summary>
        /// All search words must be found within one field. "POTTER 2001" against the title "Harry
        /// Potter" with a 2001 date fails, because neither field holds both words. The date is
        /// matched in its culture-dependent short form.
        /// </summary>
        public bool matchesString(List<string> searchWords)
        {
            if (stringsMatch(searchWords, Title.ToUpper()) ||
                stringsMatch(searchWords, Publisher.ToUpper()) ||
                stringsMatch(searchWords, PubDate.ToShortDateString()) ||
                stringsMatch(searchWords, Comment.ToUpper()) ||
                stringsMatch(searchWords, isbnNum.ToUpper()))
                return true;
            return false;
        }

        #endregion

        #region Base Properties

        protected string myISBN = "";
        /// <summary>
        /// A LOCAL id must be followed by digits, or Convert.ToInt32 throws FormatException.
        /// </summary>
        public string isbnNum { get { return myISBN; } 
                    set { myISBN = value; 
                        if (myISBN.StartsWith("LOCAL"))
                        {
                            int curNum = Convert.ToInt32(myISBN.Substring(5));
                            if (curNum >= ourCurISBN)
                                ourCurISBN = curNum + 1;
                        }
                    } }

        /// <summary>
        /// Shows a placeholder resource when there is no image, so the UI never gets null.
        /// </summary>
        public Image DisplayImage
        {
            get
            {
                if (myImage == null)
                    return MediaDB.Properties.Resources.NoImage;
                return myImage;
            }
        }

        /// <summary>
        /// Returns an image that fits inside 75×75 and keeps its proportions. An image under 75 on
        /// both sides is returned as it is.
        /// </summary>
        public Image Thumbnail
        {
            get
            {
                if (myImage == null)
                    return MediaDB.Properties.Resources.NoImage;
                else
                {
                    if (myImage.Height < 75 && myImage.Width < 75)
                        return myImage;
                    // Example 300×150: the ratio is 2, so the result is width 75 and height
                    // (int)37.5 = 37. For 150×300 the result is 37×75. A 75×50 image is redrawn at
                    // the same size because 75 is not under 75.
                    double aspectRatio = (double)myImage.Width / (double)myImage.Height;
                    int width, height;
                    if (aspectRatio >= 1)
                    {
                        width = 75;
                        height = (int)(75 / aspectRatio);
                    }
                    else
                    {
                        width = (int)(75 * aspectRatio);
                        height = 75;
                    }
                    Bitmap newImage = new Bitmap(width, height);
                    // Each call draws a new image.
                    using (Graphics graphics = Graphics.FromImage(newImage))
                        graphics.DrawImage(myImage, 0, 0, width, height);
                    return newImage;
                }
            }
        }

        protected Image myImage = null;
        public Image Image { get { return myImage; } set { myImage = value; } }

        protected string myTitle = "";
        public string Title
        {
            get
            {
                return myTitle;
            }
            set
            {
                myTitle = value;
                // Assigning null through the property stores "", so the Length and ToUpper calls
                // in matching and merging never see null. Publisher and Comment do the same.
                if (myTitle == null)
                    myTitle = "";
            }
        }

        protected string myPublisher = "";
        public string Publisher
        {
            get
            {
                return myPublisher;
            }
            set
            {
                myPublisher = value;
                if (myPublisher == null)
                    myPublisher = "";
            }
        }

        protected DateTime myDate = DateTime.Today;
        /// <summary>
        /// Defaults to the day the object is created, not to DateTime.MinValue.
        /// </summary>
        public DateTime PubDate { get { return myDate; } set { myDate = value; } }

        protected string myComment = "";
        public string Comment
        {
            get
            {
                return myComment;
            }
            set
            {
                myComment = value;
                if (myComment == null)
                    myComment = "";
            }
        }

        /// <summary>
        /// Fills only the empty fields from other and never overwrites data already present. The
        /// date counts as empty only when it equals DateTime.MinValue, so the default of today is
        /// kept.
        /// </summary>
        public virtual void updateMissing(Media other)
        {
            if (myImage == null && other.myImage != null)
                myImage = (Image)other.myImage.Clone();
            if (myTitle.Length == 0)
                myTitle = (string)other.myTitle.Clone();
            if (myPublisher.Length == 0)
                myPublisher = (string)other.myPublisher.Clone();
            if (myDate.CompareTo(DateTime.MinValue) == 0)
                myDate = Convert.ToDateTime(other.myDate);
            if (myComment.Length == 0)
                myComment = (string)other.myComment.Clone();
        }

        #endregion

        #region Import/Export

        /// <summary>
        /// Fields are assigned in order, and any exception silently stops at that point. Example:
        /// an unparsable date in parms[4] keeps the ISBN, title and publisher but leaves the
        /// comment as "".
        /// </summary>
        public virtual void loadCSV(string[] parms)
        {
            try
            {
                isbnNum = parms[1];
                Title = parms[2];
                Publisher = parms[3];
                PubDate = Convert.ToDateTime(parms[4]);
                Comment = parms[5];
            }
            catch(Exception){}
        }

        /// <summary>
        /// The column order is ISBN, title, publisher, date, comment and image path, matching
        /// loadCSV's parms[1] to parms[6] once the type tag is in front. The date uses the current
        /// culture's short format, which Convert.ToDateTime reads back.
        /// </summary>
        public virtual string dumpCSV()
        {
            StringBuilder retVal = new StringBuilder();

            retVal.Append(StringUtil.toExcelFormat(isbnNum));
            retVal.Append("," + StringUtil.toExcelFormat(Title));
            retVal.Append("," + StringUtil.toExcelFormat(Publisher));
            retVal.Append("," + StringUtil.toExcelFormat(PubDate.ToShortDateString()));
            retVal.Append("," + StringUtil.toExcelFormat(Comment));
            string image = "";
            if (Image != null)
                image = "pics/" + isbnNum + ".jpg";
            retVal.Append("," + StringUtil.toExcelFormat(image));

            return retVal.ToString();
        }

        /// <summary>
        /// Picture, Title and Publication Date are always present; full adds ISBN, Publisher and
        /// Comment, the same columns and order dumpHTML writes.
        /// </summary>
        public static string htmlHeader(bool full)
        {
            StringBuilder retVal = new StringBuilder();

            retVal.Append("<th>Picture</th>");
            retVal.Append("<th>Title</th>");
            retVal.Append("<th>Publication Date</th>");
            if (full)
            {
                retVal.Append("<th>ISBN</th>");
                retVal.Append("<th>Publisher</th>");
                retVal.Append("<th>Comment</th>");
            }

            return retVal.ToString();
        }

        /// <summary>
        /// Produces the row's cells only. With no image the src is empty, and the date cell shows
        /// only the year.
        /// </summary>
        public virtual string dumpHTML(bool full)
        {
            StringBuilder retVal = new StringBuilder();

            string image = "";
            if (Image != null)
                image = "pics/" + isbnNum + ".jpg";
            retVal.Append("<td><img src=\"" + StringUtil.toHTMLFormat(image) + "\" width=\"50px\"/></td>");
            retVal.Append("<td>" + StringUtil.toHTMLFormat(Title) + "</td>");
            retVal.Append("<td>" + StringUtil.toHTMLFormat(PubDate.Year.ToString()) + "</td>");
            if (full)
            {
                retVal.Append("<td>" + StringUtil.toHTMLFormat(isbnNum) + "</td>");
                retVal.Append("<td>" + StringUtil.toHTMLFormat(Publisher) + "</td>");
                retVal.Append("<td>" + StringUtil.toHTMLFormat(Comment) + "</td>");
            }

            return retVal.ToString();
        }

        #endregion
    }
}
