// Stand-in for DevComponents SuperGrid's GridRowClickEventArgs: the row clicked and the mouse.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRowClickEventArgs : GridEventArgs
    {
        public GridRowClickEventArgs(GridPanel gridPanel, GridRow gridRow, MouseEventArgs mouseEventArgs)
            : base(gridPanel)
        {
            GridRow = gridRow;
            MouseEventArgs = mouseEventArgs;
        }

        public GridRow GridRow { get; }
        public MouseEventArgs MouseEventArgs { get; }
    }
}
