using System;
using System.Collections.Generic;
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
			show(mAuthorGrid, book.AuthorList);
		}

		/// <summary>
		/// The grid edits copies of the names, so Cancel leaves the book's list untouched. Mono's
		/// grid fails on its own new-row line, so rows are added by button instead.
		/// </summary>
		private static void show(UpDownGrid grid, List<StringWrapper> list) {
			List<StringWrapper> copy = new List<StringWrapper>();
			foreach (StringWrapper wrapper in list)
				copy.Add(new StringWrapper(wrapper.Name));
			grid.DataSource = new BindingSource(copy, null);
			grid.Grid.AllowUserToAddRows = false;
			grid.Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		/// <summary>
		/// Rows left blank are dropped.
		/// </summary>
		private static List<StringWrapper> namesIn(UpDownGrid grid) {
			grid.Grid.EndEdit();
			List<StringWrapper> list = new List<StringWrapper>();
			foreach (StringWrapper wrapper in grid.DataSource)
				if (wrapper.Name != null && wrapper.Name.Trim().Length > 0)
					list.Add(wrapper);
			return list;
		}

		private static void addRow(UpDownGrid grid) {
			grid.DataSource.Add(new StringWrapper(""));
			grid.Grid.Focus();
			grid.Grid.CurrentCell = grid.Grid[0, grid.DataSource.Count - 1];
			grid.Grid.BeginEdit(true);
		}

		private static void removeRow(UpDownGrid grid) {
			if (grid.Grid.CurrentRow != null)
				grid.DataSource.RemoveAt(grid.Grid.CurrentRow.Index);
		}

		private void onAddAuthor(object sender, EventArgs e) {
			addRow(mAuthorGrid);
		}

		private void onRemoveAuthor(object sender, EventArgs e) {
			removeRow(mAuthorGrid);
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
			myBook.NumPages = (int)valueOf(mPagesNum);
			myBook.Category = mCategoryCombo.Text;
			myBook.AuthorList = namesIn(mAuthorGrid);
			myBook.Image = myScratch.Image;
			this.DialogResult = DialogResult.OK;
		}
	}
}
