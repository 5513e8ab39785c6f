/*
 * Carries one string in the XML attribute info_1; the property is null when the attribute is
 * absent, and no attribute is written while it is null.
 */
namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_Version {
        
        private string info_1Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string info_1 {
            get {
                return this.info_1Field;
            }
            set {
                this.info_1Field = value;
            }
        }
    }
}
