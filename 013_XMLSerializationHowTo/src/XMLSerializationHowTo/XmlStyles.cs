namespace XMLSerializationHowTo {
	using System.Xml.Serialization;

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_SpiralReinfStyle : CNOI_ENG_Style {
		private bool meteragePlacingField;
		
		private double diameterOfBarField;
		
		private int steelGradeField;
		
		private int numberOfLayersField;
		
		private double factorForLengthField;
		
		private int componentFactorField;
		
		private int concreteCoverOverallField;
		
		private int concreteCoverStartField;
		
		private int concreteCoverEndField;
		
		private int numberOfLoopsAtStartField;
		
		private int numberOfLoopsAtEndField;
		
		private CNOI_EnumBarsLengthCalculation barsLengthCalModeField;
		
		private double pitchField;
		
		private double lengthField;
		
		private double pitchSection_1Field;
		
		private double pitchSection_2Field;
		
		private double pitchSection_3Field;
		
		private double pitchSection_4Field;
		
		private double lengthSection_1Field;
		
		private double lengthSection_2Field;
		
		private double lengthSection_3Field;
		
		private double lengthSection_4Field;
		
		private CNOI_EnumBarsProductionSite productionSiteField;
		
		private CNOI_EnumBarsFittingSite fittingSiteField;
		
		private CNOI_EnumBarsSupplier outfitterField;
		
		private CNOI_EnumBarsAvailability availabilityField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool meteragePlacing {
			get {
				return this.meteragePlacingField;
			}
			set {
				this.meteragePlacingField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double diameterOfBar {
			get {
				return this.diameterOfBarField;
			}
			set {
				this.diameterOfBarField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int steelGrade {
			get {
				return this.steelGradeField;
			}
			set {
				this.steelGradeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int numberOfLayers {
			get {
				return this.numberOfLayersField;
			}
			set {
				this.numberOfLayersField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double factorForLength {
			get {
				return this.factorForLengthField;
			}
			set {
				this.factorForLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int componentFactor {
			get {
				return this.componentFactorField;
			}
			set {
				this.componentFactorField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int concreteCoverOverall {
			get {
				return this.concreteCoverOverallField;
			}
			set {
				this.concreteCoverOverallField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int concreteCoverStart {
			get {
				return this.concreteCoverStartField;
			}
			set {
				this.concreteCoverStartField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int concreteCoverEnd {
			get {
				return this.concreteCoverEndField;
			}
			set {
				this.concreteCoverEndField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int numberOfLoopsAtStart {
			get {
				return this.numberOfLoopsAtStartField;
			}
			set {
				this.numberOfLoopsAtStartField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int numberOfLoopsAtEnd {
			get {
				return this.numberOfLoopsAtEndField;
			}
			set {
				this.numberOfLoopsAtEndField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsLengthCalculation barsLengthCalMode {
			get {
				return this.barsLengthCalModeField;
			}
			set {
				this.barsLengthCalModeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pitch {
			get {
				return this.pitchField;
			}
			set {
				this.pitchField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double length {
			get {
				return this.lengthField;
			}
			set {
				this.lengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pitchSection_1 {
			get {
				return this.pitchSection_1Field;
			}
			set {
				this.pitchSection_1Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pitchSection_2 {
			get {
				return this.pitchSection_2Field;
			}
			set {
				this.pitchSection_2Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pitchSection_3 {
			get {
				return this.pitchSection_3Field;
			}
			set {
				this.pitchSection_3Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double pitchSection_4 {
			get {
				return this.pitchSection_4Field;
			}
			set {
				this.pitchSection_4Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthSection_1 {
			get {
				return this.lengthSection_1Field;
			}
			set {
				this.lengthSection_1Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthSection_2 {
			get {
				return this.lengthSection_2Field;
			}
			set {
				this.lengthSection_2Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthSection_3 {
			get {
				return this.lengthSection_3Field;
			}
			set {
				this.lengthSection_3Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthSection_4 {
			get {
				return this.lengthSection_4Field;
			}
			set {
				this.lengthSection_4Field = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsProductionSite productionSite {
			get {
				return this.productionSiteField;
			}
			set {
				this.productionSiteField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsFittingSite fittingSite {
			get {
				return this.fittingSiteField;
			}
			set {
				this.fittingSiteField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsSupplier outfitter {
			get {
				return this.outfitterField;
			}
			set {
				this.outfitterField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsAvailability availability {
			get {
				return this.availabilityField;
			}
			set {
				this.availabilityField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_ReinforcementGroupStyle : CNOI_ENG_Style {
		
		private string nameField;
		
		private int groupLabelField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int groupLabel {
			get {
				return this.groupLabelField;
			}
			set {
				this.groupLabelField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_PointSymbol2DStyle : CNOI_ENG_Style {
		
		private CNOI_GeoPoint2D iNSERT_POINTField;
		
		private long symbolIdField;
		
		private double xLengthField;
		
		private double yLengthField;
		
		private bool isScaleDependentField;
		
		private double rotationAngleField;

        public CNOI_GeoPoint2D INSERT_POINT {
			get {
				return this.iNSERT_POINTField;
			}
			set {
				this.iNSERT_POINTField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public long symbolId {
			get {
				return this.symbolIdField;
			}
			set {
				this.symbolIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double xLength {
			get {
				return this.xLengthField;
			}
			set {
				this.xLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double yLength {
			get {
				return this.yLengthField;
			}
			set {
				this.yLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool isScaleDependent {
			get {
				return this.isScaleDependentField;
			}
			set {
				this.isScaleDependentField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double rotationAngle {
			get {
				return this.rotationAngleField;
			}
			set {
				this.rotationAngleField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_BarsDefinitionNormalStyle : CNOI_ENG_Style {
		
		private CNOI_GeoVector3D pLANE_FOR_HOOK_AT_STARTField;
		
		private CNOI_GeoVector3D pLANE_FOR_HOOK_AT_ENDField;
		
		private CNOI_EnumBendingType bendingShapeDinTypeField;
		
		private double diameterOfBendingRollerField;
		
		private double angleOfHookAtStartField;
		
		private double lenghtOfHookAtStartField;
		
		private double angleOfHookAtEndField;
		
		private double lenghtOfHookAtEndField;
		
		private int markNumberField;
		
		private double diameterOfBarField;
		
		private int steelGradeField;
		
		private CNOI_EnumBarType typeOfBarField;
		
		private int totalNumberPlacedField;
		
		private int deltaNumberOfField;
		
		private double lengthOfBarField;
		
		private double deltaLengthOfBarField;
		
		private double meterageLikePolygonField;
		
		private bool lockRearrangingMarksField;
		
		private CNOI_EnumPriorityOfPlacingNumber priorityOfPlacingsNumberField;
		
		private CNOI_EnumBarsProductionSite productionSiteField;
		
		private CNOI_EnumBarsFittingSite fittingSiteField;
		
		private CNOI_EnumBarsHowToInsert howToInsertField;
		
		private CNOI_EnumBarsSupplier outfitterField;
		
		private CNOI_EnumBarsAvailability availabilityField;
		
		private CNOI_EnumBarsThroughJoint throughJointField;
		
		private string descriptionField;
		
		private CNOI_EnumBendingRollerValueType bendingRollerAsValueField;
		
		private double spiralDiameterField;
		
		private double spiralHeightField;
		
		private double spiralHeightOfWindingField;
		
		private int spiralNumberOfWindingsField;
		
		private double circularBarDiameterField;
		
		private double circularBarOverlappingLengthField;
		
		private bool isMeterageField;
		
		private double meterageLengthFactorField;
		
		private bool meterageLengthFactorFieldSpecified;
		
		private double bearingLengthField;
		
		private bool bearingLengthFieldSpecified;

        public CNOI_GeoVector3D PLANE_FOR_HOOK_AT_START {
			get {
				return this.pLANE_FOR_HOOK_AT_STARTField;
			}
			set {
				this.pLANE_FOR_HOOK_AT_STARTField = value;
			}
		}

        public CNOI_GeoVector3D PLANE_FOR_HOOK_AT_END {
			get {
				return this.pLANE_FOR_HOOK_AT_ENDField;
			}
			set {
				this.pLANE_FOR_HOOK_AT_ENDField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBendingType bendingShapeDinType {
			get {
				return this.bendingShapeDinTypeField;
			}
			set {
				this.bendingShapeDinTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double diameterOfBendingRoller {
			get {
				return this.diameterOfBendingRollerField;
			}
			set {
				this.diameterOfBendingRollerField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double angleOfHookAtStart {
			get {
				return this.angleOfHookAtStartField;
			}
			set {
				this.angleOfHookAtStartField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lenghtOfHookAtStart {
			get {
				return this.lenghtOfHookAtStartField;
			}
			set {
				this.lenghtOfHookAtStartField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double angleOfHookAtEnd {
			get {
				return this.angleOfHookAtEndField;
			}
			set {
				this.angleOfHookAtEndField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lenghtOfHookAtEnd {
			get {
				return this.lenghtOfHookAtEndField;
			}
			set {
				this.lenghtOfHookAtEndField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int markNumber {
			get {
				return this.markNumberField;
			}
			set {
				this.markNumberField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double diameterOfBar {
			get {
				return this.diameterOfBarField;
			}
			set {
				this.diameterOfBarField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int steelGrade {
			get {
				return this.steelGradeField;
			}
			set {
				this.steelGradeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarType typeOfBar {
			get {
				return this.typeOfBarField;
			}
			set {
				this.typeOfBarField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int totalNumberPlaced {
			get {
				return this.totalNumberPlacedField;
			}
			set {
				this.totalNumberPlacedField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int deltaNumberOf {
			get {
				return this.deltaNumberOfField;
			}
			set {
				this.deltaNumberOfField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthOfBar {
			get {
				return this.lengthOfBarField;
			}
			set {
				this.lengthOfBarField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double deltaLengthOfBar {
			get {
				return this.deltaLengthOfBarField;
			}
			set {
				this.deltaLengthOfBarField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double meterageLikePolygon {
			get {
				return this.meterageLikePolygonField;
			}
			set {
				this.meterageLikePolygonField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool lockRearrangingMarks {
			get {
				return this.lockRearrangingMarksField;
			}
			set {
				this.lockRearrangingMarksField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumPriorityOfPlacingNumber priorityOfPlacingsNumber {
			get {
				return this.priorityOfPlacingsNumberField;
			}
			set {
				this.priorityOfPlacingsNumberField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsProductionSite productionSite {
			get {
				return this.productionSiteField;
			}
			set {
				this.productionSiteField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsFittingSite fittingSite {
			get {
				return this.fittingSiteField;
			}
			set {
				this.fittingSiteField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsHowToInsert howToInsert {
			get {
				return this.howToInsertField;
			}
			set {
				this.howToInsertField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsSupplier outfitter {
			get {
				return this.outfitterField;
			}
			set {
				this.outfitterField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsAvailability availability {
			get {
				return this.availabilityField;
			}
			set {
				this.availabilityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarsThroughJoint throughJoint {
			get {
				return this.throughJointField;
			}
			set {
				this.throughJointField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string description {
			get {
				return this.descriptionField;
			}
			set {
				this.descriptionField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBendingRollerValueType BendingRollerAsValue {
			get {
				return this.bendingRollerAsValueField;
			}
			set {
				this.bendingRollerAsValueField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SpiralDiameter {
			get {
				return this.spiralDiameterField;
			}
			set {
				this.spiralDiameterField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SpiralHeight {
			get {
				return this.spiralHeightField;
			}
			set {
				this.spiralHeightField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double SpiralHeightOfWinding {
			get {
				return this.spiralHeightOfWindingField;
			}
			set {
				this.spiralHeightOfWindingField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int SpiralNumberOfWindings {
			get {
				return this.spiralNumberOfWindingsField;
			}
			set {
				this.spiralNumberOfWindingsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double CircularBarDiameter {
			get {
				return this.circularBarDiameterField;
			}
			set {
				this.circularBarDiameterField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double CircularBarOverlappingLength {
			get {
				return this.circularBarOverlappingLengthField;
			}
			set {
				this.circularBarOverlappingLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool isMeterage {
			get {
				return this.isMeterageField;
			}
			set {
				this.isMeterageField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double meterageLengthFactor {
			get {
				return this.meterageLengthFactorField;
			}
			set {
				this.meterageLengthFactorField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool meterageLengthFactorSpecified {
			get {
				return this.meterageLengthFactorFieldSpecified;
			}
			set {
				this.meterageLengthFactorFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double bearingLength {
			get {
				return this.bearingLengthField;
			}
			set {
				this.bearingLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool bearingLengthSpecified {
			get {
				return this.bearingLengthFieldSpecified;
			}
			set {
				this.bearingLengthFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_2dBarRepresentationStyle : CNOI_ENG_Style {
		
		private CNOI_EnumVisibilityInViews visibilityField;
		
		private bool foldedField;
		
		private bool tiltDirectionField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumVisibilityInViews visibility {
			get {
				return this.visibilityField;
			}
			set {
				this.visibilityField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool folded {
			get {
				return this.foldedField;
			}
			set {
				this.foldedField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool tiltDirection {
			get {
				return this.tiltDirectionField;
			}
			set {
				this.tiltDirectionField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_AreaReinfDefinitionStyle : CNOI_ENG_Style {
		
		private bool macroSegmentationField;
		
		private bool mergeOffsetField;
		
		private bool segmentationField;
		
		private bool reducedLenghtOfPlacementField;
		
		private CNOI_EnumEdgeOffsetRefPoint edgeOffsetReferenceField;
		
		private bool edgeOffsetReferenceFieldSpecified;
		
		private CNOI_EnumKindOfPlacement kindOfPlacementField;
		
		private bool kindOfPlacementFieldSpecified;
		
		private double placementSpacingField;
		
		private bool placementSpacingFieldSpecified;
		
		private double placementLengthField;
		
		private bool placementLengthFieldSpecified;
		
		private double offsetToEdgeField;
		
		private bool offsetToEdgeFieldSpecified;
		
		private double maxLengthField;
		
		private bool maxLengthFieldSpecified;
		
		private double lengthOfBarField;
		
		private bool lengthOfBarFieldSpecified;
		
		private double lengthOfBarAtStartField;
		
		private bool lengthOfBarAtStartFieldSpecified;
		
		private double anchoringLengthField;
		
		private bool anchoringLengthFieldSpecified;
		
		private CNOI_EnumStepWiseCorrection stepWiseCorrectionField;
		
		private bool stepWiseCorrectionFieldSpecified;
		
		private double benchingOfStepWiseCorrectionField;
		
		private bool benchingOfStepWiseCorrectionFieldSpecified;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool macroSegmentation {
			get {
				return this.macroSegmentationField;
			}
			set {
				this.macroSegmentationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool mergeOffset {
			get {
				return this.mergeOffsetField;
			}
			set {
				this.mergeOffsetField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool segmentation {
			get {
				return this.segmentationField;
			}
			set {
				this.segmentationField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool reducedLenghtOfPlacement {
			get {
				return this.reducedLenghtOfPlacementField;
			}
			set {
				this.reducedLenghtOfPlacementField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumEdgeOffsetRefPoint edgeOffsetReference {
			get {
				return this.edgeOffsetReferenceField;
			}
			set {
				this.edgeOffsetReferenceField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool edgeOffsetReferenceSpecified {
			get {
				return this.edgeOffsetReferenceFieldSpecified;
			}
			set {
				this.edgeOffsetReferenceFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumKindOfPlacement kindOfPlacement {
			get {
				return this.kindOfPlacementField;
			}
			set {
				this.kindOfPlacementField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool kindOfPlacementSpecified {
			get {
				return this.kindOfPlacementFieldSpecified;
			}
			set {
				this.kindOfPlacementFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double placementSpacing {
			get {
				return this.placementSpacingField;
			}
			set {
				this.placementSpacingField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool placementSpacingSpecified {
			get {
				return this.placementSpacingFieldSpecified;
			}
			set {
				this.placementSpacingFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double placementLength {
			get {
				return this.placementLengthField;
			}
			set {
				this.placementLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool placementLengthSpecified {
			get {
				return this.placementLengthFieldSpecified;
			}
			set {
				this.placementLengthFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double offsetToEdge {
			get {
				return this.offsetToEdgeField;
			}
			set {
				this.offsetToEdgeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool offsetToEdgeSpecified {
			get {
				return this.offsetToEdgeFieldSpecified;
			}
			set {
				this.offsetToEdgeFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double maxLength {
			get {
				return this.maxLengthField;
			}
			set {
				this.maxLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool maxLengthSpecified {
			get {
				return this.maxLengthFieldSpecified;
			}
			set {
				this.maxLengthFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthOfBar {
			get {
				return this.lengthOfBarField;
			}
			set {
				this.lengthOfBarField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool lengthOfBarSpecified {
			get {
				return this.lengthOfBarFieldSpecified;
			}
			set {
				this.lengthOfBarFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double lengthOfBarAtStart {
			get {
				return this.lengthOfBarAtStartField;
			}
			set {
				this.lengthOfBarAtStartField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool lengthOfBarAtStartSpecified {
			get {
				return this.lengthOfBarAtStartFieldSpecified;
			}
			set {
				this.lengthOfBarAtStartFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double anchoringLength {
			get {
				return this.anchoringLengthField;
			}
			set {
				this.anchoringLengthField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool anchoringLengthSpecified {
			get {
				return this.anchoringLengthFieldSpecified;
			}
			set {
				this.anchoringLengthFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumStepWiseCorrection stepWiseCorrection {
			get {
				return this.stepWiseCorrectionField;
			}
			set {
				this.stepWiseCorrectionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool stepWiseCorrectionSpecified {
			get {
				return this.stepWiseCorrectionFieldSpecified;
			}
			set {
				this.stepWiseCorrectionFieldSpecified = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double benchingOfStepWiseCorrection {
			get {
				return this.benchingOfStepWiseCorrectionField;
			}
			set {
				this.benchingOfStepWiseCorrectionField = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool benchingOfStepWiseCorrectionSpecified {
			get {
				return this.benchingOfStepWiseCorrectionFieldSpecified;
			}
			set {
				this.benchingOfStepWiseCorrectionFieldSpecified = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public class CNOI_ENG_BarPlacementConnectionStyle : CNOI_ENG_Style {
		
		private int firstPlacementIdField;
		
		private int secondPlacementIdField;
		
		private CNOI_EnumBarEnd firstPlacementJoinPointField;
		
		private CNOI_EnumBarEnd secondPlacementJoinPointField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int FirstPlacementId {
			get {
				return this.firstPlacementIdField;
			}
			set {
				this.firstPlacementIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int SecondPlacementId {
			get {
				return this.secondPlacementIdField;
			}
			set {
				this.secondPlacementIdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarEnd FirstPlacementJoinPoint {
			get {
				return this.firstPlacementJoinPointField;
			}
			set {
				this.firstPlacementJoinPointField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumBarEnd SecondPlacementJoinPoint {
			get {
				return this.secondPlacementJoinPointField;
			}
			set {
				this.secondPlacementJoinPointField = value;
			}
		}
	}
}
