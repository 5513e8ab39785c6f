namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_ConstructionElementConnectorStyle : CNOI_BFT_Style {
    }
}
