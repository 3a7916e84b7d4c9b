using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;

namespace MediaDB
{
    public partial class GameGrid : MediaGrid
    {
        /// <summary>
        /// Default constructor for a game grid
        /// </summary>
        public GameGrid() {
			InitializeComponent() ;

            // Set all attributes from the program's settings file
            if (MediaDB.Properties.Settings.Default.GameGridSettings != null &&
                MediaDB.Properties.Settings.Default.GameGridSettings.Count == myGrid.Columns.Count)
            {
                // Saved layout applies only when its count matches the current column count.
                for (Int32 col = 0; col < myGrid.Columns.Count; col++)
                {
                    // Entry n belongs to column n, as "displayIndex,width" (e.g. "2,35"); a
                    // malformed entry makes Int32.Parse throw.
                    String param = MediaDB.Properties.Settings.Default.GameGridSettings[col];
                    String[] settings = param.Split(',');
                    myGrid.Columns[col].DisplayIndex = Int32.Parse(settings[0]);
                    myGrid.Columns[col].Width = Int32.Parse(settings[1]);
                }
            }                        
		}

        /// <summary>
        /// Saves the settings for the grid: rows widths and display indexes
        /// </summary>
        public void saveSettings()
        {
            // Save width and display index of all columns
            System.Collections.Specialized.StringCollection sc = new System.Collections.Specialized.StringCollection();
            foreach (DataGridViewColumn col in myGrid.Columns)
            {
                sc.Add(String.Format("{0},{1}", col.DisplayIndex, col.Width));
            }

            // Save settings
            MediaDB.Properties.Settings.Default.GameGridSettings = sc;
            MediaDB.Properties.Settings.Default.Save();            
        }

        /// <summary>
        /// What to do when editing a media
        /// </summary>
        public override void onEdit()
        {
            if (this.bindingSource.Current == null) { return; }

            // Edit a copy so that a cancelled dialog leaves the bound game unchanged; on OK the
            // copy replaces it.
            Game original = new Game((Game)this.bindingSource.Current);

            GameDialog dlg = new GameDialog(original);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Read the index before RemoveCurrent, because Current moves once the item is
                // removed.
                Game edited = (Game)this.bindingSource.Current;
                Int32 index = this.bindingSource.IndexOf(this.bindingSource.Current);
                this.bindingSource.RemoveCurrent();
                this.bindingSource.Insert(index, original);
				if (localEdit) {
					Media.changedMedia(original) ;
					// A changed ID leaves the stored row under the old one, so it is deleted.
					if (edited.isbnNum != original.isbnNum)
						Media.deletedMedia(edited) ;
					// Drop the stored game that was edited before adding the edited copy, so
					// the list keeps one entry per ISBN.
					Game.ourGames.Remove(edited) ;
					Game.ourGames.Add(original) ;
					TopLevel.ourTopLevel.Changed = true ;
				}
            }
            dlg.Dispose();
        }
    }
}
