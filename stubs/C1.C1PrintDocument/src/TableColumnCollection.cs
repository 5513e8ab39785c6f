// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Collections;
using System.Collections.Generic;

namespace C1.C1PrintDocument
{
    public class TableColumnCollection : IEnumerable
    {
        internal readonly List<TableColumn> mItems = new List<TableColumn>();

        public int Count { get { return mItems.Count; } }
        public TableColumn this[int index]
        {
            get
            {
                while (mItems.Count <= index) mItems.Add(new TableColumn());
                return mItems[index];
            }
        }

        public int Add()
        {
            mItems.Add(new TableColumn());
            return mItems.Count - 1;
        }

        public void AddSome(int count)
        {
            for (int i = 0; i < count; i++) Add();
        }

        public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
    }
}
