namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_BendedMeshDefinitionStyle : CNOI_ENG_MeshDefinitionStyle
    {
        private CNOI_EnumBendingType bendingShapeDinTypeField;
        private CNOI_EnumMeshBendedSide bendedSideField;
        private double diameterOfBendingRollerField;
        private double angleOfHookAtStartField;
        private double lenghtOfHookAtStartField;
        private double angleOfHookAtEndField;
        private double lenghtOfHookAtEndField;

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumBendingType bendingShapeDinType
        {
            get { return bendingShapeDinTypeField; }
            set { bendingShapeDinTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumMeshBendedSide bendedSide
        {
            get { return bendedSideField; }
            set { bendedSideField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double diameterOfBendingRoller
        {
            get { return diameterOfBendingRollerField; }
            set { diameterOfBendingRollerField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double angleOfHookAtStart
        {
            get { return angleOfHookAtStartField; }
            set { angleOfHookAtStartField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double lenghtOfHookAtStart
        {
            get { return lenghtOfHookAtStartField; }
            set { lenghtOfHookAtStartField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double angleOfHookAtEnd
        {
            get { return angleOfHookAtEndField; }
            set { angleOfHookAtEndField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double lenghtOfHookAtEnd
        {
            get { return lenghtOfHookAtEndField; }
            set { lenghtOfHookAtEndField = value; }
        }
    }
}
