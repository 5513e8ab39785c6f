// Stand-in for DevComponents SuperGrid's GridCellActivatedEventArgs: the cell that was active
// before and the cell that is now.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellActivatedEventArgs : GridEventArgs
    {
        public GridCellActivatedEventArgs(GridPanel gridPanel, GridCell oldActiveCell, GridCell newActiveCell)
            : base(gridPanel)
        {
            OldActiveCell = oldActiveCell;
            NewActiveCell = newActiveCell;
        }

        public GridCell OldActiveCell { get; }
        public GridCell NewActiveCell { get; }
    }
}
