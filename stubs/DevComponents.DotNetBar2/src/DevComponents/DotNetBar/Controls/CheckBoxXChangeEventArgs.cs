// Stand-in for DevComponents DotNetBar's CheckBoxXChangeEventArgs: what changes a CheckBoxX's
// check, and whether the change is cancelled.
using System;

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxXChangeEventArgs : EventArgs
    {
        public CheckBoxXChangeEventArgs(eEventSource eventSource)
        {
            EventSource = eventSource;
        }

        public eEventSource EventSource { get; }
        public bool Cancel { get; set; }
    }
}
