using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.POS
{
    /// <summary>
    /// The sale window's grids. Under Mono a DataGridView differs from .NET in two ways the window's code
    /// depends on, and this class gives the .NET behaviour:
    /// - Mono raises RowsRemoved when the columns are cleared or the grid is disposed, after the columns are
    ///   gone, and even with a row count of 0; .NET never raises it without rows, nor from Dispose. Such events
    ///   are not passed on.
    /// - Selecting a cell (Cells[0].Selected = true) selects its row under .NET when the grid selects full
    ///   rows, and only that row without MultiSelect; Mono selects the cell alone, so SelectedRows misses it.
    /// </summary>
    public class SellGridView : DataGridView
    {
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
            if (e.StateChanged == DataGridViewElementStates.Selected && e.Cell.Selected && e.Cell.RowIndex >= 0
                && SelectionMode == DataGridViewSelectionMode.FullRowSelect && !Rows[e.Cell.RowIndex].Selected)
            {
                if (!MultiSelect)
                {
                    ClearSelection();
                }
                Rows[e.Cell.RowIndex].Selected = true;
            }
        }
    }
}
