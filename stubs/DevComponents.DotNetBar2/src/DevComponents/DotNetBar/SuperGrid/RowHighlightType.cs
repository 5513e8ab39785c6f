// Stand-in for DevComponents SuperGrid's RowHighlightType enumeration: how the active row is highlighted.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum RowHighlightType
    {
        None,
        FullRow
    }
}
