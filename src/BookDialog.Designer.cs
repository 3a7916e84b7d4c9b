using System.Drawing;
using System.Windows.Forms;

namespace MediaDB {
	partial class BookDialog {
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
			this.mEanBox = new TextBox();
			this.mTitleBox = new TextBox();
			this.mPublisherBox = new TextBox();
			this.mDatePicker = new DateTimePicker();
			this.mTypeCombo = new ComboBox();
			this.mPagesNum = new NumericUpDown();
			this.mCategoryCombo = new ComboBox();
			this.mCommentBox = new TextBox();
			this.mPicture = new PictureBox();
			this.mImageBtn = new Button();
			this.mAuthorGrid = new UpDownGrid();
			this.mAddAuthorBtn = new Button();
			this.mRemoveAuthorBtn = new Button();
			this.mOkBtn = new Button();
			this.mCancelBtn = new Button();
			((System.ComponentModel.ISupportInitialize)(this.mPagesNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPicture)).BeginInit();
			this.SuspendLayout();
			this.addLabel("ISBN", 12, 15);
			this.addLabel("EAN", 12, 41);
			this.addLabel("Title", 12, 67);
			this.addLabel("Publisher", 12, 93);
			this.addLabel("Published", 12, 119);
			this.addLabel("Type", 12, 145);
			this.addLabel("Pages", 12, 171);
			this.addLabel("Category", 12, 198);
			this.addLabel("Comment", 12, 225);
			this.addLabel("Authors", 350, 180);
			// 
			// mIsbnBox
			// 
			this.mIsbnBox.Location = new Point(90, 12);
			this.mIsbnBox.Size = new Size(150, 20);
			// 
			// mEanBox
			// 
			this.mEanBox.Location = new Point(90, 38);
			this.mEanBox.Size = new Size(150, 20);
			// 
			// mTitleBox
			// 
			this.mTitleBox.Location = new Point(90, 64);
			this.mTitleBox.Size = new Size(240, 20);
			// 
			// mPublisherBox
			// 
			this.mPublisherBox.Location = new Point(90, 90);
			this.mPublisherBox.Size = new Size(240, 20);
			// 
			// mDatePicker
			// 
			this.mDatePicker.Format = DateTimePickerFormat.Short;
			this.mDatePicker.Location = new Point(90, 116);
			this.mDatePicker.Size = new Size(110, 20);
			// 
			// mTypeCombo
			// 
			this.mTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			this.mTypeCombo.Location = new Point(90, 142);
			this.mTypeCombo.Size = new Size(150, 21);
			// 
			// mPagesNum
			// 
			this.mPagesNum.Location = new Point(90, 169);
			this.mPagesNum.Maximum = 100000;
			this.mPagesNum.Size = new Size(80, 20);
			// 
			// mCategoryCombo
			// 
			this.mCategoryCombo.Location = new Point(90, 195);
			this.mCategoryCombo.Size = new Size(240, 21);
			this.mCategoryCombo.Sorted = true;
			// 
			// mCommentBox
			// 
			this.mCommentBox.AcceptsReturn = true;
			this.mCommentBox.Location = new Point(90, 222);
			this.mCommentBox.Multiline = true;
			this.mCommentBox.ScrollBars = ScrollBars.Vertical;
			this.mCommentBox.Size = new Size(240, 186);
			// 
			// mPicture
			// 
			this.mPicture.BorderStyle = BorderStyle.FixedSingle;
			this.mPicture.Location = new Point(350, 12);
			this.mPicture.Size = new Size(128, 128);
			this.mPicture.SizeMode = PictureBoxSizeMode.Zoom;
			// 
			// mImageBtn
			// 
			this.mImageBtn.Location = new Point(350, 146);
			this.mImageBtn.Size = new Size(90, 23);
			this.mImageBtn.Text = "Picture...";
			this.mImageBtn.Click += new System.EventHandler(this.onImage);
			// 
			// mAuthorGrid
			// 
			this.mAuthorGrid.Location = new Point(350, 196);
			// 
			// mAddAuthorBtn
			// 
			this.mAddAuthorBtn.Location = new Point(353, 385);
			this.mAddAuthorBtn.Size = new Size(75, 23);
			this.mAddAuthorBtn.Text = "Add";
			this.mAddAuthorBtn.Click += new System.EventHandler(this.onAddAuthor);
			// 
			// mRemoveAuthorBtn
			// 
			this.mRemoveAuthorBtn.Location = new Point(495, 385);
			this.mRemoveAuthorBtn.Size = new Size(75, 23);
			this.mRemoveAuthorBtn.Text = "Remove";
			this.mRemoveAuthorBtn.Click += new System.EventHandler(this.onRemoveAuthor);
			// 
			// mOkBtn
			// 
			this.mOkBtn.Location = new Point(417, 425);
			this.mOkBtn.Size = new Size(75, 23);
			this.mOkBtn.Text = "OK";
			this.mOkBtn.Click += new System.EventHandler(this.onOk);
			// 
			// mCancelBtn
			// 
			this.mCancelBtn.DialogResult = DialogResult.Cancel;
			this.mCancelBtn.Location = new Point(498, 425);
			this.mCancelBtn.Size = new Size(75, 23);
			this.mCancelBtn.Text = "Cancel";
			// 
			// BookDialog
			// 
			this.AcceptButton = this.mOkBtn;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.mCancelBtn;
			this.ClientSize = new Size(585, 460);
			this.Controls.AddRange(new Control[] {
				this.mIsbnBox, this.mEanBox, this.mTitleBox, this.mPublisherBox, this.mDatePicker,
				this.mTypeCombo, this.mPagesNum, this.mCategoryCombo, this.mCommentBox, this.mPicture,
				this.mImageBtn, this.mAuthorGrid, this.mAddAuthorBtn,
				this.mRemoveAuthorBtn, this.mOkBtn, this.mCancelBtn});
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BookDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Book";
			((System.ComponentModel.ISupportInitialize)(this.mPagesNum)).EndInit();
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
		private TextBox mEanBox;
		private TextBox mTitleBox;
		private TextBox mPublisherBox;
		private DateTimePicker mDatePicker;
		private ComboBox mTypeCombo;
		private NumericUpDown mPagesNum;
		private ComboBox mCategoryCombo;
		private TextBox mCommentBox;
		private PictureBox mPicture;
		private Button mImageBtn;
		private UpDownGrid mAuthorGrid;
		private Button mAddAuthorBtn;
		private Button mRemoveAuthorBtn;
		private Button mOkBtn;
		private Button mCancelBtn;
	}
}
