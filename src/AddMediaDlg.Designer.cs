namespace MediaDB {
    partial class AddMediaDlg {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.mScratchRadio = new System.Windows.Forms.RadioButton();
            this.mSearchRadio = new System.Windows.Forms.RadioButton();
            this.mSearchBox = new System.Windows.Forms.TextBox();
            this.mOkBtn = new System.Windows.Forms.Button();
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mScratchRadio
            // 
            this.mScratchRadio.AutoSize = true;
            this.mScratchRadio.Checked = true;
            this.mScratchRadio.Location = new System.Drawing.Point(12, 12);
            this.mScratchRadio.Name = "mScratchRadio";
            this.mScratchRadio.Size = new System.Drawing.Size(170, 17);
            this.mScratchRadio.TabIndex = 0;
            this.mScratchRadio.TabStop = true;
            this.mScratchRadio.Text = "Create a new item from scratch";
            this.mScratchRadio.UseVisualStyleBackColor = true;
            // 
            // mSearchRadio
            // 
            this.mSearchRadio.AutoSize = true;
            this.mSearchRadio.Location = new System.Drawing.Point(12, 38);
            this.mSearchRadio.Name = "mSearchRadio";
            this.mSearchRadio.Size = new System.Drawing.Size(230, 17);
            this.mSearchRadio.TabIndex = 1;
            this.mSearchRadio.Text = "Search the internet for this ISBN, ID or title:";
            this.mSearchRadio.UseVisualStyleBackColor = true;
            // 
            // mSearchBox
            // 
            this.mSearchBox.Location = new System.Drawing.Point(30, 61);
            this.mSearchBox.Name = "mSearchBox";
            this.mSearchBox.Size = new System.Drawing.Size(252, 20);
            this.mSearchBox.TabIndex = 2;
            this.mSearchBox.TextChanged += new System.EventHandler(this.onSearchTextChanged);
            // 
            // mOkBtn
            // 
            this.mOkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkBtn.Location = new System.Drawing.Point(126, 96);
            this.mOkBtn.Name = "mOkBtn";
            this.mOkBtn.Size = new System.Drawing.Size(75, 23);
            this.mOkBtn.TabIndex = 3;
            this.mOkBtn.Text = "OK";
            this.mOkBtn.UseVisualStyleBackColor = true;
            // 
            // mCancelBtn
            // 
            this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelBtn.Location = new System.Drawing.Point(207, 96);
            this.mCancelBtn.Name = "mCancelBtn";
            this.mCancelBtn.Size = new System.Drawing.Size(75, 23);
            this.mCancelBtn.TabIndex = 4;
            this.mCancelBtn.Text = "Cancel";
            this.mCancelBtn.UseVisualStyleBackColor = true;
            // 
            // AddMediaDlg
            // 
            this.AcceptButton = this.mOkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelBtn;
            this.ClientSize = new System.Drawing.Size(294, 131);
            this.Controls.Add(this.mScratchRadio);
            this.Controls.Add(this.mSearchRadio);
            this.Controls.Add(this.mSearchBox);
            this.Controls.Add(this.mOkBtn);
            this.Controls.Add(this.mCancelBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMediaDlg";
            this.Text = "New Item";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton mScratchRadio;
        private System.Windows.Forms.RadioButton mSearchRadio;
        private System.Windows.Forms.TextBox mSearchBox;
        private System.Windows.Forms.Button mOkBtn;
        private System.Windows.Forms.Button mCancelBtn;
    }
}
