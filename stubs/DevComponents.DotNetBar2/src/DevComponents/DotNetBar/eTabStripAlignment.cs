// Stand-in for DevComponents DotNetBar's eTabStripAlignment enumeration: the side the tabs of a docked bar stand on.
namespace DevComponents.DotNetBar
{
    public enum eTabStripAlignment
    {
        Top,
        Left
    }
}
