namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_Text : CNOI_ENG_Object
    {
        private CNOI_ENG_TextStyle eNGINEER_TEXT_STYLEField;
        private CNOI_ENG_TextPositionNumberStyle eNGINEER_TEXT_POSITION_NUMBER_STYLEField;
        private TEXT_COMPONENT[] tEXT_COMPONENTSField;
        private CNOI_Reference[] dESCRIBED_OBJECT_REFERENCESField;

        public CNOI_ENG_TextStyle ENGINEER_TEXT_STYLE
        {
            get { return eNGINEER_TEXT_STYLEField; }
            set { eNGINEER_TEXT_STYLEField = value; }
        }

        public CNOI_ENG_TextPositionNumberStyle ENGINEER_TEXT_POSITION_NUMBER_STYLE
        {
            get { return eNGINEER_TEXT_POSITION_NUMBER_STYLEField; }
            set { eNGINEER_TEXT_POSITION_NUMBER_STYLEField = value; }
        }

        [System.Xml.Serialization.XmlArrayItem(IsNullable = false)]
        public TEXT_COMPONENT[] TEXT_COMPONENTS
        {
            get { return tEXT_COMPONENTSField; }
            set { tEXT_COMPONENTSField = value; }
        }

        [System.Xml.Serialization.XmlArrayItem("REFERENCE", IsNullable = false)]
        public CNOI_Reference[] DESCRIBED_OBJECT_REFERENCES
        {
            get { return dESCRIBED_OBJECT_REFERENCESField; }
            set { dESCRIBED_OBJECT_REFERENCESField = value; }
        }
    }
}
