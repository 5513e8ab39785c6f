namespace XMLSerializationHowTo
{
    [System.Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_BendedMeshDefinitionStyle))]
    [System.Xml.Serialization.XmlInclude(typeof(CNOI_ENG_PlaneMeshDefinitionStyle))]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "NOISchema.xsd")]
    public abstract class CNOI_ENG_MeshDefinitionStyle : CNOI_ENG_Style
    {
        private int markNumberField;
        private int totalNumberPlacedField;
        private int deltaNumberOfField;
        private bool lockRearrangingMarksField;
        private string meshIdentifierField;
        private double maxLengthField;
        private double maxWidthField;
        private double longitudinalMaxDiameterField;
        private double traverseMaxDiameterField;
        private double longitudinalReinfQuantityField;
        private double traverseReinfQuantityField;
        private double weightTotalField;
        private double usedLengthField;
        private double usedWidthField;
        private double longitudinalOverlapField;
        private double traverseOverlapField;
        private CNOI_EnumMeshPurpose purposeField;

        [System.Xml.Serialization.XmlAttribute]
        public int markNumber
        {
            get { return markNumberField; }
            set { markNumberField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int totalNumberPlaced
        {
            get { return totalNumberPlacedField; }
            set { totalNumberPlacedField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int deltaNumberOf
        {
            get { return deltaNumberOfField; }
            set { deltaNumberOfField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool lockRearrangingMarks
        {
            get { return lockRearrangingMarksField; }
            set { lockRearrangingMarksField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string MeshIdentifier
        {
            get { return meshIdentifierField; }
            set { meshIdentifierField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double maxLength
        {
            get { return maxLengthField; }
            set { maxLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double MaxWidth
        {
            get { return maxWidthField; }
            set { maxWidthField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double LongitudinalMaxDiameter
        {
            get { return longitudinalMaxDiameterField; }
            set { longitudinalMaxDiameterField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double TraverseMaxDiameter
        {
            get { return traverseMaxDiameterField; }
            set { traverseMaxDiameterField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double LongitudinalReinfQuantity
        {
            get { return longitudinalReinfQuantityField; }
            set { longitudinalReinfQuantityField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double TraverseReinfQuantity
        {
            get { return traverseReinfQuantityField; }
            set { traverseReinfQuantityField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double WeightTotal
        {
            get { return weightTotalField; }
            set { weightTotalField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double UsedLength
        {
            get { return usedLengthField; }
            set { usedLengthField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double UsedWidth
        {
            get { return usedWidthField; }
            set { usedWidthField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double longitudinalOverlap
        {
            get { return longitudinalOverlapField; }
            set { longitudinalOverlapField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public double traverseOverlap
        {
            get { return traverseOverlapField; }
            set { traverseOverlapField = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public CNOI_EnumMeshPurpose Purpose
        {
            get { return purposeField; }
            set { purposeField = value; }
        }

        protected CNOI_ENG_MeshDefinitionStyle()
        {
        }
    }
}
