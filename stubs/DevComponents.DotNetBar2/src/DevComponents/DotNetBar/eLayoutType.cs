// Stand-in for DevComponents DotNetBar's eLayoutType enumeration: how a bar lays out its items.
namespace DevComponents.DotNetBar
{
    public enum eLayoutType
    {
        Toolbar,
        DockContainer
    }
}
