namespace MediaDB
{
    partial class GameGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource gameBindingSource;
        private System.Windows.Forms.DataGridViewImageColumn thumbnailDataGridViewImageColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn titleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn allowedPlayersDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn idealPlayersDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn playTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn categoriesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mechanicsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn designerDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn publisherDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn yearPubDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn themeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn valueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rankDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ratingDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn commentDataGridViewTextBoxColumn;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.gameBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.thumbnailDataGridViewImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.titleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allowedPlayersDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idealPlayersDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.playTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categoriesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mechanicsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.designerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.publisherDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.yearPubDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.themeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rankDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ratingDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.commentDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gameBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // gameBindingSource
            // 
            this.gameBindingSource.DataSource = typeof(MediaDB.Game);
            // 
            // myGrid
            // 
            this.myGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.thumbnailDataGridViewImageColumn,
            this.titleDataGridViewTextBoxColumn,
            this.rankDataGridViewTextBoxColumn,
            this.allowedPlayersDataGridViewTextBoxColumn,
            this.idealPlayersDataGridViewTextBoxColumn,
            this.playTimeDataGridViewTextBoxColumn,
            this.categoriesDataGridViewTextBoxColumn,
            this.mechanicsDataGridViewTextBoxColumn,
            this.designerDataGridViewTextBoxColumn,
            this.publisherDataGridViewTextBoxColumn,
            this.yearPubDataGridViewTextBoxColumn,
            this.ratingDataGridViewTextBoxColumn,
            this.typeDataGridViewTextBoxColumn,
            this.valueDataGridViewTextBoxColumn,
            this.themeDataGridViewTextBoxColumn,
            this.commentDataGridViewTextBoxColumn});
            // 
            // thumbnailDataGridViewImageColumn
            // 
            this.thumbnailDataGridViewImageColumn.DataPropertyName = "Thumbnail";
            this.thumbnailDataGridViewImageColumn.HeaderText = "Cover";
            this.thumbnailDataGridViewImageColumn.Name = "thumbnailDataGridViewImageColumn";
            this.thumbnailDataGridViewImageColumn.ReadOnly = true;
            this.thumbnailDataGridViewImageColumn.Width = 70;
            // 
            // titleDataGridViewTextBoxColumn
            // 
            this.titleDataGridViewTextBoxColumn.DataPropertyName = "Title";
            this.titleDataGridViewTextBoxColumn.HeaderText = "Name";
            this.titleDataGridViewTextBoxColumn.Name = "titleDataGridViewTextBoxColumn";
            this.titleDataGridViewTextBoxColumn.Width = 150;
            // 
            // allowedPlayersDataGridViewTextBoxColumn
            // 
            this.allowedPlayersDataGridViewTextBoxColumn.DataPropertyName = "AllowedPlayerRange";
            this.allowedPlayersDataGridViewTextBoxColumn.HeaderText = "Players";
            this.allowedPlayersDataGridViewTextBoxColumn.Name = "minAllowedPlayersDataGridViewTextBoxColumn";
            this.allowedPlayersDataGridViewTextBoxColumn.Width = 40;
            this.allowedPlayersDataGridViewTextBoxColumn.ReadOnly = true;
            this.allowedPlayersDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            // 
            // idealPlayersDataGridViewTextBoxColumn
            // 
            this.idealPlayersDataGridViewTextBoxColumn.DataPropertyName = "IdealPlayerRange";
            this.idealPlayersDataGridViewTextBoxColumn.HeaderText = "Ideal";
            this.idealPlayersDataGridViewTextBoxColumn.Name = "maxIdealPlayersDataGridViewTextBoxColumn";
            this.idealPlayersDataGridViewTextBoxColumn.Width = 40;
            this.idealPlayersDataGridViewTextBoxColumn.ReadOnly = true;
            this.idealPlayersDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            // 
            // playTimeDataGridViewTextBoxColumn
            // 
            this.playTimeDataGridViewTextBoxColumn.DataPropertyName = "PlayTime";
            this.playTimeDataGridViewTextBoxColumn.HeaderText = "Time";
            this.playTimeDataGridViewTextBoxColumn.Name = "playTimeDataGridViewTextBoxColumn";
            this.playTimeDataGridViewTextBoxColumn.Width = 40;
            // 
            // categoriesDataGridViewTextBoxColumn
            // 
            this.categoriesDataGridViewTextBoxColumn.DataPropertyName = "Categories";
            this.categoriesDataGridViewTextBoxColumn.HeaderText = "Categories";
            this.categoriesDataGridViewTextBoxColumn.Name = "categoriesDataGridViewTextBoxColumn";
            this.categoriesDataGridViewTextBoxColumn.ReadOnly = true;
            this.categoriesDataGridViewTextBoxColumn.Width = 90;
            this.categoriesDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            // 
            // mechanicsDataGridViewTextBoxColumn
            // 
            this.mechanicsDataGridViewTextBoxColumn.DataPropertyName = "Mechanics";
            this.mechanicsDataGridViewTextBoxColumn.HeaderText = "Mechanics";
            this.mechanicsDataGridViewTextBoxColumn.Name = "mechanicsDataGridViewTextBoxColumn";
            this.mechanicsDataGridViewTextBoxColumn.Width = 90;
            this.mechanicsDataGridViewTextBoxColumn.ReadOnly = true;
            this.mechanicsDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            // 
            // designerDataGridViewTextBoxColumn
            // 
            this.designerDataGridViewTextBoxColumn.DataPropertyName = "Designer";
            this.designerDataGridViewTextBoxColumn.HeaderText = "Designer";
            this.designerDataGridViewTextBoxColumn.Name = "designerDataGridViewTextBoxColumn";
            this.designerDataGridViewTextBoxColumn.Width = 90;
            // 
            // publisherDataGridViewTextBoxColumn
            // 
            this.publisherDataGridViewTextBoxColumn.DataPropertyName = "Publisher";
            this.publisherDataGridViewTextBoxColumn.HeaderText = "Publisher";
            this.publisherDataGridViewTextBoxColumn.Name = "publisherDataGridViewTextBoxColumn";
            this.publisherDataGridViewTextBoxColumn.Width = 90;
            // 
            // yearPubDataGridViewTextBoxColumn
            // 
            this.yearPubDataGridViewTextBoxColumn.DataPropertyName = "YearPub";
            this.yearPubDataGridViewTextBoxColumn.HeaderText = "Year";
            this.yearPubDataGridViewTextBoxColumn.Name = "yearPubDataGridViewTextBoxColumn";
            this.yearPubDataGridViewTextBoxColumn.Width = 40;
            // 
            // typeDataGridViewTextBoxColumn
            // 
            this.typeDataGridViewTextBoxColumn.DataPropertyName = "Type";
            this.typeDataGridViewTextBoxColumn.HeaderText = "Type";
            this.typeDataGridViewTextBoxColumn.Name = "typeDataGridViewTextBoxColumn";
            this.typeDataGridViewTextBoxColumn.Width = 50;
            this.typeDataGridViewTextBoxColumn.ReadOnly = true;
            this.typeDataGridViewTextBoxColumn.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
            // 
            // valueDataGridViewTextBoxColumn
            // 
            this.valueDataGridViewTextBoxColumn.DataPropertyName = "Value";
            this.valueDataGridViewTextBoxColumn.HeaderText = "Value";
            this.valueDataGridViewTextBoxColumn.Name = "valueDataGridViewTextBoxColumn";
            this.valueDataGridViewTextBoxColumn.Width = 50;
            this.valueDataGridViewTextBoxColumn.DefaultCellStyle.Format = "C2";
            // 
            // themeDataGridViewTextBoxColumn
            // 
            this.themeDataGridViewTextBoxColumn.DataPropertyName = "Theme";
            this.themeDataGridViewTextBoxColumn.HeaderText = "Theme";
            this.themeDataGridViewTextBoxColumn.Name = "themeDataGridViewTextBoxColumn";
            this.themeDataGridViewTextBoxColumn.Width = 75;
            // 
            // rankDataGridViewTextBoxColumn
            // 
            this.rankDataGridViewTextBoxColumn.DataPropertyName = "RankString";
            this.rankDataGridViewTextBoxColumn.HeaderText = "Rank";
            this.rankDataGridViewTextBoxColumn.Name = "rankDataGridViewTextBoxColumn";
            this.rankDataGridViewTextBoxColumn.Width = 35;
            // 
            // ratingDataGridViewTextBoxColumn
            // 
            this.ratingDataGridViewTextBoxColumn.DataPropertyName = "Rating";
            this.ratingDataGridViewTextBoxColumn.HeaderText = "Rating";
            this.ratingDataGridViewTextBoxColumn.Name = "ratingDataGridViewTextBoxColumn";
            this.ratingDataGridViewTextBoxColumn.Width = 25;
            // 
            // commentDataGridViewTextBoxColumn
            // 
            this.commentDataGridViewTextBoxColumn.DataPropertyName = "Comment";
            this.commentDataGridViewTextBoxColumn.HeaderText = "Comment";
            this.commentDataGridViewTextBoxColumn.Name = "commentDataGridViewTextBoxColumn";
            this.commentDataGridViewTextBoxColumn.Width = 85;
            // 
            // GameGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Name = "GameGrid";
            this.Size = new System.Drawing.Size(775, 150);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gameBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
