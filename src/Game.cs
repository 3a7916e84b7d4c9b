using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SQLite;

using System.Collections;

using System.Drawing.Imaging;
using System.Globalization;

namespace MediaDB
{
    /// <summary>
    /// Represents a board game.
    /// </summary>
    public class Game : Media
    {
        /// <summary>
        /// The designer(s) of the game.
        /// Usually not necessary to search by.
        /// </summary>
        public string Designer
        {
            get { return myDesigner; }
            set { myDesigner = value; }
        }
        /// <summary>
        /// The list of categories to which the game belongs.
        /// An example category could be "City Building."
        /// </summary>
        public List<StringWrapper> CategoryList
        {
            get { return myCategories; }
            set { myCategories = value; }
        }
        /// <summary>
        /// The newline-delimited list of categories on this game.
        /// </summary>
        public string Categories
        {
            get
            {
                // Every name is followed by "\n", including the last one, so an empty list gives
                // an empty string.
                StringBuilder categories = new StringBuilder("");
                foreach (StringWrapper wrapper in CategoryList)
                {
                    categories.Append(wrapper.Name + "\n");
                }
                return categories.ToString();
            }
        }
        /// <summary>
        /// The list of mechanics to which the game belongs.
        /// An example mechanic is "Roll and Move."
        /// </summary>
        public List<StringWrapper> MechanicList
        {
            get { return myMechanics; }
            set { myMechanics = value; }
        }

        /// <summary>
        /// The newline-delimited list of mechanics on this game.
        /// </summary>
        public string Mechanics
        {
            get
            {
                StringBuilder mechanics = new StringBuilder("");
                foreach (StringWrapper wrapper in MechanicList)
                {
                    mechanics.Append(wrapper.Name + "\n");
                }
                return mechanics.ToString();
            }
        }

        /// <summary>
        /// The minimum number of players allowed to play this game.
        /// The game will not be playable with fewer players than this number.
        /// </summary>
        public uint MinAllowedPlayers
        {
            get { return myMinAllowedPlayers; }
            set { myMinAllowedPlayers = value; }
        }
        /// <summary>
        /// The maximum number of players allowed to play this game.
        /// The game will not be playable with over this number of players.
        /// </summary>
        public uint MaxAllowedPlayers
        {
            get { return myMaxAllowedPlayers; }
            set { myMaxAllowedPlayers = value; }
        }
        /// <summary>
        /// The minimum number of players for which this game is intended to be played.
        /// The game is still playable with fewer players than this number, but not fewer than MinAllowedPlayers.
        /// </summary>
        public uint MinIdealPlayers
        {
            get { return myMinIdealPlayers; }
            set { myMinIdealPlayers = value; }
        }
        /// <summary>
        /// The maximum number of players for which this game is intended to be played.
        /// The game will be less fun to play with more players than this, but will still 
        /// be playable with up to MaxAllowedPlayers players.
        /// </summary>
        public uint MaxIdealPlayers
        {
            get { return myMaxIdealPlayers; }
            set { myMaxIdealPlayers = value; }
        }
        /// <summary>
        /// The expected play time (in minutes) per game.
        /// </summary>
        public uint PlayTime
        {
            get { return myPlayTime; }
            set { myPlayTime = value; }
        }

