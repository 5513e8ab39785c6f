// Stand-in for DevComponents SuperGrid's SelectedElementCollection: the selected rows or cells
// of a grid.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class SelectedElementCollection : Collection<object>
    {
    }
}
