/*
 * Lets the user filter the game collection by title/publisher/designer text, play time range,
 * player counts, category and mechanic, and shows the matches in a grid bound to myResults. Each
 * search button runs searchCollection over either Game.ourGames or the current results, then
 * replaces, appends to or removes from myResults. A filter applies only while its checkbox is
 * ticked; key and focus handlers tick a box when its input has text and untick it when the input
 * is emptied, and onCheckClicked refuses to tick a box whose input is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MediaDB {
    public partial class GameSearch : Form {

        /// <summary>
        /// The result set shown in the grid; the search handlers change it, and setStatus reports
        /// its size.
        /// </summary>
        private MediaList<Game> myResults = new MediaList<Game>();

        public GameSearch() {
            InitializeComponent();
            // The grid's binding source reads myResults directly, so the handlers change the
            // display by editing this list rather than the grid.
            this.mResultsGrid.bindingSource.DataSource = myResults;
            this.mResultsGrid.localEdit = true;
            // With the grid read-only and row deletion off, the buttons are the only way to change
            // the results.
            this.mResultsGrid.grid.ReadOnly = true;
            this.mResultsGrid.grid.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// For example, 12 results out of 200 games reads "Displaying 12 of 200 games."
        /// </summary>
        protected void setStatus() {
            mStatusText.Text = "Displaying " + myResults.Count + " of " + Game.ourGames.Count 
                + " games."; 
        }

        private void onCloseBtn(object sender, EventArgs e) {
            this.Close();
        }

        private void onComboLeaveFocus(object sender, EventArgs e) {
            if(sender == mCategoryCombo) {
                mCategoryCheck.Checked = (mCategoryCombo.Text.Length != 0);
            } else if(sender == mMechanicCombo) {
                mMechanicCheck.Checked = (mMechanicCombo.Text.Length != 0);
            }
        }

        /// <summary>
        /// Keeps each checkbox in step with its input: typing text ticks it and clearing the text
        /// unticks it.
        /// </summary>
        private void onKeyUp(object sender, KeyEventArgs e) {
            if(sender == mTitleBox) {
                mTitleCheck.Checked = (mTitleBox.Text.Length != 0);
            } else if(sender == mLowerPlayTimeBox || sender == mUpperPlaytimeBox) {
                // The play time filter needs both bounds, so it is ticked only when both boxes
                // have text.
                mPlaytimeCheck.Checked = (mLowerPlayTimeBox.Text.Length != 0) &&
                    (mUpperPlaytimeBox.Text.Length != 0);
            } else if(sender == mAllowedPlayersBox) {
                mAllowedPlayersCheck.Checked = (mAllowedPlayersBox.Text.Length != 0);
            } else if(sender == mIdealPlayersBox) {
                mIdealPlayersCheck.Checked = (mIdealPlayersBox.Text.Length != 0);
            } else if(sender == mCategoryCombo) {
                mCategoryCheck.Checked = (mCategoryCombo.Text.Length != 0);
            } else if(sender == mMechanicCombo) {
                mMechanicCheck.Checked = (mMechanicCombo.Text.Length != 0);
            }
        }

        private void onSearchFull(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            // Searches the whole collection, then replaces the current results with the matches.
            MediaList<Game> results = searchCollection(Game.ourGames);

            this.mResultsGrid.Hide();
            myResults.Clear();
            foreach(Game g in results) {
                myResults.Add(g);
            }
            this.mResultsGrid.Show();
            setStatus();

            Cursor.Current = Cursors.Default;
        }

        private void onSearchExisting(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            // Narrows the current results; searchCollection copies them first, so clearing
            // myResults below does not empty the list being read.
            MediaList<Game> results = searchCollection(myResults);

            this.mResultsGrid.Hide();
            myResults.Clear();
            foreach(Game g in results) {
                myResults.Add(g);
            }
            this.mResultsGrid.Show();
            setStatus();

            Cursor.Current = Cursors.Default;
        }

        private void onSearchAppend(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            MediaList<Game> results = searchCollection(Game.ourGames);

            // The grid is hidden while myResults changes and shown again afterwards.
            this.mResultsGrid.Hide();
            foreach(Game g in results) {
                // The Contains check keeps a game already in the results from being listed twice.
                if(!myResults.Contains(g)) {
                    myResults.Add(g);
                }
            }
            this.mResultsGrid.Show();
            setStatus();

            Cursor.Current = Cursors.Default;
        }

        private void onValidate(object sender, CancelEventArgs e) {
            // Empty text passes; any other text must parse as a uint, and cancelling keeps the
            // user from leaving the box until it does.
            if(((TextBox)sender).Text.Length > 0) {
                uint tmp;
                if(!uint.TryParse(((TextBox)sender).Text, out tmp)) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Copies the input, then runs each enabled filter in turn over the copy, so the caller's
        /// collection is left unchanged.
        /// </summary>
        private MediaList<Game> searchCollection(MediaList<Game> collection) {
            MediaList<Game> results = new MediaList<Game>();
            foreach(Game g in collection) {
                results.Add(g);
            }

            if(mTitleCheck.Checked) {
                // Both sides are upper-cased, so matching ignores case; a game stays if its title,
                // publisher or designer contains the text.
                string str = mTitleBox.Text.ToUpper();
                // index advances only when a game is kept, because RemoveAt moves the next game
                // into the same index.
                for(int index = 0; index < results.Count; ) {
                    Game g = results[ index ];
                    if((!g.Title.ToUpper().Contains(str)) 
                    && (!g.Publisher.ToUpper().Contains(str))
                    && (!g.Designer.ToUpper().Contains(str))) {
                        results.RemoveAt(index);
                    } else {
                        ++index;
                    }
                }
            }
            if(mPlaytimeCheck.Checked) {
                // uint.Parse relies on onValidate having rejected non-numeric text in these boxes.
                uint lower = uint.Parse(mLowerPlayTimeBox.Text);
                uint upper = uint.Parse(mUpperPlaytimeBox.Text);

                for(int index = 0; index < results.Count; ) {
                    Game g = results[ index ];
                    // Both bounds are inclusive: with 30 and 60, play times of 30, 45 and 60 stay
                    // and 90 is removed.
                    if((g.PlayTime < lower) || (g.PlayTime > upper)) {
                        results.RemoveAt(index);
                    } else {
                        ++index;
                    }
                }
            }
            if(mAllowedPlayersCheck.Checked) {
                uint playerCount = uint.Parse(mAllowedPlayersBox.Text);

                for(int index = 0; index < results.Count; ) {
                    Game g = results[ index ];
                    // A game stays if the count lies within its allowed range: a count of 3 keeps
                    // a 2 to 4 player game and drops a 4 to 6 player game.
                    if((g.MinAllowedPlayers > playerCount) || (g.MaxAllowedPlayers < playerCount)) {
                        results.RemoveAt(index);
                    } else {
                        ++index;
                    }
                }
            }
            if(mIdealPlayersCheck.Checked) {
                uint playerCount = uint.Parse(mIdealPlayersBox.Text);

                for(int index = 0; index < results.Count; ) {
                    Game g = results[ index ];
                    if((g.MinIdealPlayers > playerCount) || (g.MaxIdealPlayers < playerCount)) {
                        results.RemoveAt(index);
                    } else {
                        ++index;
                    }
                }
            }
            if(mCategoryCheck.Checked) {
                string str = mCategoryCombo.Text.ToUpper();
                for(int index = 0; index < results.Count; ) {
                    Game g = results[ index ];
                    // This is a substring test on the whole Categories text, so "War" also matches
                    // a game listed under "Wargame" or "World War II".
                    if(!g.Categories.ToUpper().Contains(str)) {
                        results.RemoveAt(index);
                    } else {
                        ++index;
                    }
                }
            }
            if(mMechanicCheck.Checked) {
                string str = mMechanicCombo.Text.ToUpper();
                for(int index = 0; index < results.Count; ) {
                    Game g = results[ index ];
                    if(!g.Mechanics.ToUpper().Contains(str)) {
                        results.RemoveAt(index);
                    } else {
                        ++index;
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Click runs after the checkbox has toggled, so Checked is already the new state; ticking
        /// is undone when the matching input is empty, and unticking is always allowed.
        /// </summary>
        private void onCheckClicked(object sender, EventArgs e) {
            if((sender == mTitleCheck) && (mTitleCheck.Checked)
                && (mTitleBox.Text.Length == 0)) {
                mTitleCheck.Checked = false;
            } else if((sender == mPlaytimeCheck) && (mPlaytimeCheck.Checked)
                && (mLowerPlayTimeBox.Text.Length == 0
                || mUpperPlaytimeBox.Text.Length == 0)) {
                mPlaytimeCheck.Checked = false;
            } else if((sender == mIdealPlayersCheck) && (mIdealPlayersCheck.Checked)
                && (mIdealPlayersBox.Text.Length == 0)) {
                mIdealPlayersCheck.Checked = false;
            } else if((sender == mAllowedPlayersCheck) && (mAllowedPlayersCheck.Checked)
                && (mAllowedPlayersBox.Text.Length == 0)) {
                mAllowedPlayersCheck.Checked = false;
            } else if((sender == mCategoryCheck) && (mCategoryCheck.Checked)
                && (mCategoryCombo.Text.Length == 0)) {
                mCategoryCheck.Checked = false;
            } else if((sender == mMechanicCheck) && (mMechanicCheck.Checked)
                && (mMechanicCombo.Text.Length == 0)) {
                mMechanicCheck.Checked = false;
            }
        }

        private void mRemoveBtn_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            // Matches are found across the whole collection and then removed one by one from the
            // current results.
            MediaList<Game> results = searchCollection(Game.ourGames);

            this.mResultsGrid.Hide();
            foreach(Game g in results) {
                myResults.Remove(g);
            }
            this.mResultsGrid.Show();
            setStatus();

            Cursor.Current = Cursors.Default;
        
        }

    }

}
