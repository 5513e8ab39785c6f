// Stand-in for DevComponents DotNetBar's SuperTooltipEventArgs: the tooltip about to be shown
// and where.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipEventArgs : EventArgs
    {
        public SuperTooltipEventArgs(SuperTooltipInfo tooltipInfo, Point location)
        {
            TooltipInfo = tooltipInfo;
            Location = location;
        }

        public SuperTooltipInfo TooltipInfo { get; set; }
        public Point Location { get; set; }
    }
}
