// Stand-in for DevComponents SuperGrid's GridRowMovedEventArgs: a row moved into a container.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRowMovedEventArgs : GridEventArgs
    {
        public GridRowMovedEventArgs(GridPanel gridPanel, GridContainer gridContainer)
            : base(gridPanel)
        {
            GridContainer = gridContainer;
        }

        public GridContainer GridContainer { get; }
    }
}
