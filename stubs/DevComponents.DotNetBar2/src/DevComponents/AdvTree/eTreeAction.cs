// Stand-in for DevComponents AdvTree's eTreeAction: what caused a tree event.
namespace DevComponents.AdvTree
{
    public enum eTreeAction
    {
        Code,
        Keyboard,
        Mouse,
        Expand,
        Collapse
    }
}
