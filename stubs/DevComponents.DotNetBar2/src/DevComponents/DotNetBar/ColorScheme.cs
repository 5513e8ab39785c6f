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
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabItemBorder { get; set; }
        public Color TabItemBorderDark { get; set; }
        public Color TabItemHotBorder { get; set; }
        public Color TabItemHotBorderDark { get; set; }
        public Color TabItemHotBorderLight { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
        public Color TabItemSelectedBorder { get; set; }
        public Color TabPanelBackground { get; set; }
        public Color TabPanelBackground2 { get; set; }
        public Color TabPanelBorder { get; set; }
    }
}
