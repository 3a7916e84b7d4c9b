/*
 * Checks a fresh main window opened without a file: it has three tabs titled Books, DVDs and
 * Games, a status line of zero counts and a title naming a new collection.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithTabsAndEmptyStatus()
        {
            TopLevel top = Ui.Start("");
            TabControl tabs = Ui.Find<TabControl>(top, "mTabControl");
            Assert.Equal(new[] { "Books", "DVDs", "Games" }, new[] { tabs.TabPages[0].Text, tabs.TabPages[1].Text, tabs.TabPages[2].Text });
            Assert.Equal("0 book(s), 0 DVD(s), 0 Games(s).", top.StatusText);
            Assert.StartsWith("MediaDB(v1.3) - New Collection", top.Text);
            top.Dispose();
        }
    }
}
