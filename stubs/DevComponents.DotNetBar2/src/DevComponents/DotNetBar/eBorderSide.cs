// Stand-in for DevComponents DotNetBar's eBorderSide enumeration: the sides a panel style draws its border on.
namespace DevComponents.DotNetBar
{
    [System.Flags]
    public enum eBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Bottom = 4
    }
}
