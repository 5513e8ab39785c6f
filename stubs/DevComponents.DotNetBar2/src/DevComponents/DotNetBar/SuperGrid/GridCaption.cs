// Stand-in for DevComponents SuperGrid's GridCaption: the caption line above a panel.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCaption
    {
        public bool Visible { get; set; }
    }
}
