// Stand-in for DevComponents SuperGrid's GridIntegerInputEditControl: the integer box a cell is
// edited with. The stand-in grid edits no cells in place; the type marks a column or cell.
using DevComponents.Editors;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridIntegerInputEditControl : IntegerInput
    {
    }
}
