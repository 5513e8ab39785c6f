// Stand-in for DevComponents SuperGrid's GridCellValueChangedEventArgs: a cell whose value
// changed, with its old and new value.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellValueChangedEventArgs : GridEventArgs
    {
        public GridCellValueChangedEventArgs(GridPanel gridPanel, GridCell gridCell, object oldValue, object newValue)
            : base(gridPanel)
        {
            GridCell = gridCell;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public GridCell GridCell { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }
}
