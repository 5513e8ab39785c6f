// Stand-in for DevComponents DotNetBar's eTabStripStyle enumeration: the drawing style of a TabControl's tab strip.
namespace DevComponents.DotNetBar
{
    public enum eTabStripStyle
    {
        VS2008Document
    }
}
