// Stand-in for DevComponents SuperGrid's ColumnHeaderClickBehavior enumeration: what a click on a column header does.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnHeaderClickBehavior
    {
        None,
        Default
    }
}
