// Stand-in for DevComponents AdvTree's CellEditEventArgs: the cell being edited and its new text;
// a handler may cancel the edit.
namespace DevComponents.AdvTree
{
    public class CellEditEventArgs : System.EventArgs
    {
        public CellEditEventArgs(Cell cell, string newText)
        {
            Cell = cell;
            NewText = newText;
        }

        public Cell Cell { get; private set; }

        public string NewText { get; set; }

        public bool Cancel { get; set; }
    }
}
