// Stand-in for DevComponents DotNetBar's PageNavigator: a control with buttons to page back and
// forward. Nothing hooks its buttons here, so the stand-in is a plain Windows Forms control.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class PageNavigator : Control
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
