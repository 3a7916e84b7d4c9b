/*
 * Modal picker that shows a caller-supplied BindingSource in a list box under a settable prompt
 * and returns the chosen item. The caller sets Prompt and Data, shows the dialog, and on OK reads
 * Selection; both buttons only set DialogResult and close.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace MediaDB {
    public partial class UserSelectionDialog : System.Windows.Forms.Form {
        public string Prompt {
            get { return mLabel.Text; }
            set { mLabel.Text = value; }
        }

        public BindingSource Data {
            get { return (BindingSource)this.mList.DataSource; }
            set { this.mList.DataSource = value; }
        }
        /// <summary>
        /// Indexes the bound source by the list box's selected index, so read it only when an item
        /// is selected, since with none selected the index is -1.
        /// </summary>
        public object Selection {
            get { return this.Data[this.mList.SelectedIndex]; }
        }

        public UserSelectionDialog() {
            InitializeComponent();
        }

        private void mOkBtn_Click(object sender, EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void mCancelBtn_Click(object sender, EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
