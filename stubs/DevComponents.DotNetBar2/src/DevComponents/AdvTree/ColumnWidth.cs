// Stand-in for DevComponents AdvTree's ColumnWidth: the width of a column in pixels.
namespace DevComponents.AdvTree
{
    public class ColumnWidth
    {
        public int Absolute { get; set; } = 100;

        /// <summary>The stand-in tree does not size columns to their content; the setting is kept.</summary>
        public bool AutoSize { get; set; }
    }
}
