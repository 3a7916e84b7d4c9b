/*
 * Shows the about window, whose version label is filled from the program's resources, and closes
 * it on OK.
 */
using System;
using System.Windows.Forms;

namespace MediaDB {
    /// <summary>
    /// Names the program and its version.
    /// </summary>
    public partial class AboutBox : Form {
        public AboutBox() {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the label.
            mVersionLabel.Text = "Version " + MediaDB.Properties.Resources.Version;
        }

        private void onOkBtn(object sender, EventArgs e) {
            this.Close();
        }
    }
}