        public double Value
        {
            get { return myValue; }
            set { myValue = value; }
        }
        /// <summary>
        /// The game's theme.
        /// Seldom used for searches.
        /// </summary>
        public string Theme
        {
            get { return myTheme; }
            set { myTheme = value; }
        }
        /// <summary>
        /// The type of game.
        /// Not really used.
        /// </summary>
        public string Type
        {
            get { return myType; }
            set { myType = value; }
        }
        /// <summary>
        /// Descriptive text about how to play the game.
        /// Not used for searches.
        /// </summary>
        public string Description
        {
            get { return myDescription; }
            set { myDescription = value; }
        }
        /// <summary>
        /// The range of allowable players to this games as a string.
        /// Always of the form #-#.
        /// </summary>
        public string AllowedPlayerRange
        {
            get
            {
                return MinAllowedPlayers + "-" + MaxAllowedPlayers;
            }
        }
        /// <summary>
        /// The range of ideal players to this game as a string.
        /// Always of the form #-#.
        /// </summary>
        public string IdealPlayerRange
        {
            get
            {
                return MinIdealPlayers + "-" + MaxIdealPlayers;
            }
        }
        /// <summary>
        /// If this game is an expansion of a base game, this is the name of
        /// that game.  Otherwise, this will be <NONE>.
        /// </summary>
        public string BaseGame
        {
            get { return myBaseGame; }
            set { myBaseGame = value; }
        }
        /// <summary>
        /// How highly the game is ranked on boardgamegeek.com.  0 if not available.
        /// </summary>
        public uint Rank
        {
            get { return myRank; }
            set { myRank = value; }
        }
        public string RankString
        {
            get
            {
                // A rank of 0 means no rank and is shown as "N/A". The setter turns "N/A" or any
                // other text that does not parse back into 0.
                if (myRank == 0)
                    return "N/A";
                else
                    return myRank.ToString();
            }
            set
            {
                try
                {
                    myRank = uint.Parse(value);
                }
                catch (Exception)
                {
                    myRank = 0;
                }
            }
        }
        /// <summary>
        /// The user rating on boardgamegeek.  0 if not available.
        /// </summary>
        public double Rating
        {
            get { return myRating; }
            set { myRating = value; }
        }
        public uint YearPub
        {
            get { return (uint)this.PubDate.Year; }
            // The year is stored as January 1 of that year, so any month and day already set are
            // lost. A value of 0, or one above 9999, makes the DateTime constructor throw.
            set { this.PubDate = new DateTime((int)value, 1, 1); }
        }
        /// <summary>
        /// String list of the titles of all games.
        /// </summary>
        public List<string> GameNames
        {
            get
            {
                // The list always begins with "<NONE>", which is the BaseGame value for a game
                // that is not an expansion. Then come all loaded titles.
                List<string> names = new List<string>(ourGames.Count + 1);
                names.Add("<NONE>");
                foreach (Game game in ourGames)
                {
                    names.Add(game.Title);
                }
                return names;
            }
        }

        #region member variables
        protected string myDesigner = "";
        protected List<StringWrapper> myCategories = new List<StringWrapper>();
        protected List<StringWrapper> myMechanics = new List<StringWrapper>();

        protected uint myMinAllowedPlayers;
        protected uint myMinIdealPlayers;
        protected uint myMaxAllowedPlayers;
        protected uint myMaxIdealPlayers;
        protected uint myPlayTime;
        protected double myValue;
        protected string myTheme = "";
        protected string myType = "None";
        protected string myDescription = "";
        protected string myBaseGame = "<NONE>";
        protected uint myRank;
        protected double myRating;
        #endregion

        #region constructors
        public Game()
        {
        }

        public Game(string isbnNum)
            : base(isbnNum)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The Game to copy</param>
        public Game(Game other)
            : base(other)
        {
            myDesigner = (string)other.myDesigner.Clone();
            // Lists are copied shallowly. The copy gets its own lists, but they hold the same
            // StringWrapper objects as the original.
            myCategories.AddRange(other.myCategories);
            myMechanics.AddRange(other.myMechanics);
            myMinAllowedPlayers = other.myMinAllowedPlayers;
            myMaxAllowedPlayers = other.myMaxAllowedPlayers;
            myMinIdealPlayers = other.myMinIdealPlayers;
            myMaxIdealPlayers = other.myMaxIdealPlayers;
            myPlayTime = other.myPlayTime;
            myValue = other.myValue;
            myTheme = (string)other.myTheme.Clone();
            myType = (string)other.myType.Clone();
            myDescription = (string)other.myDescription.Clone();
            myBaseGame = (string)other.myBaseGame.Clone();
            myRank = other.myRank;
            myRating = other.myRating;
        }
        #endregion

