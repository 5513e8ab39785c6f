namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_StirrupCage : CNOI_ENG_Object
    {
        private CNOI_ENG_StirrupCageStyle eNGINEER_STIRRUP_CAGE_STYLEField;

        public CNOI_ENG_StirrupCageStyle ENGINEER_STIRRUP_CAGE_STYLE
        {
            get { return eNGINEER_STIRRUP_CAGE_STYLEField; }
            set { eNGINEER_STIRRUP_CAGE_STYLEField = value; }
        }
    }
}
