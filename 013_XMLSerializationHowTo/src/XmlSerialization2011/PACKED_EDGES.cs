/*
 * Carries a whole edge list as one xsd:token string in an EDGES child element, together with a
 * count attribute; CNOI_GeoPolyhedron3D holds it as GEO_EDGE_LIST.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class PACKED_EDGES {
        
        private string eDGESField;
        
        /// <summary>
        /// count is 0 when the attribute is absent, and nothing here compares it with the entries
        /// in EDGES.
        /// </summary>
        private long countField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string EDGES {
            get {
                return this.eDGESField;
            }
            set {
                this.eDGESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
    }
}
