// Stand-in for DevComponents DotNetBar's ProgressBarX: a Windows Forms ProgressBar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }
}
