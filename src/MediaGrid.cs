using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace MediaDB
{
    /// <summary>
    /// The grid shared by the book, DVD and game tabs and the choosers. Subclasses add their
    /// columns to myGrid; the grid shows whatever list bindingSource holds.
    /// </summary>
    public class MediaGrid : UserControl
    {
        protected DataGridView myGrid;
        public BindingSource bindingSource;
        /// <summary>
        /// Set on the main window's grids, whose edits and deletes are recorded for the next save.
        /// </summary>
        public bool localEdit;

        public MediaGrid()
        {
            myGrid = new DeleteKeyGridView();
            bindingSource = new EditEndingBindingSource(myGrid);
            myGrid.AutoGenerateColumns = false;
            myGrid.DataSource = bindingSource;
            myGrid.Dock = DockStyle.Fill;
            myGrid.AllowUserToAddRows = false;
            myGrid.AllowUserToOrderColumns = true;
            myGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            myGrid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            myGrid.DoubleClick += new EventHandler(onGridDoubleClick);
            myGrid.MouseDown += new MouseEventHandler(onGridMouseDown);
            myGrid.CellValueChanged += new DataGridViewCellEventHandler(onCellValueChanged);
            myGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(onUserDeletingRow);
            myGrid.UserDeletedRow += new DataGridViewRowEventHandler(onUserDeletedRow);
            Controls.Add(myGrid);
        }

        public DataGridView grid
        {
            get { return myGrid; }
        }

        /// <summary>
        /// Opens the current item's dialog; each grid knows its own.
        /// </summary>
        public virtual void onEdit()
        {
        }

        /// <summary>
        /// Applies a saved layout of "displayIndex,width" entries, one a column, when it has one
        /// entry for each column.
        /// </summary>
        protected void restoreColumns(StringCollection settings)
        {
            if (settings == null || settings.Count != myGrid.Columns.Count)
                return;
            for (int col = 0; col < myGrid.Columns.Count; col++)
            {
                string[] values = settings[col].Split(',');
                myGrid.Columns[col].DisplayIndex = Int32.Parse(values[0]);
                myGrid.Columns[col].Width = Int32.Parse(values[1]);
            }
        }

        protected StringCollection columnSettings()
        {
            StringCollection settings = new StringCollection();
            foreach (DataGridViewColumn col in myGrid.Columns)
                settings.Add(String.Format("{0},{1}", col.DisplayIndex, col.Width));
            return settings;
        }

        /// <summary>
        /// Deletes the selected rows for the Delete key as the user's own deletes, with
        /// UserDeletingRow before and UserDeletedRow after each: Mono's grid raises neither, and
        /// they are what records the delete.
        /// </summary>
        private class DeleteKeyGridView : DataGridView
        {
            protected override bool ProcessDataGridViewKey(KeyEventArgs key)
            {
                if (key.KeyCode != Keys.Delete || !AllowUserToDeleteRows)
                    return base.ProcessDataGridViewKey(key);
                DataGridViewRow[] rows = new DataGridViewRow[SelectedRows.Count];
                SelectedRows.CopyTo(rows, 0);
                foreach (DataGridViewRow row in rows)
                {
                    DataGridViewRowCancelEventArgs e = new DataGridViewRowCancelEventArgs(row);
                    OnUserDeletingRow(e);
                    if (!e.Cancel)
                    {
                        ((IList)DataSource).RemoveAt(row.Index);
                        OnUserDeletedRow(new DataGridViewRowEventArgs(row));
                    }
                }
                return true;
            }

            /// <summary>
            /// Binds the grid again where its column is not bound, so that the sort orders the list,
            /// as on Windows. Mono marks the columns bound only when the grid binds, which a grid on
            /// a tab not yet shown has not done since its list was set: it then sorts no list.
            /// </summary>
            public override void Sort(DataGridViewColumn column, ListSortDirection direction)
            {
                if (!column.IsDataBound)
                    OnBindingContextChanged(EventArgs.Empty);
                base.Sort(column, direction);
            }
        }

        /// <summary>
        /// Ends a cell's edit before the grid hears of a change to the list. Mono's grid keeps the
        /// edit open on a row that the change removes or moves, and then fails; the change
        /// replaces what was typed, as Edit Data, Delete Row and New Item replace the rows.
        /// </summary>
        private class EditEndingBindingSource : BindingSource
        {
            private DataGridView myGrid;

            public EditEndingBindingSource(DataGridView grid)
            {
                myGrid = grid;
            }

            protected override void OnListChanged(ListChangedEventArgs e)
            {
                // The base constructor already reports a change, before myGrid is set.
                if (myGrid != null)
                    myGrid.CancelEdit();
                base.OnListChanged(e);
            }
        }

        /// <summary>
        /// A click on a row's header makes that row the current one, as on Windows, since Edit
        /// Data edits the current row: Mono's grid only selects it. A click with Ctrl or Shift is
        /// left alone, since moving the current row clears the rows selected before.
        /// </summary>
        private void onGridMouseDown(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = myGrid.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.RowHeader && ModifierKeys == Keys.None)
                bindingSource.Position = hit.RowIndex;
        }

        private void onGridDoubleClick(object sender, EventArgs e)
        {
            OnDoubleClick(e);
        }

        private void onCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (localEdit)
            {
                Media.changedMedia(bindingSource[e.RowIndex]);
                TopLevel.ourTopLevel.Changed = true;
            }
        }

        private void onUserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (localEdit)
                Media.deletedMedia(bindingSource[e.Row.Index]);
        }

        /// <summary>
        /// Set once the row is gone, so the status line counts without it.
        /// </summary>
        private void onUserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            if (localEdit)
                TopLevel.ourTopLevel.Changed = true;
        }
    }
}
