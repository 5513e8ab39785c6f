namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_TextStyle : CNOI_ENG_Style {
        
        private double textHeightField;
        
        private double textWidthField;
        
        private double fontAngleField;
        
        private string fontNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double textHeight {
            get {
                return this.textHeightField;
            }
            set {
                this.textHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double textWidth {
            get {
                return this.textWidthField;
            }
            set {
                this.textWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double fontAngle {
            get {
                return this.fontAngleField;
            }
            set {
                this.fontAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fontName {
            get {
                return this.fontNameField;
            }
            set {
                this.fontNameField = value;
            }
        }
        private CNOI_EnumStartPointDefinition startPointDefField;

        private string barLocationStringField;

        private string freeTextField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumStartPointDefinition startPointDef {
            get {
                return this.startPointDefField;
            }
            set {
                this.startPointDefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string barLocationString {
            get {
                return this.barLocationStringField;
            }
            set {
                this.barLocationStringField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string freeText {
            get {
                return this.freeTextField;
            }
            set {
                this.freeTextField = value;
            }
        }
    }
}
