// Stand-in for DevComponents AdvTree's Cell: one text of a node, shown in the column of its
// index. The first cell of a node is the node's own text.
namespace DevComponents.AdvTree
{
    public class Cell
    {
        private readonly Node mOwner;
        private string mText = "";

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
    }
}
