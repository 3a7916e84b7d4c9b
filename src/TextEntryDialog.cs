/*
 * Prompt and UserEntry read and write the label and text box directly; OK and Cancel close through
 * their DialogResult, after which the caller reads UserEntry.
 */
using System;
using System.Windows.Forms;

namespace MediaDB {
    /// <summary>
    /// Asks for one line of text.
    /// </summary>
    public partial class TextEntryDialog : Form {
        public string Prompt {
            get { return mPromptLabel.Text; }
            set { mPromptLabel.Text = value; }
        }

        public string UserEntry {
            get { return mEntryBox.Text; }
            set { mEntryBox.Text = value; }
        }

        public TextEntryDialog() {
            InitializeComponent();
        }
    }
}
