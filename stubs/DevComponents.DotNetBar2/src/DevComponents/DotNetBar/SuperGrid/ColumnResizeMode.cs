// Stand-in for DevComponents SuperGrid's ColumnResizeMode enumeration: whether the user can resize a column.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnResizeMode
    {
        None,
        MoveFollowingElements
    }
}
