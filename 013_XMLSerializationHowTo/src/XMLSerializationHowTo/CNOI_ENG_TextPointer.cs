namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_TextPointer : CNOI_ENG_Object
    {
        private CNOI_ENG_TextPointerStyle eNGINEER_TEXT_POINTER_STYLEField;

        public CNOI_ENG_TextPointerStyle ENGINEER_TEXT_POINTER_STYLE
        {
            get { return eNGINEER_TEXT_POINTER_STYLEField; }
            set { eNGINEER_TEXT_POINTER_STYLEField = value; }
        }
    }
}
