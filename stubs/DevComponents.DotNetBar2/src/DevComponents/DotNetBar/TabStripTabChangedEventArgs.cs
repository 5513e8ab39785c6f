// Stand-in for DevComponents DotNetBar's TabStripTabChangedEventArgs: the tab left and the tab
// chosen when a TabStrip's selection changes.
using System;

namespace DevComponents.DotNetBar
{
    public class TabStripTabChangedEventArgs : EventArgs
    {
        public TabStripTabChangedEventArgs(TabItem oldTab, TabItem newTab)
        {
            OldTab = oldTab;
            NewTab = newTab;
        }

        public TabItem OldTab { get; }
        public TabItem NewTab { get; }
    }
}
