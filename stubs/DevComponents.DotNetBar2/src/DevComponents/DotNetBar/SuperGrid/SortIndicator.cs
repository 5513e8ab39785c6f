// Stand-in for DevComponents SuperGrid's SortIndicator enumeration: the sort arrow a column header shows.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum SortIndicator
    {
        None,
        Ascending,
        Descending
    }
}
