// Stand-in for DevComponents DotNetBar's eOrientation enumeration: the direction a bar lays out its items.
namespace DevComponents.DotNetBar
{
    public enum eOrientation
    {
        Horizontal,
        Vertical
    }
}