        /// <summary>
        /// Fill in any information missing on this Game from the given Game.
        /// The rank is always taken from the other Game.
        /// </summary>
        /// <param name="other">The Game to take the information from</param>
        public override void updateMissing(Media other)
        {
            base.updateMissing(other);
            // The cast throws if other is not a Game.
            Game otherGame = (Game)other;
            if (myDesigner.Length == 0)
                myDesigner = otherGame.myDesigner;
            if (myCategories.Count == 0)
                myCategories.AddRange(otherGame.myCategories);
            if (myMechanics.Count == 0)
                myMechanics.AddRange(otherGame.myMechanics);
            // For numeric fields, 0 counts as missing, so a real 0 is always overwritten from the
            // other game.
            if (myMinAllowedPlayers == 0)
                myMinAllowedPlayers = otherGame.myMinAllowedPlayers;
            if (myMaxAllowedPlayers == 0)
                myMaxAllowedPlayers = otherGame.myMaxAllowedPlayers;
            if (myMinIdealPlayers == 0)
                myMinIdealPlayers = otherGame.myMinIdealPlayers;
            if (myMaxIdealPlayers == 0)
                myMaxIdealPlayers = otherGame.myMaxIdealPlayers;
            if (myPlayTime == 0)
                myPlayTime = otherGame.myPlayTime;
            if (myBaseGame.Equals("<NONE>"))
                myBaseGame = otherGame.BaseGame;
            // Rank is copied without any check, even when the other game's rank is 0.
            myRank = otherGame.Rank;
            if (myRating == 0)
                myRating = otherGame.myRating;
            if (myValue == 0)
                myValue = otherGame.myValue;
            if (myTheme.Length == 0)
                myTheme = otherGame.myTheme;
            if (myType.Equals("None"))
                myType = otherGame.myType;
            if (myDescription.Length == 0)
                myDescription = otherGame.myDescription;
        }

        #region loading / dumping

        /// <summary>
        /// Add any game to the given list whose title contains the given
        /// search string.
        /// </summary>
        /// <param name="title">The string to search for</param>
        /// <param name="list">The list to add matching games to</param>
        public static void getGamesByTitle(string title, MediaList<Game> list)
        {
            foreach (Game game in ourGames)
            {
                // The match is case-insensitive and looks for a substring. An empty search matches
                // every game.
                if (game.Title.ToUpper().Contains(title.ToUpper()))
                {
                    list.Add(game);
                }
            }
        }
        /// <summary>
        /// Add any game to the given list where the game matches
        /// the search string according to matchesString
        /// </summary>
        /// <param name="search">The string to search for</param>
        /// <param name="list">The list to add matching games to</param>
        public static void getMatchingGames(string search, MediaList<Game> list)
        {
            foreach (Game game in ourGames)
            {
                if (game.matchesString(search))
                {
                    list.Add(game);
                }
            }
        }

        public static void loadGames(string filename)
        {
            // The static list is emptied first, so loading twice never duplicates games. If the
            // database cannot be read, the list stays empty or partly filled.
            ourGames.Clear();
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = filename;
            SQLiteConnection db_connection = new SQLiteConnection(builder.ConnectionString);
            db_connection.Open();
            SQLiteCommand command = new SQLiteCommand(db_connection);
            try
            {
                // Column order here fixes the reader indexes used below: 0 is ID, 16 is Rank, 17
                // is Rating. Adding or moving a column means renumbering every GetXxx call.
                command.CommandText = "select ID, Title, Publisher, Date, Comment, Designer," +
                    "   MinAllowedPlayers, MaxAllowedPlayers, MinIdealPlayers," +
                    "   MaxIdealPlayers, PlayTime, Theme, Type, Value," +
                    "   Description, BaseGame, Rank, Rating from Games";

                SQLiteDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // The ID column becomes the media key. The category, mechanic and image tables
                    // are joined back to games by this same string.
                    Game game = new Game(reader.GetString(0));
                    game.Title = reader.GetString(1);
                    game.Publisher = reader.GetString(2);
                    // The date is stored as text, so it is parsed rather than read as a DateTime.
                    // A value that does not parse is reported and replaced by DateTime's default
                    // value.
                    if (!DateTime.TryParseExact(reader.GetString(3), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out game.myDate) &&
                        !DateTime.TryParse(reader.GetString(3), out game.myDate))
                    {
                        MessageBox.Show("Error loading Game: " + game.Title
                            + " date is invalid: " + reader.GetString(3));
                        game.myDate = new DateTime();
                    }
                    game.Comment = reader.GetString(4);
                    game.Designer = reader.GetString(5);
                    // Counts are stored as signed integers and cast to uint. A negative value in
                    // the table would wrap to a very large count.
                    game.MinAllowedPlayers = (uint)reader.GetInt32(6);
                    game.MaxAllowedPlayers = (uint)reader.GetInt32(7);
                    game.MinIdealPlayers = (uint)reader.GetInt32(8);
                    game.MaxIdealPlayers = (uint)reader.GetInt32(9);
                    game.PlayTime = (uint)reader.GetInt32(10);
                    game.Theme = reader.GetString(11);
                    game.Type = reader.GetString(12);
                    game.Value = reader.GetDouble(13);
                    game.Description = reader.GetString(14);
                    game.BaseGame = reader.GetString(15);
                    // Rank and Rating are the only columns checked for NULL. A NULL in any other
                    // column makes GetString or GetInt32 throw.
                    if (reader.IsDBNull(16))
                        game.Rank = 0;
                    else
                        game.Rank = (uint)reader.GetInt32(16);
                    if (reader.IsDBNull(17))
                        game.Rating = 0;
                    else
                        game.Rating = reader.GetDouble(17);

                    ourGames.Add(game);
                }
                reader.Close();

                //Load the game categories
                command.CommandText = "select ID, Name from GameCategory";
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    //The only media we have access to is the generic kind
                    Game game = (Game)Media.getMediaByISBN(reader.GetString(0));
                    if (game == null)
                    {
                        MessageBox.Show("Couldn't find game with ID " + reader.GetString(0) +
                            " specified in category table");
                        continue;
                    }
                    game.CategoryList.Add(new StringWrapper(reader.GetString(1)));
                }
                reader.Close();

