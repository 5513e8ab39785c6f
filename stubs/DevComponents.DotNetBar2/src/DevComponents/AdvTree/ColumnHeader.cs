// Stand-in for DevComponents AdvTree's ColumnHeader: one column of an AdvTree, whose width places
// the node cells of that column.
namespace DevComponents.AdvTree
{
    public class ColumnHeader
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public ColumnWidth Width { get; } = new ColumnWidth();
        public bool SortingEnabled { get; set; } = true;
        public bool StretchToFill { get; set; }
        public int MinimumWidth { get; set; }

        /// <summary>Where the column stands in the tree, from the widths of the columns before it.</summary>
        public System.Drawing.Rectangle Bounds { get; internal set; }

        public ColumnHeader()
        {
        }

        public ColumnHeader(string text)
        {
            Text = text ?? "";
        }
    }
}
