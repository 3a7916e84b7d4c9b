/*
 * Runs New on each tab in turn and checks that each tab's grid gains exactly the one item titled
 * in the form, and that the status line then counts one of each kind.
 */
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    public class NewItemTests
    {
        [Fact]
        public void NewItemFromScratchAddsToEachTab()
        {
            TopLevel top = Ui.Start("");
            TabControl tabs = Ui.Find<TabControl>(top, "mTabControl");
            string[] titles = { "Scratch Book", "Scratch DVD", "Scratch Game" };
            MediaGrid[] grids = { Ui.Find<MediaGrid>(top, "mBookGrid"), Ui.Find<MediaGrid>(top, "mDVDGrid"), Ui.Find<MediaGrid>(top, "mGameGrid") };
            for (int tab = 0; tab < 3; tab++)
            {
                tabs.SelectedIndex = tab;
                string title = titles[tab];
                // Answers are queued before OnNewMedia runs because its dialogs open modally
                // inside it. The Form answer takes whichever form opens next, so this queue order
                // matters.
                Ui.Answer<AddMediaDlg>(dlg => Ui.Close(dlg, DialogResult.OK));
                Ui.Answer<Form>(dlg =>
                {
                    Ui.Find<TextBox>(dlg, "mTitleBox").Text = title;
                    Ui.Find<Button>(dlg, "mOkBtn").PerformClick();
                });
                top.OnNewMedia(top, System.EventArgs.Empty);
                Assert.Single(grids[tab].bindingSource);
                Assert.Equal(title, ((Media)grids[tab].bindingSource[0]).Title);
            }
            Assert.Equal("1 book(s), 1 DVD(s), 1 Games(s).", top.StatusText);
            Assert.Equal(3, Media.ourNewMedia.Count);
            top.Dispose();
        }
    }
}
