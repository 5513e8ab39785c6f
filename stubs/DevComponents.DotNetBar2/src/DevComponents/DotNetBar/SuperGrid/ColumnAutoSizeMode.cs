// Stand-in for DevComponents SuperGrid's ColumnAutoSizeMode.
namespace DevComponents.DotNetBar.SuperGrid
{
    public enum ColumnAutoSizeMode
    {
        None,
        AllCells,
        Fill,
        AllCellsExceptHeader
    }
}
