// Stand-in for DevComponents DotNetBar's CheckBoxChangeEventArgs: the new check of a CheckBoxItem.
using System;

namespace DevComponents.DotNetBar
{
    public class CheckBoxChangeEventArgs : EventArgs
    {
        public CheckBoxChangeEventArgs(bool newChecked)
        {
            NewChecked = newChecked;
        }

        public bool NewChecked { get; }
    }
}
