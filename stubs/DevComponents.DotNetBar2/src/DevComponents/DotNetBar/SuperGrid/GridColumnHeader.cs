// Stand-in for DevComponents SuperGrid's GridColumnHeader: the header row of a panel.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnHeader
    {
        public int RowHeight { get; set; }
        public bool AllowSelection { get; set; } = true;
    }
}
