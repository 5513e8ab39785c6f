// Stand-in for DevComponents DotNetBar's Bar: a menu or tool bar that shows its items as a
// Windows Forms menu strip; a click on an entry clicks its ButtonItem.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : Control, ISupportInitialize
    {
        private readonly MenuStrip mStrip = new MenuStrip();

        public Bar()
        {
            Dock = DockStyle.Top;
            Height = mStrip.Height;
            mStrip.Dock = DockStyle.Fill;
            Controls.Add(mStrip);
        }

        public SubItemsCollection Items { get; } = new SubItemsCollection();

        public eBarType BarType { get; set; }

        public bool MenuBar { get; set; }

        public bool Stretch { get; set; }

        public eDotNetBarStyle Style { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>
        /// Builds the strip from the items the designer added.
        /// </summary>
        public void EndInit()
        {
            mStrip.Items.Clear();
            foreach (BaseItem item in Items)
                mStrip.Items.Add(entry(item));
        }

        private static ToolStripMenuItem entry(BaseItem item)
        {
            ToolStripMenuItem tsmi = new ToolStripMenuItem(item.Text);
            tsmi.Name = item.Name;
            ButtonItem button = item as ButtonItem;
            if (button != null)
            {
                tsmi.Click += (s, e) => button.PerformClick();
                foreach (BaseItem sub in button.SubItems)
                    tsmi.DropDownItems.Add(entry(sub));
            }
            return tsmi;
        }
    }
}
