using System;
using System.Windows.Forms;

namespace MediaDB
{
    public partial class DVDGrid : MediaGrid
    {
        /// <summary>
        /// Default constructor for a dvd grid
        /// </summary>
        public DVDGrid()
        {
            InitializeComponent();

            // Set all attributes from the program's settings file
            restoreColumns(MediaDB.Properties.Settings.Default.DVDGridSettings);
        }

        /// <summary>
        /// Saves the settings for the grid: rows widths and display indexes
        /// </summary>
        public void saveSettings()
        {
            MediaDB.Properties.Settings.Default.DVDGridSettings = columnSettings();
            MediaDB.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// What to do when editing a media
        /// </summary>
        public override void onEdit()
        {
            if (this.bindingSource.Current == null) { return; }

            // Edit a copy so that a cancelled dialog leaves the bound dvd unchanged; on OK the
            // copy replaces it.
            DVD original = new DVD((DVD)this.bindingSource.Current);

            DVDDialog dlg = new DVDDialog(original);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DVD edited = (DVD)this.bindingSource.Current;
                Int32 index = this.bindingSource.IndexOf(this.bindingSource.Current);
                this.bindingSource.RemoveCurrent();
                this.bindingSource.Insert(index, original);
                if (localEdit)
                {
                    Media.changedMedia(original);
                    // A changed ISBN leaves the stored row under the old one, so it is deleted.
                    if (edited.isbnNum != original.isbnNum)
                        Media.deletedMedia(edited);
                    DVD.ourDVDs.Remove(edited);
                    DVD.ourDVDs.Add(original);
                    TopLevel.ourTopLevel.Changed = true;
                }
            }
            dlg.Dispose();
        }
    }
}
