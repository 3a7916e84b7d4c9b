/*
 * Shows DVD search results in a grid bound to the given list, and on request fetches the next
 * result page into that same list so the grid reflects it. Double-clicking a row runs the
 * inherited add handler.
 */
using System;
using System.Windows.Forms;

namespace MediaDB
{
    public class DVDChooser : MediaChooser
    {
        private MediaList<DVD> myDVDs;
        private System.ComponentModel.IContainer components;
        public DVDChooser(MediaList<DVD> dvds, int pagesAvail, string title, bool localEdit)
            : base (pagesAvail, title, localEdit)
        {
            myDVDs = dvds;
            // This must run before the binding below, because it is what creates mediaGrid.
            this.InitializeComponent();
            this.mediaGrid.bindingSource.DataSource = myDVDs;
            this.mediaGrid.localEdit = localEdit;
        }
        protected override void onMore(Object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The page number is advanced before the call. Example: with 5 pages available and
            // page 2 just fetched, the button reads "More (3)".
            int pagesAvail = AmazonIF.findDVDs(myTitle, ++myCurPage, myDVDs);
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
            this.mediaGrid = new MediaDB.DVDGrid();
            this.SuspendLayout();
            // 
            // dvdGrid
            // 
            this.mediaGrid.Location = new System.Drawing.Point(0, 0);
            this.mediaGrid.Name = "dvdGrid";
            this.mediaGrid.Size = new System.Drawing.Size(695, 470);
            this.mediaGrid.TabIndex = 0;
            this.mediaGrid.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right));

            this.mediaGrid.DoubleClick += new System.EventHandler(this.onAdd);
            // 
            // dvdChooser
            // 
            this.Controls.Add(this.mediaGrid);
            this.Name = "DVDChooser";
            this.Text = "DVDChooser";
            this.ResumeLayout(false);

        }
    }
}
