// Stand-in for DevComponents SuperGrid's GridItemsCollection: the rows and panels of a
// container; adding one makes the container its parent.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridItemsCollection : Collection<GridElement>
    {
        private readonly GridContainer mOwner;

        public GridItemsCollection(GridContainer owner)
        {
            mOwner = owner;
        }

        protected override void InsertItem(int index, GridElement item)
        {
            item.Parent = mOwner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, GridElement item)
        {
            item.Parent = mOwner;
            base.SetItem(index, item);
        }
    }
}
