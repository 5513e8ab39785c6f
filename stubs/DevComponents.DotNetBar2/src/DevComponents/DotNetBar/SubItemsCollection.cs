// Stand-in for DevComponents DotNetBar's SubItemsCollection: the items an item or bar holds,
// found by index or by name. An item added to an item's collection gets that item as Parent.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar
{
    public class SubItemsCollection : Collection<BaseItem>
    {
        private readonly BaseItem mOwner;

        public SubItemsCollection()
        {
        }

        internal SubItemsCollection(BaseItem owner)
        {
            mOwner = owner;
        }

        /// <summary>The item of that name, or null.</summary>
        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem item in this)
                    if (item.Name == name)
                        return item;
                return null;
            }
        }

        /// <summary>The index of the item of that name, or -1.</summary>
        public int IndexOf(string name)
        {
            BaseItem item = this[name];
            return item != null ? IndexOf(item) : -1;
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public void Remove(int index)
        {
            RemoveAt(index);
        }

        public void Remove(string name)
        {
            BaseItem item = this[name];
            if (item != null)
                Remove(item);
        }

        /// <summary>Adds the item at the end and gives its index.</summary>
        public new int Add(BaseItem item)
        {
            base.Add(item);
            return Count - 1;
        }

        /// <summary>Adds the item at that position.</summary>
        public void Add(BaseItem item, int position)
        {
            Insert(position, item);
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BaseItem item)
        {
            base.InsertItem(index, item);
            if (mOwner != null && item != null)
                item.Parent = mOwner;
        }

        protected override void RemoveItem(int index)
        {
            if (mOwner != null && this[index].Parent == mOwner)
                this[index].Parent = null;
            base.RemoveItem(index);
        }
    }
}
