/*
 * Holds the DVD part of the media catalogue, with a shared in-memory list of DVDs, the categories
 * seen so far, and the code that moves that list to and from SQLite, CSV and HTML. loadDVDs
 * replaces ourDVDs from the DVDs table and then attaches directors, actors, features and cover
 * images from their own tables by ISBN. saveDVDs writes back only what the Media change lists
 * name. It deletes the rows of deleted and changed DVDs in one transaction, then re-inserts
 * changed and new DVDs through insertDVD. The instance members add rating, people, features,
 * runtime and category to what Media holds, and search, merge and export them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;

namespace MediaDB
{
    /// <summary>
    /// A Media entry with a rating, runtime, category and three name lists, each name held in a
    /// StringWrapper.
    /// </summary>
    public class DVD : Media
    {
        /// <summary>
        /// Shared list of every loaded DVD; loadDVDs clears and refills it, and the search and HTML
        /// export methods read it.
        /// </summary>
        public static MediaList<DVD> ourDVDs = new MediaList<DVD>();
        /// <summary>
        /// Every category value ever given to the Category setter, without duplicates and never
        /// pruned.
        /// </summary>
        public static List<string> ourCategories = new List<string>();
        

        /// <summary>
        /// Adds to the caller's list each DVD whose display title contains title, ignoring case.
        /// Display titles move a leading "The" to the end, so "matrix" matches "Matrix, The".
        /// Nothing in the list is cleared first.
        /// </summary>
        public static void getDVDsByTitle(string title, MediaList<DVD> list)
        {
            foreach (DVD dvd in ourDVDs)
            {
                if (dvd.Title.ToUpper().Contains(title.ToUpper()))
                {
                    list.Add(dvd);
                }
            }
        }

        /// <summary>
        /// Adds to the caller's list each DVD whose base fields or DVD fields hold a word of
        /// search, as matchesString decides. The list is not cleared first.
        /// </summary>
        public static void getMatchingDVDs(string search, MediaList<DVD> list)
        {
            foreach (DVD dvd in ourDVDs)
            {
                if (dvd.matchesString(search))
                {
                    list.Add(dvd);
                }
            }
        }

        public static void loadDVDs(string filename)
        {
            // Clears any earlier load, so calling this twice does not duplicate DVDs.
            ourDVDs.Clear();

            SQLiteConnectionStringBuilder conn_string_builder = new SQLiteConnectionStringBuilder();
            conn_string_builder.DataSource = filename;
            SQLiteConnection con = new SQLiteConnection(conn_string_builder.ConnectionString);
            // Opening happens outside the try, so a failure here escapes as an exception instead
            // of showing the error box below.
            con.Open();
            SQLiteCommand cmd = new SQLiteCommand(con);
            try
            {
                cmd.CommandText = "select ISBN, Title, Publisher, Date, Rating, Runtime, Comment, Category from DVDs";
                SQLiteDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    // Columns 0 to 3 are read with GetString without a null check, unlike the
                    // later columns, which have defaults.
                    DVD dvd = new DVD(dataReader.GetString(0));
                    dvd.Title = dataReader.GetString(1);
                    dvd.Publisher = dataReader.GetString(2);
                    // Tries the saved yyyy-MM-dd form first and then any form the current culture
                    // parses. If both fail, the user is told and the date falls back to
                    // default(DateTime), year 1.
                    if (!DateTime.TryParseExact(dataReader.GetString(3), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dvd.myDate) &&
                        !DateTime.TryParse(dataReader.GetString(3), out dvd.myDate))
                    {
                        MessageBox.Show("Error loading DVD: " + dvd.Title + " date is invalid: " + dataReader.GetString(3));
                        dvd.myDate = new DateTime();
                    }
                    // Null optional columns get defaults: rating "", runtime "0", comment "". A
                    // null category becomes "Un-categoriezed", and because this goes through the
                    // Category setter, that value is added to ourCategories.
                    if (dataReader.IsDBNull(4))
                    {
                        dvd.Rating = "";
                    }
                    else
                    {
                        dvd.Rating = dataReader.GetString(4);
                    }
                    if (dataReader.IsDBNull(5))
                    {
                        dvd.Runtime = "0";
                    }
                    else
                    {
                        dvd.Runtime = dataReader.GetString(5);
                    }
                    if (dataReader.IsDBNull(6))
                    {
                        dvd.Comment = "";
                    }
                    else
                    {
                        dvd.Comment = dataReader.GetString(6);
                    }
                    if (dataReader.IsDBNull(7))
                    {
                        dvd.Category = "Un-categoriezed";
                    }
                    else
                    {
                        dvd.Category = dataReader.GetString(7);
                    }
                    ourDVDs.Add(dvd);
                }
                dataReader.Close();

                // The child tables are read after every DVD row is loaded, so each ISBN lookup can
                // find its DVD. A row whose ISBN finds nothing is reported and skipped.
                cmd.CommandText = "select ISBN, Name from Director";
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    // The result is cast to DVD, so an ISBN belonging to a different Media type
                    // makes this cast throw.
                    DVD dvd = (DVD)Media.getMediaByISBN(dataReader.GetString(0));
                    if (dvd == null)
                    {
                        MessageBox.Show("Couldn't find DVD with ISBN " + dataReader.GetString(0) + " specified in Director table");
                        continue;
                    }
                    dvd.DirectorList.Add(new StringWrapper(dataReader.GetString(1)));
                }
                dataReader.Close();

                cmd.CommandText = "select ISBN, Name from Actor";
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    DVD dvd = (DVD)Media.getMediaByISBN(dataReader.GetString(0));
                    if (dvd == null)
                    {
                        MessageBox.Show("Couldn't find DVD with ISBN " + dataReader.GetString(0) + " specified in Actor table");
                        continue;
                    }
                    dvd.ActorList.Add(new StringWrapper(dataReader.GetString(1)));
                }
                dataReader.Close();

                cmd.CommandText = "select ISBN, Name from Feature";
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    DVD dvd = (DVD)Media.getMediaByISBN(dataReader.GetString(0));
                    if (dvd == null)
                    {
                        MessageBox.Show("Couldn't find DVD with ISBN " + dataReader.GetString(0) + " specified in Feature table");
                        continue;
                    }
                    dvd.FeatureList.Add(new StringWrapper(dataReader.GetString(1)));
                }
                dataReader.Close();

                cmd.CommandText = "select ISBN, Data from DVDImage";
                dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    DVD dvd = (DVD)Media.getMediaByISBN(dataReader.GetString(0));
                    if (dvd == null)
                    {
                        MessageBox.Show("Couldn't find DVD with ISBN " + dataReader.GetString(0) + " specified in Image table");
                        continue;
                    }


                    // The blob becomes an image. Bytes that Image.FromStream cannot decode are
                    // ignored, and the DVD keeps no image.
                    MemoryStream ms = new MemoryStream((Byte[])dataReader.GetValue(1));
                    try
                    {
                        dvd.myImage = Image.FromStream(ms);
                    }
                    catch (Exception)
                    {

                    }
                }
                dataReader.Close();
            }
            catch (SQLiteException e)
            {
                MessageBox.Show("Failed to load data from " + filename + "\nError:" + e,
                    "Error loading DVDs",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            con.Close();
        }

        /// <summary>
        /// Returns true only when the delete pass, the insert pass and the COMMIT all succeed. Each
        /// failure shows a message, closes the connection and returns false.
        /// </summary>
        public static bool saveDVDs(string filename)
        {
            SQLiteConnectionStringBuilder conn_string_builder = new SQLiteConnectionStringBuilder();
            conn_string_builder.DataSource = filename;
            SQLiteConnection con = new SQLiteConnection(conn_string_builder.ConnectionString);
            try
            {
                con.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Error saving DVS",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return false;
            }
            SQLiteCommand cmd = new SQLiteCommand(con);
            try
            {
                // The deletes and inserts below run in one explicit transaction, which ends at the
                // COMMIT after the inserts.
                cmd.CommandText = "BEGIN TRANSACTION";
                cmd.ExecuteNonQuery();

                bool doDelete = false;
                int paramIndex = 0;
                StringBuilder inClause = new StringBuilder("where ISBN in (");
                // Only objects whose runtime type is exactly DVD are taken, so other Media kinds
                // in the shared lists are left for their own save code.
                foreach (Media media in Media.ourDeletedMedia)
                {
                    if (media.GetType() == typeof(DVD))
                    {
                        doDelete = true;
                        inClause.Append("@isbn" + paramIndex + ",");
                        cmd.Parameters.AddWithValue("@isbn" + paramIndex, media.isbnNum);
                        ++paramIndex;
                    }
                }
                // Changed DVDs are deleted as well and then re-inserted in full below. Their child
                // rows are therefore replaced, not updated one by one.
                foreach (Media media in Media.ourChangedMedia)
                {
                    if (media.GetType() == typeof(DVD))
                    {
                        doDelete = true;
                        // Each ISBN gets its own numbered parameter. For example, two deleted DVDs
                        // and one changed DVD build "where ISBN in (@isbn0,@isbn1,@isbn2,", and
                        // the trailing comma is closed below.
                        inClause.Append("@isbn" + paramIndex + ",");
                        cmd.Parameters.AddWithValue("@isbn" + paramIndex, media.isbnNum);
                        ++paramIndex;
                    }
                }
                if (doDelete)
                {
                    // Turns the final comma into the closing bracket. This only runs when at least
                    // one ISBN was added, so the clause never ends as "in (".
                    inClause.Replace(',', ')', inClause.Length - 1, 1);
                    // The same IN clause and parameters serve all five deletes. The child tables
                    // are emptied before the DVDs table.
                    cmd.CommandText = "DELETE from Actor " + inClause.ToString();
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE from Feature " + inClause.ToString();
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE from DVDImage " + inClause.ToString();
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE from Director " + inClause.ToString();
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "DELETE from DVDs " + inClause.ToString();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SQLiteException e)
            {
                MessageBox.Show("Couldn't delete from existing DB: " + filename + "\nError: " + e.Message,
                        "Error Deleting DVDS",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                con.Close();
                return false;
            }
            // Drops the @isbnN parameters so they are not sent along with the insert statements
            // that reuse this command.
            cmd.Parameters.Clear();
            try
            {
                // Changed DVDs come first, then new ones. Both go through insertDVD on the same
                // command inside the open transaction.
                foreach (Media media in Media.ourChangedMedia)
                {
                    if (media.GetType() == typeof(DVD))
                    {
                        insertDVD((DVD)media, cmd);
                    }
                }
                foreach (Media media in Media.ourNewMedia)
                {
                    if (media.GetType() == typeof(DVD))
                    {
                        insertDVD((DVD)media, cmd);
                    }
                }

                cmd.CommandText = "COMMIT";
                cmd.ExecuteNonQuery();
            }
            catch(Exception e)
            {
                // CommandText holds the last statement set on the shared command, including those
                // set inside insertDVD, so the message names the statement that failed.
                MessageBox.Show("Failed trying to execute:'"+cmd.CommandText+"'\n" + e.Message,
                    "Error inserting DVDs",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                con.Close();
                return false;
            }
        
            con.Close();
            return true;
        }

        private static void insertDVD(DVD dvd, SQLiteCommand command)
        {
            command.CommandText = "insert into DVDs (ISBN, Title, Publisher, Date, Rating, Runtime, Comment, Category) values("
                + "@ISBN, @Title, @Publisher, "
                + "@Date, @Rating , @Runtime, @Comment, @Category)";
            
            SQLiteParameter pIsbn = new SQLiteParameter("@ISBN", System.Data.DbType.String);
            pIsbn.Value = dvd.isbnNum;
            command.Parameters.Add(pIsbn);
            SQLiteParameter pTitle = new SQLiteParameter("@Title", System.Data.DbType.String);
            pTitle.Value = dvd.Title;
            command.Parameters.Add(pTitle);
            SQLiteParameter pPublisher = new SQLiteParameter("@Publisher", System.Data.DbType.String);
            pPublisher.Value = dvd.Publisher;
            command.Parameters.Add(pPublisher);
            SQLiteParameter pDate = new SQLiteParameter("@Date", System.Data.DbType.String);
            // The date is saved as yyyy-MM-dd whatever the culture, and loadDVDs reads it back
            // exactly, or an older file's date in the current culture with DateTime.TryParse.
            pDate.Value = dvd.PubDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            command.Parameters.Add(pDate);
            SQLiteParameter pRating = new SQLiteParameter("@Rating", System.Data.DbType.String);
            pRating.Value = dvd.Rating;
            command.Parameters.Add(pRating);
            SQLiteParameter pRuntime = new SQLiteParameter("@Runtime", System.Data.DbType.String);
            pRuntime.Value = dvd.Runtime;
            command.Parameters.Add(pRuntime);
            SQLiteParameter pComment = new SQLiteParameter("@Comment", System.Data.DbType.String);
            pComment.Value = dvd.Comment;
            command.Parameters.Add(pComment);
            SQLiteParameter pCategory = new SQLiteParameter("@Category", System.Data.DbType.String);
            pCategory.Value = dvd.Category;
            command.Parameters.Add(pCategory);
            // Runs the DVD row first, then clears its eight parameters before the per-name inserts
            // add their own.
            command.ExecuteNonQuery();
            command.Parameters.Clear();
            //and insert all the directors, actors, and features
            foreach (StringWrapper directorWrapper in dvd.DirectorList)
            {
                string director = directorWrapper.Name;
                // These inserts give no column list, so they depend on the Director, Actor and
                // Feature tables having the ISBN column followed by the name column.
                command.CommandText = "insert into Director values(@ISBN,@Director)";
                command.Parameters.AddWithValue("@ISBN", dvd.isbnNum);
                SQLiteParameter pd = new SQLiteParameter("@Director", System.Data.DbType.String);
                pd.Value = director;
                command.Parameters.Add(pd);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }

            foreach (StringWrapper actorWrapper in dvd.ActorList)
            {
                string actor = actorWrapper.Name;
                command.CommandText = "insert into Actor values(@ISBN, @Actor)";
                command.Parameters.AddWithValue("@ISBN", dvd.isbnNum);
                SQLiteParameter pa = new SQLiteParameter("@Actor", System.Data.DbType.String);
                pa.Value = actor;
                command.Parameters.Add(pa);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }

            foreach (StringWrapper featureWrapper in dvd.FeatureList)
            {
                string feature = featureWrapper.Name;
                command.CommandText = "insert into Feature values(@ISBN, @Feature)";
                command.Parameters.AddWithValue("@ISBN", dvd.isbnNum);
                SQLiteParameter pfeat = new SQLiteParameter("@Feature", System.Data.DbType.String);
                pfeat.Value = feature;
                command.Parameters.Add(pfeat);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
            // The image is re-encoded as JPEG whatever format it was loaded in, and stored as a
            // binary blob under the DVD's ISBN.
            if (dvd.myImage != null)
            {
                command.CommandText = "insert into DVDImage (ISBN, Data)values (@ISBN, @data)";
                command.Parameters.AddWithValue("@ISBN", dvd.isbnNum);
                SQLiteParameter pBytes = new SQLiteParameter("@data", System.Data.DbType.Binary);
                MemoryStream ms = new MemoryStream();
                dvd.myImage.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                pBytes.Value = ms.ToArray();
                command.Parameters.Add(pBytes);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes every DVD as a row of an HTML table. Cover images are saved as JPEG files named
        /// by ISBN, in a pics folder next to the output file.
        /// </summary>
        public static void dumpHTML(string filename, bool full)
        {
            //first output the pictures - they have to be done by hand here
            char[] slash = new char[] { '/', '\\' };
            string pathName = "pics";
            // "out/list.html" gives "out/pics". A bare file name with no slash or backslash gives
            // "pics", relative to the current directory.
            if (filename.LastIndexOfAny(slash) != -1)
            {
                pathName = filename.Substring(0, filename.LastIndexOfAny(slash)) + "/pics";
            }
            if (!Directory.Exists(pathName))
            {
                Directory.CreateDirectory(pathName);
            }
            
            // The file is created or overwritten. The page title carries today's date in the
            // current culture's short format.
            StreamWriter output = new StreamWriter(filename);
            output.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\"");
            output.WriteLine("\"http://www.w3.org/TR/html4/strict.dtd\">");
            output.WriteLine("<html><head>");
            output.WriteLine("<title>DVD Collection - "+DateTime.Now.ToShortDateString()+"</title>");
            output.WriteLine("</head><body>");
            // Header and rows are both built with false, so their columns match whatever the full
            // argument is.
            output.WriteLine("<table rules=\"all\" border=\"2px\"><thead>" + htmlHeader(false)
                + "</thead><tbody>");
            foreach (DVD dvd in ourDVDs)
            {
                if (dvd.Image != null)
                {
                    // Each image is written over any earlier file with the same ISBN name.
                    dvd.Image.Save(pathName + "/" + dvd.isbnNum + ".jpg",
                        System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                output.WriteLine(dvd.dumpHTML(false));
            }
            output.WriteLine("</tbody></table>");
            output.WriteLine("</body></html>");
            output.Close();
        }

        /// <summary>
        /// A new DVD starts rated "NR", but loadDVDs sets an empty rating for a null database
        /// value.
        /// </summary>
        private string myRating = "NR";
        private List<StringWrapper> myDirectors = new List<StringWrapper>();
        private List<StringWrapper> myActors = new List<StringWrapper>();
        private List<StringWrapper> myFeatures = new List<StringWrapper>();
        /// <summary>
        /// Runtime is kept as text; "0" is the default here and for a null database value.
        /// </summary>
        private string myRuntime = "0";

        public DVD()
            : base()
        {
        }

        public DVD(string isbn)
            : base(isbn)
        {
        }

        /// <summary>
        /// Copy constructor. Strings are immutable, so Clone returns the same instance. The three
        /// lists are new, but they hold the same StringWrapper objects as the source, so editing a
        /// wrapper shows in both copies.
        /// </summary>
        public DVD(DVD other):base(other)
        {
            if (other.myRating != null)
            {
                myRating = (string)other.myRating.Clone();
            }
            myDirectors.AddRange(other.myDirectors);
            myActors.AddRange(other.myActors);
            myFeatures.AddRange(other.myFeatures);
            if (other.myRuntime != null)
            {
                myRuntime = (string)other.myRuntime.Clone();
            }
            // Goes through the Category setter, so the copy's category is registered in
            // ourCategories.
            Category = (string)other.Category.Clone();
        }


        /// <summary>
        /// Fills only the fields of this DVD that are empty from other, which must be a DVD or the
        /// cast throws. A list is copied only when this DVD's list has no entries, so the two lists
        /// are never merged. The category counts as empty while it is still "Un-categoriezed".
        /// </summary>
        public override void updateMissing(Media other)
        {
            base.updateMissing(other);
            DVD dvd = (DVD)other;
            if (myRating == null || myRating.Length == 0)
            {
                myRating = dvd.myRating;
            }
            if(myDirectors.Count == 0)
            {
                myDirectors.AddRange(dvd.myDirectors);
            }
            if (myActors.Count == 0)
            {
                myActors.AddRange(dvd.myActors);
            }
            if (myFeatures.Count == 0)
            {
                myFeatures.AddRange(dvd.myFeatures);
            }
            if (myRuntime == null || myRuntime.Length == 0)
            {
                // A null runtime on other would throw here, since Clone is called on it.
                myRuntime = (string)dvd.myRuntime.Clone();
            }
            if (Category.Equals("Un-categoriezed"))
            {
                // Reads the other DVD's field directly and assigns through the setter, which
                // registers the category.
                Category = (string)dvd.myCategory.Clone();
            }
        }

        /// <summary>
        /// Upper-cases the text before Media.getWords splits it, so matching ignores case in every
        /// field checked below.
        /// </summary>
        public bool matchesString(string item)
        {
            return matchesString(Media.getWords(item.ToUpper()));
        }

        /// <summary>
        /// Tries the base Media fields first, then rating, directors, actors, features, category
        /// and runtime, each upper-cased. It stops at the first field that matches. People are
        /// checked in their "Last, First" display form.
        /// </summary>
        public bool matchesString(List<string> searchWords)
        {
            if(base.matchesString(searchWords))
            {
                return true;
            }
            if (Media.stringsMatch(searchWords, Rating.ToUpper()))
            {
                return true;
            }
            if (Media.stringsMatch(searchWords, Directors.ToUpper()))
            {
                return true;
            }
            if (Media.stringsMatch(searchWords, Actors.ToUpper()))
            {
                return true;
            }
            if (Media.stringsMatch(searchWords, Features.ToUpper()))
            {
                return true;
            }
            if (Media.stringsMatch(searchWords, Category.ToUpper()))
            {
                return true;
            }
            if (Media.stringsMatch(searchWords, Runtime.ToUpper()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides Media.Title. For example, "The Matrix" reads back as "Matrix, The", while the
        /// setter stores the text unchanged. Only code that uses the DVD type sees the reordered
        /// form. Only the exact prefix "The " with a capital T is moved.
        /// </summary>
        public new string Title
        {
            get 
            {
                StringBuilder ret = new StringBuilder();
                if (myTitle.StartsWith("The "))
                {
                    ret.Append(myTitle.Substring(4) + ", The");
                }
                else
                {
                    ret.Append(myTitle);
                }
                return ret.ToString(); 
            }
            set
            {
                myTitle = value;
            }
        }

        public string Rating
        {
            get { return myRating; }
            set { myRating = value; }
        }

        /// <summary>
        /// One name per line, reordered at the last space. "Steven Spielberg" gives "Spielberg,
        /// Steven", and "Guillermo del Toro" gives "Toro, Guillermo del". A one-word name is left
        /// as it is.
        /// </summary>
        public string Directors
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                foreach (StringWrapper directorWrapper in myDirectors)
                {
                    string director = directorWrapper.Name;
                    if (director.Contains(" "))
                    {
                        ret.Append(director.Substring(director.LastIndexOf(' ') + 1)
                            + ", " + (director.Substring(0, director.LastIndexOf(' ')) + "\n"));
                    }
                    else
                    {
                        ret.Append(director + "\n");
                    }
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// Same "Last, First" reordering as Directors, applied to each actor on its own line.
        /// </summary>
        public string Actors
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                foreach (StringWrapper actorWrapper in myActors)
                {
                    string actor = actorWrapper.Name;
                    if (actor.Contains(" "))
                    {
                        ret.Append(actor.Substring(actor.LastIndexOf(' ') + 1)
                            + ", " + (actor.Substring(0, actor.LastIndexOf(' ')) + "\n"));
                    }
                    else
                    {
                        ret.Append(actor + "\n");
                    }
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// Feature names one per line, unchanged. Like Directors and Actors, the text ends with a
        /// trailing newline when the list is not empty.
        /// </summary>
        public string Features
        {
            get
            {
                StringBuilder ret = new StringBuilder();
                foreach (StringWrapper featureWrapper in myFeatures)
                {
                    ret.Append(featureWrapper.Name + "\n");
                }
                return ret.ToString();
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. Changes made through it are what saveDVDs writes.
        /// </summary>
        public List<StringWrapper> DirectorList
        {
            get { return myDirectors; }
            set { myDirectors = value; }
        }

        public List<StringWrapper> ActorList
        {
            get { return myActors; }
            set { myActors = value; }
        }

        public List<StringWrapper> FeatureList
        {
            get { return myFeatures; }
            set { myFeatures = value; }
        }

        public string Runtime
        {
            get
            {
                return myRuntime;
            }
            set
            {
                myRuntime = value;
            }
        }

        /// <summary>
        /// The initial default does not pass through the setter, so "Un-categoriezed" reaches
        /// ourCategories only when it is assigned explicitly.
        /// </summary>
        private string myCategory = "Un-categoriezed";
        public string Category
        {
            get
            {
                return myCategory;
            }
            set
            {
                myCategory = value;
                // The check is case-sensitive, so "Drama" and "drama" are both kept.
                if (!ourCategories.Contains(value))
                {
                    ourCategories.Add(value);
                }
            }
        }

        /// <summary>
        /// After the base class reads its columns, columns 7 to 12 hold rating, actors, directors,
        /// features, runtime and category. Each list column is split on commas; an empty column
        /// still adds one wrapper with an empty name. Any exception, such as a short row, is
        /// swallowed, and the fields set before it remain.
        /// </summary>
        public override void loadCSV(string[] parms)
        {
            base.loadCSV(parms);
            try
            {
                Rating = parms[7];
                string[] actors = parms[8].Split(new char[] { ',' });
                foreach (string actor in actors)
                {
                    // Appends to the existing lists, so loading a CSV row into a DVD that already
                    // has names adds to them.
                    myActors.Add(new StringWrapper(actor));
                }
                string[] directors = parms[9].Split(new char[] { ',' });
                foreach (string director in directors)
                {
                    myDirectors.Add(new StringWrapper(director));
                }
                string[] features = parms[10].Split(new char[] { ',' });
                foreach (string feature in features)
                {
                    myFeatures.Add(new StringWrapper(feature));
                }
                Runtime = parms[11];
                Category = parms[12];
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends the DVD columns in the same order loadCSV reads them: rating, actors, directors,
        /// features, runtime, category.
        /// </summary>
        public override string dumpCSV()
        {
            StringBuilder ret = new StringBuilder(base.dumpCSV());
            ret.Append("," + StringUtil.toExcelFormat(Rating));
            ret.Append("," + StringUtil.toExcelFormat(ActorList));
            ret.Append("," + StringUtil.toExcelFormat(DirectorList));
            ret.Append("," + StringUtil.toExcelFormat(FeatureList));
            ret.Append("," + StringUtil.toExcelFormat(Runtime));
            ret.Append("," + StringUtil.toExcelFormat(Category));
            return ret.ToString();
        }

        /// <summary>
        /// Hides Media.htmlHeader and wraps its cells in one row. The four extra headings must stay
        /// in the same order as the cells dumpHTML writes; features are not shown.
        /// </summary>
        public static new string htmlHeader(bool full)
        {
            StringBuilder ret = new StringBuilder("<tr>");
            ret.Append(Media.htmlHeader(full));
            ret.Append("<th>Rating</th>");
            ret.Append("<th>Actors</th>");
            ret.Append("<th>Director(s)</th>");
            ret.Append("<th>Runtime</th>");
            ret.Append("</tr>");
            return ret.ToString();
        }

        /// <summary>
        /// One table row: the base cells, then rating, actors, directors and runtime. These line up
        /// with htmlHeader.
        /// </summary>
        public override string dumpHTML(bool full)
        {
            StringBuilder ret = new StringBuilder("<tr>");
            ret.Append(base.dumpHTML(full));
            ret.Append("<td>" + StringUtil.toHTMLFormat(Rating) + "</td>");
            ret.Append("<td>" + StringUtil.toHTMLFormat(ActorList) + "</td>");
            ret.Append("<td>" + StringUtil.toHTMLFormat(DirectorList) + "</td>");
            ret.Append("<td>" + StringUtil.toHTMLFormat(Runtime) + "</td>");
            ret.Append("</tr>");
            return ret.ToString();
        }
    }
}
