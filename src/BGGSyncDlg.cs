/*
 * Runs one of three BoardGameGeek sync jobs chosen by radio button: refreshing local game ranks,
 * pulling the online collection and ratings into the local games, or pushing local games and
 * ratings to the online collection. The Go handler checks the inputs, logs in on the UI thread for
 * uploads, disables Go, sets myWorking and hands a WorkData to the nested BGGWorker, which runs
 * worker_DoWork on a background thread. Progress comes back through ReportProgress as a percentage
 * plus a status string. The completion handler either resets the buttons for another try or stores
 * the changed flag and closes with OK, while Cancel stops a running job or closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

namespace MediaDB {
    public partial class BGGSyncDlg : System.Windows.Forms.Form {
        /// <summary>
        /// True from the moment a job is started until RunWorkerCompleted runs; the cancel handlers
        /// use it to choose between cancelling the job and closing the dialog.
        /// </summary>
        private bool myWorking = false;
        /// <summary>
        /// One worker serves every run of this dialog. RunWorkerAsync throws if called while the
        /// worker is still busy, so Go stays disabled until the completion handler re-enables it or
        /// the dialog closes.
        /// </summary>
        private BGGWorker myWorker;

        public BGGSyncDlg() {
            InitializeComponent();

            myWorker = new BGGSyncDlg.BGGWorker();
            // Both events are raised on the UI thread because the worker is started from a UI
            // event handler, so the handlers can touch controls directly.
            myWorker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            myWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        /// <summary>
        /// Set only by a successful run, from the bool DoWork returns; a caller reads it after the
        /// dialog closes with OK to learn whether any local game was added or changed.
        /// </summary>
        protected bool myCollectionChanged;
        public bool Changed {
            get { return myCollectionChanged; }
            set { myCollectionChanged = value; }
        }

        /// <summary>
        /// Read straight from the text box each time; only the download and upload jobs require it
        /// to be non-empty.
        /// </summary>
        public string Username {
            get { return mUsernameText.Text; }
        }

        /// <summary>
        /// The box is enabled, and checked for emptiness, only when the upload option is selected.
        /// </summary>
        public string Password {
            get { return mPasswordText.Text; }
        }

        #region Events

        /// <summary>
        /// During a run it requests cancellation and disables the button so it cannot be pressed
        /// again before the completion handler re-enables it; with no job running it closes the
        /// dialog with Cancel.
        /// </summary>
        private void onCancelBtn(object sender, EventArgs e) {
            if (myWorking) {
                myWorker.CancelAsync();
                mCancelBtn.Enabled = false;
            }
            else {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Starts the job for whichever radio button is checked, with rankings checked by default.
        /// A validation failure shows a message and returns before myWorking is set, leaving the
        /// dialog ready for another try.
        /// </summary>
        private void onOkBtn(object sender, EventArgs e) {

            // User wants to sync BGG rankings to local game Ranking.
            if (mRankingsRadio.Checked) {
                mGoBtn.Enabled = false;
                myWorking = true;
                // The rankings job does not require a username.
                myWorker.downloadRankings(this.Username);
            }
            else if (mDownloadCollectionRadio.Checked) {
                if (mUsernameText.Text.Length == 0) {
                    MessageBox.Show("Enter your BoardGameGeek.com username",
                        "Failed to download collection",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }
                mGoBtn.Enabled = false;
                myWorking = true;
                myWorker.downloadGames(this.Username);
            }
            else if (mUploadRadio.Checked) {
                if (mUsernameText.Text.Length == 0 || mPasswordText.Text.Length == 0) {
                    MessageBox.Show (
                        "Enter your BoardGameGeek.com username and password", 
                        "Failed to upload collection", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                    return;
                }
                // Login runs synchronously on the UI thread, so the dialog does not respond until
                // it returns; the cookie container it fills is later passed to every upload call.
                CookieContainer cookies = BoardGameGeekIF.login (this.Username, this.Password);
                // Fewer cookies is taken as a failed login, and no job starts.
                if (cookies.Count < 3) {  // login sets 3 cookies
                    MessageBox.Show (
                        "Couldn't login to BoardGameGeek.", 
                        "Failed to upload collection", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                    return;
                }
                mGoBtn.Enabled = false;
                myWorking = true;
                myWorker.uploadGames(cookies, this.Username);
            }
        }

        /// <summary>
        /// Result contract from DoWork: a string is an error message, a bool means success and
        /// whether local games changed. Cancelled and Error are tested first because reading
        /// Result of a cancelled or failed run throws; an exception in DoWork is reported like an
        /// error message.
        /// </summary>
        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Cleared first so that a later Cancel press closes the dialog instead of calling
            // CancelAsync on an idle worker.
            myWorking = false;

            if (e.Cancelled) {
                // user cancelled
                mGoBtn.Enabled = true;
                // Re-enabled because onCancelBtn disables it while waiting for the cancellation to
                // take effect.
                mCancelBtn.Enabled = true;
                mProgressBar.Value = 0;
                mStatusText.Text = "Canceled";
                return;
            }
            else if (e.Error != null || (e.Result != null && e.Result is string)) {
                // something went wrong, report the error.
                string error = e.Error != null ? e.Error.Message : (string)e.Result;
                MessageBox.Show (
                    error, 
                    "Error syncing with BoardGameGeek", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
                mGoBtn.Enabled = true;
                mCancelBtn.Enabled = true;
                mProgressBar.Value = 0;
                // The error stays in the status label after the message box is dismissed, and the
                // dialog stays open so the user can retry.
                mStatusText.Text = error;
            }
            else if (e.Result is bool) {
                //everything completed successfully.
                this.Changed = (bool)e.Result;
                // OK tells the caller to read Changed; this handler closes the dialog only on
                // success, never after an error or a cancellation.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Updates the UI after the worker made some progress.
        /// </summary>
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // This is called on the UI main thread, so no need to Invoke()

            // The worker reports back "progress" by two components.  The percentage is an
            // easy value given a starting index and total count.  UserState is an unpacked
            // object that the UI (in addition to the other components) can use.
            this.mProgressBar.Value = e.ProgressPercentage;
            // A report without a status object leaves the previous status text in place; any
            // object that is given must be a string, or the cast throws.
            if (e.UserState != null) {
                this.mStatusText.Text = (string)e.UserState;
            }
        }

        /// <summary>
        /// A BackgroundWorker preset for progress and cancellation. Each of its three start methods
        /// packages a WorkData with one job flag set and passes it to RunWorkerAsync, which hands
        /// it to worker_DoWork as e.Argument.
        /// </summary>
        private class BGGWorker : BackgroundWorker {

            public BGGWorker() {
                // configure event handling for our BackgroundWorker.
                this.WorkerReportsProgress = true;
                this.WorkerSupportsCancellation = true;
                this.DoWork += new DoWorkEventHandler(worker_DoWork);
            }

            public void downloadRankings(string username) {
                WorkData work = new WorkData();
                work.doRank = true;
                work.username = username;
                this.RunWorkerAsync(work);
            }
            public void downloadGames(string username) {
                WorkData work = new WorkData();
                work.doDownload = true;
                work.username = username;
                this.RunWorkerAsync(work);
            }
            /// <summary>
            /// The cookies come from a login the dialog has already checked; DoWork passes them to
            /// every add, rating and ownership call.
            /// </summary>
            public void uploadGames(CookieContainer cookies, string username) {
                WorkData work = new WorkData();
                work.cookies = cookies;
                work.username = username;
                work.doUpload = true;
                this.RunWorkerAsync(work);
            }
            /// <summary>
            /// Exactly one of the three flags is set per run, and DoWork tests them in the order
            /// rank, download, upload.
            /// </summary>
            private class WorkData {
                public System.Net.CookieContainer cookies;
                public string username;
                public bool doRank = false;
                public bool doUpload = false;
                public bool doDownload = false;
            }



            /// <summary>
            /// Runs on a pool thread, so it talks to the dialog only through ReportProgress and
            /// e.Result. The rank and download loops check CancellationPending before each game and
            /// return with e.Cancel set. A failed site call stores an error string and returns;
            /// otherwise the run falls through to store whether local data changed.
            /// </summary>
            private void worker_DoWork(object sender, DoWorkEventArgs e) {
                BackgroundWorker worker = sender as BackgroundWorker;
                WorkData work = e.Argument as WorkData;

                // Becomes the bool result at the end; the upload branch never sets it, since that
                // branch changes only the online collection.
                bool changed = false; // have we changed the data??

                if (work.doRank) {
                    // updating rankings only
                    //
                    int current = 0;
                    // Keyed by the numeric id parsed from isbnNum. Games whose id is not an
                    // integer are skipped, and of two games with the same id only the first,
                    // the one found by that id, is kept.
                    Dictionary<int, Game> list = new Dictionary<int, Game>();
                    // The map is built before any network call, so duplicate and non-numeric ids
                    // are filtered once: ids "13", "13" and "LOCAL5" leave a single entry, key 13.
                    foreach (Game g in Game.ourGames) {
                        int isbn = 0;
                        if (Int32.TryParse(g.isbnNum, out isbn) && !list.ContainsKey(isbn)) {
                            list.Add(isbn, g);
                        }
                    }
                    foreach (Game g in list.Values) {
                        if (worker.CancellationPending) {
                            e.Cancel = true;
                            return;
                        }
                        // The percentage divides by the count of all games rather than by the
                        // filtered list: with 200 games, the 51st lookup (current 50) reports
                        // 50*100/200 = 25.
                        worker.ReportProgress(current * 100 / Game.ourGames.Count, "Getting rank for " + g.Title);
                        Game bggGame = BoardGameGeekIF.findGame(g.isbnNum);
                        // A null from findGame leaves the local rank untouched, and only a
                        // different rank marks the game changed.
                        if (bggGame != null && g.Rank != bggGame.Rank) {
                            g.Rank = bggGame.Rank;
                            Media.changedMedia(g);
                            changed = true;
                        }
                        current++;
                        // Pauses 50 ms between lookups, so a long list takes at least 50 ms per
                        // game on top of the requests.
                        System.Threading.Thread.Sleep(50);
                    }
                }
                else if (work.doDownload) {
                    // Downloading games
                    worker.ReportProgress(0, "Downloading your BGG collection");
                    // Keyed by the BGG numeric id. A null return ends the run with an error string
                    // rather than syncing against an empty collection.
                    Dictionary<int, BoardGameGeekIF.BGGCollectionItem> collection = BoardGameGeekIF.lookupCollection(work.username);
                    if (collection == null) {
                        e.Result = "Error downloading collection: " + work.username;
                        return;
                    }
                    int current = 0;
                    foreach (BoardGameGeekIF.BGGCollectionItem bggGame in collection.Values) {
                        if (worker.CancellationPending) {
                            e.Cancel = true;
                            return;
                        }
                        // Incremented before any report, so the last item reports 100: with 4
                        // items the reports run 25, 50, 75, 100.
                        current++;
                        // Local games are matched by their isbnNum holding the BGG id as text.
                        Game localGame = (Game)Media.getMediaByISBN(bggGame.id.ToString());
                        if (localGame == null) {
                            // A game missing locally is added only when it is marked owned; other
                            // collection entries are skipped with no progress report.
                            if (bggGame.owned == 1) {
                                localGame = BoardGameGeekIF.findGame(bggGame.id.ToString());
                                // A game the site can't return (findGame has shown why) is
                                // not added.
                                if (localGame == null) continue;
                                // The BGG rating overwrites whatever findGame returned, before the
                                // game is added to the shared list and passed to Media.addedMedia.
                                localGame.Rating = bggGame.rating;
                                Game.ourGames.Add(localGame);
                                Media.addedMedia(localGame);
                                changed = true;
                                worker.ReportProgress(current * 100 / collection.Values.Count, "Added new game: " + localGame.Title);
                                System.Threading.Thread.Sleep(50);
                            }
                        }
                        else {
                            // For games already held locally, only the rating is synced; rank and
                            // the rest are left as they are.
                            if (localGame.Rating != bggGame.rating) {
                                localGame.Rating = bggGame.rating;
                                Media.changedMedia(localGame);
                                changed = true;
                                worker.ReportProgress(current * 100 / collection.Values.Count, "Updated ranking of: " + localGame.Title);
                            }
                            else {
                                worker.ReportProgress(current * 100 / collection.Values.Count, "No change for: " + localGame.Title);
                            }
                        }
                    }
                }
                else if (work.doUpload) {
                    // Uploading games

                    List<Game> addedGames = new List<Game>();
                    int current = 0;
                    worker.ReportProgress(0, "Uploading: Downloading your collection to compare.");
                    // The current online collection decides, per local game, between adding it and
                    // updating its rating and ownership.
                    Dictionary<int, BoardGameGeekIF.BGGCollectionItem> collection = BoardGameGeekIF.lookupCollection(work.username);
                    if (collection == null) {
                        e.Result = "Error downloading collection: " + work.username;
                        return;
                    }
                    
                    // First pass over the local games; current counts every game, skipped ones
                    // included, so progress keeps pace with the loop.
                    foreach (Game localGame in Game.ourGames) {
                        current++;
                        // Ids starting with LOCAL exist only in this program and are never sent to
                        // the site.
                        if (localGame.isbnNum.StartsWith("LOCAL")) continue;

                        // Any other id must be numeric; Parse throws otherwise, which ends the run
                        // and reaches the dialog as e.Error.
                        int localId = System.Int32.Parse (localGame.isbnNum);
                        if (!collection.ContainsKey(localId)) {
                            // local game not in remote collection.
                            worker.ReportProgress(current * 100 / (Game.ourGames.Count + addedGames.Count), "Uploading: " + localGame.Title);
                            // A failed add stops the whole upload; games added before it remain in
                            // the online collection.
                            if (!BoardGameGeekIF.addGameToCollection(localGame.isbnNum, work.cookies)) {
                                e.Result = "Error uploading " + localGame.Title;
                                return;
                            }
                            // record that we added this game.  
                            addedGames.Add(localGame);
                            // The newly added game wants its rating updated; that is
                            // done in the second pass below, after the collection
                            // has been downloaded again.
                            BoardGameGeekIF.BGGCollectionItem newGame = new BoardGameGeekIF.BGGCollectionItem();
                            // The placeholder marks the id as present, so a later local game with
                            // the same id goes to the update branch instead of being added twice.
                            newGame.id = localId;
                            collection.Add(localId, newGame);
                            System.Threading.Thread.Sleep(50);
                        }
                        else {
                            // game is in remote collection, handle ranking/ownership changes.
                            if (collection[localId].rating != localGame.Rating) {
                                worker.ReportProgress(current * 100 / (Game.ourGames.Count + addedGames.Count), "Updating rating of: " + localGame.Title);
                                // The local value is written into the item before the call because
                                // setGameRating takes the whole collection item.
                                collection[localId].rating = localGame.Rating;
                                if (!BoardGameGeekIF.setGameRating(collection[localId], work.cookies)) {
                                    e.Result = "Error updating ranking of " + localGame.Title;
                                    return;
                                }
                                System.Threading.Thread.Sleep(50);
                            }
                            // Games listed online but not owned are marked owned; this code never
                            // clears ownership.
                            if (collection[localId].owned == 0) {
                                worker.ReportProgress(current * 100 / (Game.ourGames.Count + addedGames.Count), "Updating ownership of: " + localGame.Title);
                                collection[localId].owned = 1;  // We only really want to add games
                                if (!BoardGameGeekIF.setGameOwnership(collection[localId], work.cookies)) {
                                    e.Result = "Error updating ownership of " + localGame.Title;
                                    return;
                                }
                                System.Threading.Thread.Sleep(50);
                            }
                        }
                    }
                    // Skipped when nothing was added, so a run with no additions downloads the
                    // collection only once.
                    if (addedGames.Count > 0) {
                        // download the collection again, so we know the ids of 
                        // the games we added in our first pass
                        collection = BoardGameGeekIF.lookupCollection(work.username);
                        if (collection == null) {
                            e.Result = "Error downloading collection: " + work.username;
                            return;
                        }
                    }
                    // Second pass over just the added games, using the fresh collection; a newly
                    // added game missing from it makes the indexer throw KeyNotFoundException,
                    // which is reported as e.Error. Current continues from the first pass: with 10
                    // local games and 2 added, the reports here are 11*100/12 = 91 and 12*100/12 =
                    // 100.
                    foreach (Game localGame in addedGames) {
                        current++;
                        int localId = System.Int32.Parse (localGame.isbnNum);
                        // game is in remote collection, handle ranking/ownership changes.
                        if (collection[localId].rating != localGame.Rating) {
                            worker.ReportProgress(current * 100 / (Game.ourGames.Count + addedGames.Count), "Updating rating of: " + localGame.Title);
                            collection[localId].rating = localGame.Rating;
                            if (!BoardGameGeekIF.setGameRating(collection[localId], work.cookies)) {
                                e.Result = "Error updating ranking of " + localGame.Title;
                                return;
                            }
                            System.Threading.Thread.Sleep(50);
                        }
                        if (collection[localId].owned == 0) {
                            worker.ReportProgress(current * 100 / (Game.ourGames.Count + addedGames.Count), "Updating ownership of: " + localGame.Title);
                            collection[localId].owned = 1;  // We only really want to add games
                            if (!BoardGameGeekIF.setGameOwnership(collection[localId], work.cookies)) {
                                e.Result = "Error updating ownership of " + localGame.Title;
                                return;
                            }
                            System.Threading.Thread.Sleep(50);
                        }
                    }
                }
                // Reached only when no branch returned early; the completion handler treats this
                // bool as success.
                e.Result = changed;
            }
        }

        #endregion

        /// <summary>
        /// Rankings and download do not use the password, so the box is disabled, and upload
        /// re-enables it. Unchecking a button also raises CheckedChanged, so each handler acts only
        /// when its own button is the one now checked.
        /// </summary>
        private void mRankingsRadio_CheckedChanged(object sender, EventArgs e) {
            if (mRankingsRadio.Checked) {
                this.mPasswordText.Enabled = false;
            }
        }

        private void mDownloadCollectionRadio_CheckedChanged(object sender, EventArgs e) {
            if (mDownloadCollectionRadio.Checked) {
                this.mPasswordText.Enabled = false;
            }
        }

        private void mUploadRadio_CheckedChanged(object sender, EventArgs e) {
            if (mUploadRadio.Checked) {
                this.mPasswordText.Enabled = true;
            }
        }

        /// <summary>
        /// The Cancel button's click handler. During a run it only requests cancellation, and the
        /// dialog stays open until the completion handler resets it; otherwise it closes the dialog
        /// with Cancel.
        /// </summary>
        private void mCancelBtn_Click(object sender, EventArgs e) {
            if (myWorking) {
                // CancelAsync only sets CancellationPending; the rank and download loops stop
                // before their next game.
                myWorker.CancelAsync();
            }
            else {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
        }
    }
}
