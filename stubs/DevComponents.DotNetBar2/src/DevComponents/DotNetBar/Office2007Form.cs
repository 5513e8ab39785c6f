// Stand-in for DevComponents DotNetBar's Office2007Form: a plain Windows Forms Form.
namespace DevComponents.DotNetBar
{
    public class Office2007Form : System.Windows.Forms.Form
    {
        // Rounding of the frame corners; a plain Form draws square corners, so the values are only kept.
        public int TopLeftCornerSize { get; set; }
        public int TopRightCornerSize { get; set; }
        public int BottomLeftCornerSize { get; set; }
        public int BottomRightCornerSize { get; set; }
        // Smoothing of the caption text; a plain Form draws its own caption, so the value is only kept.
        public bool CaptionAntiAlias { get; set; }
        // Text of the title bar; a plain Form shows it as its caption.
        public string TitleText { get { return Text; } set { Text = value; } }

    }
}
