namespace MediaDB {
	partial class UserSelectionDialog {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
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
		private void InitializeComponent()
		{
			this.mList = new System.Windows.Forms.ListBox();
			this.mOkBtn = new System.Windows.Forms.Button();
			this.mCancelBtn = new System.Windows.Forms.Button();
			this.mLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mList
			// 
			this.mList.FormattingEnabled = true;
			this.mList.Location = new System.Drawing.Point(12, 22);
			this.mList.Name = "mList";
			this.mList.Size = new System.Drawing.Size(260, 199);
			this.mList.TabIndex = 0;
			// 
			// mOkBtn
			// 
			this.mOkBtn.Location = new System.Drawing.Point(45, 229);
			this.mOkBtn.Name = "mOkBtn";
			this.mOkBtn.Size = new System.Drawing.Size(75, 23);
			this.mOkBtn.TabIndex = 1;
			this.mOkBtn.Text = "Ok";
			this.mOkBtn.UseVisualStyleBackColor = true;
			this.mOkBtn.Click += new System.EventHandler(this.mOkBtn_Click);
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.Location = new System.Drawing.Point(160, 229);
			this.mCancelBtn.Name = "mCancelBtn";
			this.mCancelBtn.Size = new System.Drawing.Size(75, 23);
			this.mCancelBtn.TabIndex = 2;
			this.mCancelBtn.Text = "Cancel";
			this.mCancelBtn.UseVisualStyleBackColor = true;
			this.mCancelBtn.Click += new System.EventHandler(this.mCancelBtn_Click);
			// 
			// mLabel
			// 
			this.mLabel.AutoSize = true;
			this.mLabel.Location = new System.Drawing.Point(9, 6);
			this.mLabel.Name = "mLabel";
			this.mLabel.Size = new System.Drawing.Size(75, 13);
			this.mLabel.TabIndex = 3;
			this.mLabel.Text = "Select an Item";
			// 
			// UserSelectionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Controls.Add(this.mLabel);
			this.Controls.Add(this.mCancelBtn);
			this.Controls.Add(this.mOkBtn);
			this.Controls.Add(this.mList);
			this.Name = "UserSelectionDialog";
			this.Text = "UserSelectionDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListBox mList;
		private System.Windows.Forms.Button mOkBtn;
		private System.Windows.Forms.Button mCancelBtn;
		private System.Windows.Forms.Label mLabel;
	}
}
