// Stand-in for DevComponents SuperGrid's GridRowMovingEventArgs: a row about to be moved from one
// container to another; the handler may cancel the move.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridRowMovingEventArgs : GridEventArgs
    {
        public GridRowMovingEventArgs(GridPanel gridPanel, GridContainer srcContainer, GridContainer destContainer)
            : base(gridPanel)
        {
            SrcContainer = srcContainer;
            DestContainer = destContainer;
        }

        public GridContainer SrcContainer { get; }
        public GridContainer DestContainer { get; }
        public bool Cancel { get; set; }
        public int SrcIndex { get; set; }
        public int DestIndex { get; set; }
    }
}
