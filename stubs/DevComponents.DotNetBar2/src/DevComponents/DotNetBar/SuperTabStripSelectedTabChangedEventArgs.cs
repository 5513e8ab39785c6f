// Stand-in for DevComponents DotNetBar's SuperTabStripSelectedTabChangedEventArgs: the tab left
// and the tab chosen when a SuperTabControl's selection changes.
using System;

namespace DevComponents.DotNetBar
{
    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        public SuperTabStripSelectedTabChangedEventArgs(BaseItem oldValue, BaseItem newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public BaseItem OldValue { get; }
        public BaseItem NewValue { get; }
    }
}
