// Stand-in for the Style of a DevComponents DotNetBar PanelEx or TabControlPanel: colours,
// border and text alignment. Every change is reported, so the panel can draw itself again.
using System;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class PanelStyle
    {
        private StringAlignment mAlignment = StringAlignment.Near;
        private eBorderType mBorder = eBorderType.None;
        private int mBorderWidth = 1;
        private eBorderSide mBorderSide;
        private int mGradientAngle;
        private int mMarginLeft;

        public PanelStyle()
        {
            BackColor1 = new StyleColor(OnChanged);
            BackColor2 = new StyleColor(OnChanged);
            ForeColor = new StyleColor(OnChanged);
            BorderColor = new StyleColor(OnChanged);
        }

        internal event EventHandler Changed;

        public StyleColor BackColor1 { get; }
        public StyleColor BackColor2 { get; }
        public StyleColor ForeColor { get; }
        public StyleColor BorderColor { get; }

        public StringAlignment Alignment
        {
            get { return mAlignment; }
            set { mAlignment = value; OnChanged(); }
        }

        public eBorderType Border
        {
            get { return mBorder; }
            set { mBorder = value; OnChanged(); }
        }

        public int BorderWidth
        {
            get { return mBorderWidth; }
            set { mBorderWidth = value; OnChanged(); }
        }

        public eBorderSide BorderSide
        {
            get { return mBorderSide; }
            set { mBorderSide = value; OnChanged(); }
        }

        public int GradientAngle
        {
            get { return mGradientAngle; }
            set { mGradientAngle = value; OnChanged(); }
        }

        /// <summary>Space left of the text.</summary>
        public int MarginLeft
        {
            get { return mMarginLeft; }
            set { mMarginLeft = value; OnChanged(); }
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
