namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_CircularAreaReinf : CNOI_ENG_Object
    {
        private CNOI_ENG_CircularAreaReinfStyle eNGINEER_CIRCULAR_AREA_REINF_STYLEField;

        public CNOI_ENG_CircularAreaReinfStyle ENGINEER_CIRCULAR_AREA_REINF_STYLE
        {
            get { return eNGINEER_CIRCULAR_AREA_REINF_STYLEField; }
            set { eNGINEER_CIRCULAR_AREA_REINF_STYLEField = value; }
        }
    }
}
