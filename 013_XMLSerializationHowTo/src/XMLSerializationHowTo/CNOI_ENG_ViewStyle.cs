namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ENG_ViewStyle : CNOI_ENG_Style
    {
        private CNOI_GeoMatrix_4x4 pROJECTION_MATRIXField;
        private string componentNameOfViewField;
        private CNOI_EnumViewType typeOfViewField;
        private CNOI_EnumViewPaperSize paperSizeField;
        private CNOI_EnumViewSupplementType supplementTypeField;
        private CNOI_EnumViewAspect aspectOfViewField;
        private bool automaticSupplementModeField;
        private double scaleOfSupplementField;
        private bool reinforcementCreationDisabledField;
        private bool fixturesCreationDisabledField;
        private bool upperCreationDisabledField;
        private bool lowerCreationDisabledField;
        private bool middleCreationDisabledField;

        public CNOI_GeoMatrix_4x4 PROJECTION_MATRIX
        {
            get { return pROJECTION_MATRIXField; }
            set { pROJECTION_MATRIXField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string componentNameOfView
        {
            get { return componentNameOfViewField; }
            set { componentNameOfViewField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumViewType typeOfView
        {
            get { return typeOfViewField; }
            set { typeOfViewField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumViewPaperSize paperSize
        {
            get { return paperSizeField; }
            set { paperSizeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumViewSupplementType supplementType
        {
            get { return supplementTypeField; }
            set { supplementTypeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumViewAspect aspectOfView
        {
            get { return aspectOfViewField; }
            set { aspectOfViewField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool automaticSupplementMode
        {
            get { return automaticSupplementModeField; }
            set { automaticSupplementModeField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double scaleOfSupplement
        {
            get { return scaleOfSupplementField; }
            set { scaleOfSupplementField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool reinforcementCreationDisabled
        {
            get { return reinforcementCreationDisabledField; }
            set { reinforcementCreationDisabledField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool fixturesCreationDisabled
        {
            get { return fixturesCreationDisabledField; }
            set { fixturesCreationDisabledField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool upperCreationDisabled
        {
            get { return upperCreationDisabledField; }
            set { upperCreationDisabledField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool lowerCreationDisabled
        {
            get { return lowerCreationDisabledField; }
            set { lowerCreationDisabledField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool middleCreationDisabled
        {
            get { return middleCreationDisabledField; }
            set { middleCreationDisabledField = value; }
        }
    }
}
