// Stand-in for DevComponents DotNetBar's SubItemsCollection: the items an item or bar holds.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : Collection<BaseItem>
    {
        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }
    }
}
