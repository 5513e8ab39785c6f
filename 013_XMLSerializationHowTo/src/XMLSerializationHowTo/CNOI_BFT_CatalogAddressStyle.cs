namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_CatalogAddressStyle : CNOI_BFT_Style {
        
        private uint catalogPageField;
        
        private uint catalogOffsetField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint catalogPage {
            get {
                return this.catalogPageField;
            }
            set {
                this.catalogPageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint catalogOffset {
            get {
                return this.catalogOffsetField;
            }
            set {
                this.catalogOffsetField = value;
            }
        }
    }
}
