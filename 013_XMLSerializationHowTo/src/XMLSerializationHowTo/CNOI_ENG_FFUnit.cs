namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_FFUnit : CNOI_ENG_Object
    {
        private CNOI_ENG_FFUnitStyle eNGINEER_FF_UNIT_STYLEField;

        public CNOI_ENG_FFUnitStyle ENGINEER_FF_UNIT_STYLE
        {
            get { return eNGINEER_FF_UNIT_STYLEField; }
            set { eNGINEER_FF_UNIT_STYLEField = value; }
        }
    }
}
