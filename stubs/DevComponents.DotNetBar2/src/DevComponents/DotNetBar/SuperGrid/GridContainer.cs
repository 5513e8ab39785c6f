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
        public bool ShowCheckBox { get; set; } = true;
        public bool Expanded { get; set; }

        /// <summary>Makes this the active row of its panel, expanding the rows above it.</summary>
        public void SetActive()
        {
            for (GridContainer c = Parent; c != null; c = c.Parent)
                c.Expanded = true;
            GridPanel panel = Parent != null ? Parent.GridPanel : null;
            if (panel != null)
                panel.SetActiveRow(this);
        }
    }
}
