namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_FreeNKBau_ProfilePathStyle : CNOI_BFT_Style {
        
        private CNOI_BFT_FreeNKBau_Trace bFT_FREENKBAU_TRACEField;
        
        public CNOI_BFT_FreeNKBau_Trace BFT_FREENKBAU_TRACE {
            get {
                return this.bFT_FREENKBAU_TRACEField;
            }
            set {
                this.bFT_FREENKBAU_TRACEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_FreeNKBau_Trace : CNOI_Object {
    }
}
