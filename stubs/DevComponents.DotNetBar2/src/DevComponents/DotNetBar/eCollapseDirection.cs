// Stand-in for DevComponents DotNetBar's eCollapseDirection enumeration: the way an expandable splitter collapses.
namespace DevComponents.DotNetBar
{
    public enum eCollapseDirection
    {
        TopToBottom
    }
}
