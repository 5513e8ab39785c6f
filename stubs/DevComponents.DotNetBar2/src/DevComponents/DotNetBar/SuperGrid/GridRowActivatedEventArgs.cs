// Stand-in for DevComponents SuperGrid's GridRowActivatedEventArgs: the row that was active
// before and the row that is now.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRowActivatedEventArgs : GridEventArgs
    {
        public GridRowActivatedEventArgs(GridPanel gridPanel, GridContainer oldActiveRow, GridContainer newActiveRow)
            : base(gridPanel)
        {
            OldActiveRow = oldActiveRow;
            NewActiveRow = newActiveRow;
        }

        public GridContainer OldActiveRow { get; }
        public GridContainer NewActiveRow { get; }
    }
}
