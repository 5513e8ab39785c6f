// Stand-in for DevComponents DotNetBar's SuperTooltipInfo: the header, body and footer texts,
// images and colour of one super tooltip.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        public SuperTooltipInfo()
        {
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
            : this(headerText, footerText, bodyText, bodyImage, footerImage, color)
        {
            HeaderVisible = headerVisible;
            FooterVisible = footerVisible;
            CustomSize = customSize;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            HeaderText = headerText;
            FooterText = footerText;
            BodyText = bodyText;
            BodyImage = bodyImage;
            FooterImage = footerImage;
            Color = color;
        }

        public string HeaderText { get; set; } = "";
        public string FooterText { get; set; } = "";
        public string BodyText { get; set; } = "";
        public Image BodyImage { get; set; }
        public Image FooterImage { get; set; }
        public eTooltipColor Color { get; set; }
        public bool FooterVisible { get; set; } = true;
        public bool HeaderVisible { get; set; } = true;
        public Size CustomSize { get; set; }

        /// <summary>The text a plain tooltip shows: header, body and visible footer, one a line.</summary>
        internal string PlainText
        {
            // The body and footer images, the colour and CustomSize play no part in this text. The
            // real SuperTooltip draws those images and colours in its rich tooltip.
            get
            {
                string text = HeaderVisible ? HeaderText ?? "" : "";
                if (!string.IsNullOrEmpty(BodyText))
                    text += (text.Length > 0 ? "\n" : "") + BodyText;
                if (FooterVisible && !string.IsNullOrEmpty(FooterText))
                    text += (text.Length > 0 ? "\n" : "") + FooterText;
                return text;
            }
        }
    }
}
