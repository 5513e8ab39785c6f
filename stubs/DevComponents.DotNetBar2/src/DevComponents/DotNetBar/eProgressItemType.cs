// Stand-in for DevComponents DotNetBar's eProgressItemType enumeration: whether a progress bar shows its value or runs without end.
namespace DevComponents.DotNetBar
{
    public enum eProgressItemType
    {
        Standard,
        Marquee
    }
}
