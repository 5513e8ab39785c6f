// Stand-in for DevComponents SuperGrid's GridColumnCollection: the columns of a panel.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridColumnCollection : Collection<GridColumn>
    {
    }
}
