/*
 * Carries a whole face list as a single xsd:token string in a FACES child element plus a count
 * attribute; CNOI_GeoPolyhedron3D holds it as GEO_FACE_LIST.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class PACKED_FACES {
        
        private string fACESField;
        
        /// <summary>
        /// Defaults to 0 when the attribute is missing; it is stored as given and never checked
        /// against FACES.
        /// </summary>
        private long countField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string FACES {
            get {
                return this.fACESField;
            }
            set {
                this.fACESField = value;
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
