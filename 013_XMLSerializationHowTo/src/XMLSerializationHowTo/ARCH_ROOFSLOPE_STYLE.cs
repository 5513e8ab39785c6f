namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class ARCH_ROOFSLOPE_STYLE : CNOI_Style {
        
        private double roofSlopeField;
        
        private double oppositeRoofSlopeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roofSlope {
            get {
                return this.roofSlopeField;
            }
            set {
                this.roofSlopeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double oppositeRoofSlope {
            get {
                return this.oppositeRoofSlopeField;
            }
            set {
                this.oppositeRoofSlopeField = value;
            }
        }
    }
}
