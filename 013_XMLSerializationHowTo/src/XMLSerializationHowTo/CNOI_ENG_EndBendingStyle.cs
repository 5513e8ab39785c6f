namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_EndBendingStyle : CNOI_ENG_Style
    {
        private CNOI_EnumEndBendingType endBendingTypeField;
        private double endBendingParamAField;
        private double endBendingParamBField;
        private double endBendingParamCField;
        private double endBendingParamDField;
        private double endBendingParamWField;
        private double endBendingHookLengthField;
        private double endBendingHookAngleField;
        private int endBendingVPLineIndexField;
        private bool endBendingVPLineIndexFieldSpecified;
        private double endBendingVPLineParamStartField;
        private bool endBendingVPLineParamStartFieldSpecified;
        private double endBendingVPLineParamEndField;
        private bool endBendingVPLineParamEndFieldSpecified;

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumEndBendingType endBendingType
        {
            get { return endBendingTypeField; }
            set { endBendingTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingParamA
        {
            get { return endBendingParamAField; }
            set { endBendingParamAField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingParamB
        {
            get { return endBendingParamBField; }
            set { endBendingParamBField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingParamC
        {
            get { return endBendingParamCField; }
            set { endBendingParamCField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingParamD
        {
            get { return endBendingParamDField; }
            set { endBendingParamDField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingParamW
        {
            get { return endBendingParamWField; }
            set { endBendingParamWField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingHookLength
        {
            get { return endBendingHookLengthField; }
            set { endBendingHookLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingHookAngle
        {
            get { return endBendingHookAngleField; }
            set { endBendingHookAngleField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int endBendingVPLineIndex
        {
            get { return endBendingVPLineIndexField; }
            set { endBendingVPLineIndexField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool endBendingVPLineIndexSpecified
        {
            get { return endBendingVPLineIndexFieldSpecified; }
            set { endBendingVPLineIndexFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingVPLineParamStart
        {
            get { return endBendingVPLineParamStartField; }
            set { endBendingVPLineParamStartField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool endBendingVPLineParamStartSpecified
        {
            get { return endBendingVPLineParamStartFieldSpecified; }
            set { endBendingVPLineParamStartFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double endBendingVPLineParamEnd
        {
            get { return endBendingVPLineParamEndField; }
            set { endBendingVPLineParamEndField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool endBendingVPLineParamEndSpecified
        {
            get { return endBendingVPLineParamEndFieldSpecified; }
            set { endBendingVPLineParamEndFieldSpecified = value; }
        }
    }
}
