// Stand-in for DevComponents AdvTree's Node: a Windows Forms TreeNode whose child nodes and
// parent are AdvTree nodes.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class Node : TreeNode
    {
        public Node()
        {
        }

        public Node(string text) : base(text)
        {
        }

        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        public new Node Parent
        {
            get { return base.Parent as Node; }
        }

        public bool DragDropEnabled { get; set; } = true;

        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value) Expand(); else Collapse();
            }
        }
    }
}
