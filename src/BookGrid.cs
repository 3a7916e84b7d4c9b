using System;
using System.Windows.Forms;

namespace MediaDB
{
    public partial class BookGrid : MediaGrid
    {
        /// <summary>
        /// Default constructor for a book grid
        /// </summary>
        public BookGrid()
        {
            InitializeComponent();

            // Set all attributes from the program's settings file
            restoreColumns(MediaDB.Properties.Settings.Default.BookGridSettings);
        }

        /// <summary>
        /// Saves the settings for the grid: rows widths and display indexes
        /// </summary>
        public void saveSettings()
        {
            MediaDB.Properties.Settings.Default.BookGridSettings = columnSettings();
            MediaDB.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// What to do when editing a media
        /// </summary>
        public override void onEdit()
        {
            if (this.bindingSource.Current == null) { return; }

            // Edit a copy so that a cancelled dialog leaves the bound book unchanged; on OK the
            // copy replaces it.
            Book original = new Book((Book)this.bindingSource.Current);

            BookDialog dlg = new BookDialog(original);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Book edited = (Book)this.bindingSource.Current;
                Int32 index = this.bindingSource.IndexOf(this.bindingSource.Current);
                this.bindingSource.RemoveCurrent();
                this.bindingSource.Insert(index, original);
                if (localEdit)
                {
                    Media.changedMedia(original);
                    // A changed ISBN leaves the stored row under the old one, so it is deleted.
                    if (edited.isbnNum != original.isbnNum)
                        Media.deletedMedia(edited);
                    Book.ourBooks.Remove(edited);
                    Book.ourBooks.Add(original);
                    TopLevel.ourTopLevel.Changed = true;
                }
            }
            dlg.Dispose();
        }
    }
}
