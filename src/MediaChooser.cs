/*
 * A results dialog: the constructor labels More with the count of pages not yet fetched, and
 * onMore is empty here, so a subclass must override it to fetch the next page. OK sets
 * DialogResult to OK and closes, Cancel closes through its own DialogResult, and the caller then
 * reads getSelection.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace MediaDB
{
    /// <summary>
    /// Shows one page of search results at a time; More fetches the next page into the same list.
    /// Subclasses create mediaGrid, bind it to their list and fetch the pages.
    /// </summary>
    public class MediaChooser : Form
    {
        protected MediaGrid mediaGrid;
        protected string myTitle;
        protected int myCurPage = 1;
        protected Button nextBtn;
        private Button okBtn;
        private Button cancelBtn;

        public MediaChooser(int pagesAvail, string title, bool localEdit)
        {
            myTitle = title;
            this.InitializeComponent();
            // With 3 pages available and myCurPage at 1, the button reads "More (2)"; with 1 page
            // or fewer it is disabled.
            if (pagesAvail - myCurPage <= 0) // no more
                nextBtn.Enabled = false;
            else
                nextBtn.Text = "More (" + (pagesAvail - myCurPage) + ")";
        }

        protected virtual void onMore(Object sender, EventArgs e)
        {
        }

        protected void onAdd(Object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        public void selectFirstRow()
        {
            mediaGrid.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if (mediaGrid.grid.Rows.Count > 0)
                mediaGrid.grid.Rows[0].Selected = true;
        }

        /// <summary>
        /// The items of every row that has a selected cell, each once.
        /// </summary>
        public IList getSelection()
        {
            ArrayList selection = new ArrayList();
            // Several selected cells in one row map to the same item, so Contains keeps each item
            // once; cell.RowIndex indexes bindingSource directly.
            foreach (DataGridViewCell cell in mediaGrid.grid.SelectedCells)
            {
                object item = mediaGrid.bindingSource[cell.RowIndex];
                if (!selection.Contains(item))
                    selection.Add(item);
            }
            return selection;
        }

        private void InitializeComponent()
        {
            this.nextBtn = new System.Windows.Forms.Button();
            this.okBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nextBtn
            // 
            this.nextBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.nextBtn.Location = new System.Drawing.Point(12, 478);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(90, 23);
            this.nextBtn.Text = "More";
            this.nextBtn.Click += new System.EventHandler(this.onMore);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.okBtn.Location = new System.Drawing.Point(527, 478);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.Text = "OK";
            this.okBtn.Click += new System.EventHandler(this.onAdd);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.cancelBtn.DialogResult = DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(608, 478);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.Text = "Cancel";
            // 
            // MediaChooser
            // 
            this.AcceptButton = this.okBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(695, 510);
            this.Controls.Add(this.nextBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
