namespace MediaDB {
	partial class UpDownGrid {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.mGrid = new System.Windows.Forms.DataGridView();
			this.mUpBtn = new System.Windows.Forms.Button();
			this.mDownBtn = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.mGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// mGrid
			// 
			this.mGrid.AllowUserToResizeRows = false;
			this.mGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mGrid.BackgroundColor = System.Drawing.Color.White;
			this.mGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.mGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.mGrid.Location = new System.Drawing.Point(0, 0);
			this.mGrid.Name = "mGrid";
			this.mGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.mGrid.Size = new System.Drawing.Size(220, 154);
			this.mGrid.TabIndex = 0;
			// 
			// mUpBtn
			// 
			this.mUpBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mUpBtn.Location = new System.Drawing.Point(3, 160);
			this.mUpBtn.Name = "mUpBtn";
			this.mUpBtn.Size = new System.Drawing.Size(75, 23);
			this.mUpBtn.TabIndex = 1;
			this.mUpBtn.Text = "Up";
			this.mUpBtn.UseVisualStyleBackColor = true;
			this.mUpBtn.Click += new System.EventHandler(this.onUp);
			// 
			// mDownBtn
			// 
			this.mDownBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.mDownBtn.Location = new System.Drawing.Point(145, 160);
			this.mDownBtn.Name = "mDownBtn";
			this.mDownBtn.Size = new System.Drawing.Size(75, 23);
			this.mDownBtn.TabIndex = 2;
			this.mDownBtn.Text = "Down";
			this.mDownBtn.UseVisualStyleBackColor = true;
			this.mDownBtn.Click += new System.EventHandler(this.onDown);
			// 
			// UpDownGrid
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mDownBtn);
			this.Controls.Add(this.mUpBtn);
			this.Controls.Add(this.mGrid);
			this.Name = "UpDownGrid";
			this.Size = new System.Drawing.Size(223, 186);
			((System.ComponentModel.ISupportInitialize)(this.mGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView mGrid;
		private System.Windows.Forms.Button mUpBtn;
		private System.Windows.Forms.Button mDownBtn;

	}
}
