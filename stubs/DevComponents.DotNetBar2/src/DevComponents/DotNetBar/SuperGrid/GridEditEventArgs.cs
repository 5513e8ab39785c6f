// Stand-in for DevComponents SuperGrid's GridEditEventArgs: an edit of a cell that the handler
// may cancel.
using System.ComponentModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridEditEventArgs : CancelEventArgs
    {
        public GridEditEventArgs(GridCell gridCell)
        {
            GridCell = gridCell;
        }

        public GridCell GridCell { get; }
    }
}
