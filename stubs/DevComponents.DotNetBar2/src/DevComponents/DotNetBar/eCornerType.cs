// Stand-in for DevComponents DotNetBar's eCornerType enumeration: the corner shape of an element style.
namespace DevComponents.DotNetBar
{
    public enum eCornerType
    {
        Square,
        Rounded,
        Rectangular
    }
}
