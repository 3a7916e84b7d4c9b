using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MediaDB {
	/// <summary>
	/// Edits a book. The fields hold copies until OK, which writes them all into the book passed
	/// in; Cancel leaves the book unchanged.
	/// </summary>
	public partial class BookDialog : Form {
		private Book myBook;
		/// <summary>
		/// Holds a newly chosen picture until OK, and tries the ISBN before the book gets it.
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
			mAuthorGrid.DataSource = copyOf(book.AuthorList);
			mAuthorGrid.Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		/// <summary>
		/// The grid edits copies of the names, so Cancel leaves the book's list untouched.
		/// StringWrapper has no empty constructor, so new rows are made here.
		/// </summary>
		private static BindingSource copyOf(List<StringWrapper> list) {
			List<StringWrapper> copy = new List<StringWrapper>();
			foreach (StringWrapper wrapper in list)
				copy.Add(new StringWrapper(wrapper.Name));
			BindingSource source = new BindingSource(copy, null);
			source.AllowNew = true;
			source.AddingNew += delegate(object sender, AddingNewEventArgs e) { e.NewObject = new StringWrapper(""); };
			return source;
		}

		/// <summary>
		/// Rows left blank are dropped.
		/// </summary>
		private static List<StringWrapper> namesIn(BindingSource source) {
			source.EndEdit();
			List<StringWrapper> list = new List<StringWrapper>();
			foreach (StringWrapper wrapper in source)
				if (wrapper.Name != null && wrapper.Name.Trim().Length > 0)
					list.Add(wrapper);
			return list;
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
			// The isbnNum setter throws on "LOCAL" with no number after it, after storing it.
			try {
				myScratch.isbnNum = mIsbnBox.Text;
			}
			catch (Exception) {
				MessageBox.Show("An ISBN starting with LOCAL must end in a number.", "Book", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			myBook.isbnNum = mIsbnBox.Text;
			myBook.EAN = mEanBox.Text;
			myBook.Title = mTitleBox.Text;
			myBook.Publisher = mPublisherBox.Text;
			myBook.PubDate = mDatePicker.Value;
			myBook.Comment = mCommentBox.Text;
			myBook.Type = mTypeCombo.Text;
			myBook.NumPages = (int)mPagesNum.Value;
			myBook.Category = mCategoryCombo.Text;
			myBook.AuthorList = namesIn(mAuthorGrid.DataSource);
			myBook.Image = myScratch.Image;
			this.DialogResult = DialogResult.OK;
		}
	}
}
