namespace XMLSerializationHowTo {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BFT_TrimmerCalcRules : CNOI_BFT_Style {
        
        private CNOI_BFT_CatalogAddressStyle[] tRIMMER_FOR_SPAN_DIRECTION_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] tRIMMER_FOR_CROSS_DIRECTION_A_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] tRIMMER_FOR_CROSS_DIRECTION_B_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] tRIMMER_ADD_CROSS_DIRECTION_CAT_ADDRESSField;
        
        private CNOI_EnumTrimmerType trimmerTypeField;
        
        private double leftDisFromOpeningSpanDirectionField;
        
        private double rightDisFromOpeningSpanDirectionField;
        
        private double anchorLengthLeftSpanDirectionField;
        
        private double anchorLengthRightSpanDirectionField;
        
        private double disFromOpeningCrossDirection_AField;
        
        private double anchorLengthLeftCrossDirection_AField;
        
        private double anchorLengthRightCrossDirection_AField;
        
        private double disFromOpeningCrossDirection_BField;
        
        private double anchorLengthLeftCrossDirection_BField;
        
        private double anchorLengthRightCrossDirection_BField;
        
        private short trimmerForSpanDirectionCountField;
        
        private short anchorageToBorderField;
        
        private short trimmerAddCrossDirectionCountField;
        
        [System.Xml.Serialization.XmlElementAttribute("TRIMMER_FOR_SPAN_DIRECTION_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] TRIMMER_FOR_SPAN_DIRECTION_CAT_ADDRESS {
            get {
                return this.tRIMMER_FOR_SPAN_DIRECTION_CAT_ADDRESSField;
            }
            set {
                this.tRIMMER_FOR_SPAN_DIRECTION_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TRIMMER_FOR_CROSS_DIRECTION_A_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] TRIMMER_FOR_CROSS_DIRECTION_A_CAT_ADDRESS {
            get {
                return this.tRIMMER_FOR_CROSS_DIRECTION_A_CAT_ADDRESSField;
            }
            set {
                this.tRIMMER_FOR_CROSS_DIRECTION_A_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TRIMMER_FOR_CROSS_DIRECTION_B_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] TRIMMER_FOR_CROSS_DIRECTION_B_CAT_ADDRESS {
            get {
                return this.tRIMMER_FOR_CROSS_DIRECTION_B_CAT_ADDRESSField;
            }
            set {
                this.tRIMMER_FOR_CROSS_DIRECTION_B_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TRIMMER_ADD_CROSS_DIRECTION_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] TRIMMER_ADD_CROSS_DIRECTION_CAT_ADDRESS {
            get {
                return this.tRIMMER_ADD_CROSS_DIRECTION_CAT_ADDRESSField;
            }
            set {
                this.tRIMMER_ADD_CROSS_DIRECTION_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumTrimmerType trimmerType {
            get {
                return this.trimmerTypeField;
            }
            set {
                this.trimmerTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double leftDisFromOpeningSpanDirection {
            get {
                return this.leftDisFromOpeningSpanDirectionField;
            }
            set {
                this.leftDisFromOpeningSpanDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rightDisFromOpeningSpanDirection {
            get {
                return this.rightDisFromOpeningSpanDirectionField;
            }
            set {
                this.rightDisFromOpeningSpanDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double anchorLengthLeftSpanDirection {
            get {
                return this.anchorLengthLeftSpanDirectionField;
            }
            set {
                this.anchorLengthLeftSpanDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double anchorLengthRightSpanDirection {
            get {
                return this.anchorLengthRightSpanDirectionField;
            }
            set {
                this.anchorLengthRightSpanDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double disFromOpeningCrossDirection_A {
            get {
                return this.disFromOpeningCrossDirection_AField;
            }
            set {
                this.disFromOpeningCrossDirection_AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double anchorLengthLeftCrossDirection_A {
            get {
                return this.anchorLengthLeftCrossDirection_AField;
            }
            set {
                this.anchorLengthLeftCrossDirection_AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double anchorLengthRightCrossDirection_A {
            get {
                return this.anchorLengthRightCrossDirection_AField;
            }
            set {
                this.anchorLengthRightCrossDirection_AField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double disFromOpeningCrossDirection_B {
            get {
                return this.disFromOpeningCrossDirection_BField;
            }
            set {
                this.disFromOpeningCrossDirection_BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double anchorLengthLeftCrossDirection_B {
            get {
                return this.anchorLengthLeftCrossDirection_BField;
            }
            set {
                this.anchorLengthLeftCrossDirection_BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double anchorLengthRightCrossDirection_B {
            get {
                return this.anchorLengthRightCrossDirection_BField;
            }
            set {
                this.anchorLengthRightCrossDirection_BField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short trimmerForSpanDirectionCount {
            get {
                return this.trimmerForSpanDirectionCountField;
            }
            set {
                this.trimmerForSpanDirectionCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short anchorageToBorder {
            get {
                return this.anchorageToBorderField;
            }
            set {
                this.anchorageToBorderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short trimmerAddCrossDirectionCount {
            get {
                return this.trimmerAddCrossDirectionCountField;
            }
            set {
                this.trimmerAddCrossDirectionCountField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BFT_RecessAttributesStyle : CNOI_BFT_Style {
        
        private CNOI_BFT_TrimmerCalcRules bFT_TRIMMER_CALC_RULESField;
        
        private bool treatAsLargeRecessField;
        
        private bool movingScalingIsAllowedField;
        
        private CNOI_EnumReplaceReinforcementInRecessType replaceReinfInRecessTypeVisibleField;
        
        private CNOI_EnumReplaceReinforcementInRecessType replaceReinfInRecessTypeInvisibleField;
        
        private bool trimmingReinfIsSetField;
        
        private bool trimmingReinfIsSetInvisibleField;
        
        private double trimmingReinfBarDiameterField;
        
        private double trimmingReinfBarDistanceField;
        
        private double trimmingReinfConcreteCoverField;
        
        private int trimmingReinfNumberofBarsField;
        
        private CNOI_EnumTrimmingReinforcementAnchorType trimmingReinfAnchorTypeField;
        
        private bool girdersRunThroughField;
        
        private bool lengthBarsRunThroughField;
        
        private bool crossBarsRunThroughField;
        
        private bool additionalBarsRunThroughField;
        
        private bool girdersRunThroughInvisibleField;
        
        private bool lengthBarsRunThroughInvisibleField;
        
        private bool crossBarsRunThroughInvisibleField;
        
        private short prefabTypeField;
        
        public CNOI_BFT_TrimmerCalcRules BFT_TRIMMER_CALC_RULES {
            get {
                return this.bFT_TRIMMER_CALC_RULESField;
            }
            set {
                this.bFT_TRIMMER_CALC_RULESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool treatAsLargeRecess {
            get {
                return this.treatAsLargeRecessField;
            }
            set {
                this.treatAsLargeRecessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool movingScalingIsAllowed {
            get {
                return this.movingScalingIsAllowedField;
            }
            set {
                this.movingScalingIsAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumReplaceReinforcementInRecessType replaceReinfInRecessTypeVisible {
            get {
                return this.replaceReinfInRecessTypeVisibleField;
            }
            set {
                this.replaceReinfInRecessTypeVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumReplaceReinforcementInRecessType replaceReinfInRecessTypeInvisible {
            get {
                return this.replaceReinfInRecessTypeInvisibleField;
            }
            set {
                this.replaceReinfInRecessTypeInvisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool trimmingReinfIsSet {
            get {
                return this.trimmingReinfIsSetField;
            }
            set {
                this.trimmingReinfIsSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool trimmingReinfIsSetInvisible {
            get {
                return this.trimmingReinfIsSetInvisibleField;
            }
            set {
                this.trimmingReinfIsSetInvisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double trimmingReinfBarDiameter {
            get {
                return this.trimmingReinfBarDiameterField;
            }
            set {
                this.trimmingReinfBarDiameterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double trimmingReinfBarDistance {
            get {
                return this.trimmingReinfBarDistanceField;
            }
            set {
                this.trimmingReinfBarDistanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double trimmingReinfConcreteCover {
            get {
                return this.trimmingReinfConcreteCoverField;
            }
            set {
                this.trimmingReinfConcreteCoverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int trimmingReinfNumberofBars {
            get {
                return this.trimmingReinfNumberofBarsField;
            }
            set {
                this.trimmingReinfNumberofBarsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumTrimmingReinforcementAnchorType trimmingReinfAnchorType {
            get {
                return this.trimmingReinfAnchorTypeField;
            }
            set {
                this.trimmingReinfAnchorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool girdersRunThrough {
            get {
                return this.girdersRunThroughField;
            }
            set {
                this.girdersRunThroughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool lengthBarsRunThrough {
            get {
                return this.lengthBarsRunThroughField;
            }
            set {
                this.lengthBarsRunThroughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool crossBarsRunThrough {
            get {
                return this.crossBarsRunThroughField;
            }
            set {
                this.crossBarsRunThroughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool additionalBarsRunThrough {
            get {
                return this.additionalBarsRunThroughField;
            }
            set {
                this.additionalBarsRunThroughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool girdersRunThroughInvisible {
            get {
                return this.girdersRunThroughInvisibleField;
            }
            set {
                this.girdersRunThroughInvisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool lengthBarsRunThroughInvisible {
            get {
                return this.lengthBarsRunThroughInvisibleField;
            }
            set {
                this.lengthBarsRunThroughInvisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool crossBarsRunThroughInvisible {
            get {
                return this.crossBarsRunThroughInvisibleField;
            }
            set {
                this.crossBarsRunThroughInvisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short prefabType {
            get {
                return this.prefabTypeField;
            }
            set {
                this.prefabTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BFT_BasicReinforcementResult : CNOI_BFT_Style {
        
        private SHORT[][] gIRDER_DISTANCESField;
        
        private CNOI_BFT_CatalogAddressStyle[] gIRDER_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] rEINFORCEMENT_TYPE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] mESH_TYPE_BOTTOM1_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] mESH_TYPE_BOTTOM2_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_LENGTH_BAR_BOTTOM1_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_LENGTH_BAR_BOTTOM2_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_LENGTH_BAR_BOTTOM3_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_CROSS_BAR_BOTTOM1_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_CROSS_BAR_BOTTOM2_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] mESH_TYPE_TOP1_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] mESH_TYPE_TOP2_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_LENGTH_BAR_TOP1_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_LENGTH_BAR_TOP2_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_CROSS_BAR_TOP1_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] dIAMETER_CROSS_BAR_TOP2_CAT_ADDRESSField;
        
        private int numberOfGirdersField;
        
        private double asxBottomAvailableField;
        
        private double asyBottomAvailableField;
        
        private double asxTopAvailableField;
        
        private double asyTopAvailableField;
        
        private string nameOfReinforcementTypeField;
        
        private double additionalConcreteThicknessField;
        
        private int numberOfLengthBarsBottom1Field;
        
        private int numberOfLengthBarsBottom2Field;
        
        private int numberOfLengthBarsBottom3Field;
        
        private int numberOfCrossBarsBottom1Field;
        
        private int numberOfCrossBarsBottom2Field;
        
        private int numberOfLengthBarsTop1Field;
        
        private int numberOfLengthBarsTop2Field;
        
        private int numberOfCrossBarsTop1Field;
        
        private int numberOfCrossBarsTop2Field;
        
        private int leafNumberOfGirdersField;
        
        private bool girdersCalculatedField;
        
        private bool lengthBarsCalculatedField;
        
        private bool crossbarsCalculatedField;
        
        private bool meshesCalculatedField;
        
        private int lementTypeField;
        
        private int layerOfLengthBarsBottomField;
        
        private int layerOfLengthBarsTopField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(typeof(SHORT[]), IsNullable=false)]
        public SHORT[][] GIRDER_DISTANCES {
            get {
                return this.gIRDER_DISTANCESField;
            }
            set {
                this.gIRDER_DISTANCESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("GIRDER_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] GIRDER_CAT_ADDRESS {
            get {
                return this.gIRDER_CAT_ADDRESSField;
            }
            set {
                this.gIRDER_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("REINFORCEMENT_TYPE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] REINFORCEMENT_TYPE_CAT_ADDRESS {
            get {
                return this.rEINFORCEMENT_TYPE_CAT_ADDRESSField;
            }
            set {
                this.rEINFORCEMENT_TYPE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MESH_TYPE_BOTTOM1_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] MESH_TYPE_BOTTOM1_CAT_ADDRESS {
            get {
                return this.mESH_TYPE_BOTTOM1_CAT_ADDRESSField;
            }
            set {
                this.mESH_TYPE_BOTTOM1_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MESH_TYPE_BOTTOM2_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] MESH_TYPE_BOTTOM2_CAT_ADDRESS {
            get {
                return this.mESH_TYPE_BOTTOM2_CAT_ADDRESSField;
            }
            set {
                this.mESH_TYPE_BOTTOM2_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_LENGTH_BAR_BOTTOM1_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_LENGTH_BAR_BOTTOM1_CAT_ADDRESS {
            get {
                return this.dIAMETER_LENGTH_BAR_BOTTOM1_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_LENGTH_BAR_BOTTOM1_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_LENGTH_BAR_BOTTOM2_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_LENGTH_BAR_BOTTOM2_CAT_ADDRESS {
            get {
                return this.dIAMETER_LENGTH_BAR_BOTTOM2_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_LENGTH_BAR_BOTTOM2_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_LENGTH_BAR_BOTTOM3_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_LENGTH_BAR_BOTTOM3_CAT_ADDRESS {
            get {
                return this.dIAMETER_LENGTH_BAR_BOTTOM3_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_LENGTH_BAR_BOTTOM3_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_CROSS_BAR_BOTTOM1_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_CROSS_BAR_BOTTOM1_CAT_ADDRESS {
            get {
                return this.dIAMETER_CROSS_BAR_BOTTOM1_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_CROSS_BAR_BOTTOM1_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_CROSS_BAR_BOTTOM2_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_CROSS_BAR_BOTTOM2_CAT_ADDRESS {
            get {
                return this.dIAMETER_CROSS_BAR_BOTTOM2_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_CROSS_BAR_BOTTOM2_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MESH_TYPE_TOP1_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] MESH_TYPE_TOP1_CAT_ADDRESS {
            get {
                return this.mESH_TYPE_TOP1_CAT_ADDRESSField;
            }
            set {
                this.mESH_TYPE_TOP1_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("MESH_TYPE_TOP2_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] MESH_TYPE_TOP2_CAT_ADDRESS {
            get {
                return this.mESH_TYPE_TOP2_CAT_ADDRESSField;
            }
            set {
                this.mESH_TYPE_TOP2_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_LENGTH_BAR_TOP1_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_LENGTH_BAR_TOP1_CAT_ADDRESS {
            get {
                return this.dIAMETER_LENGTH_BAR_TOP1_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_LENGTH_BAR_TOP1_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_LENGTH_BAR_TOP2_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_LENGTH_BAR_TOP2_CAT_ADDRESS {
            get {
                return this.dIAMETER_LENGTH_BAR_TOP2_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_LENGTH_BAR_TOP2_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_CROSS_BAR_TOP1_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_CROSS_BAR_TOP1_CAT_ADDRESS {
            get {
                return this.dIAMETER_CROSS_BAR_TOP1_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_CROSS_BAR_TOP1_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DIAMETER_CROSS_BAR_TOP2_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] DIAMETER_CROSS_BAR_TOP2_CAT_ADDRESS {
            get {
                return this.dIAMETER_CROSS_BAR_TOP2_CAT_ADDRESSField;
            }
            set {
                this.dIAMETER_CROSS_BAR_TOP2_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfGirders {
            get {
                return this.numberOfGirdersField;
            }
            set {
                this.numberOfGirdersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asxBottomAvailable {
            get {
                return this.asxBottomAvailableField;
            }
            set {
                this.asxBottomAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asyBottomAvailable {
            get {
                return this.asyBottomAvailableField;
            }
            set {
                this.asyBottomAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asxTopAvailable {
            get {
                return this.asxTopAvailableField;
            }
            set {
                this.asxTopAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asyTopAvailable {
            get {
                return this.asyTopAvailableField;
            }
            set {
                this.asyTopAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nameOfReinforcementType {
            get {
                return this.nameOfReinforcementTypeField;
            }
            set {
                this.nameOfReinforcementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalConcreteThickness {
            get {
                return this.additionalConcreteThicknessField;
            }
            set {
                this.additionalConcreteThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfLengthBarsBottom1 {
            get {
                return this.numberOfLengthBarsBottom1Field;
            }
            set {
                this.numberOfLengthBarsBottom1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfLengthBarsBottom2 {
            get {
                return this.numberOfLengthBarsBottom2Field;
            }
            set {
                this.numberOfLengthBarsBottom2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfLengthBarsBottom3 {
            get {
                return this.numberOfLengthBarsBottom3Field;
            }
            set {
                this.numberOfLengthBarsBottom3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfCrossBarsBottom1 {
            get {
                return this.numberOfCrossBarsBottom1Field;
            }
            set {
                this.numberOfCrossBarsBottom1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfCrossBarsBottom2 {
            get {
                return this.numberOfCrossBarsBottom2Field;
            }
            set {
                this.numberOfCrossBarsBottom2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfLengthBarsTop1 {
            get {
                return this.numberOfLengthBarsTop1Field;
            }
            set {
                this.numberOfLengthBarsTop1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfLengthBarsTop2 {
            get {
                return this.numberOfLengthBarsTop2Field;
            }
            set {
                this.numberOfLengthBarsTop2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfCrossBarsTop1 {
            get {
                return this.numberOfCrossBarsTop1Field;
            }
            set {
                this.numberOfCrossBarsTop1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int numberOfCrossBarsTop2 {
            get {
                return this.numberOfCrossBarsTop2Field;
            }
            set {
                this.numberOfCrossBarsTop2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int leafNumberOfGirders {
            get {
                return this.leafNumberOfGirdersField;
            }
            set {
                this.leafNumberOfGirdersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool girdersCalculated {
            get {
                return this.girdersCalculatedField;
            }
            set {
                this.girdersCalculatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool lengthBarsCalculated {
            get {
                return this.lengthBarsCalculatedField;
            }
            set {
                this.lengthBarsCalculatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool crossbarsCalculated {
            get {
                return this.crossbarsCalculatedField;
            }
            set {
                this.crossbarsCalculatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool meshesCalculated {
            get {
                return this.meshesCalculatedField;
            }
            set {
                this.meshesCalculatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lementType {
            get {
                return this.lementTypeField;
            }
            set {
                this.lementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int layerOfLengthBarsBottom {
            get {
                return this.layerOfLengthBarsBottomField;
            }
            set {
                this.layerOfLengthBarsBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int layerOfLengthBarsTop {
            get {
                return this.layerOfLengthBarsTopField;
            }
            set {
                this.layerOfLengthBarsTopField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class SHORT {
        
        private short valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public short value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BFT_FloorElementStyle : CNOI_BFT_Style {
        
        private CNOI_EnumContinuousBeamAssignmentState continuousBeamAssignmentStateField;
        
        private int continuousBeamNumberField;

        private int continuousBeamFieldNumberField;

        private int hollowObjectGenerationDirectionField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumContinuousBeamAssignmentState continuousBeamAssignmentState {
            get {
                return this.continuousBeamAssignmentStateField;
            }
            set {
                this.continuousBeamAssignmentStateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int continuousBeamNumber {
            get {
                return this.continuousBeamNumberField;
            }
            set {
                this.continuousBeamNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int continuousBeamFieldNumber {
            get {
                return this.continuousBeamFieldNumberField;
            }
            set {
                this.continuousBeamFieldNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hollowObjectGenerationDirection {
            get {
                return this.hollowObjectGenerationDirectionField;
            }
            set {
                this.hollowObjectGenerationDirectionField = value;
            }
        }
    }
}
