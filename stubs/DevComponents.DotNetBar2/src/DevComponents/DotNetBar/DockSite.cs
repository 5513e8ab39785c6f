// Stand-in for DevComponents DotNetBar's DockSite: a Windows Forms Panel along a side of a form that holds docked bars,
// a line of bars after the other from the side inwards, and is as thick as the bars docked in it.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace DevComponents.DotNetBar
{
    public class DockSite : Panel
    {
        private DocumentDockContainer mDocumentDockContainer;

        /// <summary>The layout of the site's bars; setting it puts the bars into the site.</summary>
        public DocumentDockContainer DocumentDockContainer
        {
            get { return mDocumentDockContainer; }
            set
            {
                mDocumentDockContainer = value;
                if (value != null)
                    value.AddBarsTo(this);
            }
        }

        public void RecalcLayout()
        {
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The bars of lower dock lines stand nearer the side: the last control is docked first.
            List<Control> order = Controls.Cast<Control>().OrderByDescending(c => (c as Bar)?.DockLine ?? 0).ToList();
            SuspendLayout();
            for (int i = 0; i < order.Count; i++)
                if (Controls.GetChildIndex(order[i]) != i)
                    Controls.SetChildIndex(order[i], i);
            ResumeLayout(false);
            base.OnLayout(levent);
            FitToBars();
        }

        /// <summary>
        /// The site takes the thickness of the bars docked in it; bars placed in it do not widen it,
        /// and a dock window keeps the site's size.
        /// </summary>
        private void FitToBars()
        {
            Rectangle bars = Rectangle.Empty;
            foreach (Control c in Controls)
            {
                if (!c.Visible || c.Dock == DockStyle.None)
                    continue;
                if (c.Dock == DockStyle.Fill)
                    return;
                bars = bars.IsEmpty ? c.Bounds : Rectangle.Union(bars, c.Bounds);
            }
            if (bars.IsEmpty)
                return;
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                Height = bars.Height;
            else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = bars.Width;
        }
    }
}
