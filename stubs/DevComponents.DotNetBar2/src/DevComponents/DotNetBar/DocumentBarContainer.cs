// Stand-in for DevComponents DotNetBar's DocumentBarContainer: one bar of a dock site's layout,
// with its size.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer(Bar bar, int width, int height)
        {
            Bar = bar;
            Size = new Size(width, height);
        }

        public Bar Bar { get; }
        public Size Size { get; }

        internal override void AddBarsTo(DockSite site)
        {
            if (Bar == null)
                return;
            Bar.Size = Size;
            if (Bar.Parent != site)
                site.Controls.Add(Bar);
        }
    }
}
