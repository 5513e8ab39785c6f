// Stand-in for DevComponents DotNetBar's eShortcut: the keys that can trigger an item.
namespace DevComponents.DotNetBar
{
    public enum eShortcut
    {
        None = 0,
        F2 = 113,
        F1 = 112,
        F5 = 116,
        F6 = 117,
        F7 = 118,
        F9 = 120,
        Ins = 45,
        Del = 46,
        CtrlA = 131137,
        CtrlC = 131139,
        CtrlV = 131158,
        CtrlX = 131160,
        CtrlY = 131161,
        CtrlZ = 131162
    }
}
