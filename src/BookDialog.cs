using System;
using System.Windows.Forms;

namespace MediaDB {
	/// <summary>
	/// Edits a book. The fields hold copies until OK, which writes them all into the book passed
	/// in; Cancel leaves the book unchanged.
	/// </summary>
	public partial class BookDialog : Form {
		private Book myBook;
		/// <summary>
		/// Holds a newly chosen picture until OK.
		/// </summary>
		private Media myScratch = new Media("");

		public BookDialog(Book book) {
			InitializeComponent();
			myBook = book;
			myScratch.Image = book.Image;
			mPicture.Image = book.DisplayImage;
			mIsbnBox.Text = book.isbnNum;
			mEanBox.Text = book.EAN;
			mTitleBox.Text = book.Title;
			mPublisherBox.Text = book.Publisher;
			// The picker cannot show dates before its MinDate, such as DateTime.MinValue.
			if (book.PubDate > mDatePicker.MinDate)
				mDatePicker.Value = book.PubDate;
			mCommentBox.Text = book.Comment;
			mTypeCombo.Items.AddRange(book.GetBookTypes);
			mTypeCombo.SelectedItem = book.Type;
			mPagesNum.Value = Math.Max(0, book.NumPages);
			foreach (string category in book.Categories)
				if (category != null)
					mCategoryCombo.Items.Add(category);
			mCategoryCombo.Text = book.Category;
			mAuthorGrid.showNames(book.AuthorList);
		}

		private void onAddAuthor(object sender, EventArgs e) {
			mAuthorGrid.addName();
		}

		private void onRemoveAuthor(object sender, EventArgs e) {
			mAuthorGrid.removeCurrent();
		}

		/// <summary>
		/// Reads the number the box shows: Mono's NumericUpDown can leave typed text out of Value
		/// when the focus leaves it by Tab.
		/// </summary>
		private static decimal valueOf(NumericUpDown box) {
			decimal value;
			if (!decimal.TryParse(box.Text, out value))
				return box.Value;
			return Math.Min(box.Maximum, Math.Max(box.Minimum, value));
		}

		private void onImage(object sender, EventArgs e) {
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Images|*.jpg;*.jpeg;*.png;*.gif;*.bmp|All Files (*.*)|*.*";
			if (dlg.ShowDialog() == DialogResult.OK) {
				myScratch.addImageFromFile(dlg.FileName);
				mPicture.Image = myScratch.DisplayImage;
			}
		}

		private void onOk(object sender, EventArgs e) {
			myBook.isbnNum = mIsbnBox.Text;
			myBook.EAN = mEanBox.Text;
			myBook.Title = mTitleBox.Text;
			myBook.Publisher = mPublisherBox.Text;
			myBook.PubDate = mDatePicker.Value;
			myBook.Comment = mCommentBox.Text;
			myBook.Type = mTypeCombo.Text;
			myBook.NumPages = (int)valueOf(mPagesNum);
			myBook.Category = mCategoryCombo.Text;
			myBook.AuthorList = mAuthorGrid.names();
			myBook.Image = myScratch.Image;
			this.DialogResult = DialogResult.OK;
		}
	}
}
