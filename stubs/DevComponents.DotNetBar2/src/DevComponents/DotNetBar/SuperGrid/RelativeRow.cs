// Stand-in for DevComponents SuperGrid's RelativeRow enumeration: which row becomes active first.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum RelativeRow
    {
        None,
        NextRow
    }
}
