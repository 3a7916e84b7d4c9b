using System.Drawing;
using System.Windows.Forms;

namespace MediaDB {
	partial class GameDialog {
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
			this.mIdBox = new TextBox();
			this.mTitleBox = new TextBox();
			this.mPublisherBox = new TextBox();
			this.mDatePicker = new DateTimePicker();
			this.mDesignerBox = new TextBox();
			this.mThemeBox = new TextBox();
			this.mTypeBox = new TextBox();
			this.mBaseGameCombo = new ComboBox();
			this.mCommentBox = new TextBox();
			this.mMinAllowedNum = new NumericUpDown();
			this.mMaxAllowedNum = new NumericUpDown();
			this.mMinIdealNum = new NumericUpDown();
			this.mMaxIdealNum = new NumericUpDown();
			this.mPlayTimeNum = new NumericUpDown();
			this.mValueNum = new NumericUpDown();
			this.mRankBox = new TextBox();
			this.mRatingNum = new NumericUpDown();
			this.mDescriptionBox = new TextBox();
			this.mPicture = new PictureBox();
			this.mImageBtn = new Button();
			this.mCategoryGrid = new UpDownGrid();
			this.mAddCategoryBtn = new Button();
			this.mRemoveCategoryBtn = new Button();
			this.mMechanicGrid = new UpDownGrid();
			this.mAddMechanicBtn = new Button();
			this.mRemoveMechanicBtn = new Button();
			this.mOkBtn = new Button();
			this.mCancelBtn = new Button();
			((System.ComponentModel.ISupportInitialize)(this.mMinAllowedNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mMaxAllowedNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mMinIdealNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mMaxIdealNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPlayTimeNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mValueNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mRatingNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicture)).BeginInit();
			this.SuspendLayout();
			this.addLabel("ID", 12, 15);
			this.addLabel("Title", 12, 41);
			this.addLabel("Publisher", 12, 67);
			this.addLabel("Published", 12, 93);
			this.addLabel("Designer", 12, 119);
			this.addLabel("Theme", 12, 145);
			this.addLabel("Type", 12, 171);
			this.addLabel("Base game", 12, 197);
			this.addLabel("Comment", 12, 224);
			this.addLabel("Players allowed", 330, 14);
			this.addLabel("to", 481, 14);
			this.addLabel("Players ideal", 330, 40);
			this.addLabel("to", 481, 40);
			this.addLabel("Play time (min)", 330, 66);
			this.addLabel("Value", 330, 92);
			this.addLabel("Rank", 330, 119);
			this.addLabel("Rating", 330, 144);
			this.addLabel("Description", 330, 171);
			this.addLabel("Categories", 12, 295);
			this.addLabel("Mechanics", 330, 295);
			// 
			// mIdBox
			// 
			this.mIdBox.Location = new Point(90, 12);
			this.mIdBox.Size = new Size(150, 20);
			// 
			// mTitleBox
			// 
			this.mTitleBox.Location = new Point(90, 38);
			this.mTitleBox.Size = new Size(220, 20);
			// 
			// mPublisherBox
			// 
			this.mPublisherBox.Location = new Point(90, 64);
			this.mPublisherBox.Size = new Size(220, 20);
			// 
			// mDatePicker
			// 
			this.mDatePicker.Format = DateTimePickerFormat.Short;
			this.mDatePicker.Location = new Point(90, 90);
			this.mDatePicker.Size = new Size(110, 20);
			// 
			// mDesignerBox
			// 
			this.mDesignerBox.Location = new Point(90, 116);
			this.mDesignerBox.Size = new Size(220, 20);
			// 
			// mThemeBox
			// 
			this.mThemeBox.Location = new Point(90, 142);
			this.mThemeBox.Size = new Size(220, 20);
			// 
			// mTypeBox
			// 
			this.mTypeBox.Location = new Point(90, 168);
			this.mTypeBox.Size = new Size(220, 20);
			// 
			// mBaseGameCombo
			// 
			this.mBaseGameCombo.Location = new Point(90, 194);
			this.mBaseGameCombo.Size = new Size(220, 21);
			// 
			// mCommentBox
			// 
			this.mCommentBox.AcceptsReturn = true;
			this.mCommentBox.Location = new Point(90, 221);
			this.mCommentBox.Multiline = true;
			this.mCommentBox.ScrollBars = ScrollBars.Vertical;
			this.mCommentBox.Size = new Size(220, 60);
			// 
			// mMinAllowedNum
			// 
			this.mMinAllowedNum.Location = new Point(430, 12);
			this.mMinAllowedNum.Maximum = 999;
			this.mMinAllowedNum.Size = new Size(45, 20);
			// 
			// mMaxAllowedNum
			// 
			this.mMaxAllowedNum.Location = new Point(500, 12);
			this.mMaxAllowedNum.Maximum = 999;
			this.mMaxAllowedNum.Size = new Size(45, 20);
			// 
			// mMinIdealNum
			// 
			this.mMinIdealNum.Location = new Point(430, 38);
			this.mMinIdealNum.Maximum = 999;
			this.mMinIdealNum.Size = new Size(45, 20);
			// 
			// mMaxIdealNum
			// 
			this.mMaxIdealNum.Location = new Point(500, 38);
			this.mMaxIdealNum.Maximum = 999;
			this.mMaxIdealNum.Size = new Size(45, 20);
			// 
			// mPlayTimeNum
			// 
			this.mPlayTimeNum.Location = new Point(430, 64);
			this.mPlayTimeNum.Maximum = 99999;
			this.mPlayTimeNum.Size = new Size(60, 20);
			// 
			// mValueNum
			// 
			this.mValueNum.DecimalPlaces = 2;
			this.mValueNum.Location = new Point(430, 90);
			this.mValueNum.Maximum = 999999;
			this.mValueNum.Size = new Size(80, 20);
			// 
			// mRankBox
			// 
			this.mRankBox.Location = new Point(430, 116);
			this.mRankBox.Size = new Size(80, 20);
			// 
			// mRatingNum
			// 
			this.mRatingNum.DecimalPlaces = 2;
			this.mRatingNum.Location = new Point(430, 142);
			this.mRatingNum.Maximum = 10;
			this.mRatingNum.Size = new Size(60, 20);
			// 
			// mDescriptionBox
			// 
			this.mDescriptionBox.AcceptsReturn = true;
			this.mDescriptionBox.Location = new Point(430, 168);
			this.mDescriptionBox.Multiline = true;
			this.mDescriptionBox.ScrollBars = ScrollBars.Vertical;
			this.mDescriptionBox.Size = new Size(278, 113);
			// 
			// mPicture
			// 
			this.mPicture.BorderStyle = BorderStyle.FixedSingle;
			this.mPicture.Location = new Point(580, 12);
			this.mPicture.Size = new Size(128, 120);
			this.mPicture.SizeMode = PictureBoxSizeMode.Zoom;
			// 
			// mImageBtn
			// 
			this.mImageBtn.Location = new Point(580, 138);
			this.mImageBtn.Size = new Size(90, 23);
			this.mImageBtn.Text = "Picture...";
			this.mImageBtn.Click += new System.EventHandler(this.onImage);
			// 
			// mCategoryGrid
			// 
			this.mCategoryGrid.Location = new Point(12, 311);
			// 
			// mAddCategoryBtn
			// 
			this.mAddCategoryBtn.Location = new Point(15, 500);
			this.mAddCategoryBtn.Size = new Size(75, 23);
			this.mAddCategoryBtn.Text = "Add...";
			this.mAddCategoryBtn.Click += new System.EventHandler(this.onAddCategory);
			// 
			// mRemoveCategoryBtn
			// 
			this.mRemoveCategoryBtn.Location = new Point(157, 500);
			this.mRemoveCategoryBtn.Size = new Size(75, 23);
			this.mRemoveCategoryBtn.Text = "Remove";
			this.mRemoveCategoryBtn.Click += new System.EventHandler(this.onRemoveCategory);
			// 
			// mMechanicGrid
			// 
			this.mMechanicGrid.Location = new Point(330, 311);
			// 
			// mAddMechanicBtn
			// 
			this.mAddMechanicBtn.Location = new Point(333, 500);
			this.mAddMechanicBtn.Size = new Size(75, 23);
			this.mAddMechanicBtn.Text = "Add...";
			this.mAddMechanicBtn.Click += new System.EventHandler(this.onAddMechanic);
			// 
			// mRemoveMechanicBtn
			// 
			this.mRemoveMechanicBtn.Location = new Point(475, 500);
			this.mRemoveMechanicBtn.Size = new Size(75, 23);
			this.mRemoveMechanicBtn.Text = "Remove";
			this.mRemoveMechanicBtn.Click += new System.EventHandler(this.onRemoveMechanic);
			// 
			// mOkBtn
			// 
			this.mOkBtn.Location = new Point(552, 540);
			this.mOkBtn.Size = new Size(75, 23);
			this.mOkBtn.Text = "OK";
			this.mOkBtn.Click += new System.EventHandler(this.onOk);
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.DialogResult = DialogResult.Cancel;
			this.mCancelBtn.Location = new Point(633, 540);
			this.mCancelBtn.Size = new Size(75, 23);
			this.mCancelBtn.Text = "Cancel";
			// 
			// GameDialog
			// 
			this.AcceptButton = this.mOkBtn;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.mCancelBtn;
			this.ClientSize = new Size(720, 575);
			this.Controls.AddRange(new Control[] {
				this.mIdBox, this.mTitleBox, this.mPublisherBox, this.mDatePicker,
				this.mDesignerBox, this.mThemeBox, this.mTypeBox, this.mBaseGameCombo,
				this.mCommentBox, this.mMinAllowedNum, this.mMaxAllowedNum, this.mMinIdealNum,
				this.mMaxIdealNum, this.mPlayTimeNum, this.mValueNum, this.mRankBox,
				this.mRatingNum, this.mDescriptionBox, this.mPicture, this.mImageBtn,
				this.mCategoryGrid, this.mAddCategoryBtn, this.mRemoveCategoryBtn,
				this.mMechanicGrid, this.mAddMechanicBtn, this.mRemoveMechanicBtn, this.mOkBtn,
				this.mCancelBtn});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GameDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Game";
			((System.ComponentModel.ISupportInitialize)(this.mMinAllowedNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMaxAllowedNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMinIdealNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mMaxIdealNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPlayTimeNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mValueNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mRatingNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The captions are never changed by code, so they get no fields of their own.
		/// </summary>
		private void addLabel(string text, int x, int y) {
			Label label = new Label();
			label.AutoSize = true;
			label.Location = new Point(x, y);
			label.Text = text;
			this.Controls.Add(label);
		}

		#endregion

		private TextBox mIdBox;
		private TextBox mTitleBox;
		private TextBox mPublisherBox;
		private DateTimePicker mDatePicker;
		private TextBox mDesignerBox;
		private TextBox mThemeBox;
		private TextBox mTypeBox;
		private ComboBox mBaseGameCombo;
		private TextBox mCommentBox;
		private NumericUpDown mMinAllowedNum;
		private NumericUpDown mMaxAllowedNum;
		private NumericUpDown mMinIdealNum;
		private NumericUpDown mMaxIdealNum;
		private NumericUpDown mPlayTimeNum;
		private NumericUpDown mValueNum;
		private TextBox mRankBox;
		private NumericUpDown mRatingNum;
		private TextBox mDescriptionBox;
		private PictureBox mPicture;
		private Button mImageBtn;
		private UpDownGrid mCategoryGrid;
		private Button mAddCategoryBtn;
		private Button mRemoveCategoryBtn;
		private UpDownGrid mMechanicGrid;
		private Button mAddMechanicBtn;
		private Button mRemoveMechanicBtn;
		private Button mOkBtn;
		private Button mCancelBtn;
	}
}
