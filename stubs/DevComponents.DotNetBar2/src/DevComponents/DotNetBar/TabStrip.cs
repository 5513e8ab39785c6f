// Stand-in for DevComponents DotNetBar's TabStrip: a row of tabs without pages of their own.
// Each visible tab is shown as an empty page of a Windows Forms TabControl.
using System;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabStrip : TabControl
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        private TabItem mSelectedTab;
        private bool mArranging;

        /// <summary>
        /// Stored only: choosing a tab here neither shows nor hides its attached control, unlike
        /// DotNetBar, where this makes the strip show it.
        /// </summary>
        public bool AutoSelectAttachedControl { get; set; }
        /// <summary>
        /// Stored only: this stub draws no close button on its tabs, unlike DotNetBar, whose strip
        /// shows one when this is true.
        /// </summary>
        public bool CloseButtonVisible { get; set; }

        public TabItem SelectedTab
        {
            get { return mSelectedTab; }
            set
            {
                if (value == mSelectedTab)
                    return;
                TabItem old = mSelectedTab;
                mSelectedTab = value;
                int index = Tabs.IndexOf(value);
                if (value != null && index >= 0 && TabPages.Count > 0)
                {
                    mArranging = true;
                    SelectedIndex = PageIndexOf(index);
                    mArranging = false;
                }
                SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs(old, value));
            }
        }

        public new int SelectedTabIndex
        {
            get { return Tabs.IndexOf(mSelectedTab); }
            set { SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null; }
        }

        // Builds one page per visible tab, in the order of Tabs.
        internal override void ArrangePages()
        {
            mArranging = true;
            TabPages.Clear();
            foreach (TabItem tab in Tabs)
            {
                if (tab.Visible)
                    TabPages.Add(new TabPage(tab.Text));
            }
            if (mSelectedTab != null && !Tabs.Contains(mSelectedTab))
                mSelectedTab = null;
            if (mSelectedTab == null && Tabs.Count > 0)
                mSelectedTab = Tabs[0];
            if (mSelectedTab != null && TabPages.Count > 0)
                SelectedIndex = PageIndexOf(Tabs.IndexOf(mSelectedTab));
            mArranging = false;
        }

        private int PageIndexOf(int tabIndex)
        {
            int page = -1;
            for (int i = 0; i <= tabIndex && i < Tabs.Count; i++)
            {
                if (Tabs[i].Visible)
                    page++;
            }
            return Math.Max(0, page);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (mArranging)
                return;
            int page = -1;
            foreach (TabItem tab in Tabs)
            {
                if (tab.Visible)
                    page++;
                if (page == SelectedIndex)
                {
                    SelectedTab = tab;
                    break;
                }
            }
        }
    }
}
