// Stand-in for WW.Cad's DxfAttribute: an ATTRIB that follows its INSERT; a text with a tag.
using WW.Cad.IO;

namespace WW.Cad.Model.Entities
{
    public class DxfAttribute : DxfText
    {
        public string TagString { get; set; }

        internal override string EntityType { get { return "ATTRIB"; } }

        internal override void WriteTail(DxfWriter w)
        {
            w.Subclass("AcDbAttribute");
            w.Pair(2, TagString ?? "");
            w.Pair(70, 0);
            w.Pair(74, (int)VerticalAlignment);
        }
    }
}
