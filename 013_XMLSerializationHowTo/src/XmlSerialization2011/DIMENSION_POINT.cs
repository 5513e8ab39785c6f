namespace XmlSerialization2011
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public partial class DIMENSION_POINT
    {
        private CNOI_GeoPoint2D gEO_POINTField;

        public CNOI_GeoPoint2D GEO_POINT
        {
            get
            {
                return this.gEO_POINTField;
            }
            set
            {
                this.gEO_POINTField = value;
            }
        }
    }
}
