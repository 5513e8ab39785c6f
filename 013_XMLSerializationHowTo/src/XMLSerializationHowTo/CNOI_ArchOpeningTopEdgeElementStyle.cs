namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchOpeningTopEdgeElementStyle : CNOI_Style {
        
        private double elementThicknessField;
        
        private double bearingLengthAField;
        
        private double bearingLengthBField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elementThickness {
            get {
                return this.elementThicknessField;
            }
            set {
                this.elementThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double bearingLengthA {
            get {
                return this.bearingLengthAField;
            }
            set {
                this.bearingLengthAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double bearingLengthB {
            get {
                return this.bearingLengthBField;
            }
            set {
                this.bearingLengthBField = value;
            }
        }
    }
}
