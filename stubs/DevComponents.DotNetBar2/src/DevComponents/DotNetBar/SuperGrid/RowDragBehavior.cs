// Stand-in for DevComponents SuperGrid's RowDragBehavior enumeration: what dragging a row does.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum RowDragBehavior
    {
        Default,
        SingleSource,
        GroupMove,
        NotifyRowDragComplete
    }
}
