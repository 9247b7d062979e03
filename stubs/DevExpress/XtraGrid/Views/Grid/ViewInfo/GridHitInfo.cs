// Stand-in for DevExpress: DevExpress.XtraGrid.Views.Grid.ViewInfo hit information.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What lies under a point of the grid: a row (handle) and a column, or nothing.</summary>
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, GridColumn column, bool inRowCell)
        {
            RowHandle = rowHandle; Column = column; InRowCell = inRowCell;
            RowInfo = new GridRowInfo(rowHandle);
        }
        public bool InRowCell { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public GridRowInfo RowInfo { get; }
    }

    public class GridRowInfo
    {
        internal GridRowInfo(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
}
