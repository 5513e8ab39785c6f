// Stand-in for DevComponents AdvTree's TreeNodeMouseEventArgs: the node a mouse click is on,
// with the button and where in the tree.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class TreeNodeMouseEventArgs : MouseEventArgs
    {
        public TreeNodeMouseEventArgs(Node node, MouseButtons button, int clicks, int x, int y)
            : base(button, clicks, x, y, 0)
        {
            Node = node;
        }

        public Node Node { get; }
    }
}
