// Stand-in for DevComponents SuperGrid's SortDirection enumeration: the order a column sorts its rows in.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum SortDirection
    {
        None,
        Ascending,
        Descending
    }
}
