// Stand-in for the C1 FlexGrid control library (C1.Win.C1FlexGrid): written from the calls the parts make.
using System.Collections;
using System.Collections.Generic;

namespace C1.Win.C1FlexGrid
{
    /// <summary>The grid's styles by name; Normal and Fixed are always there.</summary>
    public class CellStyleCollection : IEnumerable<CellStyle>
    {
        readonly Dictionary<string, CellStyle> mItems = new Dictionary<string, CellStyle>();

        /// <summary>
        /// This stub starts with only the Normal and Fixed styles. The C1 grid's style collection
        /// also holds its other built-in styles, such as Alternate, Highlight and Focus, so Count
        /// and enumeration give fewer styles here.
        /// </summary>
        internal CellStyleCollection()
        {
            Add("Normal");
            Add("Fixed").BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>Styles written as Name{Key:Value;...} blocks; BackColor and ForeColor are read.</summary>
        public CellStyleCollection(string definition) : this()
        {
            if (string.IsNullOrEmpty(definition)) return;
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(definition, @"(\w+)\{([^}]*)\}"))
            {
                CellStyle cs = this[m.Groups[1].Value] ?? Add(m.Groups[1].Value);
                foreach (string item in m.Groups[2].Value.Split(';'))
                {
                    string[] kv = item.Split(new[] { ':' }, 2);
                    if (kv.Length < 2) continue;
                    System.Drawing.Color col;
                    try { col = System.Drawing.ColorTranslator.FromHtml(kv[1].Trim()); } catch (System.Exception) { continue; }
                    if (kv[0].Trim() == "BackColor") cs.BackColor = col;
                    else if (kv[0].Trim() == "ForeColor") cs.ForeColor = col;
                }
            }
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
