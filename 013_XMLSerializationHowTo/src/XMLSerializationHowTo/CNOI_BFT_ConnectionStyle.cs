namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_ConnectionStyle : CNOI_BFT_Style {
        
        private string iNTEGER_DATAField;
        
        private string dOUBLE_DATAField;
        
        private string[] sTRING_DATAField;
        
        private CNOI_EnumConnectionType typeOfConnectionField;
        
        private CNOI_EnumDataVersion versionField;
        
        private CNOI_EnumModificationType modificationTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string INTEGER_DATA {
            get {
                return this.iNTEGER_DATAField;
            }
            set {
                this.iNTEGER_DATAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DOUBLE_DATA {
            get {
                return this.dOUBLE_DATAField;
            }
            set {
                this.dOUBLE_DATAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("STRING_DATA", DataType="token")]
        public string[] STRING_DATA {
            get {
                return this.sTRING_DATAField;
            }
            set {
                this.sTRING_DATAField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumConnectionType typeOfConnection {
            get {
                return this.typeOfConnectionField;
            }
            set {
                this.typeOfConnectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDataVersion version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumModificationType modificationType {
            get {
                return this.modificationTypeField;
            }
            set {
                this.modificationTypeField = value;
            }
        }
    }
}
