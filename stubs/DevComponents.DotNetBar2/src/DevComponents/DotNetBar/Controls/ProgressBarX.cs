// Stand-in for DevComponents DotNetBar's ProgressBarX: a Windows Forms ProgressBar.
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Controls
{
    public class ProgressBarX : ProgressBar
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();

        /// <summary>A marquee bar runs without end instead of showing its value.</summary>
        public eProgressItemType ProgressType
        {
            get { return Style == ProgressBarStyle.Marquee ? eProgressItemType.Marquee : eProgressItemType.Standard; }
            set { Style = value == eProgressItemType.Marquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
        }
    }
}
