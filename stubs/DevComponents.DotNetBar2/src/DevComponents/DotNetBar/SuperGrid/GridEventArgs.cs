// Stand-in for DevComponents SuperGrid's GridEventArgs: the panel a grid event is about.
using System;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridEventArgs : EventArgs
    {
        public GridEventArgs(GridPanel gridPanel)
        {
            GridPanel = gridPanel;
        }

        public GridPanel GridPanel { get; }
    }
}
