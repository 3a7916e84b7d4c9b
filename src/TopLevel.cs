/*
 * Runs the main window of a collection of books, DVDs and games, with one tab and one grid for
 * each, at tab indexes 0, 1 and 2. Each grid's BindingSource shows either the static lists
 * Book.ourBooks, DVD.ourDVDs and Game.ourGames or, after displayBlankSearch or a search, copies
 * held in the mySearched lists, so a handler that removes or replaces an item has to update both.
 * Edits are recorded through Media.addedMedia, changedMedia and deletedMedia, and Media.saveMedia
 * writes the collection to the SQLite file named by Program.LibraryFileName. The Changed property
 * tracks unsaved work and refreshes the caption and the item counts each time it is set. Lookups
 * go to AmazonIF for books and DVDs and to BoardGameGeekIF for games, and the window bounds, last
 * tab and grid settings are written to the application settings when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

using System.Diagnostics;

namespace MediaDB
	{
	/// <summary>
	/// Main window of the media collection.
	/// </summary>
	public class TopLevel : System.Windows.Forms.Form
		{
		/// <summary>
		/// Set as the last step of the constructor, so it is null while the window is being built.
		/// </summary>
		public static TopLevel ourTopLevel;

		#region Fields
		/// <summary>
		/// Assigning this field directly skips the caption and status refresh that the Changed
		/// setter does.
		/// </summary>
		public bool myChanged;
		/// <summary>
		/// True from the first mouse-down in the search box until focus enters the box again;
		/// onSearchBoxChange filters the grids only while it is true, and otherwise shows every
		/// item.
		/// </summary>
		private bool searchBoxClicked;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newBookToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton newBtn;
		private System.Windows.Forms.ToolStripButton openBtn;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton newBookBtn;
		private System.Windows.Forms.ToolStripButton editBookBtn;
		private System.Windows.Forms.ToolStripButton delBookBtn;
		private System.Windows.Forms.ToolStripButton saveBtn;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripTextBox searchBox;
		private System.Windows.Forms.ToolStripButton mInternetSearchBtn;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.TabControl mTabControl;
		private System.Windows.Forms.TabPage books;
		private System.Windows.Forms.TabPage dvd;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem stableSortToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optimizeDatabaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem findByISBNToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem findByTitleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem searchLocalToolStripMenuItem;
		private DVDGrid mDVDGrid;
		private BookGrid mBookGrid;
		private System.Windows.Forms.TabPage gamePage;
		private MediaDB.GameGrid mGameGrid;
		private System.Windows.Forms.ToolStripMenuItem mAdvSearchBtn;
		private System.Windows.Forms.LinkLabel mInetLinkLabel;
		private System.Windows.Forms.ToolStripMenuItem changeAmazonAssociateIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem changeAmazonWebsiteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateBlankDataToolStripMenuItem;


		/// <summary>
		/// Text of the status strip label; setTitle overwrites it with the item counts.
		/// </summary>
		public string StatusText
			{
			get { return statusLabel.Text; }
			set { statusLabel.Text = value; }
			}

		/// <summary>
		/// Copies of the global lists, or the latest search results, that the grids are bound to
		/// after displayBlankSearch; while a grid is bound to one of these, removing a row through
		/// its BindingSource changes only the copy.
		/// </summary>
		private MediaList<Book> mySearchedBooks = new MediaList<Book>();
		private MediaList<DVD> mySearchedDVDs = new MediaList<DVD>();
		private MediaList<Game> mySearchedGames = new MediaList<Game>();
		/// <summary>
		/// Last search text applied to the current tab. When the new text contains it, the search
		/// narrows the earlier results; an empty value makes the next search start from the full
		/// list.
		/// </summary>
		private String myOldSearch = "";
		#endregion

		#region Constructor
		/// <summary>
		/// The designer builds the controls first, and then the saved bounds, list bindings and
		/// grid hooks are set before the last collection is opened, so the load finds the grids
		/// already wired up.
		/// </summary>
		public TopLevel()
			{
			InitializeComponent();
			// Mono lays out an empty ToolStripTextBox with no width, and doesn't pass on the mouse
			// clicks of its text box: this keeps the designer's width of 100 and hands them on.
			searchBox.TextBox.MinimumSize = new Size(100, 0);
			searchBox.TextBox.MouseDown += new MouseEventHandler(onSearchBoxMouseDown);
			// Mono keeps a connection busy until its response stream is closed, and the lookups
			// leave that to the garbage collector: with the default of two connections a host,
			// the third lookup would wait for ever.
			System.Net.ServicePointManager.DefaultConnectionLimit = int.MaxValue;

			// Place and size come from the values OnExit stores when the window closes.
			Location = MediaDB.Properties.Settings.Default.TopLevelPos;
			Size = MediaDB.Properties.Settings.Default.TopLevelSize;

			// The grids start bound to the global lists; openCollection rebinds them and, after a
			// successful load, switches them to the copies.
			BookData.DataSource = Book.ourBooks;
			DVDData.DataSource = DVD.ourDVDs;
			GameData.DataSource = Game.ourGames;

			mDVDGrid.localEdit = true;
			mBookGrid.localEdit = true;
			mGameGrid.localEdit = true;

			// When the user deletes a row inside a grid, the grid removes the item only from the
			// list it is bound to, so these handlers take it out of the global list as well.
			mBookGrid.grid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(bookTableDelete);
			mDVDGrid.grid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dvdTableDelete);
			mGameGrid.grid.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(gameTableDelete);

			// Only the book grid gets the data-entry message; the DVD and game grids are not
			// hooked here.
			mBookGrid.grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(gridEditError);

			// Subscribed after the designer's OnExit handler, so it runs second on closing and
			// still runs when OnExit has set e.Cancel.
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(onFormClosing);

			// Opens the collection used last; if Media.loadMedia fails, openCollection clears the
			// stored name and the window starts as a new collection.
			openCollection(Program.LibraryFileName);

			Icon = MediaDB.Properties.Resources.MediaDBIcon;

			// Brings the menu check mark in line with the setting that
			// stableSortToolStripMenuItem_Click toggles.
			stableSortToolStripMenuItem.Checked = MediaDB.Properties.Settings.Default.StableSort;

			// Stays disabled until onTabSelected finds the Games tab selected.
			syncToolStripMenuItem.Enabled = false;

			mInternetSearchBtn.Text = "Search Amazon." + MediaDB.Properties.Settings.Default.AmazonSite;

			setTitle();

			// Setting the index raises no event when it equals the current one, for example 0, so
			// onTabSelected is called directly to set the buttons and run the first search
			// refresh.
			mTabControl.SelectedIndex = MediaDB.Properties.Settings.Default.LastTab;
			onTabSelected(this, null);
			ourTopLevel = this;
			}

		
		/// <summary>
		/// Saves each grid's own settings and the selected tab, then writes the settings file;
		/// OnExit has already stored the window bounds just before.
		/// </summary>
		private void onFormClosing(object sender, FormClosingEventArgs e)
			{
			mGameGrid.saveSettings();
			mBookGrid.saveSettings();
			mDVDGrid.saveSettings();

			MediaDB.Properties.Settings.Default.LastTab = mTabControl.SelectedIndex;
			MediaDB.Properties.Settings.Default.Save();
			}

		/// <summary>
		/// Shown for any failed value conversion in the book grid; the message names page counts
		/// and dates as the expected input.
		/// </summary>
		private void gridEditError(object sender, DataGridViewDataErrorEventArgs e)
			{
			MessageBox.Show("Invalid value. Enter a number for pages, or a date in the form mm/dd/yyyy.", "Data entry error",
							MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

		/// <summary>
		/// Builds the caption from the text after the last slash or backslash of
		/// Program.LibraryFileName, so C:\lib\home.db gives home.db. A name with neither separator,
		/// such as home.db, leaves the title as New Collection.
		/// </summary>
		public void setTitle()
			{
			string title = "New Collection";

			if (Program.LibraryFileName.Length > 0)
				{
				char[] sep = { '/', '\\' };
				int index = Program.LibraryFileName.LastIndexOfAny(sep);
				if (index != -1)
					title = Program.LibraryFileName.Substring(index + 1);
				}

			// The trailing asterisk marks unsaved changes.
			if (Changed)
				Text = "MediaDB(v" + MediaDB.Properties.Resources.Version + ") - " + title + "*";
			else
				Text = "MediaDB(v" + MediaDB.Properties.Resources.Version + ") - " + title;

			// The counts come from the global lists, so a search filter does not change them.
			statusLabel.Text = Book.ourBooks.Count + " book(s), " + DVD.ourDVDs.Count + " DVD(s), " + Game.ourGames.Count + " Games(s).";
			}
		

		/// <summary>
		/// The setter refreshes the caption and counts even when the value is unchanged, so setting
		/// it after adding or removing items also updates the counts.
		/// </summary>
		public bool Changed
			{
			get { return myChanged; }
			set
				{
				myChanged = value;
				setTitle();
				}
			}

		/// <summary>
		/// Binding source of the book grid. Its DataSource is swapped between Book.ourBooks and the
		/// search copies, and DVDData and GameData do the same for their grids.
		/// </summary>
		private BindingSource BookData
			{
			get { return mBookGrid.bindingSource; }
			}

		private BindingSource DVDData
			{
			get { return mDVDGrid.bindingSource; }
			}

		private BindingSource GameData
			{
			get { return mGameGrid.bindingSource; }
			}
		#endregion
		#region Command Handling

		private void OnNewCollection(object sender, EventArgs e)
			{
			// The dialog offers Yes or No only, and both lead to the collection being cleared,
			// unless a Save As for Yes was cancelled.
			if (Changed && MessageBox.Show("Save Changes?",
											"Save Changes",
											MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
				onSaveColleciton(sender, e);
				if (Changed)
					return;
				}

			// An empty name sends the next save through Save As.
			Program.LibraryFileName = "";
			// Clearing a binding source empties the list it is bound to, which after a load is the
			// search copy; the global lists are cleared separately below.
			BookData.Clear();
			DVDData.Clear();
			GameData.Clear();

			Book.ourBooks.Clear();
			DVD.ourDVDs.Clear();
			Game.ourGames.Clear();

			// Reset to zero here, and in openCollection, whenever the lists are replaced.
			Media.ourCurISBN = 0;
			// Media's recorded changes are cleared along with the lists, so none of them carry
			// over into the new collection.
			Media.clearChanges();

			Changed = false;
			}

		/* Open a dataset from a file. If the current dataset
		 * has been changed, first ask if we want to save it.*/
		private void OnOpenCollection(object sender, EventArgs e)
			{
			if (Changed)
				{
				DialogResult result = MessageBox.Show("Save Changes?",
													   "Save Changes",
													   MessageBoxButtons.YesNoCancel);
				if (result == DialogResult.Yes)
					onSaveColleciton(sender, e);
				else if (result == DialogResult.Cancel)
					return;
				// So does Yes when its Save As was cancelled, as it saved nothing.
				if (result == DialogResult.Yes && Changed)
					return;
				}

			OpenFileDialog openDlg = new OpenFileDialog();

			openDlg.DefaultExt = ".db";
			openDlg.Filter = "Collections (*.db)|*.db|All Files (*.*)|*.*";
			openDlg.Multiselect = false;
			openDlg.RestoreDirectory = true;
			openDlg.Title = "Select Collection to open";

			// Cancelling the file dialog keeps the current collection open, even when the user
			// chose No at the save prompt.
			if (openDlg.ShowDialog() == DialogResult.OK)
				{
				openCollection(openDlg.FileName);
				}
			}

		/// <summary>
		/// Loads a collection file into the three global lists, sorts each grid by its second
		/// column and shows all items. Changed ends false because the lists now match the file.
		/// </summary>
		protected void openCollection(string filename)
			{
			Cursor.Current = Cursors.WaitCursor;

			Media.ourCurISBN = 0;

			// The grids stay hidden while their lists are replaced, and they are shown again on
			// both the failure path and the success path.
			mBookGrid.Hide();
			mDVDGrid.Hide();
			mGameGrid.Hide();

			// On failure the global lists are left as they were and only the file name is cleared,
			// so the next save asks for a name.
			if (!Media.loadMedia(filename))
				{
				mBookGrid.Show();
				mDVDGrid.Show();
				mGameGrid.Show();

				Cursor.Current = Cursors.Default;
				Program.LibraryFileName = "";
				return;
				}

			Program.LibraryFileName = filename;
			// Each type fills its own global list from the same file.
			Book.loadBooks(filename);
			DVD.loadDVDs(filename);
			Game.loadGames(filename);

			// StableSort is forced off around the three initial sorts and restored afterwards, so
			// any code that reads the setting during those sorts sees false.
			bool stableSort = MediaDB.Properties.Settings.Default.StableSort;
			MediaDB.Properties.Settings.Default.StableSort = false;

			BookData.DataSource = Book.ourBooks;
			DVDData.DataSource = DVD.ourDVDs;
			GameData.DataSource = Game.ourGames;

			// Column 1 is the second column. The sort runs while the grids still show the global
			// lists, before displayBlankSearch switches them to copies.
			mBookGrid.grid.Sort(mBookGrid.grid.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
			mDVDGrid.grid.Sort(mDVDGrid.grid.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
			mGameGrid.grid.Sort(mGameGrid.grid.Columns[1], System.ComponentModel.ListSortDirection.Ascending);
			
			MediaDB.Properties.Settings.Default.StableSort = stableSort;

			// Rebinds every grid to fresh copies of all items, which drops any filter left from
			// the previous collection.
			displayBlankSearch();

			setTitle();
			
			mBookGrid.Show();
			mDVDGrid.Show();
			mGameGrid.Show();

			Cursor.Current = Cursors.Default;
			// Set last because a fresh load counts as having no unsaved change; the setter also
			// refreshes the caption once more.
			Changed = false;
			}

		
		/// <summary>
		/// Opens AddMediaDlg. A from-scratch entry creates an item of the selected tab's type and
		/// adds it only if its editor returns OK; otherwise the dialog's search string goes to the
		/// same lookup the search box uses.
		/// </summary>
		public void OnNewMedia(object sender, EventArgs e)
			{
			AddMediaDlg dlg = new AddMediaDlg();

			dlg.StartPosition = FormStartPosition.CenterParent;

			if (dlg.ShowDialog() == DialogResult.OK)
				{
				if (dlg.FromScratch)
					{
					if (mTabControl.SelectedIndex == 0)
						{
						Book book = new Book();
						BookDialog bookDlg = new BookDialog(book);
						if (bookDlg.ShowDialog() == DialogResult.OK)
							{
							Book.ourBooks.Add(book);
							Media.addedMedia(book);
							Changed = true;
							}
						}
					else if (mTabControl.SelectedIndex == 1)
						{
						DVD dvd = new DVD();
						DVDDialog dvdDlg = new DVDDialog(dvd);
						if (dvdDlg.ShowDialog() == DialogResult.OK)
							{
							DVD.ourDVDs.Add(dvd);
							Media.addedMedia(dvd);
							Changed = true;
							}
						}
					else if (mTabControl.SelectedIndex == 2)
						{
						Game newGame = new Game();
						GameDialog gameDlg = new GameDialog(newGame);

						if (gameDlg.ShowDialog() == DialogResult.OK)
							{
							Game.ourGames.Add(newGame);
							Media.addedMedia(newGame);
							Changed = true;
							}
						}
					
					}
				else
					{
					searchInternet(dlg.SearchString);
					}
				}
			
			// Refreshes the grids so that a new item shows when no filter is active; if the search
			// text still equals myOldSearch, the grids are left as they are.
			onSearchBoxChange(sender, e);
			}





		/// <summary>
		/// Editing is handed to the grid on the selected tab, and this method records nothing
		/// itself.
		/// </summary>
		private void OnEditMedia(object sender, EventArgs e)
			{
			if (mTabControl.SelectedIndex == 0)
				{
				mBookGrid.onEdit();
				}
			else if (mTabControl.SelectedIndex == 1)
				{
				mDVDGrid.onEdit();
				}
			else if (mTabControl.SelectedIndex == 2)
				{
				mGameGrid.onEdit();
				}
			}

		/* Deletes the current row, or all selected rows, of the
		   grid on the selected tab. The item is removed from the
		   media list and the binding source, and recorded as
		   deleted so that the next save removes it.
		*/
		private void OnDeleteMedia(object sender, EventArgs e)
			{
			// Becomes true only when a row is actually removed, so an empty grid leaves Changed
			// untouched.
			bool changed = false;

			if (mTabControl.SelectedIndex == 0) // Deleting a book
                {
				// This handles deleting by clicking on the left border.
				if (mBookGrid.grid.SelectedRows.Count == 0 && mBookGrid.grid.CurrentRow != null)
					{
					// The current row index is the binding-source index because the grid is bound.
					// An empty grid has no current row, and nothing is deleted.
					int index = mBookGrid.grid.CurrentRow.Index;
                    // The item is recorded and taken out of the global list before RemoveAt,
                    // because both of these steps read BookData at the index that RemoveAt then
                    // frees.
                    Media.deletedMedia((Book)BookData[index]);
                    Book.ourBooks.Remove((Book)BookData[index]);
					BookData.RemoveAt(index);
					changed = true;
					}

				// If a user ctrl-clicks or shift clicks and selects
				// multiple rows, this handles that case. We can get
				// highlighted rows that are not in the binding source.
				// To find out, we have to find out the index of the row
				// in the row collection the user selected. 
				foreach (DataGridViewRow row in mBookGrid.grid.SelectedRows)
					{
					// The position is looked up again for each row, because every removal shifts
					// the rows that follow it.
					int index = mBookGrid.grid.Rows.IndexOf(row);
					Media.deletedMedia((Book)BookData[index]);
					Book.ourBooks.Remove((Book)BookData[index]);
                    BookData.RemoveAt(index);
					changed = true;
					}
				}
			else if (mTabControl.SelectedIndex == 1) // Deleting a DVD
                {
				// This handles deleting by clicking on the left border.
				if (mDVDGrid.grid.SelectedRows.Count == 0 && mDVDGrid.grid.CurrentRow != null)
					{
					// Same three steps as the book branch, in the same order.
					int index = mDVDGrid.grid.CurrentRow.Index;
                    Media.deletedMedia((DVD)DVDData[index]);
                    DVD.ourDVDs.Remove((DVD)DVDData[index]);
                    DVDData.RemoveAt(index);
					changed = true;
					}

				// If a user ctrl-clicks or shift clicks and selects
				// multiple rows, this handles that case. We can get
				// highlighted rows that are not in the binding source.
				// To find out, we have to find out the index of the row
				// in the row collection the user selected. 
				foreach (DataGridViewRow row in mDVDGrid.grid.SelectedRows)
					{
					int index = mDVDGrid.grid.Rows.IndexOf(row);
                    Media.deletedMedia((DVD)DVDData[index]);
                    DVD.ourDVDs.Remove((DVD)DVDData[index]);
                    DVDData.RemoveAt(index);
					changed = true;
					}
				}
			else if (mTabControl.SelectedIndex == 2) // Deleting a Game
				{
				if (mGameGrid.grid.SelectedRows.Count == 0 && mGameGrid.grid.CurrentRow != null)
					{
					// Same three steps as the book branch, in the same order.
					int index = mGameGrid.grid.CurrentRow.Index;
                    Media.deletedMedia((Game)GameData[index]);
                    Game.ourGames.Remove((Game)GameData[index]);
					GameData.RemoveAt(index);
					changed = true;
					}

				// If a user ctrl-clicks or shift clicks and selects
				// multiple rows, this handles that case. We can get
				// highlighted rows that are not in the binding source.
				// To find out, we have to find out the index of the row
				// in the row collection the user selected. 
				foreach (DataGridViewRow row in mGameGrid.grid.SelectedRows)
					{
					int index = mGameGrid.grid.Rows.IndexOf(row);
                    Media.deletedMedia((Game)GameData[index]);
                    Game.ourGames.Remove((Game)GameData[index]);
                    GameData.RemoveAt(index);
					changed = true;
					}
				}

			if (changed)
				Changed = true;

		
			}


		/// <summary>
		/// Shown modeless, so the main window stays usable while the box is open.
		/// </summary>
		private void OnHelpAbout(object sender, EventArgs e)
			{
			AboutBox dlg = new AboutBox();
			dlg.Show();
			}

		#endregion
		#region Event Handlers


		/// <summary>
		/// Hooked twice, on the ToolStripTextBox by the designer and on its inner TextBox in the
		/// constructor, and the flag makes the second call do nothing. The first click after
		/// entering selects all of the text, so typing replaces the old search.
		/// </summary>
		private void onSearchBoxMouseDown(object sender, MouseEventArgs e)
			{
			if (!searchBoxClicked)
				{
				searchBoxClicked = true;
				searchBox.SelectAll();
				}
			}

		/// <summary>
		/// Focus entering the box resets the flag, so the next click selects the text again, and
		/// until that click typed text does not filter.
		/// </summary>
		private void onSearchBoxEnter(object sender, EventArgs e)
			{
            searchBoxClicked = false;
			}

		/// <summary>
		/// Puts every item of each global list into its search copy and binds all three grids to
		/// the copies. Runs after a load or an import, and whenever the search is empty or
		/// inactive.
		/// </summary>
		private void displayBlankSearch()
			{
			mBookGrid.Hide();
			mDVDGrid.Hide();
			mGameGrid.Hide();

			mySearchedBooks.Clear();
			foreach (Book book in Book.ourBooks)
				mySearchedBooks.Add(book);
			mySearchedDVDs.Clear();
			foreach (DVD dvd in DVD.ourDVDs)
				mySearchedDVDs.Add(dvd);
			mySearchedGames.Clear();
			foreach (Game game in Game.ourGames)
				mySearchedGames.Add(game);

			BookData.DataSource = mySearchedBooks;
			DVDData.DataSource = mySearchedDVDs;
			GameData.DataSource = mySearchedGames;

			mBookGrid.Show();
			mDVDGrid.Show();
			mGameGrid.Show();
			}

        /// <summary>
        /// Filters only the grid on the selected tab. The other tabs keep their last results until
        /// they are selected, and then onTabSelected runs this again.
        /// </summary>
        private void onSearchBoxChange(object sender, EventArgs e)
            {
            // Empty search string display everything.
            if (searchBox.Text.Length == 0 || !searchBoxClicked)
                {
				displayBlankSearch();

                myOldSearch = "";
                mInternetSearchBtn.Enabled = false;
                return;
                }

			// Unchanged text does nothing, so repeated TextChanged events cost no work.
			if (searchBox.Text != myOldSearch)
				{
				// Books are matched against the upper-cased words returned by Media.getWords,
				// while DVDs and games are matched against the raw text.
				List<String> words = Media.getWords(searchBox.Text.ToUpper());

				mInternetSearchBtn.Enabled = true;

				if (mTabControl.SelectedIndex == 0)
					{
					MediaList<Book> searchResults = new MediaList<Book>();
					// Narrowing: typing dun and then dune filters the previous results, since dune
					// contains dun; going back from dune to dun searches the whole list again.
					if (myOldSearch.Length > 0 && searchBox.Text.Contains(myOldSearch))
						{
						foreach (Book book in mySearchedBooks)
							{
							if (book.matchesString(words))
								{
								searchResults.Add(book);
								}
							}
						}
					else
						{
						foreach (Book book in Book.ourBooks)
							{
							if (book.matchesString(words))
								{
								searchResults.Add(book);
								}
							}
						}

					// The grid is rebound only when matches returns false against the old results,
					// so an identical result causes no redraw.
					if (!searchResults.matches(mySearchedBooks))
						{
						mySearchedBooks = searchResults;

						mBookGrid.Hide();
						BookData.DataSource = mySearchedBooks;
						mBookGrid.Show();
						}
					}
				else if (mTabControl.SelectedIndex == 1)
					{
					MediaList<DVD> searchResults = new MediaList<DVD>();
					if (myOldSearch.Length > 0 && searchBox.Text.Contains(myOldSearch))
						{
						foreach (DVD dvd in mySearchedDVDs)
							{
							if (dvd.matchesString(searchBox.Text))
								{
								searchResults.Add(dvd);
								}
							}
						}
					else
						{
						foreach (DVD dvd in DVD.ourDVDs)
							{
							if (dvd.matchesString(searchBox.Text))
								{
								searchResults.Add(dvd);
								}
							}
						}

					if (!searchResults.matches(mySearchedDVDs))
						{
						mySearchedDVDs = searchResults;
						mDVDGrid.Hide();
						DVDData.DataSource = mySearchedDVDs;
						mDVDGrid.Show();
						}
					}
				else if (mTabControl.SelectedIndex == 2)
					{
					MediaList<Game> searchResults = new MediaList<Game>();
					if (myOldSearch.Length > 0 && searchBox.Text.Contains(myOldSearch))
						{
						foreach (Game game in mySearchedGames)
							{
							if (game.matchesString(searchBox.Text))
								{
								searchResults.Add(game);
								}
							}
						}
					else
						{
						foreach (Game game in Game.ourGames)
							{
							if (game.matchesString(searchBox.Text))
								{
								searchResults.Add(game);
								}
							}
						}

					if (!searchResults.matches(mySearchedGames))
						{
						mySearchedGames = searchResults;
						mGameGrid.Hide();
						GameData.DataSource = mySearchedGames;
						mGameGrid.Show();
						}
					}

                // Recorded only after a search has run, so the next change can narrow from it.
                myOldSearch = searchBox.Text;
				}
            }

        /// <summary>
        /// Return starts a web lookup of the box text even while the search button is disabled;
        /// Handled is left false so the key is still passed on.
        /// </summary>
        private void onSearchBoxKey(object sender, KeyEventArgs e)
            {
			e.Handled = false;
            if (e.KeyCode == Keys.Return)
                {
                onSearchInternet(sender, e);
                }
            }

        /// <summary>
        /// Clearing myOldSearch makes the following refresh rebuild the tab's results from the full
        /// list, so items added by the lookup show up.
        /// </summary>
        private void onSearchInternet(object sender, EventArgs e)
            {
            searchInternet(searchBox.Text);

            myOldSearch = "";
            onSearchBoxChange(sender, e);
            }

        /// <summary>
        /// An entry counts as an ISBN only when it is 10 or 13 characters long and all but the last
        /// character parse as a long. The last one is left out because an ISBN-10 check digit may
        /// be X. For example "123456789X" goes to the ISBN lookup and "Dune Messiah" goes to the
        /// title search. long.TryParse also accepts a leading sign or surrounding spaces, so such
        /// entries of the right length count as ISBNs too. On the games tab a number of any
        /// length is a game's ID.
        /// </summary>
        private void searchInternet(string searchText)
			{
			Cursor.Current = Cursors.WaitCursor;
			long gameId;
			// On the games tab a whole number of any length goes to searchInternetByISBN, which
			// asks BoardGameGeekIF on that tab.
			if (mTabControl.SelectedIndex == 2 && long.TryParse(searchText, out gameId))
				searchInternetByISBN(searchText);
			else if (searchText.Length == 10 || searchText.Length == 13)
				{
				long testNum;
				if (long.TryParse(searchText.Substring(0, searchText.Length - 1), out testNum))
					searchInternetByISBN(searchText);
				else
					searchInternetByTitle(searchText);
				}
			else
				searchInternetByTitle(searchText);


			// setTitle puts the item counts back into the status bar, replacing any status message
			// the lookup set.
			setTitle();
			Cursor.Current = Cursors.Default;
			}
		


		/// <summary>
		/// Looks the code up in the collection first and then on the web. An item already held is
		/// edited in place and recorded as changed, while a web result is added and recorded as
		/// new; in both cases this happens only when the item's dialog returns OK.
		/// </summary>
		private void searchInternetByISBN(string isbn)
			{
			StatusText = "Looking up item by ISBN";

			Media media = Media.getMediaByISBN(isbn);
			bool didFind = (media != null);

			if (media == null)
				{
				if (mTabControl.SelectedIndex == 2)
					media = BoardGameGeekIF.findGame(isbn);
				else
					media = AmazonIF.findMedia(isbn);
				}

			if (media == null)
				{
				StatusText = "No Item found";
				}
			else
				{
				// The wait cursor is dropped before the modal dialog opens.
				Cursor.Current = Cursors.Default;

				// Dispatch is on the exact runtime type, and any type other than Book or DVD is
				// cast to Game.
				if (media.GetType() == typeof(Book))
					{
					Book book = (Book)media;

					BookDialog dlg = new BookDialog(book);
					if (dlg.ShowDialog() == DialogResult.OK)
						{
						if (!didFind)
							{
							Book.ourBooks.Add(book);
							Media.addedMedia(book);
							}
						else
							{
							Media.changedMedia(book);
							}

						Changed = true;
						}
					}
				else if (media.GetType() == typeof(DVD))
					{
					DVD dvd = (DVD)media;
					DVDDialog dlg = new DVDDialog(dvd);
					if (dlg.ShowDialog() == DialogResult.OK)
						{
						if (!didFind)
							{
							DVD.ourDVDs.Add(dvd);
							Media.addedMedia(dvd);
							}
						else
							{
							Media.changedMedia(dvd);
							}
						Changed = true;
						}
					}
				else
					{
					Game game = (Game)media;
					GameDialog dlg = new GameDialog(game);
					if (dlg.ShowDialog() == DialogResult.OK)
						{
						if (!didFind)
							{
							Game.ourGames.Add(game);
							Media.addedMedia(game);
							}
						else
							{
							Media.changedMedia(game);
							}

						Changed = true;
						}
					}
				}
			Cursor.Current = Cursors.Default;
			}

		/// <summary>
		/// Asks the web service for the first page of title matches, lets the user pick from a
		/// chooser, and adds each chosen item to the global list.
		/// </summary>
		private void searchInternetByTitle(string title)
			{
			StatusText = "Searching for Item by title";

			Cursor.Current = Cursors.WaitCursor;

			if (mTabControl.SelectedIndex == 0)
				{
				MediaList<Book> searchResults = new MediaList<Book>();

				// The argument 1 asks for the first page; the returned count goes to the chooser
				// along with the results.
				int totalRecords = AmazonIF.findBooks(title, 1, searchResults);

				if (searchResults.Count == 0)
					{
					MessageBox.Show("No item found with title:" + title, "Couldn't find any matching items", MessageBoxButtons.OK);
					StatusText = "No items found.";
					}
				else
					{
					BookChooser dlg = new BookChooser(searchResults, totalRecords, title, false);
					dlg.selectFirstRow();
					Cursor.Current = Cursors.Default;

					DialogResult result = dlg.ShowDialog();
					if (result == DialogResult.OK)
						{
						foreach (Book book in dlg.getSelection())
							{
							// An item already in the collection under the same isbnNum is taken
							// out of the collection, and the chosen object is recorded as its
							// change.
							Book testBook = (Book)Media.getMediaByISBN(book.isbnNum);
							if (testBook != null)
								{
								Book.ourBooks.Remove(testBook);
								Media.changedMedia(book);
								}
							else
								{
								Media.addedMedia(book);
								}
							Book.ourBooks.Add(book);
							}

						// Clearing the box raises TextChanged, and onSearchBoxChange then shows
						// the full lists, new items included.
						searchBox.Text = "";
						Changed = true;
						}
					}
				}
			else if (mTabControl.SelectedIndex == 1)
				{
				// This is for DVD searches.
				MediaList<DVD> searchResults = new MediaList<DVD>();

				int totalRecords = AmazonIF.findDVDs(title, 1, searchResults);

				// Unlike the book branch, an empty result here only sets the status text and shows
				// no message box.
				if (searchResults.Count == 0)
					{
					StatusText = "No DVDs found.";
					}
				else
					{
					DVDChooser dlg = new DVDChooser(searchResults, totalRecords, title, false);
					dlg.selectFirstRow();
					Cursor.Current = Cursors.Default;

					DialogResult result = dlg.ShowDialog();
					if (result == DialogResult.OK)
						{
						foreach (DVD dvd in dlg.getSelection())
							{
							DVD testDVD = (DVD)Media.getMediaByISBN(dvd.isbnNum);
							if (testDVD != null)
								{
								DVD.ourDVDs.Remove(testDVD);
								Media.changedMedia(dvd);
								}
							else
								{
								Media.addedMedia(dvd);
								}

							DVD.ourDVDs.Add(dvd);
							}

						searchBox.Text = "";
						Changed = true;
						}
					}
				}
			else if (mTabControl.SelectedIndex == 2)
				{
				MediaList<Game> searchResults = new MediaList<Game>();

				int totalRecords = BoardGameGeekIF.findGames(title, 1, searchResults);

				if (searchResults.Count == 0)
					{
					StatusText = "No Games Found.";
					}
				else
					{
					GameChooser dlg = new GameChooser(searchResults, totalRecords, title, false);
					dlg.selectFirstRow();

					DialogResult result = dlg.ShowDialog();
					if (result == DialogResult.OK)
						{
						foreach (Game game in dlg.getSelection())
							{
							Game testGame = (Game)Media.getMediaByISBN(game.isbnNum);
							if (testGame != null)
								{
								Game.ourGames.Remove(testGame);
								Media.changedMedia(game);
								}
							else
								{
								Media.addedMedia(game);
								}

							Game.ourGames.Add(game);
							}

						searchBox.Text = "";
						Changed = true;
						}
					}
				}

			Cursor.Current = Cursors.Default;
			}



		/// <summary>
		/// Runs before the grid removes the row the user deleted inside it: the item leaves the
		/// global list here, and the grid takes it out of the list it is bound to. No deletion is
		/// recorded with Media, and Changed is not set.
		/// </summary>
		private void bookTableDelete(object sender, DataGridViewRowCancelEventArgs e)
			{
			Book book = (Book)BookData[mBookGrid.grid.Rows.IndexOf(e.Row)];
			Book.ourBooks.Remove(book);
			}



		private void dvdTableDelete(object sender, DataGridViewRowCancelEventArgs e)
			{
			DVD dvd = (DVD)DVDData[mDVDGrid.grid.Rows.IndexOf(e.Row)];
			DVD.ourDVDs.Remove(dvd);
			}

		private void gameTableDelete(object sender, DataGridViewRowCancelEventArgs e)
			{
			Game game = (Game)GameData[mGameGrid.grid.Rows.IndexOf(e.Row)];
			Game.ourGames.Remove(game);
			}

		/// <summary>
		/// With no file name this goes through Save As, which sets the name and calls back here, so
		/// the recursion ends after one round. Changed is cleared only when saveMedia saved all.
		/// </summary>
		private void onSaveColleciton(object sender, EventArgs e)
			{
			// If we don't have a filename, define one.
			string filename = Program.LibraryFileName;
            if (filename == null || filename == "")
                {
                onFileSaveAs(sender, e);
                return;
                }

			Cursor.Current = Cursors.WaitCursor;
			bool saved = Media.saveMedia(filename);
			Cursor.Current = Cursors.Default;

			if (saved)
				this.Changed = false;
			}

        /// <summary>
        /// Asks for a file, deletes any file of that name, and saves the whole collection to it as
        /// new records through onSaveColleciton. Cancelling the dialog saves nothing and leaves
        /// Changed set.
        /// </summary>
        private void onFileSaveAs(object sender, EventArgs e)
            {
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.DefaultExt = ".db";
			saveFileDialog.Filter = "Collections (*.db)|*.db|All Files (*.*)|*.*";
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.Title = "Select File To Save as";
			saveFileDialog.FileName = "NewCollection.db";

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
				// Erase the old file because for the SQLite database we will
				// simply append new rows and it will appear that we saved 
				// a new file, but the same will be in the old file since
				// addition to the database get appended.
				try
					{
					// A file that cannot be removed, such as one in use, ends in the catch, which
					// leaves the file name and the recorded changes as they were.
					System.IO.File.Delete(saveFileDialog.FileName);
					}
				catch (System.Exception)
					{
					MessageBox.Show("Couldn't write to file: " + saveFileDialog.FileName);
					return;
					}
				Program.LibraryFileName = saveFileDialog.FileName;

				// Forget the pending changes before the lists are written anew.
				Media.clearChanges();

				// Make all of the records New records that shouldn't have
				// the StatusUpdate record set. Do this by copying the list
				// into the new media list.
				Media.ourNewMedia.AddRange(Book.ourBooks);
				Media.ourNewMedia.AddRange(DVD.ourDVDs);
				Media.ourNewMedia.AddRange(Game.ourGames);

				// Now save them all.
				onSaveColleciton(sender, e);
				}
            }


		/// <summary>
		/// The designer hooks this to FormClosing, so it asks about unsaved changes however the
		/// window is closed. The bounds are stored even when the close is cancelled.
		/// </summary>
		private void OnExit(object sender, FormClosingEventArgs e)
			{
			if (Changed)
				{
				DialogResult result = MessageBox.Show("Save Changes?",
													   "Save Changes",
													   MessageBoxButtons.YesNoCancel);
				if (result == DialogResult.Yes)
					onSaveColleciton(sender, e);
				else if (result == DialogResult.Cancel)
					e.Cancel = true;
				// A Save As for Yes that was cancelled saved nothing, so the window stays.
				if (result == DialogResult.Yes && Changed)
					e.Cancel = true;
				}

			// A minimized or maximized window is stored with its normal place and size.
			Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			MediaDB.Properties.Settings.Default.TopLevelSize = bounds.Size;
			MediaDB.Properties.Settings.Default.TopLevelPos = bounds.Location;
			MediaDB.Properties.Settings.Default.Save();
			}
		/// <summary>
		/// The Exit menu item is wired to this overload; Close raises FormClosing, which brings up
		/// the save prompt.
		/// </summary>
		private void OnExit(object sender, EventArgs e)
			{
			Close();
			}

		/// <summary>
		/// Reads a CSV or text export into the current collection after an OK/Cancel warning, then
		/// shows the full lists and marks the collection as changed.
		/// </summary>
		private void OnImport(object sender, EventArgs e)
			{
			DialogResult answer = MessageBox.Show("This will import a set of Media into your current library.", "Are You Sure?", MessageBoxButtons.OKCancel);

			if (answer == DialogResult.Cancel)
				return;

			OpenFileDialog openDlg = new OpenFileDialog();

			openDlg.DefaultExt = ".csv";
			openDlg.Filter = "Export Files (*.csv; *.txt)|*.csv;*.txt|All Files (*.*)|*.*";
			openDlg.Multiselect = false;
			openDlg.RestoreDirectory = true;
			openDlg.Title = "Select Export File to open";

			if (openDlg.ShowDialog() == DialogResult.OK)
				{
				Cursor.Current = Cursors.WaitCursor;
				mBookGrid.Hide();
				mDVDGrid.Hide();
				mGameGrid.Hide();

				// Media.loadCSV reads the chosen file, and displayBlankSearch then picks up
				// whatever it put into the global lists.
				Media.loadCSV(openDlg.FileName);
				// The grids show copies of the lists, as after a search, so that Delete Row,
				// which removes from both, removes one item.
				displayBlankSearch();

				mBookGrid.Show();
				mDVDGrid.Show();
				mGameGrid.Show();

				Cursor.Current = Cursors.Default;

				Changed = true;
				}
			}

		/// <summary>
		/// Passes the three binding sources, which hold what the grids currently show, filtered or
		/// not.
		/// </summary>
		private void OnExport(object sender, EventArgs e)
            {
			SaveFileDialog saveFileDialog = new SaveFileDialog();

			saveFileDialog.DefaultExt = ".csv";
			saveFileDialog.Filter = "CSV Files (*.csv)|*.csv|HTML Files (*.html)|*.html|HTML " +
									"Export (*.html)|*.html|All Files (*.*)|*.*";
			saveFileDialog.RestoreDirectory = true;
			saveFileDialog.Title = "Select File To Save as";
			saveFileDialog.FileName = "Collection.csv";

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
				Cursor.Current = Cursors.WaitCursor;
				// FilterIndex counts from 1: 1 is CSV, 2 HTML, 3 HTML Export and 4 All Files.
				// Under All Files a name ending in csv is written as CSV, and any other name, such
				// as list.txt, is written as HTML with false.
				if (saveFileDialog.FilterIndex == 1 ||
						(saveFileDialog.FilterIndex == 4 && saveFileDialog.FileName.EndsWith("csv")))
					{
					Media.dumpCSV(saveFileDialog.FileName, BookData, DVDData, GameData);
					}
				else if (saveFileDialog.FilterIndex == 3)
					{
					// HTML Export passes true to dumpHTML, and plain HTML passes false.
					Media.dumpHTML(saveFileDialog.FileName, BookData, DVDData, GameData, true);
					}
				else
					{
					Media.dumpHTML(saveFileDialog.FileName, BookData, DVDData, GameData, false);
					}
				Cursor.Current = Cursors.Default;
				}
            }

		/// <summary>
		/// CheckOnClick flips the check mark by itself; this flips the setting, and the constructor
		/// makes both start out equal.
		/// </summary>
		private void stableSortToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
			MediaDB.Properties.Settings.Default.StableSort = !MediaDB.Properties.Settings.Default.StableSort;
			}

		/// <summary>
		/// Runs SQLite's VACUUM on the collection file, which rebuilds it to release the space of
		/// deleted rows. If the open fails, the exception text is shown and nothing else happens.
		/// </summary>
		private void optimizeDatabaseToolStripMenuItem_Click(object sender, System.EventArgs evt)
			{
			SQLiteConnectionStringBuilder stringBuilder = new SQLiteConnectionStringBuilder();

			stringBuilder.DataSource = Program.LibraryFileName;

			SQLiteConnection conn = new SQLiteConnection(stringBuilder.ConnectionString);

			try
				{
				conn.Open();
                }
            catch (Exception ecpt)
                {
                MessageBox.Show(ecpt.ToString());
                return;
				}

			SQLiteCommand command = new SQLiteCommand(conn);
			command.CommandText = "VACUUM";
			command.ExecuteNonQuery();
			conn.Close();
			}

		/// <summary>
		/// Writes the current tab as HTML to media.html in the Internet cache folder and loads it
		/// into a WebBrowser that is never placed on a form; printerReady opens the print preview
		/// once loading completes.
		/// </summary>
		private void onPrint(object sender, System.EventArgs e)
			{
			WebBrowser doc = new WebBrowser();

			doc.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(printerReady);
			
            // Books and DVDs write their whole global lists, while the games tab passes
            // GameData.List, the items its grid shows.
            if (mTabControl.SelectedIndex == 0)
				Book.dumpHTML(System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache) + "/media.html", false);
			else if (mTabControl.SelectedIndex == 1)
				DVD.dumpHTML(System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache) + "/media.html", false);
			else
				Game.dumpHTML(System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache) + "/media.html", GameData.List, false);


            doc.Url = new System.Uri("file://" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.InternetCache) + "/media.html");
            }

        private void printerReady(object sender, WebBrowserDocumentCompletedEventArgs e)
            {
            // The sender is the browser created in onPrint, and it is disposed right after the
            // preview call.
            WebBrowser browser = (WebBrowser)sender;

            browser.ShowPrintPreviewDialog();
            browser.Dispose();
            }

        private void doc_PrintPage(object sender, PrintPageEventArgs e)
            {
            }

		/*
		 * This fills in missing data of the selected records from the web.
		 * Any that are changed get added to the Media ticker so that we save
		 * them later.
		 */
		private void onAmazonFillBlanks(object sender, System.EventArgs e)
			{
			StatusText = "Looking up item by ISBN";

			Cursor.Current = Cursors.WaitCursor;
			if (mTabControl.SelectedIndex == 0)
				{
				foreach (DataGridViewRow row in mBookGrid.grid.SelectedRows)
					{
					Book book = (Book)BookData[mBookGrid.grid.Rows.IndexOf(row)];
					// Books whose code contains LOCAL are skipped; the DVD and game branches have
					// no such check.
					if (!book.isbnNum.Contains("LOCAL"))
						{
                        Book newBook = (Book)AmazonIF.findMedia(book.isbnNum);

						if (newBook != null)
							{
							// The held book takes data from newBook through updateMissing and
							// remains the same object, so the global list needs no change.
							book.updateMissing(newBook);
							int index = mBookGrid.grid.Rows.IndexOf(row);

							Media.changedMedia(book);
							// Removing and reinserting the same item at its index makes the grid
							// redraw that row.
							BookData.RemoveAt(index);
							BookData.Insert(index, book);
							Changed = true;
							}
						}
					}
				}
			else if (mTabControl.SelectedIndex == 1)
                {
				foreach (DataGridViewRow row in mDVDGrid.grid.SelectedRows)
					{
					DVD dvd = (DVD)DVDData[mDVDGrid.grid.Rows.IndexOf(row)];

                    DVD newDVD = (DVD)AmazonIF.findMedia(dvd.isbnNum);
					if (newDVD != null)
						{
                        dvd.updateMissing(newDVD);
						int index = mDVDGrid.grid.Rows.IndexOf(row);

						Media.changedMedia(dvd);
                        DVDData.RemoveAt(index);
                        DVDData.Insert(index, dvd);
						Changed = true;
						}
					}
				}
			else if (mTabControl.SelectedIndex == 2)
                {
				foreach (DataGridViewRow row in mGameGrid.grid.SelectedRows)
					{
					Game game = (Game)GameData[mGameGrid.grid.Rows.IndexOf(row)];

                    // Games are looked up on BoardGameGeekIF by their stored code.
                    Game newGame = (Game)BoardGameGeekIF.findGame(game.isbnNum);
					if (newGame != null)
						{
                        game.updateMissing(newGame);
						int index = mGameGrid.grid.Rows.IndexOf(row);

						Media.changedMedia(game);
                        GameData.RemoveAt(index);
                        GameData.Insert(index, game);
						Changed = true;
						}
					}
				}
			Cursor.Current = Cursors.Default;
			}

		/*
		 * This tries to change records completely from their web page.
		 * Any that are created get added to the Media ticker so that we save
		 * them later.
		 */
		private void onAmazonUpdate(object sender, System.EventArgs e)
			{
			StatusText = "Looking up item by ISBN";

			Cursor.Current = Cursors.WaitCursor;
			if (mTabControl.SelectedIndex == 0)
				{
				foreach (DataGridViewRow row in mBookGrid.grid.SelectedRows)
					{
					Book book = (Book)BookData[mBookGrid.grid.Rows.IndexOf(row)];
					if (!book.isbnNum.Contains("LOCAL"))
						{
                        Book newBook = (Book)AmazonIF.findMedia(book.isbnNum);

						if (newBook != null)
							{
                            newBook.updateMissing(book);
							int index = mBookGrid.grid.Rows.IndexOf(row);
							// If the web returns a different code, the book is recorded as added
							// under the new code and deleted under the old one; the DVD and game
							// branches always record a change.
							if (newBook.isbnNum.Equals(book.isbnNum))
								Media.changedMedia(newBook);
							else
								{
								Media.addedMedia(newBook);
								Media.deletedMedia(book);
								}
							// The grid's copy holds the same object as the global list, so IndexOf
							// finds its place there.
							Book.ourBooks[Book.ourBooks.IndexOf(book)] = newBook;
							BookData.RemoveAt(index);
							BookData.Insert(index, newBook);
							Changed = true;
							}
						}
					}
				}
			else if (mTabControl.SelectedIndex == 1)
                {
				foreach (DataGridViewRow row in mDVDGrid.grid.SelectedRows)
					{
					DVD dvd = (DVD)DVDData[mDVDGrid.grid.Rows.IndexOf(row)];
                    DVD newDVD = (DVD)AmazonIF.findMedia(dvd.isbnNum);

					if (newDVD != null)
						{
                        newDVD.updateMissing(dvd);
						int index = mDVDGrid.grid.Rows.IndexOf(row);

						Media.changedMedia(newDVD);
						DVD.ourDVDs[DVD.ourDVDs.IndexOf(dvd)] = newDVD;
						DVDData.RemoveAt(index);
						DVDData.Insert(index, newDVD);
						Changed = true;
						}
					}
				}
			else if (mTabControl.SelectedIndex == 2)
                {
				foreach (DataGridViewRow row in mGameGrid.grid.SelectedRows)
					{
					Game game = (Game)GameData[mGameGrid.grid.Rows.IndexOf(row)];
                    Game newGame = (Game)BoardGameGeekIF.findGame(game.isbnNum);

					if (newGame != null)
						{
                        newGame.updateMissing(game);
						int index = mGameGrid.grid.Rows.IndexOf(row);

						Media.changedMedia(newGame);
						Game.ourGames[Game.ourGames.IndexOf(game)] = newGame;
						GameData.RemoveAt(index);
                        GameData.Insert(index, newGame);
						Changed = true;
						}
					}
				}
			Cursor.Current = Cursors.Default;
			}

			
        private void onHelpContents(object sender, System.EventArgs e)
            {
            // Opens MediaDB.chm through the Windows Forms help system.
            System.Windows.Forms.Help.ShowHelp(this, "file:MediaDB.chm");
            }

		private void onAdvSearch(object sender, System.EventArgs e)
			{
			// Enabled only on the Games tab, by onTabSelected.
			GameSearch dlg = new GameSearch();
			dlg.ShowDialog();
			}

        /// <summary>
        /// The tab control raises both Selected and SelectedIndexChanged, each wired to one
        /// overload, so a tab switch runs the work below twice.
        /// </summary>
        private void onTabSelected(object sender, System.Windows.Forms.TabControlEventArgs e)
			{
			onTabSelected(sender, (EventArgs)e);
			}

		private void onTabSelected(object sender, System.EventArgs e)
            {
            // The Games tab is recognised by its text, not by its index as the other handlers do.
            if (mTabControl.SelectedTab.Text.Equals("Games"))
                {
                mAdvSearchBtn.Enabled = true;
                syncToolStripMenuItem.Enabled = true;
                mInternetSearchBtn.Text = "Search BoardGameGeek.com";
                mInetLinkLabel.Text = "Visit BoardGameGeek.com";
                }
            else
                {
                mAdvSearchBtn.Enabled = false;
                syncToolStripMenuItem.Enabled = false;
                mInternetSearchBtn.Text = "Search Amazon." + MediaDB.Properties.Settings.Default.AmazonSite;
                mInetLinkLabel.Text = "Visit Amazon.com";
                }

            // Clearing myOldSearch makes the refresh filter the newly shown tab from its full list
            // instead of narrowing results left from another tab.
            myOldSearch = "";
            onSearchBoxChange(sender, e);
            }

		private void onAppendBGGCollection(object sender, EventArgs e)
			{
			}


		/// <summary>
		/// Opens BoardGameGeek on the games tab and Amazon otherwise, with the associate ID
		/// appended to the address when one is set.
		/// </summary>
		private void mInetLinkLabel_Click(object sender, EventArgs e)
			{
			Process navigator = new System.Diagnostics.Process();

			if (mTabControl.SelectedIndex == 2)
				{
				navigator.StartInfo.FileName = "http://www.boardgamegeek.com";
				}
			else
				{
				if (MediaDB.Properties.Settings.Default.AssociateID.Length > 0)
					navigator.StartInfo.FileName = "http://www.amazon.com/ref=br_ss_null/" + MediaDB.Properties.Settings.Default.AssociateID;
				else
					navigator.StartInfo.FileName = "http://www.amazon.com";
				}

			try
				{
				navigator.Start();
				}
			catch (System.ComponentModel.Win32Exception)
				{
				// Mono's shell start runs no browser for an address; xdg-open, the desktop's
				// opener, does.
				Process.Start("xdg-open", navigator.StartInfo.FileName);
				}
			}

		/// <summary>
		/// An empty entry stores an empty ID, which mInetLinkLabel_Click treats as none. The box
		/// starts empty here, unlike the one in the website dialog.
		/// </summary>
		private void onChangeAssociateID(object sender, EventArgs e)
			{
            TextEntryDialog dlg = new TextEntryDialog();

			dlg.Prompt = "Enter new Associate ID (Leave blank for no associate ID.";
			dlg.Text = "Change Amazone.com Associate ID";
			dlg.Width = dlg.Width + 50;

			if (dlg.ShowDialog() == DialogResult.OK)
				{
				MediaDB.Properties.Settings.Default.AssociateID = dlg.UserEntry;
				}
			}

		/// <summary>
		/// Stores the Amazon domain ending, such as com or co.uk, which both the search button text
		/// here and onTabSelected read.
		/// </summary>
		private void changeAmazonWebsiteToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
            TextEntryDialog dlg = new TextEntryDialog();

			dlg.Prompt = "Enter Amazon domain (ie: com, co.uk, co.jp).\n" +
						 "Only enter the domain. Don't include www.amazon";
			dlg.Text = "Change Amazon domain";
			dlg.UserEntry = MediaDB.Properties.Settings.Default.AmazonSite;
			dlg.Width = dlg.Width + 50;

			if (dlg.ShowDialog() == DialogResult.OK)
				{
				MediaDB.Properties.Settings.Default.AmazonSite = dlg.UserEntry;
				mInternetSearchBtn.Text = "Search Amazon." + MediaDB.Properties.Settings.Default.AmazonSite;
				}
			}

		/// <summary>
		/// Sets Changed only when the sync dialog reports a change, then refreshes the search and
		/// the counts.
		/// </summary>
		private void syncToolStripMenuItem_Click(object sender, System.EventArgs e)
			{
			BGGSyncDlg dlg = new BGGSyncDlg();

			if (dlg.ShowDialog() == DialogResult.OK)
				{
				if (dlg.Changed)
					Changed = true;

				onSearchBoxChange(sender, e);
				setTitle();
				}
			}


		#endregion

		#region Inherited Form Items
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if (components != null) 
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TopLevel));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findByISBNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findByTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchLocalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mAdvSearchBtn = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stableSortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optimizeDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAmazonAssociateIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeAmazonWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newBtn = new System.Windows.Forms.ToolStripButton();
            this.openBtn = new System.Windows.Forms.ToolStripButton();
            this.saveBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newBookBtn = new System.Windows.Forms.ToolStripButton();
            this.editBookBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.delBookBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.searchBox = new System.Windows.Forms.ToolStripTextBox();
            this.mInternetSearchBtn = new System.Windows.Forms.ToolStripButton();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.mTabControl = new System.Windows.Forms.TabControl();
            this.books = new System.Windows.Forms.TabPage();
            this.dvd = new System.Windows.Forms.TabPage();
            this.gamePage = new System.Windows.Forms.TabPage();
            this.mInetLinkLabel = new System.Windows.Forms.LinkLabel();
            this.updateBlankDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mBookGrid = new MediaDB.BookGrid();
            this.mDVDGrid = new MediaDB.DVDGrid();
            this.mGameGrid = new MediaDB.GameGrid();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.books.SuspendLayout();
            this.dvd.SuspendLayout();
            this.gamePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 429);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(828, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(828, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.printToolStripMenuItem,
            this.saveMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator5,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripSeparator6,
            this.exitMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newMenuItem
            // 
            this.newMenuItem.Name = "newMenuItem";
            this.newMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newMenuItem.Size = new System.Drawing.Size(146, 22);
            this.newMenuItem.Text = "&New";
            this.newMenuItem.Click += new System.EventHandler(this.OnNewCollection);
            // 
            // openMenuItem
            // 
            this.openMenuItem.Name = "openMenuItem";
            this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openMenuItem.Size = new System.Drawing.Size(146, 22);
            this.openMenuItem.Text = "&Open";
            this.openMenuItem.Click += new System.EventHandler(this.OnOpenCollection);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.printToolStripMenuItem.Text = "&Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.onPrint);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Name = "saveMenuItem";
            this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveMenuItem.Size = new System.Drawing.Size(146, 22);
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Click += new System.EventHandler(this.onSaveColleciton);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As ...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.onFileSaveAs);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(143, 6);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.importToolStripMenuItem.Text = "&Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.OnImport);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.exportToolStripMenuItem.Text = "&Export";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.OnExport);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(143, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.exitMenuItem.Size = new System.Drawing.Size(146, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.OnExit);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newBookToolStripMenuItem,
            this.editDataToolStripMenuItem,
            this.deleteRowToolStripMenuItem,
            this.updateBlankDataToolStripMenuItem,
            this.updateDataToolStripMenuItem,
            this.syncToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // newBookToolStripMenuItem
            // 
            this.newBookToolStripMenuItem.Name = "newBookToolStripMenuItem";
            this.newBookToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.newBookToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.newBookToolStripMenuItem.Text = "&New Item";
            this.newBookToolStripMenuItem.Click += new System.EventHandler(this.OnNewMedia);
            // 
            // editDataToolStripMenuItem
            // 
            this.editDataToolStripMenuItem.Name = "editDataToolStripMenuItem";
            this.editDataToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.editDataToolStripMenuItem.Text = "&Edit Data";
            this.editDataToolStripMenuItem.Click += new System.EventHandler(this.OnEditMedia);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.deleteRowToolStripMenuItem.Text = "&Delete Row";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteMedia);
            // 
            // updateDataToolStripMenuItem
            // 
            this.updateDataToolStripMenuItem.Name = "updateDataToolStripMenuItem";
            this.updateDataToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.updateDataToolStripMenuItem.Text = "Update All Data";
            this.updateDataToolStripMenuItem.Click += new System.EventHandler(this.onAmazonUpdate);
            // 
            // syncToolStripMenuItem
            // 
            this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
            this.syncToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.syncToolStripMenuItem.Text = "Sync with BoardGameGeek.com";
            this.syncToolStripMenuItem.Click += new System.EventHandler(this.syncToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findByISBNToolStripMenuItem,
            this.findByTitleToolStripMenuItem,
            this.searchLocalToolStripMenuItem,
            this.mAdvSearchBtn});
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.searchToolStripMenuItem.Text = "&Search";
            // 
            // findByISBNToolStripMenuItem
            // 
            this.findByISBNToolStripMenuItem.Name = "findByISBNToolStripMenuItem";
            this.findByISBNToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.findByISBNToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.findByISBNToolStripMenuItem.Text = "Find By &ISBN";
            // 
            // findByTitleToolStripMenuItem
            // 
            this.findByTitleToolStripMenuItem.Name = "findByTitleToolStripMenuItem";
            this.findByTitleToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.findByTitleToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.findByTitleToolStripMenuItem.Text = "Find By &Title";
            // 
            // searchLocalToolStripMenuItem
            // 
            this.searchLocalToolStripMenuItem.Name = "searchLocalToolStripMenuItem";
            this.searchLocalToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            // 
            // mAdvSearchBtn
            // 
            this.mAdvSearchBtn.Enabled = false;
            this.mAdvSearchBtn.Name = "mAdvSearchBtn";
            this.mAdvSearchBtn.Size = new System.Drawing.Size(183, 22);
            this.mAdvSearchBtn.Text = "Advanced Search";
            this.mAdvSearchBtn.Click += new System.EventHandler(this.onAdvSearch);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stableSortToolStripMenuItem,
            this.optimizeDatabaseToolStripMenuItem,
            this.changeAmazonAssociateIDToolStripMenuItem,
            this.changeAmazonWebsiteToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "&Options";
            // 
            // stableSortToolStripMenuItem
            // 
            this.stableSortToolStripMenuItem.Checked = true;
            this.stableSortToolStripMenuItem.CheckOnClick = true;
            this.stableSortToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stableSortToolStripMenuItem.Name = "stableSortToolStripMenuItem";
            this.stableSortToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.stableSortToolStripMenuItem.Text = "Stable Sort";
            this.stableSortToolStripMenuItem.Click += new System.EventHandler(this.stableSortToolStripMenuItem_Click);
            // 
            // optimizeDatabaseToolStripMenuItem
            // 
            this.optimizeDatabaseToolStripMenuItem.Name = "optimizeDatabaseToolStripMenuItem";
            this.optimizeDatabaseToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.optimizeDatabaseToolStripMenuItem.Text = "Compact Database";
            this.optimizeDatabaseToolStripMenuItem.ToolTipText = "Free disk space for deleted records";
            this.optimizeDatabaseToolStripMenuItem.Click += new System.EventHandler(this.optimizeDatabaseToolStripMenuItem_Click);
            // 
            // changeAmazonAssociateIDToolStripMenuItem
            // 
            this.changeAmazonAssociateIDToolStripMenuItem.Name = "changeAmazonAssociateIDToolStripMenuItem";
            this.changeAmazonAssociateIDToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.changeAmazonAssociateIDToolStripMenuItem.Text = "Change Amazon Associate ID";
            this.changeAmazonAssociateIDToolStripMenuItem.Click += new System.EventHandler(this.onChangeAssociateID);
            // 
            // changeAmazonWebsiteToolStripMenuItem
            // 
            this.changeAmazonWebsiteToolStripMenuItem.Name = "changeAmazonWebsiteToolStripMenuItem";
            this.changeAmazonWebsiteToolStripMenuItem.Size = new System.Drawing.Size(229, 22);
            this.changeAmazonWebsiteToolStripMenuItem.Text = "Change Amazon Website";
            this.changeAmazonWebsiteToolStripMenuItem.Click += new System.EventHandler(this.changeAmazonWebsiteToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.aboutMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.onHelpContents);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(141, 22);
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new System.EventHandler(this.OnHelpAbout);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newBtn,
            this.openBtn,
            this.saveBtn,
            this.toolStripSeparator1,
            this.newBookBtn,
            this.editBookBtn,
            this.toolStripButton3,
            this.delBookBtn,
            this.toolStripSeparator2,
            this.searchBox,
            this.mInternetSearchBtn});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(828, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // newBtn
            // 
            this.newBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newBtn.Image = ((System.Drawing.Image)(resources.GetObject("newBtn.Image")));
            this.newBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newBtn.Name = "newBtn";
            this.newBtn.Size = new System.Drawing.Size(23, 22);
            this.newBtn.Text = "New Collection";
            this.newBtn.Click += new System.EventHandler(this.OnNewCollection);
            // 
            // openBtn
            // 
            this.openBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openBtn.Image = ((System.Drawing.Image)(resources.GetObject("openBtn.Image")));
            this.openBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openBtn.Name = "openBtn";
            this.openBtn.Size = new System.Drawing.Size(23, 22);
            this.openBtn.Text = "Open Collection";
            this.openBtn.Click += new System.EventHandler(this.OnOpenCollection);
            // 
            // saveBtn
            // 
            this.saveBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveBtn.Image = ((System.Drawing.Image)(resources.GetObject("saveBtn.Image")));
            this.saveBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(23, 22);
            this.saveBtn.Text = "Save Collection";
            this.saveBtn.Click += new System.EventHandler(this.onSaveColleciton);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // newBookBtn
            // 
            this.newBookBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newBookBtn.Image = ((System.Drawing.Image)(resources.GetObject("newBookBtn.Image")));
            this.newBookBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newBookBtn.Name = "newBookBtn";
            this.newBookBtn.Size = new System.Drawing.Size(23, 22);
            this.newBookBtn.Text = "New Item";
            this.newBookBtn.Click += new System.EventHandler(this.OnNewMedia);
            // 
            // editBookBtn
            // 
            this.editBookBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editBookBtn.Image = ((System.Drawing.Image)(resources.GetObject("editBookBtn.Image")));
            this.editBookBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editBookBtn.Name = "editBookBtn";
            this.editBookBtn.Size = new System.Drawing.Size(23, 22);
            this.editBookBtn.Text = "Edit Item";
            this.editBookBtn.Click += new System.EventHandler(this.OnEditMedia);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "Update From Internet";
            this.toolStripButton3.Click += new System.EventHandler(this.onAmazonFillBlanks);
            // 
            // delBookBtn
            // 
            this.delBookBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.delBookBtn.Image = ((System.Drawing.Image)(resources.GetObject("delBookBtn.Image")));
            this.delBookBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.delBookBtn.Name = "delBookBtn";
            this.delBookBtn.Size = new System.Drawing.Size(23, 22);
            this.delBookBtn.Text = "Delete Item";
            this.delBookBtn.Click += new System.EventHandler(this.OnDeleteMedia);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // searchBox
            // 
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(100, 25);
            this.searchBox.Enter += new System.EventHandler(this.onSearchBoxEnter);
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onSearchBoxKey);
            this.searchBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onSearchBoxMouseDown);
            this.searchBox.TextChanged += new System.EventHandler(this.onSearchBoxChange);
            // 
            // mInternetSearchBtn
            // 
            this.mInternetSearchBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mInternetSearchBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mInternetSearchBtn.Enabled = false;
            this.mInternetSearchBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mInternetSearchBtn.Name = "mInternetSearchBtn";
            this.mInternetSearchBtn.Size = new System.Drawing.Size(120, 22);
            this.mInternetSearchBtn.Text = "Search Amazon.com";
            this.mInternetSearchBtn.Click += new System.EventHandler(this.onSearchInternet);
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DataPropertyName = "GetBookType";
            this.dataGridViewComboBoxColumn1.HeaderText = "Type";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "Paperback",
            "Hardcover",
            "Audio"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 70;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.DataPropertyName = "GetBookType";
            this.dataGridViewComboBoxColumn2.HeaderText = "Type";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "Hardcover",
            "Paperback",
            "Audio"});
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.DataPropertyName = "GetBookType";
            this.dataGridViewComboBoxColumn3.HeaderText = "Type";
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.books);
            this.mTabControl.Controls.Add(this.dvd);
            this.mTabControl.Controls.Add(this.gamePage);
            this.mTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTabControl.Location = new System.Drawing.Point(0, 49);
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            this.mTabControl.Size = new System.Drawing.Size(828, 380);
            this.mTabControl.TabIndex = 13;
            this.mTabControl.SelectedIndexChanged += new System.EventHandler(this.onTabSelected);
            this.mTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.onTabSelected);
            // 
            // books
            // 
            this.books.Controls.Add(this.mBookGrid);
            this.books.Location = new System.Drawing.Point(4, 22);
            this.books.Name = "books";
            this.books.Padding = new System.Windows.Forms.Padding(3);
            this.books.Size = new System.Drawing.Size(820, 354);
            this.books.TabIndex = 0;
            this.books.Text = "Books";
            this.books.UseVisualStyleBackColor = true;
            // 
            // dvd
            // 
            this.dvd.Controls.Add(this.mDVDGrid);
            this.dvd.Location = new System.Drawing.Point(4, 22);
            this.dvd.Name = "dvd";
            this.dvd.Padding = new System.Windows.Forms.Padding(3);
            this.dvd.Size = new System.Drawing.Size(820, 354);
            this.dvd.TabIndex = 1;
            this.dvd.Text = "DVDs";
            this.dvd.UseVisualStyleBackColor = true;
            // 
            // gamePage
            // 
            this.gamePage.Controls.Add(this.mGameGrid);
            this.gamePage.Location = new System.Drawing.Point(4, 22);
            this.gamePage.Name = "gamePage";
            this.gamePage.Padding = new System.Windows.Forms.Padding(3);
            this.gamePage.Size = new System.Drawing.Size(820, 354);
            this.gamePage.TabIndex = 2;
            this.gamePage.Text = "Games";
            this.gamePage.UseVisualStyleBackColor = true;
            // 
            // mInetLinkLabel
            // 
            this.mInetLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mInetLinkLabel.AutoSize = true;
            this.mInetLinkLabel.Location = new System.Drawing.Point(675, 9);
            this.mInetLinkLabel.Name = "mInetLinkLabel";
            this.mInetLinkLabel.Size = new System.Drawing.Size(90, 13);
            this.mInetLinkLabel.TabIndex = 14;
            this.mInetLinkLabel.TabStop = true;
            this.mInetLinkLabel.Text = "Visit Amazon.com";
            this.mInetLinkLabel.Click += new System.EventHandler(this.mInetLinkLabel_Click);
            // 
            // updateBlankDataToolStripMenuItem
            // 
            this.updateBlankDataToolStripMenuItem.Name = "updateBlankDataToolStripMenuItem";
            this.updateBlankDataToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
            this.updateBlankDataToolStripMenuItem.Size = new System.Drawing.Size(243, 22);
            this.updateBlankDataToolStripMenuItem.Text = "&Update Blank Data";
            this.updateBlankDataToolStripMenuItem.Click += new System.EventHandler(this.onAmazonFillBlanks);
            // 
            // mBookGrid
            // 
            this.mBookGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBookGrid.localEdit = false;
            this.mBookGrid.Location = new System.Drawing.Point(3, 3);
            this.mBookGrid.Name = "mBookGrid";
            this.mBookGrid.Size = new System.Drawing.Size(814, 348);
            this.mBookGrid.TabIndex = 0;
            // 
            // mDVDGrid
            // 
            this.mDVDGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mDVDGrid.localEdit = false;
            this.mDVDGrid.Location = new System.Drawing.Point(3, 3);
            this.mDVDGrid.Name = "mDVDGrid";
            this.mDVDGrid.Size = new System.Drawing.Size(814, 348);
            this.mDVDGrid.TabIndex = 0;
            // 
            // mGameGrid
            // 
            this.mGameGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mGameGrid.localEdit = false;
            this.mGameGrid.Location = new System.Drawing.Point(3, 3);
            this.mGameGrid.Name = "mGameGrid";
            this.mGameGrid.Size = new System.Drawing.Size(814, 348);
            this.mGameGrid.TabIndex = 1;
            // 
            // TopLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 451);
            this.Controls.Add(this.mInetLinkLabel);
            this.Controls.Add(this.mTabControl);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "TopLevel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TestApp";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnExit);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.books.ResumeLayout(false);
            this.dvd.ResumeLayout(false);
            this.gamePage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

			}
		#endregion
		}
	}
