// Stand-in for DevComponents DotNetBar's MarkupLinkClickEventArgs: a click on a link of a
// tooltip's text. The stand-in's plain tooltips hold no links, so it is never raised.
using System;

namespace DevComponents.DotNetBar
{
    public class MarkupLinkClickEventArgs : EventArgs
    {
    }
}
