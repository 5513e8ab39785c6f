// Stand-in for DevComponents SuperGrid's TopLeftHeaderSelectBehavior.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum TopLeftHeaderSelectBehavior
    {
        Deferred,
        NoSelection,
        SelectAll,
        Default
    }
}
