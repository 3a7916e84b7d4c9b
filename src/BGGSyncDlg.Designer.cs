using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
	
namespace MediaDB {
	partial class BGGSyncDlg {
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
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.mUsernameText = new System.Windows.Forms.TextBox();
			this.mPasswordText = new System.Windows.Forms.TextBox();
			this.mGoBtn = new System.Windows.Forms.Button();
			this.mRankingsRadio = new System.Windows.Forms.RadioButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.mDownloadCollectionRadio = new System.Windows.Forms.RadioButton();
			this.mUploadRadio = new System.Windows.Forms.RadioButton();
			this.mProgressBar = new System.Windows.Forms.ProgressBar();
			this.mStatusText = new System.Windows.Forms.Label();
			this.mCancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(40, 119);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(71, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Username";
			this.toolTip1.SetToolTip(this.label1, "Username is required to download or upload your collection");
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(40, 149);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Password";
			this.toolTip1.SetToolTip(this.label2, "Password is required to upload your collection");
			// 
			// mUsernameText
			// 
			this.mUsernameText.Location = new System.Drawing.Point(135, 118);
			this.mUsernameText.Name = "mUsernameText";
			this.mUsernameText.Size = new System.Drawing.Size(100, 20);
			this.mUsernameText.TabIndex = 3;
			// 
			// mPasswordText
			// 
			this.mPasswordText.Enabled = false;
			this.mPasswordText.Location = new System.Drawing.Point(135, 148);
			this.mPasswordText.Name = "mPasswordText";
			this.mPasswordText.PasswordChar = '*';
			this.mPasswordText.Size = new System.Drawing.Size(100, 20);
			this.mPasswordText.TabIndex = 4;
			// 
			// mGoBtn
			// 
			this.mGoBtn.Location = new System.Drawing.Point(20, 194);
			this.mGoBtn.Name = "mGoBtn";
			this.mGoBtn.Size = new System.Drawing.Size(75, 23);
			this.mGoBtn.TabIndex = 5;
			this.mGoBtn.Text = "Go";
			this.mGoBtn.UseVisualStyleBackColor = true;
			this.mGoBtn.Click += new System.EventHandler(this.onOkBtn);
			// 
			// mRankingsRadio
			// 
			this.mRankingsRadio.AutoSize = true;
			this.mRankingsRadio.Checked = true;
			this.mRankingsRadio.Location = new System.Drawing.Point(19, 35);
			this.mRankingsRadio.Name = "mRankingsRadio";
			this.mRankingsRadio.Size = new System.Drawing.Size(147, 17);
			this.mRankingsRadio.TabIndex = 7;
			this.mRankingsRadio.TabStop = true;
			this.mRankingsRadio.Text = "Download BGG Rankings";
			this.toolTip1.SetToolTip(this.mRankingsRadio, "Clears all game rankings and loads rankings from BoardGameGeek. (Enter username i" +
					"f you have a BGG collection for faster download)");
			this.mRankingsRadio.UseVisualStyleBackColor = true;
			this.mRankingsRadio.CheckedChanged += new System.EventHandler(this.mRankingsRadio_CheckedChanged);
			// 
			// mDownloadCollectionRadio
			// 
			this.mDownloadCollectionRadio.AutoSize = true;
			this.mDownloadCollectionRadio.Location = new System.Drawing.Point(19, 58);
			this.mDownloadCollectionRadio.Name = "mDownloadCollectionRadio";
			this.mDownloadCollectionRadio.Size = new System.Drawing.Size(208, 17);
			this.mDownloadCollectionRadio.TabIndex = 9;
			this.mDownloadCollectionRadio.TabStop = true;
			this.mDownloadCollectionRadio.Text = "Download BGG Collection and Ratings";
			this.toolTip1.SetToolTip(this.mDownloadCollectionRadio, "Adds games from your BGG Collection that are missing from this program and sets " +
					"game ratings to their setting on BGG");
			this.mDownloadCollectionRadio.UseVisualStyleBackColor = true;
			this.mDownloadCollectionRadio.CheckedChanged += new System.EventHandler(this.mDownloadCollectionRadio_CheckedChanged);
			// 
			// mUploadRadio
			// 
			this.mUploadRadio.AutoSize = true;
			this.mUploadRadio.Location = new System.Drawing.Point(19, 81);
			this.mUploadRadio.Name = "mUploadRadio";
			this.mUploadRadio.Size = new System.Drawing.Size(206, 17);
			this.mUploadRadio.TabIndex = 10;
			this.mUploadRadio.TabStop = true;
			this.mUploadRadio.Text = "Upload Collection and Ratings to BGG";
			this.toolTip1.SetToolTip(this.mUploadRadio, "Adds missing games to your BGG Collection and sets the BGG rating.");
			this.mUploadRadio.UseVisualStyleBackColor = true;
			this.mUploadRadio.CheckedChanged += new System.EventHandler(this.mUploadRadio_CheckedChanged);
			// 
			// mProgressBar
			// 
			this.mProgressBar.Location = new System.Drawing.Point(5, 250);
			this.mProgressBar.Name = "mProgressBar";
			this.mProgressBar.Size = new System.Drawing.Size(276, 23);
			this.mProgressBar.TabIndex = 11;
			// 
			// mStatusText
			// 
			this.mStatusText.AutoSize = true;
			this.mStatusText.Location = new System.Drawing.Point(5, 234);
			this.mStatusText.Name = "mStatusText";
			this.mStatusText.Size = new System.Drawing.Size(0, 13);
			this.mStatusText.TabIndex = 12;
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.Location = new System.Drawing.Point(169, 194);
			this.mCancelBtn.Name = "mCancelBtn";
			this.mCancelBtn.Size = new System.Drawing.Size(75, 23);
			this.mCancelBtn.TabIndex = 13;
			this.mCancelBtn.Text = "Cancel";
			this.mCancelBtn.UseVisualStyleBackColor = true;
			this.mCancelBtn.Click += new System.EventHandler(this.mCancelBtn_Click);
			// 
			// BGGSyncDlg
			// 
			this.AcceptButton = this.mGoBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(286, 277);
			this.Controls.Add(this.mCancelBtn);
			this.Controls.Add(this.mStatusText);
			this.Controls.Add(this.mProgressBar);
			this.Controls.Add(this.mUploadRadio);
			this.Controls.Add(this.mDownloadCollectionRadio);
			this.Controls.Add(this.mRankingsRadio);
			this.Controls.Add(this.mGoBtn);
			this.Controls.Add(this.mPasswordText);
			this.Controls.Add(this.mUsernameText);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BGGSyncDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Manage BoardGameGeek Collection";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox mUsernameText;
		private System.Windows.Forms.TextBox mPasswordText;
		private System.Windows.Forms.Button mGoBtn;
		private System.Windows.Forms.RadioButton mRankingsRadio;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.RadioButton mDownloadCollectionRadio;
		private System.Windows.Forms.RadioButton mUploadRadio;
		private System.Windows.Forms.ProgressBar mProgressBar;
		private System.Windows.Forms.Label mStatusText;
		private System.Windows.Forms.Button mCancelBtn;
	}
}
