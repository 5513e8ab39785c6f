namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchOpeningElementPlaceholderStyle : CNOI_Style {
        
        private double elementOverhangField;
        
        private double elementThicknessField;
        
        private double outerRevealDepthField;
        
        private CNOI_EnumPositionFlag elementPositionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double elementOverhang {
            get {
                return this.elementOverhangField;
            }
            set {
                this.elementOverhangField = value;
            }
        }
        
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
        public double outerRevealDepth {
            get {
                return this.outerRevealDepthField;
            }
            set {
                this.outerRevealDepthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPositionFlag elementPosition {
            get {
                return this.elementPositionField;
            }
            set {
                this.elementPositionField = value;
            }
        }
    }
}
