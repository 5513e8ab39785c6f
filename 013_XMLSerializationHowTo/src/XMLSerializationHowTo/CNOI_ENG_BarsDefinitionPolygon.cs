namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_BarsDefinitionPolygon : CNOI_ENG_Object
    {
        private CNOI_ENG_BarsDefinitionNormalStyle eNGINEER_BARS_DEFINITION_NORMAL_STYLEField;

        public CNOI_ENG_BarsDefinitionNormalStyle ENGINEER_BARS_DEFINITION_NORMAL_STYLE
        {
            get { return eNGINEER_BARS_DEFINITION_NORMAL_STYLEField; }
            set { eNGINEER_BARS_DEFINITION_NORMAL_STYLEField = value; }
        }
    }
}
