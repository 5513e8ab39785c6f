// Stand-in for DevComponents SuperGrid's GridTitle: the title line of a panel.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridTitle
    {
        public RowHeaderVisibility RowHeaderVisibility { get; set; }
    }
}
