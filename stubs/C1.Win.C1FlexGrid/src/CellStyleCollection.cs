// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>The grid's styles by name; Normal and Fixed are always there.</summary>
    public class CellStyleCollection : IEnumerable<CellStyle>
    {
        readonly Dictionary<string, CellStyle> mItems = new Dictionary<string, CellStyle>();

        internal CellStyleCollection()
        {
            Add("Normal");
            Add("Fixed").BackColor = System.Drawing.SystemColors.Control;
        }

        public int Count { get { return mItems.Count; } }
        public CellStyle Normal { get { return mItems["Normal"]; } }
        public CellStyle Fixed { get { return mItems["Fixed"]; } }

        public CellStyle this[string name]
        {
            get { CellStyle cs; return mItems.TryGetValue(name, out cs) ? cs : null; }
        }

        public bool Contains(string name) { return mItems.ContainsKey(name); }

        public CellStyle Add(string name)
        {
            CellStyle cs = new CellStyle(name);
            mItems[name] = cs;
            return cs;
        }

        public void Remove(string name) { mItems.Remove(name); }

        public IEnumerator<CellStyle> GetEnumerator() { return mItems.Values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
