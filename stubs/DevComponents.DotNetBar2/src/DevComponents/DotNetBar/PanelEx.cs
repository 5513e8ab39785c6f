// Stand-in for DevComponents DotNetBar's PanelEx: a Windows Forms Panel that draws the border
// of its Style (Border, BorderColor, BorderWidth).
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            Style = new PanelStyle();
            Style.Changed += (sender, e) => Invalidate();
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public PanelStyle Style { get; }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        /// <summary>
        /// Only the border is drawn here, while DotNetBar's PanelEx also paints a gradient
        /// background and text from the Style's colours.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = Style.BorderWidth;
            if (Style.Border == eBorderType.None || width <= 0)
                return;

            Color color = Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color;
            using (Pen pen = new Pen(color, width))
            {
                e.Graphics.DrawRectangle(pen, width / 2f, width / 2f, Width - width, Height - width);
            }
        }
    }
}
