// Stand-in for DevComponents SuperGrid's GridContainer: a grid element that holds rows and
// nested panels, and can be checked.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridContainer : GridElement
    {
        public GridContainer()
        {
            Rows = new GridItemsCollection(this);
        }

        public GridItemsCollection Rows { get; }
        public bool Checked { get; set; }
    }
}
