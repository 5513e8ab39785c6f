// Stand-in for DevComponents SuperGrid's GridActiveGridChangedEventArgs: the panel that was
// active before and the one that is now.
namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridActiveGridChangedEventArgs : GridEventArgs
    {
        public GridActiveGridChangedEventArgs(GridPanel oldGridPanel, GridPanel newGridPanel)
            : base(newGridPanel)
        {
            OldGridPanel = oldGridPanel;
        }

        public GridPanel OldGridPanel { get; }
    }
}
