// Stand-in for DevComponents DotNetBar's SuperTabControl: a Windows Forms TabControl whose pages
// are the SuperTabControlPanels it holds, in the order of Tabs.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class SuperTabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        public SubItemsCollection Tabs { get; } = new SubItemsCollection();
        public SuperTabControlBox ControlBox { get; } = new SuperTabControlBox();
        /// <summary>
        /// These two settings are kept but not acted on. The Windows Forms tabs here cannot be
        /// dragged into a new order and show no close buttons, both of which the real
        /// SuperTabControl offers when these are set.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }

        public event System.EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        private BaseItem mSelectedTab;

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            BaseItem old = mSelectedTab;
            mSelectedTab = null;
            foreach (BaseItem item in Tabs)
                if (SelectedTab != null && (item as SuperTabItem)?.AttachedControl == SelectedTab)
                    mSelectedTab = item;
            if (mSelectedTab != old)
                SelectedTabChanged?.Invoke(this, new SuperTabStripSelectedTabChangedEventArgs(old, mSelectedTab));
        }

        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            int index = 0;
            foreach (BaseItem item in Tabs)
            {
                TabPage page = (item as SuperTabItem)?.AttachedControl as TabPage;
                if (page == null)
                    continue;
                if (TabPages.IndexOf(page) != index)
                {
                    TabPages.Remove(page);
                    TabPages.Insert(index, page);
                }
                index++;
            }
        }
    }
}
