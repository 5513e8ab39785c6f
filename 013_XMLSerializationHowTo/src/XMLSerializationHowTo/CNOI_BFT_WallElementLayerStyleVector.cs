namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_WallElementLayerStyleVector {
        
        private CNOI_BFT_WallElementLayerStyle dEFAULT_LAYER_ATTRIBUTESField;
        
        public CNOI_BFT_WallElementLayerStyle DEFAULT_LAYER_ATTRIBUTES {
            get {
                return this.dEFAULT_LAYER_ATTRIBUTESField;
            }
            set {
                this.dEFAULT_LAYER_ATTRIBUTESField = value;
            }
        }
    }
}
