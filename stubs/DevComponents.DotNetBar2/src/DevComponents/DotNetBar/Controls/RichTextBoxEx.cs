// Stand-in for DevComponents DotNetBar's RichTextBoxEx: a Windows Forms RichTextBox.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class RichTextBoxEx : RichTextBox
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
