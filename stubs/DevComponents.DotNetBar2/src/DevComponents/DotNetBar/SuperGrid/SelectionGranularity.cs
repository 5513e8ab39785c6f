// Stand-in for DevComponents SuperGrid's SelectionGranularity enumeration: what a click selects.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum SelectionGranularity
    {
        Cell,
        Row
    }
}
