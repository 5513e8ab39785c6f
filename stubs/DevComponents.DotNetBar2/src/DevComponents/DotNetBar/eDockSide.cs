// Stand-in for DevComponents DotNetBar's eDockSide enumeration: the side of its form a bar is docked to.
namespace DevComponents.DotNetBar
{
    public enum eDockSide
    {
        None,
        Left,
        Right,
        Top,
        Bottom
    }
}
