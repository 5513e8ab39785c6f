// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>The grid's rows; the first Fixed rows are the caption rows.</summary>
    public class RowCollection : IEnumerable
    {
        readonly C1FlexGrid mGrid;
        internal readonly List<Row> mItems = new List<Row>();
        int mFixed = 1;

        internal RowCollection(C1FlexGrid grid) { mGrid = grid; }

        public int Count
        {
            get { return mItems.Count; }
            set
            {
                while (mItems.Count < value) Attach(new Row(), mItems.Count);
                while (mItems.Count > value) mItems.RemoveAt(mItems.Count - 1);
                mGrid.OnLayoutChanged();
            }
        }

        public int Fixed
        {
            get { return mFixed; }
            set { mFixed = value; if (Count < value) Count = value; mGrid.OnLayoutChanged(); }
        }

        public Row this[int index] { get { return mItems[index]; } }

        public int IndexOf(Row row) { return mItems.IndexOf(row); }

        public Row Add()
        {
            Row row = Attach(new Row(), mItems.Count);
            mGrid.OnLayoutChanged();
            return row;
        }

        public Row Insert(int index)
        {
            Row row = Attach(new Row(), index);
            mGrid.OnLayoutChanged();
            return row;
        }

        public void Remove(int index)
        {
            mItems.RemoveAt(index);
            mGrid.OnLayoutChanged();
        }

        public void Remove(Row row)
        {
            mItems.Remove(row);
            mGrid.OnLayoutChanged();
        }

        public void RemoveRange(int index, int count)
        {
            mItems.RemoveRange(index, count);
            mGrid.OnLayoutChanged();
        }

        public void Move(int oldIndex, int newIndex)
        {
            Row row = mItems[oldIndex];
            mItems.RemoveAt(oldIndex);
            mItems.Insert(newIndex, row);
            mGrid.OnLayoutChanged();
        }

        Row Attach(Row row, int index)
        {
            row.mGrid = mGrid;
            mItems.Insert(index, row);
            return row;
        }

        /// <summary>The rows by index: rows moved or added meanwhile do not end the walk.</summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < mItems.Count; i++) yield return mItems[i];
        }
    }
}
