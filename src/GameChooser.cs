/*
 * Shows game search results in a grid bound to the list passed in, and fetches further result
 * pages on request. Double-clicking the grid runs the base class's add handler, and the More
 * button tracks how many pages remain.
 */
using System;
using System.Windows.Forms;

namespace MediaDB
{
    public class GameChooser : MediaChooser
    {
        private MediaList<Game> myGames;
        private System.ComponentModel.IContainer components;
        public GameChooser(MediaList<Game> games, int pagesAvail, string title, bool localEdit)
            : base (pagesAvail, title, localEdit)
        {
            myGames = games;
            this.InitializeComponent();
            // This must come after InitializeComponent, which creates the grid.
            this.mediaGrid.bindingSource.DataSource = myGames;
            this.mediaGrid.localEdit = localEdit;
        }
        protected override void onMore(Object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The page counter goes up before the fetch. For example, with 5 pages and the page
            // now 2, the button shows "More (3)"; reaching page 5 disables it.
            int pagesAvail = BoardGameGeekIF.findGames(myTitle, ++myCurPage, myGames);
            if (pagesAvail - myCurPage == 0) // no more
                nextBtn.Enabled = false;
            else
                nextBtn.Text = "More (" + (pagesAvail - myCurPage) + ")";
            Cursor.Current = Cursors.Default;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mediaGrid = new MediaDB.GameGrid();
            this.SuspendLayout();
            // 
            // gameGrid
            // 
            this.mediaGrid.Location = new System.Drawing.Point(0, 0);
            this.mediaGrid.Name = "gameGrid";
            this.mediaGrid.Size = new System.Drawing.Size(695, 470);
            this.mediaGrid.TabIndex = 0;
            this.mediaGrid.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right));

            this.mediaGrid.DoubleClick += new System.EventHandler(this.onAdd);
            // 
            // GameChooser
            // 
            this.Controls.Add(this.mediaGrid);
            this.Name = "GameChooser";
            this.Text = "GameChooser";
            this.ResumeLayout(false);

        }
    }
}
