namespace XMLSerializationHowTo
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ENG_CircularAreaReinfStyle : CNOI_ENG_Style {
        
        private bool continuousCalculationField;
        
        private bool equalConcretCoverageField;
        
        private bool evenTrackCheckedField;
        
        private bool innerArcCheckedField;
        
        private bool optimizedPlacementField;
        
        private bool swappedPlacementField;
        
        private CNOI_EnumMarginOffsetAlignment marginOffsetDistributionField;
        
        private double evenFirstLengthField;
        
        private double evenOverhangEndField;
        
        private double evenOverhangStartField;
        
        private double lengthFactorField;
        
        private double marginOffsetEndValueField;
        
        private double marginOffsetStartValueField;
        
        private double maxBarLengthField;
        
        private double maxSegmentHeightField;
        
        private double minBarLengthField;
        
        private double minRadiusField;
        
        private double oddFirstLengthField;
        
        private double oddOverhangEndField;
        
        private double oddOverhangStartField;
        
        private double overlappingLengthField;
        
        private int barlengthCalculationField;
        
        private int concreteGradeField;
        
        private int placementNumberField;
        
        private int placementObjectFactorField;
        
        private int placementPosFactorField;
        
        private int regionReferenceField;
        
        private int steelGradeField;
        
        private int trackPersecutionEndField;
        
        private int trackPersecutionStartField;
        
        private int startPositionField;
        
        private double concreteCoverageAlongField;
        
        private double concreteCoverageEndField;
        
        private double concreteCoverageGeneralField;
        
        private double concreteCoverageStartField;
        
        private double diameterOfBarField;
        
        private double placementDistanceField;
        
        private double placementReinfExtentField;
        
        private CNOI_EnumBarsProductionSite productionManufacturerField;
        
        private CNOI_EnumBarsFittingSite productionLocationField;
        
        private CNOI_EnumBarsSupplier productionSupplierField;
        
        private CNOI_EnumBarsAvailability productionAvailabilityField;
        
        private double outerArcStartAngleField;
        
        private double outerArcEndAngleField;
        
        private double innerArcStartAngleField;
        
        private double innerArcEndAngleField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool continuousCalculation {
            get {
                return this.continuousCalculationField;
            }
            set {
                this.continuousCalculationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool equalConcretCoverage {
            get {
                return this.equalConcretCoverageField;
            }
            set {
                this.equalConcretCoverageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool evenTrackChecked {
            get {
                return this.evenTrackCheckedField;
            }
            set {
                this.evenTrackCheckedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool innerArcChecked {
            get {
                return this.innerArcCheckedField;
            }
            set {
                this.innerArcCheckedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool optimizedPlacement {
            get {
                return this.optimizedPlacementField;
            }
            set {
                this.optimizedPlacementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool swappedPlacement {
            get {
                return this.swappedPlacementField;
            }
            set {
                this.swappedPlacementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumMarginOffsetAlignment marginOffsetDistribution {
            get {
                return this.marginOffsetDistributionField;
            }
            set {
                this.marginOffsetDistributionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double evenFirstLength {
            get {
                return this.evenFirstLengthField;
            }
            set {
                this.evenFirstLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double evenOverhangEnd {
            get {
                return this.evenOverhangEndField;
            }
            set {
                this.evenOverhangEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double evenOverhangStart {
            get {
                return this.evenOverhangStartField;
            }
            set {
                this.evenOverhangStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double lengthFactor {
            get {
                return this.lengthFactorField;
            }
            set {
                this.lengthFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double marginOffsetEndValue {
            get {
                return this.marginOffsetEndValueField;
            }
            set {
                this.marginOffsetEndValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double marginOffsetStartValue {
            get {
                return this.marginOffsetStartValueField;
            }
            set {
                this.marginOffsetStartValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxBarLength {
            get {
                return this.maxBarLengthField;
            }
            set {
                this.maxBarLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxSegmentHeight {
            get {
                return this.maxSegmentHeightField;
            }
            set {
                this.maxSegmentHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minBarLength {
            get {
                return this.minBarLengthField;
            }
            set {
                this.minBarLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minRadius {
            get {
                return this.minRadiusField;
            }
            set {
                this.minRadiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double oddFirstLength {
            get {
                return this.oddFirstLengthField;
            }
            set {
                this.oddFirstLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double oddOverhangEnd {
            get {
                return this.oddOverhangEndField;
            }
            set {
                this.oddOverhangEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double oddOverhangStart {
            get {
                return this.oddOverhangStartField;
            }
            set {
                this.oddOverhangStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double overlappingLength {
            get {
                return this.overlappingLengthField;
            }
            set {
                this.overlappingLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int barlengthCalculation {
            get {
                return this.barlengthCalculationField;
            }
            set {
                this.barlengthCalculationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int concreteGrade {
            get {
                return this.concreteGradeField;
            }
            set {
                this.concreteGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int placementNumber {
            get {
                return this.placementNumberField;
            }
            set {
                this.placementNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int placementObjectFactor {
            get {
                return this.placementObjectFactorField;
            }
            set {
                this.placementObjectFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int placementPosFactor {
            get {
                return this.placementPosFactorField;
            }
            set {
                this.placementPosFactorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int regionReference {
            get {
                return this.regionReferenceField;
            }
            set {
                this.regionReferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int steelGrade {
            get {
                return this.steelGradeField;
            }
            set {
                this.steelGradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int trackPersecutionEnd {
            get {
                return this.trackPersecutionEndField;
            }
            set {
                this.trackPersecutionEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int trackPersecutionStart {
            get {
                return this.trackPersecutionStartField;
            }
            set {
                this.trackPersecutionStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int startPosition {
            get {
                return this.startPositionField;
            }
            set {
                this.startPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double concreteCoverageAlong {
            get {
                return this.concreteCoverageAlongField;
            }
            set {
                this.concreteCoverageAlongField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double concreteCoverageEnd {
            get {
                return this.concreteCoverageEndField;
            }
            set {
                this.concreteCoverageEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double concreteCoverageGeneral {
            get {
                return this.concreteCoverageGeneralField;
            }
            set {
                this.concreteCoverageGeneralField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double concreteCoverageStart {
            get {
                return this.concreteCoverageStartField;
            }
            set {
                this.concreteCoverageStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double diameterOfBar {
            get {
                return this.diameterOfBarField;
            }
            set {
                this.diameterOfBarField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double placementDistance {
            get {
                return this.placementDistanceField;
            }
            set {
                this.placementDistanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double placementReinfExtent {
            get {
                return this.placementReinfExtentField;
            }
            set {
                this.placementReinfExtentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsProductionSite productionManufacturer {
            get {
                return this.productionManufacturerField;
            }
            set {
                this.productionManufacturerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsFittingSite productionLocation {
            get {
                return this.productionLocationField;
            }
            set {
                this.productionLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsSupplier productionSupplier {
            get {
                return this.productionSupplierField;
            }
            set {
                this.productionSupplierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBarsAvailability productionAvailability {
            get {
                return this.productionAvailabilityField;
            }
            set {
                this.productionAvailabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outerArcStartAngle {
            get {
                return this.outerArcStartAngleField;
            }
            set {
                this.outerArcStartAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outerArcEndAngle {
            get {
                return this.outerArcEndAngleField;
            }
            set {
                this.outerArcEndAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double innerArcStartAngle {
            get {
                return this.innerArcStartAngleField;
            }
            set {
                this.innerArcStartAngleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double innerArcEndAngle {
            get {
                return this.innerArcEndAngleField;
            }
            set {
                this.innerArcEndAngleField = value;
            }
        }
    }
}
