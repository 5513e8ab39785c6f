// Stand-in for DevComponents SuperGrid's ColumnSortMode enumeration: how a click on a column header sorts the rows.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnSortMode
    {
        None,
        Single,
        Multiple
    }
}
