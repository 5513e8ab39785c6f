/*
 * Holds a macro's insert point as the INSERT_POINT child element and its name as an attribute. A
 * null point or name is not written.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BasisMacroStyle {
        
        private CNOI_GeoPoint3D iNSERT_POINTField;
        
        private string nameField;
        
        public CNOI_GeoPoint3D INSERT_POINT {
            get {
                return this.iNSERT_POINTField;
            }
            set {
                this.iNSERT_POINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
