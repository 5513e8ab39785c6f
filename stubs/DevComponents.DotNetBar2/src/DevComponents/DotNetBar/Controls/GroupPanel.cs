// Stand-in for DevComponents DotNetBar's GroupPanel: a Windows Forms Panel that draws a frame
// with its Text as the title.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class GroupPanel : PanelControl
    {
        public GroupPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// In this stub these four settings are only stored and OnPaint reads none of them, while
        /// the library's GroupPanel uses them when drawing its title and text.
        /// </summary>
        public bool DrawTitleBox { get; set; }
        public bool AntiAlias { get; set; }
        public bool ShowFocusRectangle { get; set; }
        public eTitleImagePosition TitleImagePosition { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int top = string.IsNullOrEmpty(Text) ? 0 : Font.Height / 2;
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, top, Width - 1, Height - 1 - top);
            if (!string.IsNullOrEmpty(Text))
            {
                Size size = TextRenderer.MeasureText(Text, Font);
                Rectangle title = new Rectangle(6, 0, size.Width, size.Height);
                using (Brush back = new SolidBrush(BackColor.A == 255 ? BackColor : SystemColors.Control))
                {
                    e.Graphics.FillRectangle(back, title);
                }
                TextRenderer.DrawText(e.Graphics, Text, Font, title, ForeColor);
            }
        }
    }
}
