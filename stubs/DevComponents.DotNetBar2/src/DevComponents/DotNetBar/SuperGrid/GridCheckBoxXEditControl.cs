// Stand-in for DevComponents SuperGrid's GridCheckBoxXEditControl: the check box a cell is edited
// with. The stand-in grid edits no cells in place; the type marks a column or cell as a check box.
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCheckBoxXEditControl : CheckBoxX
    {
    }
}
