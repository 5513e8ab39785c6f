// Stand-in for DevComponents DotNetBar's eMenuVisibility enumeration: when a menu item is shown.
namespace DevComponents.DotNetBar
{
    public enum eMenuVisibility
    {
        VisibleAlways
    }
}
