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

        /// <summary>
        /// The node's context menu, a ContextMenuStrip or a ContextMenu.
        /// </summary>
        public new object ContextMenu
        {
            get { return (object)ContextMenuStrip ?? base.ContextMenu; }
            set
            {
                ContextMenuStrip = value as ContextMenuStrip;
                base.ContextMenu = value as System.Windows.Forms.ContextMenu;
            }
        }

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

        /// <summary>The stand-in shows every node; the setting is kept.</summary>
        public bool Visible { get; set; } = true;

        public bool Editable { get; set; } = true;

        /// <summary>
        /// Starts editing the cell in place; the stand-in tree edits the node text (the first cell)
        /// only, so the other cells keep their value.
        /// </summary>
        public void BeginEdit(int cellIndex)
        {
            if (cellIndex == 0)
                BeginEdit();
        }

        /// <summary>A node that is not selectable cannot become the tree's selected node.</summary>
        public bool Selectable { get; set; } = true;

        public int NodesIndent { get; set; }

        public eCheckBoxStyle CheckBoxStyle { get; set; }

        /// <summary>Columns of the child nodes; the stand-in does not draw them.</summary>
        public ColumnHeaderCollection NodesColumns { get; } = new ColumnHeaderCollection();

        public bool NodesColumnsHeaderVisible { get; set; } = true;

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public event System.EventHandler NodeClick;

        public event System.EventHandler NodeDoubleClick;

        internal void RaiseNodeClick()
        {
            NodeClick?.Invoke(this, System.EventArgs.Empty);
        }

        internal void RaiseNodeDoubleClick()
        {
            NodeDoubleClick?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// A copy of the node with its own cells and copies of all its child nodes.
        /// </summary>
        public Node DeepCopy()
        {
            Node copy = new Node(Text, Style);
            copy.Name = Name;
            copy.Tag = Tag;
            copy.Checked = Checked;
            copy.Image = Image;
            copy.TagString = TagString;
            copy.CheckBoxVisible = CheckBoxVisible;
            copy.CheckBoxStyle = CheckBoxStyle;
            copy.Enabled = Enabled;
            copy.Editable = Editable;
            copy.Selectable = Selectable;
            copy.Visible = Visible;
            copy.DragDropEnabled = DragDropEnabled;
            copy.NodesIndent = NodesIndent;
            copy.Tooltip = Tooltip;
            for (int i = 1; i < Cells.Count; i++)
            {
                Cell c = Cells[i];
                copy.Cells.Add(new Cell(c.Text) { Name = c.Name, Tag = c.Tag, CheckState = c.CheckState, CheckBoxVisible = c.CheckBoxVisible, CheckBoxStyle = c.CheckBoxStyle, Editable = c.Editable, Selectable = c.Selectable, HostedItem = c.HostedItem, StyleNormal = c.StyleNormal });
            }
            foreach (Node child in Nodes)
                copy.Nodes.Add(child.DeepCopy());
            return copy;
        }
    }
}
