// Stand-in for DevComponents SuperGrid's GridElement: a row or panel of the grid, with the
// container that holds it.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridElement
    {
        public GridContainer Parent { get; internal set; }
        public object Tag { get; set; }
    }
}
