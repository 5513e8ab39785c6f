// Stand-in for DevComponents SuperGrid's GridElement: a row or panel of the grid, with the
// container that holds it.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridElement
    {
        public GridContainer Parent { get; internal set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
        public bool AllowSelection { get; set; } = true;
        public bool IsSelected { get; set; }

        /// <summary>Position in the rows of its container; -1 when in none.</summary>
        public SuperGridControl SuperGrid
        {
            get { return GridPanel != null ? GridPanel.SuperGrid : null; }
        }

        public int Index
        {
            get { return Parent != null ? Parent.Rows.IndexOf(this) : -1; }
        }

        /// <summary>The panel that shows the element: itself for a panel, else the nearest one above it.</summary>
        public GridPanel GridPanel
        {
            get
            {
                GridElement e = this;
                while (e != null && !(e is GridPanel))
                    e = e.Parent;
                return (GridPanel)e;
            }
        }
    }
}
