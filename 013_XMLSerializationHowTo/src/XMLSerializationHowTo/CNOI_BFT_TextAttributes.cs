namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_TextAttributes : CNOI_BFT_Style {
        
        private CNOI_EnumBFTTextType textTypeField;
        
        private CNOI_EnumBFTPreciseTextType textPreciseTypeField;
        
        private CNOI_EnumBFTTextReferencePoint textRefernecePointField;
        
        private int heightField;
        
        private int widthField;
        
        private int fontNameField;
        
        private int penIdField;
        
        private int colorIdField;
        
        private double fontAngleField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBFTTextType textType {
            get {
                return this.textTypeField;
            }
            set {
                this.textTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBFTPreciseTextType textPreciseType {
            get {
                return this.textPreciseTypeField;
            }
            set {
                this.textPreciseTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBFTTextReferencePoint textRefernecePoint {
            get {
                return this.textRefernecePointField;
            }
            set {
                this.textRefernecePointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fontName {
            get {
                return this.fontNameField;
            }
            set {
                this.fontNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int penId {
            get {
                return this.penIdField;
            }
            set {
                this.penIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int colorId {
            get {
                return this.colorIdField;
            }
            set {
                this.colorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double fontAngle {
            get {
                return this.fontAngleField;
            }
            set {
                this.fontAngleField = value;
            }
        }
    }
}
