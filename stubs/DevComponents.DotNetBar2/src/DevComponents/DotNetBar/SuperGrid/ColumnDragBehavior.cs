// Stand-in for DevComponents SuperGrid's ColumnDragBehavior.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnDragBehavior
    {
        None,
        Move
    }
}
