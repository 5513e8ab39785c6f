namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_FiligranAgentPointStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_HalfenAgentPointStyle))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public abstract class CNOI_ENG_AgentPointStyle : CNOI_ENG_Style
    {
        protected CNOI_ENG_AgentPointStyle()
        {
        }
    }
}
