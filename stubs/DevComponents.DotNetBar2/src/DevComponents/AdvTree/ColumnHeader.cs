// Stand-in for DevComponents AdvTree's ColumnHeader: one column of an AdvTree, whose width places
// the node cells of that column.
namespace DevComponents.AdvTree
{
    public class ColumnHeader
    {
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public ColumnWidth Width { get; } = new ColumnWidth();
    }
}
