// Stand-in for the Tabs of a DevComponents DotNetBar TabControl: the tab items in the order
// the control shows their pages.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class TabsCollection : Collection<TabItem>
    {
        private readonly TabControl mOwner;

        internal TabsCollection(TabControl owner)
        {
            mOwner = owner;
        }

        protected override void InsertItem(int index, TabItem item)
        {
            base.InsertItem(index, item);
            item.Owner = mOwner;
            mOwner.ArrangePages();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            mOwner.ArrangePages();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            mOwner.ArrangePages();
        }
    }
}
