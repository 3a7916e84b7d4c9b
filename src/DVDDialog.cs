using System;
using System.Windows.Forms;

namespace MediaDB {
	/// <summary>
	/// Edits a DVD. The fields hold copies until OK, which writes them all into the DVD passed in;
	/// Cancel leaves the DVD unchanged.
	/// </summary>
	public partial class DVDDialog : Form {
		private DVD myDVD;
		/// <summary>
		/// Holds a newly chosen picture until OK.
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
			mDirectorGrid.showNames(dvd.DirectorList);
			mActorGrid.showNames(dvd.ActorList);
			mFeatureGrid.showNames(dvd.FeatureList);
		}

		private void onAddDirector(object sender, EventArgs e) {
			mDirectorGrid.addName();
		}

		private void onRemoveDirector(object sender, EventArgs e) {
			mDirectorGrid.removeCurrent();
		}

		private void onAddActor(object sender, EventArgs e) {
			mActorGrid.addName();
		}

		private void onRemoveActor(object sender, EventArgs e) {
			mActorGrid.removeCurrent();
		}

		private void onAddFeature(object sender, EventArgs e) {
			mFeatureGrid.addName();
		}

		private void onRemoveFeature(object sender, EventArgs e) {
			mFeatureGrid.removeCurrent();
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
			myDVD.isbnNum = mIsbnBox.Text;
			((Media)myDVD).Title = mTitleBox.Text;
			myDVD.Publisher = mPublisherBox.Text;
			myDVD.PubDate = mDatePicker.Value;
			myDVD.Comment = mCommentBox.Text;
			myDVD.Rating = mRatingBox.Text;
			myDVD.Runtime = mRuntimeBox.Text;
			myDVD.Category = mCategoryCombo.Text;
			myDVD.DirectorList = mDirectorGrid.names();
			myDVD.ActorList = mActorGrid.names();
			myDVD.FeatureList = mFeatureGrid.names();
			myDVD.Image = myScratch.Image;
			this.DialogResult = DialogResult.OK;
		}
	}
}
