// Stand-in for DevComponents DotNetBar's eShortcut: the keys that can trigger an item.
namespace DevComponents.DotNetBar
{
    public enum eShortcut
    {
        None = 0,
        F2 = 113
    }
}
