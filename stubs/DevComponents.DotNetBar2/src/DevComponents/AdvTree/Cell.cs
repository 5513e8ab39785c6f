// Stand-in for DevComponents AdvTree's Cell: one text of a node, shown in the column of its
// index. The first cell of a node is the node's own text and check box.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class Cell
    {
        private readonly Node mOwner;
        private string mText = "";
        private CheckState mCheckState;

        public Cell()
        {
        }

        public Cell(string text)
        {
            mText = text ?? "";
        }

        internal Cell(Node owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// The node the cell belongs to.
        /// </summary>
        public Node Parent
        {
            get { return mOwner; }
        }

        public string Text
        {
            get { return mOwner != null ? mOwner.Text : mText; }
            set
            {
                if (mOwner != null) mOwner.Text = value;
                else mText = value ?? "";
            }
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool CheckBoxVisible { get; set; }
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public bool Editable { get; set; } = true;
        public bool Selectable { get; set; } = true;
        public ElementStyle StyleNormal { get; set; }
        public ElementStyle StyleMouseOver { get; set; }
        public ElementStyle StyleMouseDown { get; set; }

        /// <summary>The item (a button) shown in the cell.</summary>
        public BaseItem HostedItem { get; set; }

        /// <summary>The stand-in tree draws no pressed cells; it stays false.</summary>
        public bool IsMouseDown
        {
            get { return false; }
        }

        /// <summary>The tree the cell's node is in.</summary>
        public AdvTree TreeControl
        {
            get { return mOwner != null ? mOwner.TreeView as AdvTree : null; }
        }

        /// <summary>The first cell's check state is its node's.</summary>
        public CheckState CheckState
        {
            get
            {
                if (mOwner != null)
                    return mOwner.Checked ? CheckState.Checked : CheckState.Unchecked;
                return mCheckState;
            }
            set
            {
                mCheckState = value;
                if (mOwner != null)
                    mOwner.Checked = value == CheckState.Checked;
            }
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }
    }
}
