using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Web;
using System.Windows.Forms;
using System.IO;
namespace MediaDB
{
    class BoardGameGeekIF
    {
        /// <summary>
        /// The base url for BGG's XML API
        /// </summary>
        public static string ourBaseURL = "http://www.boardgamegeek.com/xmlapi/";

        /// <summary>
        /// If a game search has more results than the maximum specified to list,
        /// this will contain all of the game ids found in the search.
        /// </summary>
        static List<string> ourFoundGames = null;
        /// <summary>
        /// This is the total number of search results found in a game search
        /// </summary>
        static int ourNumPages = 0;

        /// <summary>
        /// Helper for looking up a game
        /// </summary>
        /// <param name="isbnNum"></param>
        /// <returns></returns>
        public static Game findGame(string isbnNum)
        {
            // Ids starting with LOCAL are never sent to the server; the caller gets null, the same
            // as for a failed lookup.
            if (isbnNum.StartsWith("LOCAL"))
            {
                return null;
            }
            //BGG requires a stats=1 parameter in the url to get info like number of users that have rated a game (needed for a rating system)
            string url = ourBaseURL + "/boardgame/" + isbnNum + "?stats=1";
            XmlDocument doc = new XmlDocument();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 7000;
                WebResponse response = request.GetResponse();
                Stream respStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(respStream);
                string responseString = sr.ReadToEnd();
                sr.Close();
                doc.LoadXml(responseString);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error connecting to BoardGameGeek for Game:" + isbnNum, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            try
            {
                XmlElement root = doc.DocumentElement;
                // Indexing an empty node list yields null rather than throwing, so the null check
                // below is what catches a response with no boardgame element.
                XmlElement gameElement = (XmlElement)root.GetElementsByTagName("boardgame")[0];
                if (gameElement == null)
                {
                    throw (new Exception("No Item found"));
                }
                // Only objectid is required. Each field below is parsed in its own try block, so a
                // missing or unparsable field leaves that property at its default without dropping
                // the rest of the game.
                Game newGame = new Game(gameElement.GetAttribute("objectid"));
                string value = "";
                try
                {
                    value = getChildValue("yearpublished", gameElement);
                    // uint.Parse throws on an empty string, which getChildValue returns when the
                    // element is absent, so a missing year leaves YearPub unset.
                    newGame.YearPub = uint.Parse(value);
                }
                catch (Exception) { };
                try
                {
                    value = getChildValue("minplayers", gameElement);
                    newGame.MinAllowedPlayers = uint.Parse(value);
                }
                catch (Exception) { };
                try
                {
                    value = getChildValue("maxplayers", gameElement);
                    newGame.MaxAllowedPlayers = uint.Parse(value);
                }
                catch (Exception) { };
                try
                {
                    value = getChildValue("playingtime", gameElement);
                    newGame.PlayTime = uint.Parse(value);
                }
                catch (Exception) { };

                //bgg doesn't just give away the primary name without attributes.
                try
                {
                    // The game can carry several name elements, and only the one marked
                    // primary="true" is used as the title. When there is exactly one name, the
                    // helper returns it without checking the attribute.
                    value = getChildValue("name", "primary", "true", gameElement);
                    newGame.Title = value;
                }
                catch (Exception) { };

                try
                {
                    XmlNodeList designers = gameElement.GetElementsByTagName("boardgamedesigner");
                    if (designers.Count != 0)
                    {
                        // Only the first designer and the first publisher are kept, while
                        // mechanics and categories below keep every entry.
                        newGame.Designer = designers[0].FirstChild.Value;
                    }
                }
                catch (Exception) { };

                try
                {
                    XmlNodeList pubs = gameElement.GetElementsByTagName("boardgamepublisher");
                    if (pubs.Count != 0)
                    {
                        newGame.Publisher = pubs[0].FirstChild.Value;
                    }
                }
                catch (Exception) { }

                try
                {
                    XmlNodeList mechanics = gameElement.GetElementsByTagName("boardgamemechanic");
                    // One mechanic without a text child aborts the loop, keeping only the entries
                    // added before it; the same holds for categories.
                    foreach (XmlNode mechanic in mechanics)
                    {
                        XmlText valueNode = (XmlText)mechanic.FirstChild;
                        newGame.MechanicList.Add(new StringWrapper(valueNode.Value));
                    }
                }
                catch (Exception) { };


                try
                {
                    XmlNodeList categories = gameElement.GetElementsByTagName("boardgamecategory");
                    foreach (XmlNode category in categories)
                    {
                        XmlText valueNode = (XmlText)category.FirstChild;
                        newGame.CategoryList.Add(new StringWrapper(valueNode.Value));
                    }
                }
                catch (Exception) { };

                try
                {
                    //this XMLApi doesn't give the actual image, just a remote URL.. so we would have to go get the image too.
                    WebClient webClient = new WebClient();
                    // The thumbnail is a remote URL, so this is a second download. A missing
                    // thumbnail gives an empty address, whose failure falls through to the NoImage
                    // resource.
                    Stream stream = webClient.OpenRead(getChildValue("thumbnail", gameElement));
                    newGame.Image = System.Drawing.Image.FromStream(stream);
                }
                catch (Exception) { newGame.Image = Properties.Resources.NoImage; };

                try
                {
                    newGame.Description = getChildValue("description", gameElement);
                }
                catch (Exception) { };

                try
                {
                    newGame.Rank = getRank(gameElement);
                }
                catch (Exception) { };

                return newGame;
            }

            catch (Exception)
            {
                // Any failure that escapes the per-field handlers lands here, including the "No
                // Item found" thrown above, and the user sees a dialog rather than an exception.
                MessageBox.Show("Couldn't find Game with ID:" + isbnNum, "Error searching BoardGameGeek", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Search for a game
        /// </summary>
        /// <param name="title">the title to search for</param>
        /// <param name="pageNum">page number in results</param>
        /// <param name="results">list to put results into</param>
        /// <returns>returns 0 if there are no results</returns>
        public static int findGames(string title, int pageNum, MediaList<Game> results)
        {
            string url = ourBaseURL + "search?search=" + HttpUtility.UrlEncode(title);
            XmlDocument doc = new XmlDocument();
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 7000;
                WebResponse response = request.GetResponse();
                Stream respStream = response.GetResponseStream();
                StreamReader sr = new StreamReader(respStream);
                string responseString = sr.ReadToEnd();
                sr.Close();
                doc.LoadXml(responseString);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't connect to BoardGameGeek", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            try
            {
                //if we are only looking on the first page of the search, then we need
                //to get a list of the BGSIDs (or isbns) that were found in the search- if we are on
                //another page- we want to use the list we already have.
                XmlNodeList games = null;
                // Pages after the first reuse the static ourFoundGames built by the last page-1
                // call, whatever title that call searched for. If no page-1 call has run, the list
                // is null and the loop below throws, which is reported through the catch block.
                if (pageNum == 1)
                {
                    XmlElement root = doc.DocumentElement;
                    games = root.GetElementsByTagName("boardgame");
                    // GetElementsByTagName returns an empty list rather than null, so an empty
                    // search result continues on with an empty ourFoundGames.
                    if (games == null)
                    {
                        return 0;
                    }
                    ourFoundGames = new List<string>();
                    List<string> titleWords = Media.getWords(title.ToUpper());
                    List<string> perfectMatches = new List<string>();
                    SortedDictionary<int, List<string>> imperfectMatches = new SortedDictionary<int, List<string>>();
                    foreach (XmlNode node in games)
                    {
                        XmlElement gameNode = (XmlElement)node;
                        string id = gameNode.GetAttribute("objectid");
                        // getChildValue returns only the first name element, and an empty string
                        // when there is none, so a game without a name can only score on words
                        // shared with an empty title.
                        string currTitle = getChildValue("name", gameNode).ToUpper();
                        // An exact match is case-insensitive and compares the whole title; it
                        // skips the word scoring entirely.
                        if (currTitle.Equals(title.ToUpper()))
                        {
                            perfectMatches.Add(id);
                            continue;
                        }
                        List<string> currWords = Media.getWords(currTitle);
                        // simValue counts the words of the result title that appear anywhere in
                        // the searched title. A repeated word counts each time, so "GO GO" against
                        // "GO" scores 2.
                        int simValue = 0;
                        foreach (string word in currWords)
                        {
                            if (titleWords.Contains(word))
                            {
                                simValue++;
                            }
                        }
                        if (!imperfectMatches.ContainsKey(simValue))
                        {
                            imperfectMatches.Add(simValue, new List<string>());
                        }
                        imperfectMatches[simValue].Add(id);
                    }
                    // Buckets are enumerated from the lowest score up and each is prepended, so the
                    // highest similarity scores end up first.
                    foreach (int simValue in imperfectMatches.Keys)
                    {
                        ourFoundGames.InsertRange(0, imperfectMatches[simValue]);
                    }
                    // Perfect matches go in last so they end up at the front of ourFoundGames,
                    // ahead of every imperfect match.
                    ourFoundGames.InsertRange(0, perfectMatches);
                    ourNumPages = (ourFoundGames.Count + 9) / 10;
                }
                // Each page covers ten ids: pageNum 1 reads indexes 0 to 9, pageNum 3 reads 20 to
                // 29. The loop also stops at the end of the list, so a short last page simply
                // yields fewer games.
                for (int i = (pageNum * 10) - 10; i < pageNum * 10 && i < ourFoundGames.Count; i++)
                {
                    Game currGame = findGame(ourFoundGames[i]);
                    if (currGame != null)
                    {
                        results.Add(currGame);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Failed to extract game from BoardGameGeek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 0;
            }
            // The page count, 10 ids a page, comes from the last page-1 search.
            return ourNumPages;
        }

        /// <summary>
        /// Return the items representing all of the games identified
        /// by the user name.  This uses the collection api from bgg
        /// </summary>
        /// <param name="name">the name of the collection</param>
        /// <returns>returns the collection items keyed by game id</returns>
        public static Dictionary<int, BGGCollectionItem> lookupCollection(string name)
        {
            string url = ourBaseURL + "collection/" + name;
            XmlDocument doc = new XmlDocument();
            try
            {
                WebClient webClient = new WebClient();
                StreamReader sr = new StreamReader(webClient.OpenRead(url));
                string str = sr.ReadToEnd();
                sr.Close();
                doc.LoadXml(str);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't connect to BoardGameGeek", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            Dictionary<int, BGGCollectionItem> collection = new Dictionary<int, BGGCollectionItem>();
            try
            {
                XmlElement root = doc.DocumentElement;
                XmlNodeList games = root.GetElementsByTagName("item");
                foreach (XmlNode node in games)
                {
                    XmlElement gameElm = (XmlElement)node;
                    int gameID = 0;
                    // Items whose objectid is missing or not an integer are skipped, not stored
                    // under id 0.
                    if (!int.TryParse(gameElm.GetAttribute("objectid"), out gameID))
                    {
                        continue;
                    }
                    BGGCollectionItem game = new BGGCollectionItem();
                    game.id = gameID;
                    // A failed TryParse leaves the field at 0, so collectionID, rating and owned
                    // default to 0 when their attributes are absent or malformed.
                    int.TryParse(gameElm.GetAttribute("collid"), out game.collectionID);
                    XmlNodeList statsNodes = gameElm.GetElementsByTagName("stats");
                    if (statsNodes != null && statsNodes.Count > 0)
                    {
                        XmlElement statsElm = (XmlElement)statsNodes[0];
                        double.TryParse(statsElm.GetAttribute("rating"), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out game.rating);
                    }
                    XmlNodeList statusNodes = gameElm.GetElementsByTagName("status");
                    if (statusNodes != null && statusNodes.Count > 0)
                    {
                        XmlElement statusElm = (XmlElement)statusNodes[0];
                        uint.TryParse(statusElm.GetAttribute("own"), out game.owned);
                    }
                    // When the same game appears more than once, only the highest rating is kept.
                    // collectionID and owned always come from the first occurrence.
                    if (!collection.ContainsKey(gameID))
                    {
                        collection.Add(gameID, game);

                    }
                    else
                    {
                        if (collection[gameID].rating < game.rating)
                        {
                            collection[gameID].rating = game.rating;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Failed to extract collection from BoardGameGeek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return collection;
        }

        /// <summary>
        /// Login to BGG so that we can set some attributes on a game
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns>a cookie container that has the session information</returns>
        public static CookieContainer login(string username, string password)
        {
            CookieContainer cookies = new CookieContainer();
            try
            {
                // Both fields are URL-encoded because they are sent as a form body.
                string postData =
                    "username=" + HttpUtility.UrlEncode(username)
                    + "&password=" + HttpUtility.UrlEncode(password);

                HttpWebRequest request =
                    (HttpWebRequest)WebRequest.Create("https://www.boardgamegeek.com/login");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the character count. This matches the bytes written only while
                // the body stays ASCII, which UrlEncode makes true for the user fields here.
                request.ContentLength = postData.Length;
                request.Referer = "https://www.boardgamegeek.com/newuser.php";
                // The session cookies returned by the login response are captured in this
                // container. The caller passes it to the collection calls to act as the logged-in
                // user.
                request.CookieContainer = cookies;
                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                writer.Write(postData);
                writer.Close();
                request.GetResponse().Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't connect to BoardGameGeek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The container is returned even when the request failed, so a non-null result does
            // not mean the login succeeded.
            return cookies;
        }

        /// <summary>
        /// Add the game to the current user's collection. This must be done in
        /// order to set rating or whether or not the user owns the game.
        /// </summary>
        /// <param name="id">the id of the game to add</param>
        /// <param name="cookies">the session cookies</param>
        /// <returns></returns>
        public static bool addGameToCollection(string id, CookieContainer cookies)
        {
            try
            {
                // The game must already be in the user's collection before rating or ownership can
                // be saved for it.
                string postData = "ajax=1&action=additem&objecttype=thing&objectid=" + HttpUtility.UrlEncode(id);
                HttpWebRequest request =
                    (HttpWebRequest)WebRequest.Create("https://www.boardgamegeek.com/geekcollection.php");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postData.Length;
                request.Referer = "https://www.boardgamegeek.com/collection/mycollection";
                request.CookieContainer = cookies;
                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                writer.Write(postData);
                writer.Close();
                WebResponse response=request.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't connect to BoardGameGeek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Set a user's rating of a game on BGG
        /// </summary>
        /// <param name="game">the game to check</param>
        /// <param name="cookies">the session cookies</param>
        /// <returns>true if communication worked fine</returns>
        public static bool setGameRating(BGGCollectionItem game, CookieContainer cookies)
        {
            try
            {
                // The rating is formatted with the invariant culture, so the decimal separator is
                // always a point. The request also relies on collectionID, which stays 0 unless
                // lookupCollection filled it in.
                string postData = "ajax=1&action=savedata&collid="+game.collectionID+
                    "&fieldname=rating&objectid="+game.id+
                    "&objecttype=boardgame&rating="+game.rating.ToString(System.Globalization.CultureInfo.InvariantCulture);
                HttpWebRequest request =
                    (HttpWebRequest)WebRequest.Create("https://www.boardgamegeek.com/geekcollection.php");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postData.Length;
                request.Referer = "https://www.boardgamegeek.com/collection/mycollection";
                request.CookieContainer = cookies;
                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                writer.Write(postData);
                writer.Close();
                WebResponse response=request.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't connect to BoardGameGeek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // True only means the request and response went through. The body is never read, so
            // the server's acceptance is not checked.
            return true;
        }

        /// <summary>
        /// Set whether or not a user owns a game on BGG
        /// </summary>
        /// <param name="game">the game to check</param>
        /// <param name="cookies">the session cookies</param>
        /// <returns>true if communication worked fine</returns>
        public static bool setGameOwnership(BGGCollectionItem game, CookieContainer cookies)
        {
            try
            {
                string postData = "ajax=1&action=savedata&collid="+game.collectionID+
                    "&fieldname=status&objectid="+game.id+"&objecttype=boardgame&own="+game.owned;
                HttpWebRequest request =
                    (HttpWebRequest)WebRequest.Create("https://www.boardgamegeek.com/geekcollection.php");
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = postData.Length;
                request.Referer = "https://www.boardgamegeek.com/collection/mycollection";
                request.CookieContainer = cookies;
                StreamWriter writer = new StreamWriter(request.GetRequestStream());
                writer.Write(postData);
                writer.Close();
                WebResponse response=request.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Couldn't connect to BoardGameGeek.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// A helper for finding the inner xml of an element
        /// </summary>
        /// <param name="elementName">the name of the element</param>
        /// <param name="node">the node to start at</param>
        /// <returns>the inner text of the element or "" if it doesn't exist</returns>
        public static string getChildValue(string elementName, XmlElement node)
        {
            XmlNodeList potentialChildren = node.GetElementsByTagName(elementName);
            if (potentialChildren.Count == 0)
            {
                return "";
            }
            // Only the first matching element's first child is read, as text. A matching element
            // with no content makes the cast or the Value access fail, so callers wrap this in try
            // blocks.
            XmlText valueNode = (XmlText)potentialChildren[0].FirstChild;
            return valueNode.Value;
        }

        /// <summary>
        /// A helper for finding the child of an element
        /// </summary>
        /// <param name="elementName">the name of the child element</param>
        /// <param name="attributeName">the name of an element's attribute</param>
        /// <param name="attributeValue">the value of an element's attribute</param>
        /// <param name="node">the node to search for the child</param>
        /// <returns>the inner text</returns>
        public static string getChildValue(string elementName, string attributeName,
            string attributeValue, XmlElement node)
        {
            XmlNodeList potentialChildren = node.GetElementsByTagName(elementName);
            if (potentialChildren.Count == 0)
            {
                return "";
            }
            // With a single candidate the attribute filter is skipped, so that element is returned
            // even if its attribute doesn't match.
            if (potentialChildren.Count == 1)
            {
                XmlText value = (XmlText)potentialChildren[0].FirstChild;
                return value.Value;
            }
            foreach (XmlNode currNode in potentialChildren)
            {

                foreach (XmlAttribute currAtt in currNode.Attributes)
                {
                    if (currAtt.Name.Equals(attributeName) && currAtt.Value.Equals(attributeValue))
                    {
                        XmlText value = (XmlText)currNode.FirstChild;
                        return value.Value;
                    }
                }
            }
            // Returns an empty string when several candidates exist but none carries the requested
            // attribute value.
            return "";
        }

        /// <summary>
        /// A helper for parsing the rank from a bgg xml node
        /// </summary>
        /// <param name="gameElement">the element to get the rank from</param>
        /// <returns></returns>
        public static uint getRank(XmlElement gameElement)
        {
            // Missing statistics, ratings or ranks elements cause a null dereference, so findGame
            // wraps this call.
            XmlElement statistics = (XmlElement)gameElement.GetElementsByTagName("statistics")[0];
            XmlElement ratings = (XmlElement)statistics.GetElementsByTagName("ratings")[0];
            XmlElement ranks = (XmlElement)ratings.GetElementsByTagName("ranks")[0];
            foreach (XmlNode node in ranks.GetElementsByTagName("rank"))
            {
                if (node.Attributes["name"].Value.Equals("boardgame"))
                {
                    // The value attribute may be non-numeric for a game without a rank, which
                    // makes Parse throw and leaves Rank at its default in findGame.
                    return uint.Parse(node.Attributes["value"].Value);
                }
            }
            // Returns 0 when no rank entry is named boardgame.
            return 0;
        }

        /// <summary>
        /// A class for the items that are returned from a collection api
        /// result
        /// </summary>
        public class BGGCollectionItem
        {
            public int id;
            public int collectionID;
            public double rating;
            public uint rank;
            public uint owned;
        }
    }
}
