namespace XMLSerializationHowTo {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BFT_FloorInputValues : CNOI_BFT_Style {
        
        private CNOI_BFT_CatalogAddressStyle[] fACTORY_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] cONCRETE_GRADE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] sTEEL_GRADE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] fIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] gIRDER_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] mAX_BAR_DIAMETER_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] aSSEMBLY_HOLE_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_INNER_REGION_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_LOWEST_PANEL_STANDARD_WIDTH_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_LOWEST_PANEL_NARROW_WIDTH_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_TOP_PANEL_STANDARD_WIDTH_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_TOP_PANEL_NARROW_WIDTH_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_LINTEL_ELEMENT_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_SILL_ELEMENT_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_ELEMENT_BELOW_LINTEL_ELEMENT_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_ELEMENT_ABOVE_SILL_ELEMENT_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] pROFILE_END_FACE_PROFILING_CAT_ADDRESSField;
        
        private CNOI_BFT_CatalogAddressStyle[] rEINFORCEMENT_TYPE_CAT_ADDRESSField;
        
        private int slabThicknessField;
        
        private int concreteCoverBottomField;
        
        private int concreteCoverTopField;
        
        private int structuralConcreteCoverField;
        
        private int concreteToppingField;
        
        private int panelThicknessField;
        
        private int loadClassField;
        
        private double imposedLoadField;
        
        private double deadweightLoadField;
        
        private double snowLoadField;
        
        private bool partitionWallLoadField;
        
        private int staggeringLongitudinalBarsLayer2Field;
        
        private int staggeringLongitudinalBarsLayer3Field;
        
        private bool waterRepellentField;
        
        private int bendingDeflectionFactorField;
        
        private bool mountingHooksField;
        
        private ushort storageTypeField;
        
        private ushort summaryTypeField;
        
        private double jointWidthAtTopField;
        
        private double jointWidthAtBottomField;
        
        private ushort smallPanelField;
        
        private ushort specialProductionTypeField;
        
        private bool shortenStartPointByBearingWidthField;
        
        private bool shortenEndPointByBearingWidthField;
        
        private double shortenStartPointByValueField;
        
        private double shortenEndPointByValueField;
        
        private CNOI_EnumSideType faseOnLongitudinalSidesField;
        
        private CNOI_EnumSideType faseOnEndFacesField;
        
        private ushort permGroutSpaceCompressionField;
        
        private string stressAnalysisPositionField;
        
        private double maximumBendingMomentxBottomField;
        
        private double maximumBendingMomentyBottomField;
        
        private double maximumBendingMomentxTopField;
        
        private double maximumBendingMomentyTopField;
        
        private double asxBottomRequiredField;
        
        private double asyBottomRequiredField;
        
        private double asxTopRequiredField;
        
        private double asyTopRequiredField;
        
        private double asSupportRequiredField;
        
        private double shearForceLeftSideField;
        
        private double shearForceRightSideField;
        
        private double shearForceBottomSideField;
        
        private double shearForceTopSideField;
        
        private int elementTypeField;
        
        private string additionalTextToPosnrField;
        
        private string shutterAttributesField;
        
        private bool changedForSlab_GeneralField;
        
        private bool changedForSlab_as_xField;
        
        private bool changedForSlab_as_yField;
        
        [System.Xml.Serialization.XmlElementAttribute("FACTORY_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] FACTORY_CAT_ADDRESS {
            get {
                return this.fACTORY_CAT_ADDRESSField;
            }
            set {
                this.fACTORY_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CONCRETE_GRADE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] CONCRETE_GRADE_CAT_ADDRESS {
            get {
                return this.cONCRETE_GRADE_CAT_ADDRESSField;
            }
            set {
                this.cONCRETE_GRADE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("STEEL_GRADE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] STEEL_GRADE_CAT_ADDRESS {
            get {
                return this.sTEEL_GRADE_CAT_ADDRESSField;
            }
            set {
                this.sTEEL_GRADE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] FIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESS {
            get {
                return this.fIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESSField;
            }
            set {
                this.fIRE_RESISTANCE_RATING_CLASS_CAT_ADDRESSField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("MAX_BAR_DIAMETER_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] MAX_BAR_DIAMETER_CAT_ADDRESS {
            get {
                return this.mAX_BAR_DIAMETER_CAT_ADDRESSField;
            }
            set {
                this.mAX_BAR_DIAMETER_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ASSEMBLY_HOLE_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] ASSEMBLY_HOLE_CAT_ADDRESS {
            get {
                return this.aSSEMBLY_HOLE_CAT_ADDRESSField;
            }
            set {
                this.aSSEMBLY_HOLE_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_INNER_REGION_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_INNER_REGION_CAT_ADDRESS {
            get {
                return this.pROFILE_INNER_REGION_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_INNER_REGION_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_LOWEST_PANEL_STANDARD_WIDTH_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_LOWEST_PANEL_STANDARD_WIDTH_CAT_ADDRESS {
            get {
                return this.pROFILE_LOWEST_PANEL_STANDARD_WIDTH_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_LOWEST_PANEL_STANDARD_WIDTH_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_LOWEST_PANEL_NARROW_WIDTH_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_LOWEST_PANEL_NARROW_WIDTH_CAT_ADDRESS {
            get {
                return this.pROFILE_LOWEST_PANEL_NARROW_WIDTH_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_LOWEST_PANEL_NARROW_WIDTH_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_TOP_PANEL_STANDARD_WIDTH_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_TOP_PANEL_STANDARD_WIDTH_CAT_ADDRESS {
            get {
                return this.pROFILE_TOP_PANEL_STANDARD_WIDTH_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_TOP_PANEL_STANDARD_WIDTH_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_TOP_PANEL_NARROW_WIDTH_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_TOP_PANEL_NARROW_WIDTH_CAT_ADDRESS {
            get {
                return this.pROFILE_TOP_PANEL_NARROW_WIDTH_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_TOP_PANEL_NARROW_WIDTH_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_LINTEL_ELEMENT_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_LINTEL_ELEMENT_CAT_ADDRESS {
            get {
                return this.pROFILE_LINTEL_ELEMENT_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_LINTEL_ELEMENT_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_SILL_ELEMENT_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_SILL_ELEMENT_CAT_ADDRESS {
            get {
                return this.pROFILE_SILL_ELEMENT_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_SILL_ELEMENT_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_ELEMENT_BELOW_LINTEL_ELEMENT_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_ELEMENT_BELOW_LINTEL_ELEMENT_CAT_ADDRESS {
            get {
                return this.pROFILE_ELEMENT_BELOW_LINTEL_ELEMENT_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_ELEMENT_BELOW_LINTEL_ELEMENT_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_ELEMENT_ABOVE_SILL_ELEMENT_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_ELEMENT_ABOVE_SILL_ELEMENT_CAT_ADDRESS {
            get {
                return this.pROFILE_ELEMENT_ABOVE_SILL_ELEMENT_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_ELEMENT_ABOVE_SILL_ELEMENT_CAT_ADDRESSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PROFILE_END_FACE_PROFILING_CAT_ADDRESS")]
        public CNOI_BFT_CatalogAddressStyle[] PROFILE_END_FACE_PROFILING_CAT_ADDRESS {
            get {
                return this.pROFILE_END_FACE_PROFILING_CAT_ADDRESSField;
            }
            set {
                this.pROFILE_END_FACE_PROFILING_CAT_ADDRESSField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slabThickness {
            get {
                return this.slabThicknessField;
            }
            set {
                this.slabThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int concreteCoverBottom {
            get {
                return this.concreteCoverBottomField;
            }
            set {
                this.concreteCoverBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int concreteCoverTop {
            get {
                return this.concreteCoverTopField;
            }
            set {
                this.concreteCoverTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int structuralConcreteCover {
            get {
                return this.structuralConcreteCoverField;
            }
            set {
                this.structuralConcreteCoverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int concreteTopping {
            get {
                return this.concreteToppingField;
            }
            set {
                this.concreteToppingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int panelThickness {
            get {
                return this.panelThicknessField;
            }
            set {
                this.panelThicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int loadClass {
            get {
                return this.loadClassField;
            }
            set {
                this.loadClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double imposedLoad {
            get {
                return this.imposedLoadField;
            }
            set {
                this.imposedLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double deadweightLoad {
            get {
                return this.deadweightLoadField;
            }
            set {
                this.deadweightLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double snowLoad {
            get {
                return this.snowLoadField;
            }
            set {
                this.snowLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool partitionWallLoad {
            get {
                return this.partitionWallLoadField;
            }
            set {
                this.partitionWallLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int staggeringLongitudinalBarsLayer2 {
            get {
                return this.staggeringLongitudinalBarsLayer2Field;
            }
            set {
                this.staggeringLongitudinalBarsLayer2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int staggeringLongitudinalBarsLayer3 {
            get {
                return this.staggeringLongitudinalBarsLayer3Field;
            }
            set {
                this.staggeringLongitudinalBarsLayer3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool waterRepellent {
            get {
                return this.waterRepellentField;
            }
            set {
                this.waterRepellentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bendingDeflectionFactor {
            get {
                return this.bendingDeflectionFactorField;
            }
            set {
                this.bendingDeflectionFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mountingHooks {
            get {
                return this.mountingHooksField;
            }
            set {
                this.mountingHooksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort storageType {
            get {
                return this.storageTypeField;
            }
            set {
                this.storageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort summaryType {
            get {
                return this.summaryTypeField;
            }
            set {
                this.summaryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double jointWidthAtTop {
            get {
                return this.jointWidthAtTopField;
            }
            set {
                this.jointWidthAtTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double jointWidthAtBottom {
            get {
                return this.jointWidthAtBottomField;
            }
            set {
                this.jointWidthAtBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort smallPanel {
            get {
                return this.smallPanelField;
            }
            set {
                this.smallPanelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort specialProductionType {
            get {
                return this.specialProductionTypeField;
            }
            set {
                this.specialProductionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool shortenStartPointByBearingWidth {
            get {
                return this.shortenStartPointByBearingWidthField;
            }
            set {
                this.shortenStartPointByBearingWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool shortenEndPointByBearingWidth {
            get {
                return this.shortenEndPointByBearingWidthField;
            }
            set {
                this.shortenEndPointByBearingWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shortenStartPointByValue {
            get {
                return this.shortenStartPointByValueField;
            }
            set {
                this.shortenStartPointByValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shortenEndPointByValue {
            get {
                return this.shortenEndPointByValueField;
            }
            set {
                this.shortenEndPointByValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumSideType faseOnLongitudinalSides {
            get {
                return this.faseOnLongitudinalSidesField;
            }
            set {
                this.faseOnLongitudinalSidesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumSideType faseOnEndFaces {
            get {
                return this.faseOnEndFacesField;
            }
            set {
                this.faseOnEndFacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort permGroutSpaceCompression {
            get {
                return this.permGroutSpaceCompressionField;
            }
            set {
                this.permGroutSpaceCompressionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string stressAnalysisPosition {
            get {
                return this.stressAnalysisPositionField;
            }
            set {
                this.stressAnalysisPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumBendingMomentxBottom {
            get {
                return this.maximumBendingMomentxBottomField;
            }
            set {
                this.maximumBendingMomentxBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumBendingMomentyBottom {
            get {
                return this.maximumBendingMomentyBottomField;
            }
            set {
                this.maximumBendingMomentyBottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumBendingMomentxTop {
            get {
                return this.maximumBendingMomentxTopField;
            }
            set {
                this.maximumBendingMomentxTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumBendingMomentyTop {
            get {
                return this.maximumBendingMomentyTopField;
            }
            set {
                this.maximumBendingMomentyTopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asxBottomRequired {
            get {
                return this.asxBottomRequiredField;
            }
            set {
                this.asxBottomRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asyBottomRequired {
            get {
                return this.asyBottomRequiredField;
            }
            set {
                this.asyBottomRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asxTopRequired {
            get {
                return this.asxTopRequiredField;
            }
            set {
                this.asxTopRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asyTopRequired {
            get {
                return this.asyTopRequiredField;
            }
            set {
                this.asyTopRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double asSupportRequired {
            get {
                return this.asSupportRequiredField;
            }
            set {
                this.asSupportRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shearForceLeftSide {
            get {
                return this.shearForceLeftSideField;
            }
            set {
                this.shearForceLeftSideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shearForceRightSide {
            get {
                return this.shearForceRightSideField;
            }
            set {
                this.shearForceRightSideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shearForceBottomSide {
            get {
                return this.shearForceBottomSideField;
            }
            set {
                this.shearForceBottomSideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shearForceTopSide {
            get {
                return this.shearForceTopSideField;
            }
            set {
                this.shearForceTopSideField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int elementType {
            get {
                return this.elementTypeField;
            }
            set {
                this.elementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalTextToPosnr {
            get {
                return this.additionalTextToPosnrField;
            }
            set {
                this.additionalTextToPosnrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string shutterAttributes {
            get {
                return this.shutterAttributesField;
            }
            set {
                this.shutterAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool changedForSlab_General {
            get {
                return this.changedForSlab_GeneralField;
            }
            set {
                this.changedForSlab_GeneralField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool changedForSlab_as_x {
            get {
                return this.changedForSlab_as_xField;
            }
            set {
                this.changedForSlab_as_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool changedForSlab_as_y {
            get {
                return this.changedForSlab_as_yField;
            }
            set {
                this.changedForSlab_as_yField = value;
            }
        }
    }
}
