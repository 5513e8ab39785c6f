// Stand-in for DevComponents DotNetBar's eStyleBorderType enumeration: the line of one border side of an element style.
namespace DevComponents.DotNetBar
{
    public enum eStyleBorderType
    {
        None,
        Solid,
        Dot,
        Etched
    }
}
