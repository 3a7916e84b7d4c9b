/*
 * Runs the Games tab's advanced search dialog against five games added to the shared Game.ourGames
 * list, and reads results back from the dialog's results grid. Filters are filled through Type,
 * which sets a box's text and then raises its key-up event, so the dialog's own handler decides
 * whether the filter applies. One test opens the dialog modally from the menu and checks search,
 * append, narrow and remove in turn. The other builds the dialog directly and checks each filter's
 * bounds, matching and AND combination.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MediaDB.Tests
{
    /// <summary>Search > Advanced Search on the Games tab: the GameSearch dialog.</summary>
    public class GameSearchTests
    {
        private static Game MakeGame(string title, string publisher, string designer, uint time, uint minAllowed, uint maxAllowed,
            uint minIdeal, uint maxIdeal, string category, string mechanic)
        {
            Game g = new Game { Title = title, Publisher = publisher, Designer = designer, PlayTime = time,
                MinAllowedPlayers = minAllowed, MaxAllowedPlayers = maxAllowed, MinIdealPlayers = minIdeal, MaxIdealPlayers = maxIdeal };
            g.CategoryList.Add(new StringWrapper(category));
            g.MechanicList.Add(new StringWrapper(mechanic));
            return g;
        }

        /// <summary>
        /// The window is started before the five games are added. Their play times (29 to 90) and
        /// player ranges (1-1 up to 3-6) sit on and around the bounds the tests use, and "Acme" is
        /// Alpha's publisher and part of Gamma's designer.
        /// </summary>
        private static TopLevel StartWithGames()
        {
            TopLevel top = Ui.Start("");
            Game.ourGames.Add(MakeGame("Alpha", "Acme", "Smith", 30, 2, 4, 3, 4, "Card Game", "Hand Management"));
            Game.ourGames.Add(MakeGame("Beta", "Zeta", "Jones", 60, 1, 5, 2, 2, "Wargame", "Dice Rolling"));
            Game.ourGames.Add(MakeGame("Gamma", "Omega", "Acme Jr", 90, 3, 6, 4, 5, "Civil War", "Hand Management"));
            Game.ourGames.Add(MakeGame("Delta", "Omega", "Lee", 29, 2, 2, 2, 2, "Card Game", "Dice Rolling"));
            Game.ourGames.Add(MakeGame("Epsilon", "Zeta", "Kim", 45, 1, 1, 1, 1, "Abstract", "Tile Placement"));
            return top;
        }

        /// <summary>Types into a filter's box as the user does: its check follows on key up.</summary>
        private static void Type(Form dlg, string box, string text)
        {
            Control c = Ui.Find<Control>(dlg, box);
            c.Text = text;
            // Setting Text raises no key event, so the protected OnKeyUp is invoked by reflection
            // to run the check a typed key would run.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(Keys.A) });
        }

        private static string Results(GameSearch dlg)
        {
            List<string> titles = new List<string>();
            // Titles are taken in grid order and joined by commas, so an empty grid gives an empty
            // string.
            foreach (Game g in Ui.Find<GameGrid>(dlg, "mResultsGrid").bindingSource)
                titles.Add(g.Title);
            return string.Join(",", titles);
        }

        [Fact]
        public void AdvancedSearchButtonsSearchAppendNarrowAndRemove()
        {
            TopLevel top = StartWithGames();
            ToolStripMenuItem menu = (ToolStripMenuItem)Ui.Field(top, "mAdvSearchBtn");
            // The menu item is disabled on the starting tab and becomes enabled once the Games
            // tab, index 2, is selected.
            Assert.False(menu.Enabled);
            Ui.Find<TabControl>(top, "mTabControl").SelectedIndex = 2;
            Assert.True(menu.Enabled);

            List<string> seen = new List<string>();
            Exception error = null;
            // The handler is set before onAdvSearch opens the dialog. Exceptions are caught and
            // kept so the handler still reaches onCloseBtn, and error is checked after the call
            // returns.
            Ui.Answer<GameSearch>(dlg =>
            {
                try
                {
                    Type(dlg, "mTitleBox", "acme");
                    // "acme" matches Alpha by publisher and Gamma by designer.
                    Ui.Call(dlg, "onSearchFull");
                    seen.Add(Results(dlg));
                    Type(dlg, "mTitleBox", "omega");
                    // Append adds Delta but does not add Gamma again, though both have the
                    // publisher Omega.
                    Ui.Call(dlg, "onSearchAppend");
                    seen.Add(Results(dlg));
                    Type(dlg, "mTitleBox", "");
                    Type(dlg, "mLowerPlayTimeBox", "29");
                    Type(dlg, "mUpperPlaytimeBox", "60");
                    // Narrowing keeps only the listed games with a play time of 29 to 60: Alpha
                    // (30) and Delta (29, the inclusive lower bound). Gamma (90) drops out.
                    Ui.Call(dlg, "onSearchExisting");
                    seen.Add(Results(dlg));
                    Type(dlg, "mUpperPlaytimeBox", "");
                    Type(dlg, "mTitleBox", "alpha");
                    // Removal takes out the listed game that matches "alpha" and leaves Delta, and
                    // the status then counts 1 shown of the 5 games.
                    Ui.Call(dlg, "mRemoveBtn_Click");
                    seen.Add(Results(dlg));
                    seen.Add(((ToolStripStatusLabel)Ui.Field(dlg, "mStatusText")).Text);
                }
                catch (Exception e)
                {
                    error = e;
                }
                Ui.Call(dlg, "onCloseBtn");
            });
            Ui.Call(top, "onAdvSearch");
            Assert.Null(error);
            Assert.Equal(new[] { "Alpha,Gamma", "Alpha,Gamma,Delta", "Alpha,Delta", "Delta", "Displaying 1 of 5 games." }, seen);
            top.Dispose();
        }

        /// <summary>
        /// Play time and player counts keep both bounds, category and mechanic match substrings,
        /// the title box also matches publisher and designer, checked filters combine as AND, and
        /// a filter whose box is empty cannot be checked.
        /// </summary>
        [Fact]
        public void FiltersAreInclusiveAndCombine()
        {
            TopLevel top = StartWithGames();
            GameSearch dlg = new GameSearch();
            Func<string> search = () => { Ui.Call(dlg, "onSearchFull"); return Results(dlg); };

            Type(dlg, "mLowerPlayTimeBox", "30");
            Type(dlg, "mUpperPlaytimeBox", "60");
            // With 30 to 60, Alpha (30), Beta (60) and Epsilon (45) are kept, so both bounds are
            // inclusive, while Delta (29) and Gamma (90) fall out.
            Assert.Equal("Alpha,Beta,Epsilon", search());
            Type(dlg, "mUpperPlaytimeBox", "");
            // Delta (29 minutes) comes back, so clearing the upper box drops the play-time filter,
            // and 2 players falls within 2-4, 1-5 and 2-2.
            Type(dlg, "mAllowedPlayersBox", "2");
            Assert.Equal("Alpha,Beta,Delta", search());
            Type(dlg, "mAllowedPlayersBox", "6");
            Assert.Equal("Gamma", search());
            Type(dlg, "mAllowedPlayersBox", "");
            Type(dlg, "mIdealPlayersBox", "4");
            Assert.Equal("Alpha,Gamma", search());
            Type(dlg, "mIdealPlayersBox", "");
            Type(dlg, "mCategoryCombo", "WAR");
            // "WAR" matches both "Wargame" and "Civil War" regardless of case.
            Assert.Equal("Beta,Gamma", search());
            Type(dlg, "mMechanicCombo", "hand");
            Assert.Equal("Gamma", search());
            Type(dlg, "mTitleBox", "smith");
            // "smith" matches Alpha's designer, but Alpha fails the category filter that is still
            // set, so nothing passes.
            Assert.Equal("", search());
            Type(dlg, "mCategoryCombo", "");
            Type(dlg, "mMechanicCombo", "");
            Assert.Equal("Alpha", search());
            Type(dlg, "mTitleBox", "acme");
            Assert.Equal("Alpha,Gamma", search());

            Type(dlg, "mTitleBox", "");
            Type(dlg, "mLowerPlayTimeBox", "30");
            CheckBox time = Ui.Find<CheckBox>(dlg, "mPlaytimeCheck");
            // OnClick is raised directly. With only the lower play-time bound filled the box stays
            // unchecked, and all five games come back.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(time, new object[] { EventArgs.Empty });
            Assert.False(time.Checked);
            Assert.Equal("Alpha,Beta,Gamma,Delta,Epsilon", search());
            dlg.Dispose();
            top.Dispose();
        }
    }
}
