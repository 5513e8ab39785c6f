namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_AreaReinfPlacementStyle : CNOI_ENG_Style
    {
        private CNOI_GeoVector3D sTART_VECTORField;
        private CNOI_GeoVector3D dIRECTION_OF_PLACINGField;
        private CNOI_GeoMatrix_4x4 rOTATION_MATRIXField;
        private CNOI_ENG_EndBendingStyle eNGINEER_END_BENDING_AT_STARTField;
        private CNOI_ENG_EndBendingStyle eNGINEER_END_BENDING_AT_ENDField;
        private int numberPlacedField;

        public CNOI_GeoVector3D START_VECTOR
        {
            get { return sTART_VECTORField; }
            set { sTART_VECTORField = value; }
        }

        public CNOI_GeoVector3D DIRECTION_OF_PLACING
        {
            get { return dIRECTION_OF_PLACINGField; }
            set { dIRECTION_OF_PLACINGField = value; }
        }

        public CNOI_GeoMatrix_4x4 ROTATION_MATRIX
        {
            get { return rOTATION_MATRIXField; }
            set { rOTATION_MATRIXField = value; }
        }

        public CNOI_ENG_EndBendingStyle ENGINEER_END_BENDING_AT_START
        {
            get { return eNGINEER_END_BENDING_AT_STARTField; }
            set { eNGINEER_END_BENDING_AT_STARTField = value; }
        }

        public CNOI_ENG_EndBendingStyle ENGINEER_END_BENDING_AT_END
        {
            get { return eNGINEER_END_BENDING_AT_ENDField; }
            set { eNGINEER_END_BENDING_AT_ENDField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int numberPlaced
        {
            get { return numberPlacedField; }
            set { numberPlacedField = value; }
        }
    }
}
