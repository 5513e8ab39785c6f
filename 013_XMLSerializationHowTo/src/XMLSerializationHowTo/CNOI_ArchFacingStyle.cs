namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchFacingStyle : CNOI_Style {
        
        private CNOI_EnumElementInOpPositionFlag elementPositionField;
        
        private double elementWidthField;
        
        private double elementDepthField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumElementInOpPositionFlag elementPosition {
            get {
                return this.elementPositionField;
            }
            set {
                this.elementPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elementWidth {
            get {
                return this.elementWidthField;
            }
            set {
                this.elementWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elementDepth {
            get {
                return this.elementDepthField;
            }
            set {
                this.elementDepthField = value;
            }
        }
    }
}
