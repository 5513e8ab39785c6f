// Stand-in for DevComponents DotNetBar's TextBoxX: a Windows Forms TextBox.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class TextBoxX : TextBox
    {
        public ElementStyle Border { get; } = new ElementStyle();
    }
}
