// Stand-in for DevComponents AdvTree's ColumnWidth: the width of a column in pixels.
namespace DevComponents.AdvTree
{
    public class ColumnWidth
    {
        public int Absolute { get; set; } = 100;
    }
}
