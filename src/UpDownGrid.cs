using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MediaDB {
	public partial class UpDownGrid : UserControl {
		/// <summary>
		/// Single full-row selection keeps SelectedRows[0] as the one row that the Up and Down
		/// buttons move.
		/// </summary>
		public UpDownGrid() {
			InitializeComponent();
			mGrid.RowHeadersWidth = 21;
            mGrid.ColumnHeadersVisible = false;
            mGrid.MultiSelect = false;
            mGrid.AllowUserToResizeColumns = false;
            mGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		public BindingSource DataSource {
			get { return mGrid.DataSource as BindingSource; }
			set { mGrid.DataSource = value; }
		}

		public DataGridView Grid {
			get { return mGrid; }
		}

		/// <summary>
		/// Shows copies of the names, so the list passed in stays as it was until names() is
		/// taken. Mono's grid fails on its own new-row line, so rows are added by addName.
		/// </summary>
		public void showNames(List<StringWrapper> list) {
			List<StringWrapper> copy = new List<StringWrapper>();
			foreach (StringWrapper wrapper in list)
				copy.Add(new StringWrapper(wrapper.Name));
			DataSource = new BindingSource(copy, null);
			mGrid.AllowUserToAddRows = false;
			mGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		}

		/// <summary>
		/// The names shown, in their order; rows left blank are dropped.
		/// </summary>
		public List<StringWrapper> names() {
			mGrid.EndEdit();
			List<StringWrapper> list = new List<StringWrapper>();
			foreach (StringWrapper wrapper in DataSource)
				if (wrapper.Name != null && wrapper.Name.Trim().Length > 0)
					list.Add(wrapper);
			return list;
		}

		/// <summary>
		/// Adds a row for a new name and starts editing it.
		/// </summary>
		public void addName() {
			DataSource.Add(new StringWrapper(""));
			mGrid.Focus();
			mGrid.CurrentCell = mGrid[0, DataSource.Count - 1];
			mGrid.BeginEdit(true);
		}

		public void removeCurrent() {
			if (mGrid.CurrentRow != null)
				DataSource.RemoveAt(mGrid.CurrentRow.Index);
		}

        private void onUp(object sender, EventArgs e) {
            BindingSource list = this.DataSource;
            // Indices at or past list.Count belong to no list item, such as the grid's new-row
            // placeholder, so they are never moved.
            if (this.mGrid.SelectedRows.Count == 0 || this.mGrid.SelectedRows[0].Index == 0 || this.mGrid.SelectedRows[0].Index >= list.Count)
                return;
            int newIndex = this.mGrid.SelectedRows[0].Index;
            object item = list[newIndex];
            list.RemoveAt(newIndex);
            list.Insert(newIndex - 1, item);
            // Moving the current cell to the new position lets repeated clicks keep moving the
            // same item.
            mGrid.CurrentCell = this.mGrid[0, newIndex - 1];
        }

        private void onDown(object sender, EventArgs e) {
            BindingSource list = this.DataSource;
            if (this.mGrid.SelectedRows.Count == 0 || this.mGrid.SelectedRows[0].Index >= list.Count - 1)
                return;

            int newIndex = this.mGrid.SelectedRows[0].Index;
            object item = list[newIndex];
            list.RemoveAt(newIndex);
            list.Insert(newIndex + 1, item);
            mGrid.CurrentCell = this.mGrid[0, newIndex + 1];
        }
    }
}
