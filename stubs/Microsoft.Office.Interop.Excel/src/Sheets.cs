// Stand-in for Microsoft Excel driven through Office interop (a host program that is not here).
// A plain stand-in that lets the code run: starting Excel fails as it does on a machine without
// Excel, so the callers take their own way without it; the members the parts call are here so
// that the code compiles.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : IEnumerable
    {
        readonly List<Worksheet> mItems = new List<Worksheet>();

        public int Count { get { return mItems.Count; } }

        /// <summary>A sheet by its one-based index.</summary>
        public object this[object index] { get { return mItems[(int)index - 1]; } }

        public object Add(object before = null, object after = null, object count = null, object type = null)
        {
            Worksheet ws = new Worksheet();
            mItems.Add(ws);
            return ws;
        }

        public IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
    }
}
