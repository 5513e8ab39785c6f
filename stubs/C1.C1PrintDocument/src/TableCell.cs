// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>One table cell: a text or another block, with its own look.</summary>
    public class TableCell
    {
        readonly C1PrintDocument mDoc;
        RenderObject mObject;

        internal TableCell(C1PrintDocument doc) { mDoc = doc; }

        public C1DocStyle Style { get; } = new C1DocStyle();
        public C1DocStyle StyleTableCell { get { return Style; } }

        public RenderObject RenderObject { get { return mObject; } set { mObject = value; } }

        /// <summary>The cell's text block; a cell holding something else gets a text block in its place.</summary>
        public RenderText RenderText
        {
            get
            {
                RenderText rt = mObject as RenderText;
                if (rt == null) { rt = new RenderText(mDoc); mObject = rt; }
                return rt;
            }
        }
    }
}
