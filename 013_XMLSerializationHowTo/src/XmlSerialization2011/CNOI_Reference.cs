/*
 * Refers to another object through a CNOI_UUID, a NAMED_UUID, or both, read and written as the
 * child elements UUID and NAMED_UUID; each property is null when its element is missing.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_Reference {
        
        /// <summary>
        /// Nothing here requires exactly one of the two to be set; both may be null or both filled.
        /// </summary>
        private CNOI_UUID uUIDField;
        
        private NAMED_UUID nAMED_UUIDField;
        
        public CNOI_UUID UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        public NAMED_UUID NAMED_UUID {
            get {
                return this.nAMED_UUIDField;
            }
            set {
                this.nAMED_UUIDField = value;
            }
        }
    }
}
