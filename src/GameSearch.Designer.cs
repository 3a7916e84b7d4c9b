namespace MediaDB {
    partial class GameSearch {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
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
        private void InitializeComponent() {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mIdealPlayersBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mIdealPlayersCheck = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mAllowedPlayersBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mTitleCheck = new System.Windows.Forms.CheckBox();
            this.mTitleBox = new System.Windows.Forms.TextBox();
            this.mPlaytimeCheck = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mLowerPlayTimeBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.mUpperPlaytimeBox = new System.Windows.Forms.TextBox();
            this.mAllowedPlayersCheck = new System.Windows.Forms.CheckBox();
            this.mCategoryCheck = new System.Windows.Forms.CheckBox();
            this.mMechanicCheck = new System.Windows.Forms.CheckBox();
            this.mCategoryCombo = new System.Windows.Forms.ComboBox();
            this.mMechanicCombo = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.mRemoveBtn = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mStatusText = new System.Windows.Forms.ToolStripStatusLabel();
            this.mResultsGrid = new MediaDB.GameGrid();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.mIdealPlayersCheck, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mTitleCheck, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mTitleBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mPlaytimeCheck, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mAllowedPlayersCheck, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mCategoryCheck, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.mMechanicCheck, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.mCategoryCombo, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.mMechanicCombo, 1, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(354, 154);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.mIdealPlayersBox);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(151, 75);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(203, 25);
            this.panel3.TabIndex = 11;
            // 
            // mIdealPlayersBox
            // 
            this.mIdealPlayersBox.Location = new System.Drawing.Point(3, 3);
            this.mIdealPlayersBox.Name = "mIdealPlayersBox";
            this.mIdealPlayersBox.Size = new System.Drawing.Size(71, 20);
            this.mIdealPlayersBox.TabIndex = 0;
            this.mIdealPlayersBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            this.mIdealPlayersBox.Validating += new System.ComponentModel.CancelEventHandler(this.onValidate);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(80, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "players";
            // 
            // mIdealPlayersCheck
            // 
            this.mIdealPlayersCheck.AutoSize = true;
            this.mIdealPlayersCheck.Location = new System.Drawing.Point(3, 78);
            this.mIdealPlayersCheck.Name = "mIdealPlayersCheck";
            this.mIdealPlayersCheck.Size = new System.Drawing.Size(84, 17);
            this.mIdealPlayersCheck.TabIndex = 7;
            this.mIdealPlayersCheck.Text = "Ideally Plays";
            this.mIdealPlayersCheck.UseVisualStyleBackColor = true;
            this.mIdealPlayersCheck.Click += new System.EventHandler(this.onCheckClicked);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.mAllowedPlayersBox);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(151, 50);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(203, 25);
            this.panel2.TabIndex = 10;
            // 
            // mAllowedPlayersBox
            // 
            this.mAllowedPlayersBox.Location = new System.Drawing.Point(3, 3);
            this.mAllowedPlayersBox.Name = "mAllowedPlayersBox";
            this.mAllowedPlayersBox.Size = new System.Drawing.Size(71, 20);
            this.mAllowedPlayersBox.TabIndex = 0;
            this.mAllowedPlayersBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            this.mAllowedPlayersBox.Validating += new System.ComponentModel.CancelEventHandler(this.onValidate);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(80, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "players";
            // 
            // mTitleCheck
            // 
            this.mTitleCheck.AutoSize = true;
            this.mTitleCheck.Location = new System.Drawing.Point(3, 3);
            this.mTitleCheck.Name = "mTitleCheck";
            this.mTitleCheck.Size = new System.Drawing.Size(141, 17);
            this.mTitleCheck.TabIndex = 4;
            this.mTitleCheck.Text = "Title/Publisher/Deisgner";
            this.mTitleCheck.UseVisualStyleBackColor = true;
            this.mTitleCheck.Click += new System.EventHandler(this.onCheckClicked);
            // 
            // mTitleBox
            // 
            this.mTitleBox.Location = new System.Drawing.Point(154, 3);
            this.mTitleBox.Name = "mTitleBox";
            this.mTitleBox.Size = new System.Drawing.Size(138, 20);
            this.mTitleBox.TabIndex = 0;
            this.mTitleBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            // 
            // mPlaytimeCheck
            // 
            this.mPlaytimeCheck.AutoSize = true;
            this.mPlaytimeCheck.Location = new System.Drawing.Point(3, 28);
            this.mPlaytimeCheck.Name = "mPlaytimeCheck";
            this.mPlaytimeCheck.Size = new System.Drawing.Size(117, 17);
            this.mPlaytimeCheck.TabIndex = 3;
            this.mPlaytimeCheck.Text = "Play Time Between";
            this.mPlaytimeCheck.UseVisualStyleBackColor = true;
            this.mPlaytimeCheck.Click += new System.EventHandler(this.onCheckClicked);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mLowerPlayTimeBox);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.mUpperPlaytimeBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(151, 25);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(203, 25);
            this.panel1.TabIndex = 8;
            // 
            // mLowerPlayTimeBox
            // 
            this.mLowerPlayTimeBox.Location = new System.Drawing.Point(3, 3);
            this.mLowerPlayTimeBox.Name = "mLowerPlayTimeBox";
            this.mLowerPlayTimeBox.Size = new System.Drawing.Size(71, 20);
            this.mLowerPlayTimeBox.TabIndex = 0;
            this.mLowerPlayTimeBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            this.mLowerPlayTimeBox.Validating += new System.ComponentModel.CancelEventHandler(this.onValidate);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(80, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "and";
            // 
            // mUpperPlaytimeBox
            // 
            this.mUpperPlaytimeBox.Location = new System.Drawing.Point(111, 3);
            this.mUpperPlaytimeBox.Name = "mUpperPlaytimeBox";
            this.mUpperPlaytimeBox.Size = new System.Drawing.Size(66, 20);
            this.mUpperPlaytimeBox.TabIndex = 1;
            this.mUpperPlaytimeBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            this.mUpperPlaytimeBox.Validating += new System.ComponentModel.CancelEventHandler(this.onValidate);
            // 
            // mAllowedPlayersCheck
            // 
            this.mAllowedPlayersCheck.AutoSize = true;
            this.mAllowedPlayersCheck.Location = new System.Drawing.Point(3, 53);
            this.mAllowedPlayersCheck.Name = "mAllowedPlayersCheck";
            this.mAllowedPlayersCheck.Size = new System.Drawing.Size(68, 17);
            this.mAllowedPlayersCheck.TabIndex = 9;
            this.mAllowedPlayersCheck.Text = "Can Play";
            this.mAllowedPlayersCheck.UseVisualStyleBackColor = true;
            this.mAllowedPlayersCheck.Click += new System.EventHandler(this.onCheckClicked);
            // 
            // mCategoryCheck
            // 
            this.mCategoryCheck.AutoSize = true;
            this.mCategoryCheck.Location = new System.Drawing.Point(3, 103);
            this.mCategoryCheck.Name = "mCategoryCheck";
            this.mCategoryCheck.Size = new System.Drawing.Size(80, 17);
            this.mCategoryCheck.TabIndex = 12;
            this.mCategoryCheck.Text = "In Category";
            this.mCategoryCheck.UseVisualStyleBackColor = true;
            this.mCategoryCheck.Click += new System.EventHandler(this.onCheckClicked);
            // 
            // mMechanicCheck
            // 
            this.mMechanicCheck.AutoSize = true;
            this.mMechanicCheck.Location = new System.Drawing.Point(3, 128);
            this.mMechanicCheck.Name = "mMechanicCheck";
            this.mMechanicCheck.Size = new System.Drawing.Size(100, 17);
            this.mMechanicCheck.TabIndex = 14;
            this.mMechanicCheck.Text = "Uses Mechanic";
            this.mMechanicCheck.UseVisualStyleBackColor = true;
            this.mMechanicCheck.Click += new System.EventHandler(this.onCheckClicked);
            // 
            // mCategoryCombo
            // 
            this.mCategoryCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.mCategoryCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.mCategoryCombo.FormattingEnabled = true;
            this.mCategoryCombo.Items.AddRange(new object[] {
            "Abstract Strategy",
            "Action/Dexterity",
            "Adventure",
            "American Civil War",
            "American Indian Wars",
            "American Revolutionary War",
            "American West",
            "Ancient",
            "Animals",
            "Arabian",
            "Bluffing",
            "Book",
            "Card Game",
            "Children\'s Game",
            "City Building",
            "Civil War",
            "Civilization",
            "Collectible Components",
            "Comic Book/Strip",
            "Computer/Internet",
            "Deduction",
            "Dice",
            "Economic",
            "Educational",
            "Electronic",
            "Environmental",
            "Expansion for Base-game",
            "Exploration",
            "Fantasy",
            "Farming",
            "Fighting",
            "Horror",
            "Humor",
            "Industry / Manufacturing",
            "Korean War",
            "Mafia",
            "Math",
            "Maze",
            "Medieval",
            "Memory",
            "Miniatures",
            "Modern Warfare",
            "Movies/TV/Radio theme",
            "Murder/Mystery",
            "Music",
            "Mythology",
            "Napoleonic",
            "Nautical",
            "Negotiation",
            "Novel-based",
            "Number",
            "Party Game",
            "Pirates",
            "Political",
            "Prehistoric",
            "Puzzle",
            "Racing",
            "Real-time",
            "Religious",
            "Renaissance",
            "Science Fiction",
            "Space Exploration",
            "Spies/Secret Agents",
            "Sports",
            "Territory Building",
            "Trains",
            "Transportation",
            "Travel",
            "Trivia",
            "Video Game Theme",
            "Vietnam War",
            "Wargame",
            "Word",
            "World War I",
            "World War II"});
            this.mCategoryCombo.Location = new System.Drawing.Point(154, 103);
            this.mCategoryCombo.Name = "mCategoryCombo";
            this.mCategoryCombo.Size = new System.Drawing.Size(174, 21);
            this.mCategoryCombo.TabIndex = 1;
            this.mCategoryCombo.Leave += new System.EventHandler(this.onComboLeaveFocus);
            this.mCategoryCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            // 
            // mMechanicCombo
            // 
            this.mMechanicCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.mMechanicCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.mMechanicCombo.FormattingEnabled = true;
            this.mMechanicCombo.Items.AddRange(new object[] {
            "Acting",
            "Action Point Allowance System",
            "Area Control",
            "Area Enclosure",
            "Area Movement",
            "Area-Impulse",
            "Auction/Bidding",
            "Betting/Wagering",
            "Campaign/Battle Card Driven",
            "Card Drafting",
            "Chit-Pull System",
            "Co-operative Play",
            "Commodity Speculation",
            "Crayon Rail System",
            "Dice Rolling",
            "Hand Management",
            "Hex-and-Counter",
            "Line Drawing",
            "Memory",
            "Modular Board",
            "Paper-and-Pencil",
            "Partnerships",
            "Pattern Building",
            "Pattern Recognition",
            "Pick-up and Deliver",
            "Point to Point Movement",
            "Rock-Paper-Scissors",
            "Role Playing",
            "Roll and Move",
            "Secret Unit Deployment",
            "Set Collection",
            "Simulation",
            "Simultaneous Action Selection",
            "Singing",
            "Stock Holding",
            "Storytelling",
            "Tile Placement",
            "Trading",
            "Trick-taking",
            "Variable Phase Order",
            "Variable Player Powers",
            "Voting"});
            this.mMechanicCombo.Location = new System.Drawing.Point(154, 128);
            this.mMechanicCombo.Name = "mMechanicCombo";
            this.mMechanicCombo.Size = new System.Drawing.Size(174, 21);
            this.mMechanicCombo.TabIndex = 2;
            this.mMechanicCombo.Leave += new System.EventHandler(this.onComboLeaveFocus);
            this.mMechanicCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.onKeyUp);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(395, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(216, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Search Full Collection";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.onSearchFull);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(395, 41);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(216, 23);
            this.button3.TabIndex = 2;
            this.button3.Text = "Search Collection and Append to Results";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.onSearchAppend);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Location = new System.Drawing.Point(4, 158);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(642, 1);
            this.panel4.TabIndex = 4;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(395, 125);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(216, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Search Within Results";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.onSearchExisting);
            // 
            // mRemoveBtn
            // 
            this.mRemoveBtn.Location = new System.Drawing.Point(395, 96);
            this.mRemoveBtn.Name = "mRemoveBtn";
            this.mRemoveBtn.Size = new System.Drawing.Size(216, 23);
            this.mRemoveBtn.TabIndex = 6;
            this.mRemoveBtn.Text = "Remove Matches From Results";
            this.mRemoveBtn.UseVisualStyleBackColor = true;
            this.mRemoveBtn.Click += new System.EventHandler(this.mRemoveBtn_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mStatusText});
            this.statusStrip1.Location = new System.Drawing.Point(0, 501);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(651, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mStatusText
            // 
            this.mStatusText.Name = "mStatusText";
            this.mStatusText.Size = new System.Drawing.Size(0, 17);
            // 
            // mResultsGrid
            // 
            this.mResultsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mResultsGrid.localEdit = false;
            this.mResultsGrid.Location = new System.Drawing.Point(1, 162);
            this.mResultsGrid.Name = "mResultsGrid";
            this.mResultsGrid.Size = new System.Drawing.Size(645, 336);
            this.mResultsGrid.TabIndex = 0;
            // 
            // GameSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 523);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mRemoveBtn);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.mResultsGrid);
            this.Name = "GameSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GameSearch";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GameGrid mResultsGrid;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox mTitleCheck;
        private System.Windows.Forms.TextBox mTitleBox;
        private System.Windows.Forms.CheckBox mPlaytimeCheck;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox mLowerPlayTimeBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox mUpperPlaytimeBox;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox mIdealPlayersBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox mIdealPlayersCheck;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox mAllowedPlayersBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox mAllowedPlayersCheck;
        private System.Windows.Forms.CheckBox mCategoryCheck;
        private System.Windows.Forms.CheckBox mMechanicCheck;
        private System.Windows.Forms.ComboBox mCategoryCombo;
        private System.Windows.Forms.ComboBox mMechanicCombo;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button mRemoveBtn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel mStatusText;
    }
}
