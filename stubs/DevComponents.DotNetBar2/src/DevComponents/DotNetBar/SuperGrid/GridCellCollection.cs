// Stand-in for DevComponents SuperGrid's GridCellCollection: the cells of a row; a cell added
// to a row's collection belongs to that row.
using System.Collections.ObjectModel;

namespace DevComponents.DotNetBar.SuperGrid
{
    public class GridCellCollection : Collection<GridCell>
    {
        private readonly GridRow mOwner;

        public GridCellCollection()
        {
        }

        internal GridCellCollection(GridRow owner)
        {
            mOwner = owner;
        }

        protected override void InsertItem(int index, GridCell item)
        {
            base.InsertItem(index, item);
            if (mOwner != null)
                item.GridRow = mOwner;
        }
    }
}
