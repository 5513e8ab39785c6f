namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_HalfenAgentPointStyle : CNOI_ENG_AgentPointStyle
    {
        private CNOI_GeoPoint3D iNSERT_POINTField;

        public CNOI_GeoPoint3D INSERT_POINT
        {
            get { return iNSERT_POINTField; }
            set { iNSERT_POINTField = value; }
        }
    }
}
