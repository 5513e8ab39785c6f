// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
using System.Collections;
using System.Collections.Generic;

namespace C1.C1PrintDocument
{
    public class TableRowCollection : IEnumerable
    {
        readonly RenderTable mTable;
        internal readonly List<TableRow> mItems = new List<TableRow>();

        internal TableRowCollection(RenderTable table) { mTable = table; }

        public int Count { get { return mItems.Count; } }
        public TableRow this[int index]
        {
            get
            {
                while (mItems.Count <= index) mItems.Add(new TableRow(mTable));
                return mItems[index];
            }
        }

        /// <summary>Adds a row and returns its index.</summary>
        public int Add()
        {
            mItems.Add(new TableRow(mTable));
            return mItems.Count - 1;
        }

        public void AddSome(int count)
        {
            for (int i = 0; i < count; i++) Add();
        }

        public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
    }
}
