// Stand-in for DevComponents DotNetBar's eTabLayoutType enumeration: the layout of a TabControl's tabs.
namespace DevComponents.DotNetBar
{
    public enum eTabLayoutType
    {
        FixedWithNavigationBox,
        MultiLineFixed,
        SingleLine
    }
}
