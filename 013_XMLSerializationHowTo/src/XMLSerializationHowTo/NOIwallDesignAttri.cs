namespace XMLSerializationHowTo {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_WallReinforcementStyleVector {
        
        private CNOI_BFT_WallReinforcementStyle bFT_REINFORCEMENT_LEAFField;
        
        public CNOI_BFT_WallReinforcementStyle BFT_REINFORCEMENT_LEAF {
            get {
                return this.bFT_REINFORCEMENT_LEAFField;
            }
            set {
                this.bFT_REINFORCEMENT_LEAFField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="SYNOTIXSchema.xsd")]
    public class CNOI_BFT_WallDesignAttributes : CNOI_BFT_Style {
        
        private CNOI_BFT_WallElementStyle dEFAULT_ELEMENT_ATTRIBUTESField;
        
        private DOUBLE[] dIMENSION_LENGTHSField;
        
        private LOCAL_POINTS lOCAL_POINTSField;
        
        private CNOI_BFT_WallElementLayerStyleVector dEFAULT_LAYER_ATTRIBUTES_LISTField;
        
        private double minimumLengthField;
        
        private double maximumLengthField;
        
        private double maximumWeightField;
        
        private double rotateFromHeightField;
        
        private double maximumRotatedLengthField;
        
        private double jointWidthField;
        
        private double minimumDistanceToOpeningField;
        
        private double roundingOfLengthField;
        
        private double shiftValueField;
        
        private double chamferTip_xValueField;
        
        private double chamferTip_yValueField;
        
        private ushort startPositionNumberField;
        
        private bool jointInOpeningField;
        
        private bool divideWithCraneField;
        
        private bool chamferTipField;
        
        private bool mitersAtObtuseSplicesField;
        
        private int jointOptionField;
        
        private CNOI_EnumPlacingMode placingModeField;
        
        public CNOI_BFT_WallElementStyle DEFAULT_ELEMENT_ATTRIBUTES {
            get {
                return this.dEFAULT_ELEMENT_ATTRIBUTESField;
            }
            set {
                this.dEFAULT_ELEMENT_ATTRIBUTESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public DOUBLE[] DIMENSION_LENGTHS {
            get {
                return this.dIMENSION_LENGTHSField;
            }
            set {
                this.dIMENSION_LENGTHSField = value;
            }
        }
        
        public LOCAL_POINTS LOCAL_POINTS {
            get {
                return this.lOCAL_POINTSField;
            }
            set {
                this.lOCAL_POINTSField = value;
            }
        }
        
        public CNOI_BFT_WallElementLayerStyleVector DEFAULT_LAYER_ATTRIBUTES_LIST {
            get {
                return this.dEFAULT_LAYER_ATTRIBUTES_LISTField;
            }
            set {
                this.dEFAULT_LAYER_ATTRIBUTES_LISTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minimumLength {
            get {
                return this.minimumLengthField;
            }
            set {
                this.minimumLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumLength {
            get {
                return this.maximumLengthField;
            }
            set {
                this.maximumLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumWeight {
            get {
                return this.maximumWeightField;
            }
            set {
                this.maximumWeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rotateFromHeight {
            get {
                return this.rotateFromHeightField;
            }
            set {
                this.rotateFromHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maximumRotatedLength {
            get {
                return this.maximumRotatedLengthField;
            }
            set {
                this.maximumRotatedLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double jointWidth {
            get {
                return this.jointWidthField;
            }
            set {
                this.jointWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minimumDistanceToOpening {
            get {
                return this.minimumDistanceToOpeningField;
            }
            set {
                this.minimumDistanceToOpeningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roundingOfLength {
            get {
                return this.roundingOfLengthField;
            }
            set {
                this.roundingOfLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double shiftValue {
            get {
                return this.shiftValueField;
            }
            set {
                this.shiftValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double chamferTip_xValue {
            get {
                return this.chamferTip_xValueField;
            }
            set {
                this.chamferTip_xValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double chamferTip_yValue {
            get {
                return this.chamferTip_yValueField;
            }
            set {
                this.chamferTip_yValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort startPositionNumber {
            get {
                return this.startPositionNumberField;
            }
            set {
                this.startPositionNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool jointInOpening {
            get {
                return this.jointInOpeningField;
            }
            set {
                this.jointInOpeningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool divideWithCrane {
            get {
                return this.divideWithCraneField;
            }
            set {
                this.divideWithCraneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool chamferTip {
            get {
                return this.chamferTipField;
            }
            set {
                this.chamferTipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mitersAtObtuseSplices {
            get {
                return this.mitersAtObtuseSplicesField;
            }
            set {
                this.mitersAtObtuseSplicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int jointOption {
            get {
                return this.jointOptionField;
            }
            set {
                this.jointOptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumPlacingMode placingMode {
            get {
                return this.placingModeField;
            }
            set {
                this.placingModeField = value;
            }
        }
    }
}
