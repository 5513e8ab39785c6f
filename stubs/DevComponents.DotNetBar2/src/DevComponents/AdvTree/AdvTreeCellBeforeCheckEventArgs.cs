// Stand-in for DevComponents AdvTree's AdvTreeCellBeforeCheckEventArgs: the cell whose check is
// about to change; the handler may cancel the change.
using System.ComponentModel;

namespace DevComponents.AdvTree
{
    public class AdvTreeCellBeforeCheckEventArgs : CancelEventArgs
    {
        public AdvTreeCellBeforeCheckEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; }
    }
}
