using System.Drawing;
using System.Windows.Forms;

namespace MediaDB {
	partial class DVDDialog {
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
			this.mIsbnBox = new TextBox();
			this.mTitleBox = new TextBox();
			this.mPublisherBox = new TextBox();
			this.mDatePicker = new DateTimePicker();
			this.mRatingBox = new TextBox();
			this.mRuntimeBox = new TextBox();
			this.mCategoryCombo = new ComboBox();
			this.mCommentBox = new TextBox();
			this.mPicture = new PictureBox();
			this.mImageBtn = new Button();
			this.mDirectorGrid = new UpDownGrid();
			this.mAddDirectorBtn = new Button();
			this.mRemoveDirectorBtn = new Button();
			this.mActorGrid = new UpDownGrid();
			this.mAddActorBtn = new Button();
			this.mRemoveActorBtn = new Button();
			this.mFeatureGrid = new UpDownGrid();
			this.mAddFeatureBtn = new Button();
			this.mRemoveFeatureBtn = new Button();
			this.mOkBtn = new Button();
			this.mCancelBtn = new Button();
			((System.ComponentModel.ISupportInitialize)(this.mPicture)).BeginInit();
			this.SuspendLayout();
			this.addLabel("ISBN", 12, 15);
			this.addLabel("Title", 12, 41);
			this.addLabel("Publisher", 12, 67);
			this.addLabel("Published", 12, 93);
			this.addLabel("Rating", 12, 119);
			this.addLabel("Runtime", 12, 145);
			this.addLabel("Category", 12, 172);
			this.addLabel("Comment", 12, 198);
			this.addLabel("Directors", 12, 270);
			this.addLabel("Actors", 245, 270);
			this.addLabel("Features", 478, 270);
			// 
			// mIsbnBox
			// 
			this.mIsbnBox.Location = new Point(90, 12);
			this.mIsbnBox.Size = new Size(150, 20);
			// 
			// mTitleBox
			// 
			this.mTitleBox.Location = new Point(90, 38);
			this.mTitleBox.Size = new Size(370, 20);
			// 
			// mPublisherBox
			// 
			this.mPublisherBox.Location = new Point(90, 64);
			this.mPublisherBox.Size = new Size(370, 20);
			// 
			// mDatePicker
			// 
			this.mDatePicker.Format = DateTimePickerFormat.Short;
			this.mDatePicker.Location = new Point(90, 90);
			this.mDatePicker.Size = new Size(110, 20);
			// 
			// mRatingBox
			// 
			this.mRatingBox.Location = new Point(90, 116);
			this.mRatingBox.Size = new Size(80, 20);
			// 
			// mRuntimeBox
			// 
			this.mRuntimeBox.Location = new Point(90, 142);
			this.mRuntimeBox.Size = new Size(80, 20);
			// 
			// mCategoryCombo
			// 
			this.mCategoryCombo.Location = new Point(90, 168);
			this.mCategoryCombo.Size = new Size(240, 21);
			this.mCategoryCombo.Sorted = true;
			// 
			// mCommentBox
			// 
			this.mCommentBox.AcceptsReturn = true;
			this.mCommentBox.Location = new Point(90, 195);
			this.mCommentBox.Multiline = true;
			this.mCommentBox.ScrollBars = ScrollBars.Vertical;
			this.mCommentBox.Size = new Size(370, 60);
			// 
			// mPicture
			// 
			this.mPicture.BorderStyle = BorderStyle.FixedSingle;
			this.mPicture.Location = new Point(478, 12);
			this.mPicture.Size = new Size(223, 214);
			this.mPicture.SizeMode = PictureBoxSizeMode.Zoom;
			// 
			// mImageBtn
			// 
			this.mImageBtn.Location = new Point(478, 232);
			this.mImageBtn.Size = new Size(90, 23);
			this.mImageBtn.Text = "Picture...";
			this.mImageBtn.Click += new System.EventHandler(this.onImage);
			// 
			// mDirectorGrid
			// 
			this.mDirectorGrid.Location = new Point(12, 286);
			// 
			// mAddDirectorBtn
			// 
			this.mAddDirectorBtn.Location = new Point(15, 475);
			this.mAddDirectorBtn.Size = new Size(75, 23);
			this.mAddDirectorBtn.Text = "Add";
			this.mAddDirectorBtn.Click += new System.EventHandler(this.onAddDirector);
			// 
			// mRemoveDirectorBtn
			// 
			this.mRemoveDirectorBtn.Location = new Point(157, 475);
			this.mRemoveDirectorBtn.Size = new Size(75, 23);
			this.mRemoveDirectorBtn.Text = "Remove";
			this.mRemoveDirectorBtn.Click += new System.EventHandler(this.onRemoveDirector);
			// 
			// mActorGrid
			// 
			this.mActorGrid.Location = new Point(245, 286);
			// 
			// mAddActorBtn
			// 
			this.mAddActorBtn.Location = new Point(248, 475);
			this.mAddActorBtn.Size = new Size(75, 23);
			this.mAddActorBtn.Text = "Add";
			this.mAddActorBtn.Click += new System.EventHandler(this.onAddActor);
			// 
			// mRemoveActorBtn
			// 
			this.mRemoveActorBtn.Location = new Point(390, 475);
			this.mRemoveActorBtn.Size = new Size(75, 23);
			this.mRemoveActorBtn.Text = "Remove";
			this.mRemoveActorBtn.Click += new System.EventHandler(this.onRemoveActor);
			// 
			// mFeatureGrid
			// 
			this.mFeatureGrid.Location = new Point(478, 286);
			// 
			// mAddFeatureBtn
			// 
			this.mAddFeatureBtn.Location = new Point(481, 475);
			this.mAddFeatureBtn.Size = new Size(75, 23);
			this.mAddFeatureBtn.Text = "Add";
			this.mAddFeatureBtn.Click += new System.EventHandler(this.onAddFeature);
			// 
			// mRemoveFeatureBtn
			// 
			this.mRemoveFeatureBtn.Location = new Point(623, 475);
			this.mRemoveFeatureBtn.Size = new Size(75, 23);
			this.mRemoveFeatureBtn.Text = "Remove";
			this.mRemoveFeatureBtn.Click += new System.EventHandler(this.onRemoveFeature);
			// 
			// mOkBtn
			// 
			this.mOkBtn.Location = new Point(545, 515);
			this.mOkBtn.Size = new Size(75, 23);
			this.mOkBtn.Text = "OK";
			this.mOkBtn.Click += new System.EventHandler(this.onOk);
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.DialogResult = DialogResult.Cancel;
			this.mCancelBtn.Location = new Point(626, 515);
			this.mCancelBtn.Size = new Size(75, 23);
			this.mCancelBtn.Text = "Cancel";
			// 
			// DVDDialog
			// 
			this.AcceptButton = this.mOkBtn;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.mCancelBtn;
			this.ClientSize = new Size(713, 550);
			this.Controls.AddRange(new Control[] {
				this.mIsbnBox, this.mTitleBox, this.mPublisherBox, this.mDatePicker, this.mRatingBox,
				this.mRuntimeBox, this.mCategoryCombo, this.mCommentBox, this.mPicture, this.mImageBtn,
				this.mDirectorGrid, this.mAddDirectorBtn, this.mRemoveDirectorBtn, this.mActorGrid,
				this.mAddActorBtn, this.mRemoveActorBtn, this.mFeatureGrid, this.mAddFeatureBtn,
				this.mRemoveFeatureBtn, this.mOkBtn, this.mCancelBtn});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DVDDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "DVD";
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

		private TextBox mIsbnBox;
		private TextBox mTitleBox;
		private TextBox mPublisherBox;
		private DateTimePicker mDatePicker;
		private TextBox mRatingBox;
		private TextBox mRuntimeBox;
		private ComboBox mCategoryCombo;
		private TextBox mCommentBox;
		private PictureBox mPicture;
		private Button mImageBtn;
		private UpDownGrid mDirectorGrid;
		private Button mAddDirectorBtn;
		private Button mRemoveDirectorBtn;
		private UpDownGrid mActorGrid;
		private Button mAddActorBtn;
		private Button mRemoveActorBtn;
		private UpDownGrid mFeatureGrid;
		private Button mAddFeatureBtn;
		private Button mRemoveFeatureBtn;
		private Button mOkBtn;
		private Button mCancelBtn;
	}
}
