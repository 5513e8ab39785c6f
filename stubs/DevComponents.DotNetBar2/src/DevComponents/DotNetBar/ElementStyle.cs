// Stand-in for DevComponents DotNetBar's ElementStyle: the look settings of a control's
// background or border. The values are kept; the controls draw the Windows Forms way.
namespace DevComponents.DotNetBar
{
    public class ElementStyle : System.IDisposable
    {
        public ElementStyle()
        {
        }

        public ElementStyle(System.Drawing.Color textColor)
        {
            TextColor = textColor;
        }

        public System.Drawing.Image BackgroundImage { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
        public System.Drawing.Font Font { get; set; }

        public void Dispose()
        {
        }

        public string Name { get; set; }
        public System.Drawing.Color TextColor { get; set; }
        public string Description { get; set; }
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color BackColor2 { get; set; }
        public System.Drawing.Color BorderColor { get; set; }
        public System.Drawing.Color BorderTopColor { get; set; }
        public eColorSchemePart BorderTopColorSchemePart { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public eCornerType CornerType { get; set; }
        public int CornerDiameter { get; set; }
        public string Class { get; set; } = "";

        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }

        public eColorSchemePart BorderColorSchemePart { get; set; }
        public eStyleBorderType BorderTop { get; set; }
        public eStyleBorderType BorderBottom { get; set; }
        public eStyleBorderType BorderLeft { get; set; }
        public eStyleBorderType BorderRight { get; set; }
        public int BorderTopWidth { get; set; }
        public int BorderBottomWidth { get; set; }
        public int BorderLeftWidth { get; set; }
        public int BorderRightWidth { get; set; }

        public eColorSchemePart TextColorSchemePart { get; set; }
        public eStyleTextAlignment TextAlignment { get; set; }
        public eStyleTextAlignment TextLineAlignment { get; set; }
    }
}
