using System;
using System.Windows.Forms;

namespace MediaDB {
    /// <summary>
    /// Asks whether a new item starts empty or from an internet search for the text typed.
    /// </summary>
    public partial class AddMediaDlg : Form {
        public bool FromScratch {
            get { return mScratchRadio.Checked; }
        }

        public string SearchString {
            get { return mSearchBox.Text; }
        }

        public AddMediaDlg() {
            InitializeComponent();
        }

        /// <summary>
        /// Typing a search text picks the search.
        /// </summary>
        private void onSearchTextChanged(object sender, EventArgs e) {
            mSearchRadio.Checked = true;
        }
    }
}
