// Stand-in for DevComponents SuperGrid's GridCellCollection: the cells of a row.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellCollection : Collection<GridCell>
    {
    }
}
