// Stand-in for the C1 print document library (C1.C1PrintDocument): written from the calls the parts make.
namespace C1.C1PrintDocument
{
    /// <summary>A part of a document that shows one block: a text or another render object.</summary>
    public class DocumentElementWithRO
    {
        readonly C1PrintDocument mDoc;
        RenderObject mObject;

        internal DocumentElementWithRO(C1PrintDocument doc) { mDoc = doc; }

        public C1DocStyle Style { get; } = new C1DocStyle();

        public RenderObject RenderObject { get { return mObject; } set { mObject = value; } }

        /// <summary>The element's text block; an element holding something else gets a text block in its place.</summary>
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
