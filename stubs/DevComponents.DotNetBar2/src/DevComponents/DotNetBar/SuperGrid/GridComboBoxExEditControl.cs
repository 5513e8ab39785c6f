// Stand-in for DevComponents SuperGrid's GridComboBoxExEditControl: the drop-down list a cell is
// edited with, a ComboBoxEx. The stand-in grid edits no cells in place; the type marks a column
// or cell, and derived editors keep their drop-down behaviour.
using DevComponents.DotNetBar.Controls;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridComboBoxExEditControl : ComboBoxEx
    {
    }
}
