using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MediaDB {
	/// <summary>
	/// Edits a DVD. The fields hold copies until OK, which writes them all into the DVD passed in;
	/// Cancel leaves the DVD unchanged.
	/// </summary>
	public partial class DVDDialog : Form {
		private DVD myDVD;
		/// <summary>
		/// Holds a newly chosen picture until OK, and tries the ISBN before the DVD gets it.
		/// </summary>
		private Media myScratch = new Media("");

		public DVDDialog(DVD dvd) {
			InitializeComponent();
			myDVD = dvd;
			myScratch.Image = dvd.Image;
			mPicture.Image = dvd.DisplayImage;
			mIsbnBox.Text = dvd.isbnNum;
			// DVD.Title shows "The Matrix" as "Matrix, The"; the stored title is edited instead.
			mTitleBox.Text = ((Media)dvd).Title;
			mPublisherBox.Text = dvd.Publisher;
			// The picker cannot show dates before its MinDate, such as DateTime.MinValue.
			if (dvd.PubDate > mDatePicker.MinDate)
				mDatePicker.Value = dvd.PubDate;
			mCommentBox.Text = dvd.Comment;
			mRatingBox.Text = dvd.Rating;
			mRuntimeBox.Text = dvd.Runtime;
			foreach (string category in DVD.ourCategories)
				if (category != null)
					mCategoryCombo.Items.Add(category);
			mCategoryCombo.Text = dvd.Category;
			show(mDirectorGrid, dvd.DirectorList);
			show(mActorGrid, dvd.ActorList);
			show(mFeatureGrid, dvd.FeatureList);
		}

		/// <summary>
		/// The grid edits copies of the names, so Cancel leaves the DVD's lists untouched. Mono's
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

		private void onAddDirector(object sender, EventArgs e) {
			addRow(mDirectorGrid);
		}

		private void onRemoveDirector(object sender, EventArgs e) {
			removeRow(mDirectorGrid);
		}

		private void onAddActor(object sender, EventArgs e) {
			addRow(mActorGrid);
		}

		private void onRemoveActor(object sender, EventArgs e) {
			removeRow(mActorGrid);
		}

		private void onAddFeature(object sender, EventArgs e) {
			addRow(mFeatureGrid);
		}

		private void onRemoveFeature(object sender, EventArgs e) {
			removeRow(mFeatureGrid);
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
				MessageBox.Show("An ISBN starting with LOCAL must end in a number.", "DVD", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			myDVD.isbnNum = mIsbnBox.Text;
			((Media)myDVD).Title = mTitleBox.Text;
			myDVD.Publisher = mPublisherBox.Text;
			myDVD.PubDate = mDatePicker.Value;
			myDVD.Comment = mCommentBox.Text;
			myDVD.Rating = mRatingBox.Text;
			myDVD.Runtime = mRuntimeBox.Text;
			myDVD.Category = mCategoryCombo.Text;
			myDVD.DirectorList = namesIn(mDirectorGrid);
			myDVD.ActorList = namesIn(mActorGrid);
			myDVD.FeatureList = namesIn(mFeatureGrid);
			myDVD.Image = myScratch.Image;
			this.DialogResult = DialogResult.OK;
		}
	}
}
