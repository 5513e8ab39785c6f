// Stand-in for DevComponents DotNetBar's ColorScheme: the colours of a TabControl's tabs and of a
// bar's parts. The values are kept (empty until set); the controls draw the Windows Forms way.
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
        public Color TabBorder { get; set; }
        public int TabBackgroundGradientAngle { get; set; }
        public Color TabItemSelectedText { get; set; }
        public Color PanelBackground { get; set; }
        public Color PanelBorder { get; set; }
        public Color PanelText { get; set; }
        public Color ItemExpandedBackground2 { get; set; }
        public Color MenuBackground { get; set; }
        public Color MenuBackground2 { get; set; }
        public int MenuBackgroundGradientAngle { get; set; }
        public Color MenuBorder { get; set; }
        public Color BarCaptionInactiveBackground { get; set; }
        public Color BarCaptionInactiveBackground2 { get; set; }
        public Color BarBackground { get; set; }
        public Color BarBackground2 { get; set; }
        public Color DockSiteBackColor { get; set; }
        public Color DockSiteBackColor2 { get; set; }
        public Color CustomizeBackground { get; set; }
        public Color CustomizeBackground2 { get; set; }
        public Color CustomizeText { get; set; }
        public Color MenuSide { get; set; }
        public Color MenuSide2 { get; set; }
        public Color TabItemSeparator { get; set; }
        public Color TabItemText { get; set; }

        public ColorScheme()
        {
        }

        /// <summary>
        /// This stub only stores the style and leaves every colour empty, while DotNetBar's
        /// ColorScheme built with a style fills its colours with that style's defaults.
        /// </summary>
        public ColorScheme(eDotNetBarStyle style)
        {
            Style = style;
        }

        public eDotNetBarStyle Style { get; set; }
    }
}
