// Stand-in for DevComponents AdvTree's AdvTreeCellEventArgs: the cell an event is about and the
// action that caused it.
namespace DevComponents.AdvTree
{
    public class AdvTreeCellEventArgs : System.EventArgs
    {
        public AdvTreeCellEventArgs(eTreeAction action, Cell cell)
        {
            Action = action;
            Cell = cell;
        }

        public eTreeAction Action { get; private set; }

        public Cell Cell { get; private set; }
    }
}
