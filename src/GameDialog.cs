using System;
using System.Windows.Forms;

namespace MediaDB {
	/// <summary>
	/// Edits a game. The fields hold copies until OK, which writes them all into the game passed
	/// in; Cancel leaves the game unchanged. The year published is the year of the date.
	/// </summary>
	public partial class GameDialog : Form {
		private Game myGame;
		/// <summary>
		/// Holds a newly chosen picture until OK.
		/// </summary>
		private Media myScratch = new Media("");

		public GameDialog(Game game) {
			InitializeComponent();
			myGame = game;
			myScratch.Image = game.Image;
			mPicture.Image = game.DisplayImage;
			mIdBox.Text = game.isbnNum;
			mTitleBox.Text = game.Title;
			mPublisherBox.Text = game.Publisher;
			// The picker cannot show dates before its MinDate, such as DateTime.MinValue.
			if (game.PubDate > mDatePicker.MinDate)
				mDatePicker.Value = game.PubDate;
			mCommentBox.Text = game.Comment;
			mDesignerBox.Text = game.Designer;
			mThemeBox.Text = game.Theme;
			mTypeBox.Text = game.Type;
			mBaseGameCombo.Items.AddRange(game.GameNames.ToArray());
			mBaseGameCombo.Text = game.BaseGame;
			mDescriptionBox.Text = game.Description;
			mMinAllowedNum.Value = fit(mMinAllowedNum, game.MinAllowedPlayers);
			mMaxAllowedNum.Value = fit(mMaxAllowedNum, game.MaxAllowedPlayers);
			mMinIdealNum.Value = fit(mMinIdealNum, game.MinIdealPlayers);
			mMaxIdealNum.Value = fit(mMaxIdealNum, game.MaxIdealPlayers);
			mPlayTimeNum.Value = fit(mPlayTimeNum, game.PlayTime);
			mValueNum.Value = fit(mValueNum, game.Value);
			mRatingNum.Value = fit(mRatingNum, game.Rating);
			mRankBox.Text = game.RankString;
			mCategoryGrid.showNames(game.CategoryList);
			mMechanicGrid.showNames(game.MechanicList);
		}

		private static decimal fit(NumericUpDown box, double value) {
			return Math.Min(box.Maximum, Math.Max(box.Minimum, (decimal)value));
		}

		/// <summary>
		/// Appends the name the user picks from all, unless the list has it already.
		/// </summary>
		private void addFrom(BindingSource list, string[] all, string prompt) {
			UserSelectionDialog dlg = new UserSelectionDialog();
			dlg.Prompt = prompt;
			dlg.Data = new BindingSource(all, null);
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			string name = (string)dlg.Selection;
			foreach (StringWrapper wrapper in list)
				if (wrapper.Name == name)
					return;
			list.Add(new StringWrapper(name));
		}

		private void onAddCategory(object sender, EventArgs e) {
			addFrom(mCategoryGrid.DataSource, Game.allCategories, "Select a category");
		}

		private void onAddMechanic(object sender, EventArgs e) {
			addFrom(mMechanicGrid.DataSource, Game.allMechanics, "Select a mechanic");
		}

		private void onRemoveCategory(object sender, EventArgs e) {
			mCategoryGrid.removeCurrent();
		}

		private void onRemoveMechanic(object sender, EventArgs e) {
			mMechanicGrid.removeCurrent();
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
			myGame.isbnNum = mIdBox.Text;
			myGame.Title = mTitleBox.Text;
			myGame.Publisher = mPublisherBox.Text;
			myGame.PubDate = mDatePicker.Value;
			myGame.Comment = mCommentBox.Text;
			myGame.Designer = mDesignerBox.Text;
			myGame.Theme = mThemeBox.Text;
			myGame.Type = mTypeBox.Text;
			myGame.BaseGame = mBaseGameCombo.Text;
			myGame.Description = mDescriptionBox.Text;
			myGame.MinAllowedPlayers = (uint)valueOf(mMinAllowedNum);
			myGame.MaxAllowedPlayers = (uint)valueOf(mMaxAllowedNum);
			myGame.MinIdealPlayers = (uint)valueOf(mMinIdealNum);
			myGame.MaxIdealPlayers = (uint)valueOf(mMaxIdealNum);
			myGame.PlayTime = (uint)valueOf(mPlayTimeNum);
			myGame.Value = (double)valueOf(mValueNum);
			myGame.Rating = (double)valueOf(mRatingNum);
			myGame.RankString = mRankBox.Text;
			myGame.CategoryList = mCategoryGrid.names();
			myGame.MechanicList = mMechanicGrid.names();
			myGame.Image = myScratch.Image;
			this.DialogResult = DialogResult.OK;
		}
	}
}
