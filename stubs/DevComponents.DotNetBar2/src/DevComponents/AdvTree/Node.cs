// Stand-in for DevComponents AdvTree's Node: a Windows Forms TreeNode whose child nodes and
// parent are AdvTree nodes.
using System.Windows.Forms;
using DevComponents.DotNetBar;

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

        public Node(string text, ElementStyle style) : base(text)
        {
            Style = style;
        }

        /// <summary>
        /// The stand-in tree shows a check box at every node (CheckBoxes of the tree).
        /// </summary>
        public bool CheckBoxVisible { get; set; }

        public string Tooltip
        {
            get { return ToolTipText; }
            set { ToolTipText = value; }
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

        public string TagString { get; set; }

        /// <summary>A disabled node is shown greyed.</summary>
        public bool Enabled
        {
            get { return mEnabled; }
            set { mEnabled = value; ForeColor = value ? System.Drawing.Color.Empty : System.Drawing.SystemColors.GrayText; }
        }

        private bool mEnabled = true;

        public DevComponents.DotNetBar.ElementStyle Style { get; set; }

        public System.Drawing.Image Image { get; set; }

        public bool HasChildNodes
        {
            get { return base.Nodes.Count > 0; }
        }

        private CellCollection mCells;

        /// <summary>
        /// The cells of the node; the first is the node's own text.
        /// </summary>
        public CellCollection Cells
        {
            get
            {
                if (mCells == null)
                    mCells = new CellCollection { new Cell(this) };
                return mCells;
            }
        }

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
