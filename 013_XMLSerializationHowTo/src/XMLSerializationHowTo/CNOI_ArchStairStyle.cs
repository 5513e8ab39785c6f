namespace XMLSerializationHowTo {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ArchStairStyle : CNOI_Style {
        
        private DOUBLE [] dEPTH_PER_STEPField;
        
        private CNOI_GeoPoint2D [] pOINT2D_PER_STEPField;
        
        private DOUBLE [] aNGLE_PER_STEPField;
        
        private INT [] aNGLE_FIX_PER_STEPField;
        
        private INT [] iD_PER_TRAVEL_LINE_SEGField;
        
        private INT [] iD_PER_TRAVEL_LINE_ARCField;
        
        private INT [] lINE_TYPE_PER_TRAVEL_LINE_SEGField;
        
        private INT [] lINE_TYPE_PER_TRAVEL_LINE_ARCField;
        
        private CNOI_EnumStairForm typeField;
        
        private string nameField;
        
        private uint countOfStepsField;
        
        private uint countOfStepsBelowField;
        
        private uint countOfStepsMiddleField;
        
        private uint countOfRisesField;
        
        private double riseField;
        
        private double treadField;
        
        private double treadToRiseRatioField;
        
        private double radiusField;
        
        private int skewField;
        
        private double bottomHeightField;
        
        private double topHeightField;
        
        private int typeOfLanding1Field;
        
        private int typeOfLanding2Field;
        
        private int landingOffsetMethodField;
        
        private int constructionModeField;
        
        private double landing1Offset1Field;
        
        private double landing1Offset2Field;
        
        private double landing2Offset1Field;
        
        private double landing2Offset2Field;
        
        private uint outlinePolygonSizeField;
        
        private int lineTypeUnderSectionField;
        
        private int lineTypeAboveSectionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DOUBLE[] DEPTH_PER_STEP {
            get {
                return this.dEPTH_PER_STEPField;
            }
            set {
                this.dEPTH_PER_STEPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("GEO_POINT", IsNullable=false)]
        public CNOI_GeoPoint2D[] POINT2D_PER_STEP {
            get {
                return this.pOINT2D_PER_STEPField;
            }
            set {
                this.pOINT2D_PER_STEPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DOUBLE[] ANGLE_PER_STEP {
            get {
                return this.aNGLE_PER_STEPField;
            }
            set {
                this.aNGLE_PER_STEPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] ANGLE_FIX_PER_STEP {
            get {
                return this.aNGLE_FIX_PER_STEPField;
            }
            set {
                this.aNGLE_FIX_PER_STEPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] ID_PER_TRAVEL_LINE_SEG {
            get {
                return this.iD_PER_TRAVEL_LINE_SEGField;
            }
            set {
                this.iD_PER_TRAVEL_LINE_SEGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] ID_PER_TRAVEL_LINE_ARC {
            get {
                return this.iD_PER_TRAVEL_LINE_ARCField;
            }
            set {
                this.iD_PER_TRAVEL_LINE_ARCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] LINE_TYPE_PER_TRAVEL_LINE_SEG {
            get {
                return this.lINE_TYPE_PER_TRAVEL_LINE_SEGField;
            }
            set {
                this.lINE_TYPE_PER_TRAVEL_LINE_SEGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public INT[] LINE_TYPE_PER_TRAVEL_LINE_ARC {
            get {
                return this.lINE_TYPE_PER_TRAVEL_LINE_ARCField;
            }
            set {
                this.lINE_TYPE_PER_TRAVEL_LINE_ARCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumStairForm type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint countOfSteps {
            get {
                return this.countOfStepsField;
            }
            set {
                this.countOfStepsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint countOfStepsBelow {
            get {
                return this.countOfStepsBelowField;
            }
            set {
                this.countOfStepsBelowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint countOfStepsMiddle {
            get {
                return this.countOfStepsMiddleField;
            }
            set {
                this.countOfStepsMiddleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint countOfRises {
            get {
                return this.countOfRisesField;
            }
            set {
                this.countOfRisesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rise {
            get {
                return this.riseField;
            }
            set {
                this.riseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double tread {
            get {
                return this.treadField;
            }
            set {
                this.treadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double treadToRiseRatio {
            get {
                return this.treadToRiseRatioField;
            }
            set {
                this.treadToRiseRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int skew {
            get {
                return this.skewField;
            }
            set {
                this.skewField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double bottomHeight {
            get {
                return this.bottomHeightField;
            }
            set {
                this.bottomHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double topHeight {
            get {
                return this.topHeightField;
            }
            set {
                this.topHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int typeOfLanding1 {
            get {
                return this.typeOfLanding1Field;
            }
            set {
                this.typeOfLanding1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int typeOfLanding2 {
            get {
                return this.typeOfLanding2Field;
            }
            set {
                this.typeOfLanding2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int landingOffsetMethod {
            get {
                return this.landingOffsetMethodField;
            }
            set {
                this.landingOffsetMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int constructionMode {
            get {
                return this.constructionModeField;
            }
            set {
                this.constructionModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double landing1Offset1 {
            get {
                return this.landing1Offset1Field;
            }
            set {
                this.landing1Offset1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double landing1Offset2 {
            get {
                return this.landing1Offset2Field;
            }
            set {
                this.landing1Offset2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double landing2Offset1 {
            get {
                return this.landing2Offset1Field;
            }
            set {
                this.landing2Offset1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double landing2Offset2 {
            get {
                return this.landing2Offset2Field;
            }
            set {
                this.landing2Offset2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint outlinePolygonSize {
            get {
                return this.outlinePolygonSizeField;
            }
            set {
                this.outlinePolygonSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lineTypeUnderSection {
            get {
                return this.lineTypeUnderSectionField;
            }
            set {
                this.lineTypeUnderSectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lineTypeAboveSection {
            get {
                return this.lineTypeAboveSectionField;
            }
            set {
                this.lineTypeAboveSectionField = value;
            }
        }
    }
}
