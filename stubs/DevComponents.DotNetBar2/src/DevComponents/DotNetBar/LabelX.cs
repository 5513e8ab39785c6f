// Stand-in for DevComponents DotNetBar's LabelX: a Windows Forms Label whose TextAlignment and
// TextLineAlignment set where the text stands.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class LabelX : Label
    {
        private StringAlignment mTextAlignment = StringAlignment.Near;
        private StringAlignment mTextLineAlignment = StringAlignment.Center;

        public LabelX()
        {
            BackgroundStyle = new ElementStyle();
            ApplyAlignment();
        }

        public ElementStyle BackgroundStyle { get; }
        public eDotNetBarStyle Style { get; set; }
        public Color SingleLineColor { get; set; }
        public bool AntiAlias { get; set; }
        public eImagePosition ImagePosition { get; set; }

        /// <summary>A label that wraps its text grows no wider than it is.</summary>
        public bool WordWrap
        {
            get { return !AutoSize; }
            set { AutoSize = !value; }
        }

        public StringAlignment TextAlignment
        {
            get { return mTextAlignment; }
            set { mTextAlignment = value; ApplyAlignment(); }
        }

        public StringAlignment TextLineAlignment
        {
            get { return mTextLineAlignment; }
            set { mTextLineAlignment = value; ApplyAlignment(); }
        }

        // ContentAlignment holds one bit per cell, four bits per row: Near, Center, Far.
        private void ApplyAlignment()
        {
            TextAlign = (ContentAlignment)(1 << ((int)mTextLineAlignment * 4 + (int)mTextAlignment));
        }
    }
}
