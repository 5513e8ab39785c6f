// Stand-in for DevComponents DotNetBar's ComboTree: a drop-down list of the top nodes of its
// Nodes; choosing one selects that node.
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// Only the top nodes are listed, as plain text, while DotNetBar's ComboTree drops down a tree
    /// that shows the child nodes as well.
    /// </summary>
    public class ComboTree : ComboBox
    {
        private readonly TreeView mTree = new TreeView();

        public ComboTree()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Nodes = new NodeCollection(mTree.Nodes);
        }

        public event AdvTreeNodeEventHandler SelectionChanged;

        public NodeCollection Nodes { get; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public DevComponents.Editors.InputButtonSettings ButtonDropDown { get; } = new DevComponents.Editors.InputButtonSettings();
        public eDotNetBarStyle Style { get; set; }
        public string LicenseKey { get; set; }

        public Node SelectedNode
        {
            get { return SelectedIndex >= 0 && SelectedIndex < Nodes.Count ? Nodes[SelectedIndex] : null; }
        }

        // Lists the nodes when they have changed since the last time.
        private void FillItems()
        {
            if (Items.Count == Nodes.Count)
                return;
            Items.Clear();
            for (int i = 0; i < Nodes.Count; i++)
                Items.Add(Nodes[i].Text);
        }

        protected override void OnDropDown(EventArgs e)
        {
            FillItems();
            base.OnDropDown(e);
        }

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                FillItems();
                base.SelectedIndex = value;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, new AdvTreeNodeEventArgs(SelectedNode));
        }
    }
}
