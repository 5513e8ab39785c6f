// Stand-in for DevComponents DotNetBar's ColorScheme: the tab colours of a TabControl. The values
// are kept; the tabs draw the Windows Forms way.
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class ColorScheme
    {
        public List<BackgroundColorBlend> TabItemBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public List<BackgroundColorBlend> TabItemHotBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public List<BackgroundColorBlend> TabItemSelectedBackgroundColorBlend { get; } = new List<BackgroundColorBlend>();
        public Color TabItemBorderLight { get; set; }
        public Color TabItemHotBackground { get; set; }
        public Color TabItemHotBackground2 { get; set; }
    }
}
