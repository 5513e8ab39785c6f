// Stand-in for DevComponents DotNetBar's TabControl: a Windows Forms TabControl whose Tabs
// hold the tab items; each tab shows its attached TabControlPanel, in the order of Tabs. Choosing
// a tab clicks its item and raises SelectedTabChanged.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : System.Windows.Forms.TabControl, ISupportInitialize
    {
        public TabControl()
        {
            Tabs = new TabsCollection(this);
        }

        public TabsCollection Tabs { get; }
        public ColorScheme ColorScheme { get; } = new ColorScheme();
        /// <summary>
        /// These settings are kept but not used. Windows Forms draws the tabs, so the real
        /// control's dragging to reorder, close buttons, styles, layouts, colour scheme and
        /// selected-tab font have no effect here.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public bool CloseButtonVisible { get; set; }
        public bool ControlTabNavigationEnabled { get; set; } = true;

        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;

        private TabItem mSelectedTab;

        private TabItem TabOf(TabPage page)
        {
            foreach (TabItem tab in Tabs)
                if (page != null && tab.AttachedControl == page)
                    return tab;
            return null;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            TabItem old = mSelectedTab;
            mSelectedTab = TabOf(SelectedTab);
            if (mSelectedTab == old)
                return;
            if (mSelectedTab != null)
                mSelectedTab.PerformClick();
            SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, mSelectedTab));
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
            ArrangePages();
        }

        // Moves the page of each tab to the tab's place.
        internal virtual void ArrangePages()
        {
            int index = 0;
            foreach (TabItem tab in Tabs)
            {
                TabPage page = tab.AttachedControl as TabPage;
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
