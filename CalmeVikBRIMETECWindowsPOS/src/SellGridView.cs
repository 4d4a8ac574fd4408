using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// The sale window's grids. Under Mono a DataGridView differs from .NET in three ways the window's code
    /// depends on, and this class gives the .NET behaviour:
    /// - Mono raises RowsRemoved when the columns are cleared or the grid is disposed, after the columns are
    ///   gone, and even with a row count of 0; .NET never raises it without rows, nor from Dispose. Such events
    ///   are not passed on.
    /// - Selecting a cell (Cells[0].Selected = true) selects its row under .NET when the grid selects full
    ///   rows, and only that row without MultiSelect; Mono selects the cell alone, so SelectedRows misses it.
    /// - A click selects the clicked row alone under .NET; Mono can leave the old row, or no row, selected.
    /// </summary>
    public class SellGridView : DataGridView
    {
        private bool selecting;

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            if (e.RowCount > 0 && ColumnCount > 0)
            {
                base.OnRowsRemoved(e);
            }
        }

        protected override void OnCellStateChanged(DataGridViewCellStateChangedEventArgs e)
        {
            base.OnCellStateChanged(e);
            if (!selecting && e.StateChanged == DataGridViewElementStates.Selected && e.Cell.Selected && e.Cell.RowIndex >= 0
                && SelectionMode == DataGridViewSelectionMode.FullRowSelect && !Rows[e.Cell.RowIndex].Selected)
            {
                SelectRow(e.Cell.RowIndex);
            }
        }

        /// <summary>
        /// A click unselects the old row's cells one at a time, and Mono moves each one's selection to another cell
        /// of that row; those changes are not taken for the window's, and the clicked row is then selected alone.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            selecting = true;
            try
            {
                base.OnMouseDown(e);
            }
            finally
            {
                selecting = false;
            }
            int rowIndex = HitTest(e.X, e.Y).RowIndex;
            if (rowIndex >= 0 && rowIndex < RowCount && !MultiSelect && SelectionMode == DataGridViewSelectionMode.FullRowSelect)
            {
                SelectRow(rowIndex);
            }
        }

        private void SelectRow(int rowIndex)
        {
            // Mono moves a cell's selection to another cell of its row when the cell is unselected while the
            // row is selected: the other rows are unselected first, then their cells, never this row's.
            selecting = true;
            try
            {
                if (!MultiSelect)
                {
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        if (row.Index != rowIndex) row.Selected = false;
                    }
                    foreach (DataGridViewCell cell in SelectedCells)
                    {
                        if (cell.RowIndex != rowIndex) cell.Selected = false;
                    }
                }
                Rows[rowIndex].Selected = true;
            }
            finally
            {
                selecting = false;
            }
        }
    }
}
