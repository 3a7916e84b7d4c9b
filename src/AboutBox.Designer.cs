namespace MediaDB {
    partial class AboutBox {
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
            this.mNameLabel = new System.Windows.Forms.Label();
            this.mVersionLabel = new System.Windows.Forms.Label();
            this.mDescriptionLabel = new System.Windows.Forms.Label();
            this.mOkBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // mNameLabel
            // 
            this.mNameLabel.AutoSize = true;
            this.mNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.mNameLabel.Location = new System.Drawing.Point(12, 12);
            this.mNameLabel.Name = "mNameLabel";
            this.mNameLabel.TabIndex = 0;
            this.mNameLabel.Text = "MediaDB";
            // 
            // mVersionLabel
            // 
            this.mVersionLabel.AutoSize = true;
            this.mVersionLabel.Location = new System.Drawing.Point(14, 40);
            this.mVersionLabel.Name = "mVersionLabel";
            this.mVersionLabel.TabIndex = 1;
            // 
            // mDescriptionLabel
            // 
            this.mDescriptionLabel.Location = new System.Drawing.Point(14, 62);
            this.mDescriptionLabel.Name = "mDescriptionLabel";
            this.mDescriptionLabel.Size = new System.Drawing.Size(260, 30);
            this.mDescriptionLabel.TabIndex = 2;
            this.mDescriptionLabel.Text = "Keeps a collection of books, DVDs and board games.";
            // 
            // mOkBtn
            // 
            this.mOkBtn.Location = new System.Drawing.Point(199, 98);
            this.mOkBtn.Name = "mOkBtn";
            this.mOkBtn.Size = new System.Drawing.Size(75, 23);
            this.mOkBtn.TabIndex = 3;
            this.mOkBtn.Text = "OK";
            this.mOkBtn.UseVisualStyleBackColor = true;
            this.mOkBtn.Click += new System.EventHandler(this.onOkBtn);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.mOkBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(286, 133);
            this.Controls.Add(this.mNameLabel);
            this.Controls.Add(this.mVersionLabel);
            this.Controls.Add(this.mDescriptionLabel);
            this.Controls.Add(this.mOkBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About MediaDB";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label mNameLabel;
        private System.Windows.Forms.Label mVersionLabel;
        private System.Windows.Forms.Label mDescriptionLabel;
        private System.Windows.Forms.Button mOkBtn;
    }
}
