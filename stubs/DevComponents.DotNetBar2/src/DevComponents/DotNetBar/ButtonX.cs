// Stand-in for DevComponents DotNetBar's ButtonX: a Windows Forms Button; one that checks on
// click toggles its Checked, one that expands on click shows its sub items as a menu below it.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// This stub derives from the Windows Forms Button, which DotNetBar's ButtonX does not, and
    /// only stores ColorTable and Style without drawing by them.
    /// </summary>
    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool Checked { get; set; }
        public bool AutoCheckOnClick { get; set; }
        public bool StopPulseOnMouseOver { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
        public bool ShowSubItems { get; set; } = true;
        public bool AutoExpandOnClick { get; set; }

        public eButtonTextAlignment TextAlignment
        {
            get { return TextAlign == System.Drawing.ContentAlignment.MiddleLeft ? eButtonTextAlignment.Left : eButtonTextAlignment.Center; }
            set { TextAlign = value == eButtonTextAlignment.Left ? System.Drawing.ContentAlignment.MiddleLeft : System.Drawing.ContentAlignment.MiddleCenter; }
        }

        protected override void OnClick(System.EventArgs e)
        {
            if (AutoCheckOnClick)
                Checked = !Checked;
            base.OnClick(e);
            if (!AutoExpandOnClick || !ShowSubItems || SubItems.Count == 0)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (BaseItem item in SubItems)
            {
                if (!item.Visible)
                    continue;
                BaseItem clicked = item;
                ToolStripItem entry = menu.Items.Add(item.Text, null, (s, a) => clicked.PerformClick());
                entry.Enabled = item.Enabled;
            }
            menu.Show(this, 0, Height);
        }
    }
}
