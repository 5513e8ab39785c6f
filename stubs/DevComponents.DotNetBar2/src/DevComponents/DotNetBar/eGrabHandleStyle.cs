// Stand-in for DevComponents DotNetBar's eGrabHandleStyle enumeration: the grip a bar shows to be dragged.
namespace DevComponents.DotNetBar
{
    public enum eGrabHandleStyle
    {
        None,
        Office2003,
        Windows8
    }
}
