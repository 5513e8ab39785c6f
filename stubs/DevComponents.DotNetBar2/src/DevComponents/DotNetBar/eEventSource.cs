// Stand-in for DevComponents DotNetBar's eEventSource enumeration: what caused a change.
namespace DevComponents.DotNetBar
{
    public enum eEventSource
    {
        Code,
        Mouse,
        Keyboard
    }
}
