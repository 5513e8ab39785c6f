// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>The grid's columns; the first Fixed columns are the caption columns.</summary>
    public class ColumnCollection : IEnumerable
    {
        readonly C1FlexGrid mGrid;
        internal readonly List<Column> mItems = new List<Column>();
        int mFixed = 1;

        internal ColumnCollection(C1FlexGrid grid) { mGrid = grid; }

        public int Count
        {
            get { return mItems.Count; }
            set
            {
                while (mItems.Count < value) Attach(new Column(), mItems.Count);
                while (mItems.Count > value) mItems.RemoveAt(mItems.Count - 1);
                mGrid.OnLayoutChanged();
            }
        }

        public int Fixed
        {
            get { return mFixed; }
            set { mFixed = value; if (Count < value) Count = value; mGrid.OnLayoutChanged(); }
        }

        public Column this[int index] { get { return mItems[index]; } }

        /// <summary>The column of this name, or null.</summary>
        public Column this[string name] { get { return mItems.Find(c => c.Name == name); } }

        public int IndexOf(Column col) { return mItems.IndexOf(col); }

        public int IndexOf(string name) { return mItems.FindIndex(c => c.Name == name); }

        public bool Contains(string name) { return IndexOf(name) >= 0; }

        public Column Add()
        {
            Column col = Attach(new Column(), mItems.Count);
            mGrid.OnLayoutChanged();
            return col;
        }

        public Column Insert(int index)
        {
            Column col = Attach(new Column(), index);
            mGrid.OnLayoutChanged();
            return col;
        }

        public void Remove(int index)
        {
            mItems.RemoveAt(index);
            mGrid.OnLayoutChanged();
        }

        public void Remove(Column col)
        {
            mItems.Remove(col);
            mGrid.OnLayoutChanged();
        }

        public void Move(int oldIndex, int newIndex)
        {
            Column col = mItems[oldIndex];
            mItems.RemoveAt(oldIndex);
            mItems.Insert(newIndex, col);
            mGrid.OnLayoutChanged();
        }

        Column Attach(Column col, int index)
        {
            col.mGrid = mGrid;
            mItems.Insert(index, col);
            return col;
        }

        public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
    }
}