                //Load the game mechanics
                command.CommandText = "select ID, Name from GameMechanic";
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    //The only media we have access to is the generic kind
                    Game game = (Game)Media.getMediaByISBN(reader.GetString(0));
                    if (game == null)
                    {
                        MessageBox.Show("Couldn't find game with ID " + reader.GetString(0) +
                            " specified in mechanic table");
                        continue;
                    }
                    game.MechanicList.Add(new StringWrapper(reader.GetString(1)));
                }
                reader.Close();

                //Load the game images
                command.CommandText = "select ID, Data from GameImage";
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    //The only media we have access to is the generic kind
                    Game game = (Game)Media.getMediaByISBN(reader.GetString(0));
                    if (game == null)
                    {
                        MessageBox.Show("Couldn't find game with ID " + reader.GetString(0) +
                            " specified in Image table");
                        continue;
                    }
                    // The blob is decoded with Image.FromStream. The stream is left open, because
                    // GDI+ may still read from it while the image is in use.
                    MemoryStream memstream = new MemoryStream((byte[])reader.GetValue(1));
                    try
                    {
                        game.myImage = Image.FromStream(memstream);
                    }
                    catch (Exception) { } //Missing image only effects that game
                }
                reader.Close();
            }
            catch (SQLiteException e)
            {
                MessageBox.Show("Failed to load data from " + filename +
                    "\nError:" + e.Message
                    , "Failed to load Games",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            db_connection.Close();
        }

        public static bool saveGames(string filename)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = filename;
            SQLiteConnection db_connection = new SQLiteConnection(builder.ConnectionString);
            try
            {
                db_connection.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Failed to save Games"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            SQLiteCommand command = new SQLiteCommand(db_connection);
            try
            {
                // Deletes and inserts share one transaction. Only the insert block issues COMMIT,
                // so none of the changes persist unless that whole block finishes.
                command.CommandText = "BEGIN TRANSACTION";
                command.ExecuteNonQuery();
                bool deleted = false;
                int idCount = 0;
                StringBuilder deletestring = new StringBuilder("where ID in (");
                //First check any deleted media for Games
                foreach (Media deletedmedia in Media.ourDeletedMedia)
                {
                    // An exact type check is used, so subclasses of Game are not treated as games
                    // here.
                    if (deletedmedia.GetType() == typeof(Game))
                    {
                        deleted = true;
                        // Each ID gets its own numbered parameter. For example, three games
                        // produce "where ID in (@ID0,@ID1,@ID2)".
                        deletestring.Append("@ID" + idCount + ",");
                        command.Parameters.AddWithValue("@ID" + idCount, deletedmedia.isbnNum);
                        idCount++;
                    }
                }
                // Changed games are deleted along with the deleted ones, because each changed game
                // is inserted again in full below. Its category, mechanic and image rows are
                // rewritten in the same way.
                foreach (Media changedmedia in Media.ourChangedMedia)
                {
                    if (changedmedia.GetType() == typeof(Game))
                    {
                        deleted = true;
                        deletestring.Append("@ID" + idCount + ",");
                        command.Parameters.AddWithValue("@ID" + idCount, changedmedia.isbnNum);
                        idCount++;
                    }
                }
                if (deleted)
                {
                    // This swaps the trailing comma for the closing parenthesis, so "(@ID0,@ID1,"
                    // becomes "(@ID0,@ID1)". It only runs when at least one ID was added.
                    deletestring.Replace(',', ')', deletestring.Length - 1, 1);
                    // Child tables are cleared before Games. The same parameter set is reused by
                    // all four statements.
                    command.CommandText = "DELETE from GameCategory " + deletestring.ToString();
                    command.ExecuteNonQuery();
                    command.CommandText = "DELETE from GameMechanic " + deletestring.ToString();
                    command.ExecuteNonQuery();
                    command.CommandText = "DELETE from GameImage " + deletestring.ToString();
                    command.ExecuteNonQuery();
                    command.CommandText = "DELETE from Games " + deletestring.ToString();
                    command.ExecuteNonQuery();
                }
            }
            catch (SQLiteException e)
            {
                MessageBox.Show("Couldn't delete from existing DB: " + filename +
                    "\nError: " + e.Message, "Failed to delete Game",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                db_connection.Close();
                return false;
            }
            try
            {
                // The @IDn parameters from the delete step must be removed before the insert
                // statements add their own parameters.
                command.Parameters.Clear();
                //Now add all games we have
                foreach (Media media in Media.ourChangedMedia)
                {
                    if (media.GetType() == typeof(Game))
                    {
                        insertGame((Game)media, command);
                    }
                }
                // New games are only inserted and never deleted first. A new game whose ID is
                // already in the table depends on how the table's constraints treat the duplicate.
                foreach (Media media in Media.ourNewMedia)
                {
                    if (media.GetType() == typeof(Game))
                    {
                        insertGame((Game)media, command);
                    }
                }
                command.CommandText = "COMMIT";
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed trying to execute:'"
                    + command.CommandText + "'\n" + e.Message, "Failed to insert Game",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                db_connection.Close();
                return false;
            }
            db_connection.Close();
            return true;
        }

        /// <summary>
        /// overload of the dumpCSV function.  This function adds
        /// additional information about Games.
        /// </summary>
        /// <returns>comma delimited string value of this Game</returns>
        public override string dumpCSV()
        {
            // The field order must match the indexes used in loadCSV. The base fields take parms 0
            // to 6, and the Game fields start at index 7.
            StringBuilder dumpstring = new StringBuilder(base.dumpCSV());

            dumpstring.Append("," + StringUtil.toExcelFormat(this.Designer));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.CategoryList));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.MechanicList));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.MinAllowedPlayers.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.MaxAllowedPlayers.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.MinIdealPlayers.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.MaxIdealPlayers.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.PlayTime.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.Value.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.Theme));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.Type));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.Description));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.BaseGame));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.Rank.ToString()));
            dumpstring.Append("," + StringUtil.toExcelFormat(this.Rating.ToString()));

            return dumpstring.ToString();
        }

        /// <summary>
        /// loadCSV provided an array of strings representing the
        /// information about the Media with fields demarcated
        /// by commas, load it into this object.
        /// </summary>
        /// <param name="parms">array of strings read from line.</param>
        public override void loadCSV(string[] parms)
        {
            base.loadCSV(parms);

            try
            {
                this.Designer = parms[7];
                string cats = parms[8];
                // Categories and mechanics are split on commas within a single CSV cell. An empty
                // cell still adds one category with an empty name.
                foreach (string cat in cats.Split(','))
                {
                    // Entries are appended, not replacing what is there, so loading onto a game
                    // that already has categories adds duplicates.
                    myCategories.Add(new StringWrapper(cat));
                }
                cats = parms[9];
                foreach (string mechanic in cats.Split(','))
                {
                    myMechanics.Add(new StringWrapper(mechanic));
                }

                // uint.Parse throws on a blank or negative cell. Every field after the failing one
                // is then left at its current value.
                MinAllowedPlayers = uint.Parse(parms[10]);
                MaxAllowedPlayers = uint.Parse(parms[11]);
                MinIdealPlayers = uint.Parse(parms[12]);
                MaxIdealPlayers = uint.Parse(parms[13]);
                PlayTime = uint.Parse(parms[14]);
                Value = double.Parse(parms[15]);
                Theme = parms[16];
                Type = parms[17];
                Description = parms[18];
                BaseGame = parms[19];
                Rank = uint.Parse(parms[20]);
                // The catch below stops at the first short or bad field. The fields parsed before
                // it are kept, and the ones after it are not.
                Rating = double.Parse(parms[21]);
            }
            catch (Exception)
            {
                //If we got an assertion, it means we're missing information
                //The file is an old version, so it's safe to ignore
            }
        }

        /// <summary>
        /// Static function to handle adding a Game to the SQLite Database
        /// </summary>
        /// <remarks>
        /// Must be static since myImage takes more than one parameter, and the
        /// constructor cannot set it; it must be set by setting .Image.  This
        /// requires that the object exists.
        /// </remarks>
        /// <param name="game">The Game to add</param>
        /// <param name="command">The SQLiteCommand object to use to add the Media</param>
        static void insertGame(Game game, SQLiteCommand command)
        {
            //Use a parameter for any unknown text; this deals with quotes automatically
            command.CommandText = "insert into Games (ID, Title, Publisher, Date, Comment, Designer, MinAllowedPlayers," +
                 "  MaxAllowedPlayers, MinIdealPlayers, MaxIdealPlayers, PlayTime," +
                 "  Theme, Type, Value, Description, BaseGame, Rank, Rating) values("
                 + "@ID, @Title, @Publisher, @Date, @Comment, @Designer, "
                 + "@MinAllowedPlayers, @MaxAllowedPlayers, @MinIdealPlayers, "
                 + "@MaxIdealPlayers, @PlayTime, @Theme, @Type, " +
                 "@Value, @Description, @BaseGame, @Rank, @Rating)";
            // AddWithValue is used for the key and numbers. Text fields get an explicit
            // DbType.String, so they are bound as strings.
            command.Parameters.AddWithValue("@ID", game.isbnNum);
            // The date is written as yyyy-MM-dd whatever the culture. loadGames reads it back
            // exactly, or an older file's date in the current culture with DateTime.TryParse.
            command.Parameters.AddWithValue("@Date", game.PubDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            command.Parameters.AddWithValue("@MinAllowedPlayers", game.MinAllowedPlayers);
            command.Parameters.AddWithValue("@MaxAllowedPlayers", game.MaxAllowedPlayers);
            command.Parameters.AddWithValue("@MinIdealPlayers", game.MinIdealPlayers);
            command.Parameters.AddWithValue("@MaxIdealPlayers", game.MaxIdealPlayers);
            command.Parameters.AddWithValue("@PlayTime", game.PlayTime);
            command.Parameters.AddWithValue("@Value", game.Value);
            command.Parameters.AddWithValue("@Rank", game.Rank);
            command.Parameters.AddWithValue("@Rating", game.Rating);
            SQLiteParameter parameter = new SQLiteParameter("@Title", DbType.String);
            parameter.Value = game.Title;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@Publisher", DbType.String);
            parameter.Value = game.Publisher;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@Comment", DbType.String);
            parameter.Value = game.Comment;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@Designer", DbType.String);
            parameter.Value = game.Designer;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@Theme", DbType.String);
            parameter.Value = game.Theme;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@Type", DbType.String);
            parameter.Value = game.Type;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@Description", DbType.String);
            parameter.Value = game.Description;
            command.Parameters.Add(parameter);
            parameter = new SQLiteParameter("@BaseGame", DbType.String);
            parameter.Value = game.BaseGame;
            command.Parameters.Add(parameter);

            command.ExecuteNonQuery();
            // Parameters are cleared after each statement, because the next statement reuses the
            // same names such as @ID.
            command.Parameters.Clear();

            foreach (StringWrapper cat in game.CategoryList)
            {
                command.CommandText = "insert into GameCategory values(@ID, @Category)";
                command.Parameters.AddWithValue("@ID", game.isbnNum);
                parameter = new SQLiteParameter("@Category", DbType.String);
                parameter.Value = cat.Name;
                command.Parameters.Add(parameter);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
            foreach (StringWrapper cat in game.MechanicList)
            {
                command.CommandText = "insert into GameMechanic values(@ID, @Mechanic)";
                command.Parameters.AddWithValue("@ID", game.isbnNum);
                parameter = new SQLiteParameter("@Mechanic", DbType.String);
                parameter.Value = cat.Name;
                command.Parameters.Add(parameter);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
            // A game with no image gets no GameImage row. loadGames then leaves its image null.
            if (game.myImage != null) // If there's an image, add it
            {
                command.CommandText = "insert into GameImage (ID, Data)"
                    + "values (@ID, @data)";
                command.Parameters.AddWithValue("@ID", game.isbnNum);
                SQLiteParameter param = new SQLiteParameter("@data", DbType.Binary);
                MemoryStream stream = new MemoryStream();
                // Images are always stored as JPEG, whatever their original format was, so each
                // save re-encodes them lossily.
                game.myImage.Save(stream, ImageFormat.Jpeg);
                param.Value = stream.ToArray();
                command.Parameters.Add(param);
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// dump the game to an HTML table row
        /// </summary>
        /// <param name="longFormat">
        /// Whether the description of the Game should be added as an extra row.</param>
        /// <returns>String representation of the Game in HTML</returns>
        public override string dumpHTML(bool longFormat)
        {
            // The row opens with "<tr>" but is never closed here.
            StringBuilder dumpstring = new StringBuilder("<tr>");

            // The base cells come first and the Game cells follow in the order set by htmlHeader.
            // The two must stay in step.
            dumpstring.Append(base.dumpHTML(false));
            dumpstring.Append("<td>" + StringUtil.toHTMLFormat(this.Rank.ToString()) + "</td>");
            dumpstring.Append("<td>" + StringUtil.toHTMLFormat(this.Designer) + "</td>");
            dumpstring.Append("<td>" + StringUtil.toHTMLFormat(this.CategoryList) + "</td>");
            dumpstring.Append("<td>" + StringUtil.toHTMLFormat(this.MinAllowedPlayers.ToString()
                + "-" + this.MaxAllowedPlayers.ToString()) + "</td>");
            dumpstring.Append("<td>" + StringUtil.toHTMLFormat(this.PlayTime.ToString()) + "</td>");

            if (longFormat)
                dumpstring.Append("<tr><td></td><td colspan=\"100%\">" + this.Description + "</td></tr>");
            return dumpstring.ToString();
        }

        /// <summary>
        /// dump the Games to an HTML file.
        /// </summary>
        /// <param name="filename">
        /// Path to the output file
        /// </param>
        /// <param name="games">
        /// The Games to write
        /// </param>
        /// <param name="full">
        /// Consistency with other media objects; this is ignored.
        /// </param>
        public static void dumpHTML(string filename, IList games, bool full)
        {
            char[] delimit = { '/', '\\' };
            string path = "pics";
            // Pictures go in a "pics" folder next to the output file. For example,
            // "C:\out\games.html" gives "C:\out/pics".
            if (filename.LastIndexOfAny(delimit) != -1)
                path = filename.Substring(0, filename.LastIndexOfAny(delimit)) + "/pics";

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            StreamWriter writer = new StreamWriter(filename);
            writer.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.01//EN\"");
            writer.WriteLine("\"http://www.w3.org/TR/html4/strict.dtd\">");
            writer.WriteLine("<html><head>");
            writer.WriteLine("<title>Board Game Collection - "
                + DateTime.Now.ToShortDateString() + "</title>");
            writer.WriteLine("</head><body>");
            writer.WriteLine("<table rules=\"all\" border=\"2px\"><thead>"
                + htmlHeader(false) + "</thead><tbody>");

            foreach (Game game in games)
            {
                // First save the picture off as a file
                if (game.Image != null)
                    game.Image.Save(path + "/" + game.isbnNum + ".jpg", ImageFormat.Jpeg);
                writer.WriteLine(game.dumpHTML(false));
            }

            writer.WriteLine("</tbody></table>");
            writer.WriteLine("</body></html>");

            writer.Close();
        }

        /// <summary>
        /// htmlHeader returns a string of the HTML header used to dump
        /// the information about this object to an HTML file
        /// </summary>
        /// <param name="full">whether we want the full header.</param>
        /// <returns>the HTML header</returns>
        public static string htmlHeader(bool full)
        {
            StringBuilder result = new StringBuilder("<tr>");
            result.Append(Media.htmlHeader(false));

            result.Append("<th>Rank</th>");
            result.Append("<th>Designer</th>");
            result.Append("<th>Categories</th>");
            result.Append("<th>Allowed Players</th>");
            result.Append("<th>Play Time</th>");

            result.Append("</tr>");
            return result.ToString();
        }

        #endregion
        #region searching
        /// <summary>
        /// Indicates whether the Game matches the search string given.
        /// </summary>
        /// <param name="item">The string to search for.</param>
        /// <returns>Whether the Game should appear in the collection given the search string</returns>
        public bool matchesString(string item)
        {
            // The search text is upper-cased once here. The field values are upper-cased in the
            // overload below.
            return matchesString(getWords(item.ToUpper()));
        }

        public bool matchesString(List<string> searchWords)
        {
            // A game matches when any field matches, checking the base fields first.
            return base.matchesString(searchWords)
                || stringsMatch(searchWords, this.Designer.ToUpper())
                || stringsMatch(searchWords, this.Categories.ToUpper())
                || stringsMatch(searchWords, this.Mechanics.ToUpper())
                || stringsMatch(searchWords, this.Theme.ToUpper())
                || stringsMatch(searchWords, this.Type.ToUpper());
        }

        public static string[] allCategories = { 
					 "Abstract Strategy", "Action/Dexterity", "Adventure", "American Civil War", "American Indian Wars", "American Revolutionary War", "American West", "Ancient", "Animals", "Arabian", "Bluffing", "Book", "Card Game", 
					 "Children's Game", "City Building", "Civil War", "Civilization", "Collectible Components", "Comic Book/Strip", "Computer/Internet", "Deduction", "Dice", "Economic", "Educational", "Electronic", 
					 "Environmental", "Expansion for Base-game", "Exploration", "Fantasy", "Farming", "Fighting", "Horror", "Humor", "Industry / Manufacturing", "Korean War", "Mafia", "Math", "Maze", 
					 "Medieval", "Memory", "Miniatures", "Modern Warfare", "Movies/TV/Radio theme", "Murder/Mystery", "Music", "Mythology", "Napoleonic", "Nautical", "Negotiation", "Novel-based", 
					 "Number", "Party Game", "Pirates", "Political", "Prehistoric", "Puzzle", "Racing", "Real-time", "Religious", "Renaissance", "Science Fiction", "Space Exploration", "Spies/Secret Agents", 
					 "Sports", "Territory Building", "Trains", "Transportation", "Travel", "Trivia", "Video Game Theme", "Vietnam War", "Wargame", "Word", "World War I", "World War II" };

        public static string[] allMechanics = {
				  "Acting", "Action Point Allowance System", "Area Control", "Area Enclosure", "Area Movement", "Area-Impulse", "Auction/Bidding", "Betting/Wagering", "Campaign/Battle Card Driven", "Card Drafting", "Chit-Pull System",
				  "Co-operative Play", "Commodity Speculation", "Crayon Rail System", "Dice Rolling", "Hand Management", "Hex-and-Counter", "Line Drawing", "Memory", "Modular Board", "Paper-and-Pencil", "Partnerships", 
				  "Pattern Building", "Pattern Recognition", "Pick-up and Deliver", "Point to Point Movement", "Rock-Paper-Scissors", "Role Playing", "Roll and Move", "Secret Unit Deployment", "Set Collection", "Simulation", 
				  "Simultaneous Action Selection", "Singing", "Stock Holding", "Storytelling", "Tile Placement", "Trading", "Trick-taking", "Variable Phase Order", "Variable Player Powers", "Voting" };
        /// <summary>
        /// This one static list holds every loaded game. loadGames refills it, and the search
        /// methods read from it.
        /// </summary>
        public static MediaList<Game> ourGames = new MediaList<Game>();
        #endregion
    }
}
