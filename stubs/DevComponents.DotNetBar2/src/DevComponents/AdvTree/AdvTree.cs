// Stand-in for DevComponents AdvTree's AdvTree: a Windows Forms TreeView that shows its Nodes.
// The style settings are kept; the tree draws the Windows Forms way. It raises the AdvTree select
// events and moves a node dragged onto another node.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTree : TreeView, ISupportInitialize
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NodeStyle { get; set; }
        public ElementStyle NodeStyleSelected { get; set; }
        public ElementStyle NodeStyleMouseOver { get; set; }
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        public NodeConnector NodesConnector { get; set; }
        public bool DragDropEnabled { get; set; } = true;
        /// <summary>
        /// This stub keeps the setting but a drag always moves the node. AdvTree can copy a dragged
        /// node when this is set and Ctrl is held.
        /// </summary>
        public bool DragDropNodeCopyEnabled { get; set; }
        /// <summary>
        /// This stub keeps these two settings but drags only the node under the pointer and shows
        /// no count. AdvTree can drag several selected nodes at once.
        /// </summary>
        public bool MultiNodeDragDropAllowed { get; set; }
        public bool MultiNodeDragCountVisible { get; set; }
        public bool GridRowLines { get; set; }
        public string LicenseKey { get; set; }
        /// <summary>
        /// This stub keeps the setting, but the tree goes on painting while it is true. AdvTree
        /// stops painting while it is true.
        /// </summary>
        public bool SuspendPaint { get; set; }
        public ColumnHeaderCollection Columns { get; } = new ColumnHeaderCollection();
        public eExpandButtonType ExpandButtonType { get; set; }

        /// <summary>
        /// Raised after a node was selected, with the selected node.
        /// </summary>
        public event AdvTreeNodeEventHandler AfterNodeSelect;
        public event AdvTreeNodeCancelEventHandler BeforeNodeSelect;
        public new event AdvTreeNodeEventHandler AfterExpand;
        public event EventHandler SelectionChanged;
        public event EventHandler SelectedIndexChanged;
        public event TreeDragDropEventHandler BeforeNodeDrop;
        public event TreeDragDropEventHandler AfterNodeDrop;
        public event CellEditEventHandler BeforeCellEdit;
        public event CellEditEventHandler AfterCellEdit;
        public event AdvTreeCellEventHandler AfterCheck;
        public event AdvTreeCellEventHandler CellSelected;
        public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart;
        public event AdvTreeCellBeforeCheckEventHandler BeforeCheck;
        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;

        public bool AntiAlias { get; set; }
        public bool SelectionBox { get; set; } = true;

        /// <summary>The stand-in selects whole nodes; CellSelected gets the node's first cell.</summary>
        public bool SelectionPerCell { get; set; }

        /// <summary>Without it a double click on a node does not expand or collapse the node.</summary>
        public bool DoubleClickTogglesNode { get; set; } = true;

        /// <summary>The first node, from the top and parents before their children, with that text; or null.</summary>
        public Node FindNodeByText(string text)
        {
            return FindNodeByText(text, null, false);
        }

        /// <summary>
        /// The first node with that text, searched from startFromNode (from the top without it) on
        /// down the tree; or null.
        /// </summary>
        public Node FindNodeByText(string text, Node startFromNode, bool ignoreCase)
        {
            List<TreeNode> all = new List<TreeNode>();
            AllNodes(base.Nodes, all);
            int start = startFromNode != null ? Math.Max(0, all.IndexOf(startFromNode)) : 0;
            StringComparison cmp = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = start; i < all.Count; i++)
            {
                if (string.Equals(all[i].Text, text, cmp))
                    return all[i] as Node;
            }
            return null;
        }

        /// <summary>Sets each column's bounds from the widths of the columns before it.</summary>
        private void UpdateColumnBounds()
        {
            int x = 0;
            foreach (ColumnHeader column in Columns)
            {
                column.Bounds = new Rectangle(x, 0, column.Width.Absolute, ClientSize.Height);
                x += column.Width.Absolute;
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            Node node = e.Node as Node;
            if (node == null)
                return;
            UpdateColumnBounds();
            NodeClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
            node.RaiseNodeClick();
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            Node node = e.Node as Node;
            if (node == null)
                return;
            UpdateColumnBounds();
            NodeDoubleClick?.Invoke(this, new TreeNodeMouseEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
            node.RaiseNodeDoubleClick();
        }

        private bool mNoToggle;

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            base.OnBeforeExpand(e);
            e.Cancel = e.Cancel || mNoToggle;
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCollapse(e);
            e.Cancel = e.Cancel || mNoToggle;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The Windows Forms tree toggles a node on the second click of a double click.
            mNoToggle = !DoubleClickTogglesNode && e.Clicks > 1 && GetNodeAt(e.Location) != null;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            mNoToggle = false;
        }

        public System.Drawing.Color ExpandBorderColor { get; set; }

        /// <summary>
        /// The node texts can be edited in place; the edit raises BeforeCellEdit and AfterCellEdit.
        /// </summary>
        public bool CellEdit
        {
            // In this stub only the node's text, its first cell, can be edited. AdvTree with
            // columns also lets the other cells be edited.
            get { return LabelEdit; }
            set { LabelEdit = value; }
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnBeforeLabelEdit(e);
            Node node = e.Node as Node;
            CellEditEventArgs args = new CellEditEventArgs(node != null ? node.Cells[0] : null, e.Node.Text);
            BeforeCellEdit?.Invoke(this, args);
            e.CancelEdit = e.CancelEdit || args.Cancel;
        }

        /// <summary>
        /// Column headers are not drawn by the stand-in; the setting is kept.
        /// </summary>
        public bool ColumnsVisible { get; set; }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            Node node = e.Node as Node;
            AdvTreeCellBeforeCheckEventArgs args = new AdvTreeCellBeforeCheckEventArgs(node != null ? node.Cells[0] : null);
            BeforeCheck?.Invoke(this, args);
            e.Cancel = e.Cancel || args.Cancel;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            Node node = e.Node as Node;
            eTreeAction action = e.Action == TreeViewAction.ByMouse ? eTreeAction.Mouse : (e.Action == TreeViewAction.ByKeyboard ? eTreeAction.Keyboard : eTreeAction.Code);
            AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(action, node != null ? node.Cells[0] : null));
        }

        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            Node node = e.Node as Node;
            CellEditEventArgs args = new CellEditEventArgs(node != null ? node.Cells[0] : null, e.Label);
            AfterCellEdit?.Invoke(this, args);
            e.CancelEdit = e.CancelEdit || args.Cancel;
        }

        /// <summary>
        /// Position of the selected node when all nodes are counted from the top, parents before
        /// their children; -1 without selection.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                List<TreeNode> all = new List<TreeNode>();
                AllNodes(base.Nodes, all);
                return all.IndexOf(base.SelectedNode);
            }
            set
            {
                List<TreeNode> all = new List<TreeNode>();
                AllNodes(base.Nodes, all);
                base.SelectedNode = value >= 0 && value < all.Count ? all[value] : null;
            }
        }

        private static void AllNodes(TreeNodeCollection nodes, List<TreeNode> all)
        {
            foreach (TreeNode n in nodes)
            {
                all.Add(n);
                AllNodes(n.Nodes, all);
            }
        }

        public void RefreshItems()
        {
            Refresh();
        }

        public AdvTree()
        {
            AllowDrop = true;
            DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        /// <summary>
        /// With columns, a node shows each of its cells in the column of the cell's index.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Node node = e.Node as Node;
            if (Columns.Count == 0 || node == null || node.Cells.Count < 2)
            {
                e.DrawDefault = true;
                base.OnDrawNode(e);
                return;
            }
            int x = 0;
            for (int i = 0; i < node.Cells.Count && i < Columns.Count; i++)
            {
                int left = Math.Max(x, i == 0 ? e.Bounds.Left : 0);
                x += Columns[i].Width.Absolute;
                if (x > left)
                    TextRenderer.DrawText(e.Graphics, node.Cells[i].Text, Font,
                        new Rectangle(left, e.Bounds.Top, x - left, e.Bounds.Height), ForeColor, TextFormatFlags.Left);
            }
        }

        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        /// <summary>
        /// The node under the mouse pointer, or null.
        /// </summary>
        public Node MouseOverNode { get; private set; }

        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set { base.SelectedNode = value; }
        }

        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            Node target = e.Node as Node;
            if (target != null && !target.Selectable)
            {
                e.Cancel = true;
                return;
            }
            AdvTreeNodeCancelEventArgs args = new AdvTreeNodeCancelEventArgs(GetAction(e.Action), target);
            BeforeNodeSelect?.Invoke(this, args);
            e.Cancel = e.Cancel || args.Cancel;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(GetAction(e.Action), e.Node as Node));
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Node selected = e.Node as Node;
            if (selected != null)
                CellSelected?.Invoke(this, new AdvTreeCellEventArgs(GetAction(e.Action), selected.Cells[0]));
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            AfterExpand?.Invoke(this, new AdvTreeNodeEventArgs(eTreeAction.Expand, e.Node as Node));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            MouseOverNode = GetNodeAt(e.Location) as Node;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseOverNode = null;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            Node node = e.Item as Node;
            if (!DragDropEnabled || node == null || !node.DragDropEnabled)
                return;
            AdvTreeNodeCancelEventArgs args = new AdvTreeNodeCancelEventArgs(eTreeAction.Mouse, node);
            BeforeNodeDragStart?.Invoke(this, args);
            if (!args.Cancel)
                DoDragDrop(node, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = e.Data.GetDataPresent(typeof(Node)) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            Node node = e.Data.GetData(typeof(Node)) as Node;
            if (node == null || node.TreeView != this)
                return;
            Node target = GetNodeAt(PointToClient(new Point(e.X, e.Y))) as Node;
            // A node cannot become a child of itself or of one of its own children.
            for (Node n = target; n != null; n = n.Parent)
            {
                if (n == node)
                    return;
            }
            // Dropped on the upper or lower third of a sibling, the node goes before or after it
            // in the same parent; InsertPosition is the index of the sibling it then follows.
            Point pt = PointToClient(new Point(e.X, e.Y));
            bool between = target != null && target != node && target.Parent == node.Parent
                && (pt.Y < target.Bounds.Top + target.Bounds.Height / 3 || pt.Y > target.Bounds.Bottom - target.Bounds.Height / 3);
            TreeDragDropEventArgs args = new TreeDragDropEventArgs(eTreeAction.Mouse, node, node.Parent, between ? target.Parent : target);
            args.InsertPosition = between ? (pt.Y > target.Bounds.Bottom - target.Bounds.Height / 3 ? target.Index : target.Index - 1) : (target == null ? Nodes.Count : target.Nodes.Count);
            BeforeNodeDrop?.Invoke(this, args);
            if (args.Cancel)
                return;
            if (between)
            {
                TreeNodeCollection siblings = node.Parent == null ? base.Nodes : ((TreeNode)node.Parent).Nodes;
                TreeNode after = args.InsertPosition >= 0 ? siblings[args.InsertPosition] : null;
                node.Remove();
                siblings.Insert(after == null ? 0 : after.Index + 1, node);
            }
            else
            {
                node.Remove();
                if (target == null)
                    Nodes.Add(node);
                else
                    target.Nodes.Add(node);
            }
            SelectedNode = node;
            AfterNodeDrop?.Invoke(this, args);
        }

        private static eTreeAction GetAction(TreeViewAction action)
        {
            switch (action)
            {
                case TreeViewAction.ByKeyboard:
                    return eTreeAction.Keyboard;
                case TreeViewAction.ByMouse:
                    return eTreeAction.Mouse;
                case TreeViewAction.Expand:
                    return eTreeAction.Expand;
                case TreeViewAction.Collapse:
                    return eTreeAction.Collapse;
                default:
                    return eTreeAction.Code;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
