namespace XmlSerialization2011 {
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisDimensionLineStyle {
        
        private CNOI_CommonStyle eXTENSION_LINE_COMMON_STYLEField;
        
        private CNOI_CommonStyle tEXT_COMMON_STYLEField;
        
        private string lEADING_CHARSField;
        
        private string tAILING_CHARSField;
        
        private CNOI_BasisFontStyle dIMENSION_NUMBER_FONT_STYLEField;
        
        private CNOI_BasisFontStyle aDDITIONAL_TEXT_FONT_STYLEField;
        
        private CNOI_BasisFontStyle aDDITIONAL_NUMBER_FONT_STYLEField;
        
        private CNOI_BasisPointSymbol2D dEFAULT_POINT_SYMBOLField;
        
        private CNOI_BasisDimensionPoint[] bASIS_DIMENSION_POINTSField;
        
        private CNOI_BasisDimensionSegment[] bASIS_DIMENSION_SEGMENTSField;
        
        private CNOI_EnumApplicationFieldType applicationFieldField;
        
        private bool isReferenceDimensionField;
        
        private bool dimensionLineIsVisibleField;
        
        private bool dimensionNumberIsVisibleField;
        
        private double dimensionLineAngleField;
        
        private double extensionLineLengthField;
        
        private CNOI_EnumExtensionLineType extensionLineTypeField;
        
        private CNOI_EnumDimensionUnit unitField;
        
        private uint decimalPlacesField;
        
        private bool exponentFormatField;
        
        private double roundoffField;
        
        private uint tailingZerosField;
        
        private uint leadingZerosField;
        
        private CNOI_EnumDimensionLabelPosition locationOfLabelField;
        
        private double textOffsetField;
        
        private bool textIsUpsideDownField;
        
        private bool textIsFlippedField;
        
        private bool textIsOpaqueField;
        
        private double dimensionNumberHeightField;
        
        private double dimensionNumberWidthField;
        
        private string dimensionNumberFontNameField;
        
        private double dimensionNumberFontAngleField;
        
        private double additionalTextHeightField;
        
        private double additionalTextWidthField;
        
        private string additionalTextFontNameField;
        
        private double additionalTextFontAngleField;
        
        private double additionalNumberHeightField;
        
        private double additionalNumberWidthField;
        
        private string additionalNumberFontNameField;
        
        private double additionalNumberFontAngleField;
        
        private bool equalDimensionTextField;
        
        private CNOI_EnumLinearDimensionSubtype subTypeField;
        
        public CNOI_CommonStyle EXTENSION_LINE_COMMON_STYLE {
            get {
                return this.eXTENSION_LINE_COMMON_STYLEField;
            }
            set {
                this.eXTENSION_LINE_COMMON_STYLEField = value;
            }
        }
        
        public CNOI_CommonStyle TEXT_COMMON_STYLE {
            get {
                return this.tEXT_COMMON_STYLEField;
            }
            set {
                this.tEXT_COMMON_STYLEField = value;
            }
        }
        
        public string LEADING_CHARS {
            get {
                return this.lEADING_CHARSField;
            }
            set {
                this.lEADING_CHARSField = value;
            }
        }
        
        public string TAILING_CHARS {
            get {
                return this.tAILING_CHARSField;
            }
            set {
                this.tAILING_CHARSField = value;
            }
        }
        
        public CNOI_BasisFontStyle DIMENSION_NUMBER_FONT_STYLE {
            get {
                return this.dIMENSION_NUMBER_FONT_STYLEField;
            }
            set {
                this.dIMENSION_NUMBER_FONT_STYLEField = value;
            }
        }
        
        public CNOI_BasisFontStyle ADDITIONAL_TEXT_FONT_STYLE {
            get {
                return this.aDDITIONAL_TEXT_FONT_STYLEField;
            }
            set {
                this.aDDITIONAL_TEXT_FONT_STYLEField = value;
            }
        }
        
        public CNOI_BasisFontStyle ADDITIONAL_NUMBER_FONT_STYLE {
            get {
                return this.aDDITIONAL_NUMBER_FONT_STYLEField;
            }
            set {
                this.aDDITIONAL_NUMBER_FONT_STYLEField = value;
            }
        }
        
        public CNOI_BasisPointSymbol2D DEFAULT_POINT_SYMBOL {
            get {
                return this.dEFAULT_POINT_SYMBOLField;
            }
            set {
                this.dEFAULT_POINT_SYMBOLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_POINT", IsNullable=false)]
        public CNOI_BasisDimensionPoint[] BASIS_DIMENSION_POINTS {
            get {
                return this.bASIS_DIMENSION_POINTSField;
            }
            set {
                this.bASIS_DIMENSION_POINTSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_SEGMENT", IsNullable=false)]
        public CNOI_BasisDimensionSegment[] BASIS_DIMENSION_SEGMENTS {
            get {
                return this.bASIS_DIMENSION_SEGMENTSField;
            }
            set {
                this.bASIS_DIMENSION_SEGMENTSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumApplicationFieldType applicationField {
            get {
                return this.applicationFieldField;
            }
            set {
                this.applicationFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isReferenceDimension {
            get {
                return this.isReferenceDimensionField;
            }
            set {
                this.isReferenceDimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionLineIsVisible {
            get {
                return this.dimensionLineIsVisibleField;
            }
            set {
                this.dimensionLineIsVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionNumberIsVisible {
            get {
                return this.dimensionNumberIsVisibleField;
            }
            set {
                this.dimensionNumberIsVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionLineAngle {
            get {
                return this.dimensionLineAngleField;
            }
            set {
                this.dimensionLineAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double extensionLineLength {
            get {
                return this.extensionLineLengthField;
            }
            set {
                this.extensionLineLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumExtensionLineType extensionLineType {
            get {
                return this.extensionLineTypeField;
            }
            set {
                this.extensionLineTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDimensionUnit unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint decimalPlaces {
            get {
                return this.decimalPlacesField;
            }
            set {
                this.decimalPlacesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool exponentFormat {
            get {
                return this.exponentFormatField;
            }
            set {
                this.exponentFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roundoff {
            get {
                return this.roundoffField;
            }
            set {
                this.roundoffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint tailingZeros {
            get {
                return this.tailingZerosField;
            }
            set {
                this.tailingZerosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint leadingZeros {
            get {
                return this.leadingZerosField;
            }
            set {
                this.leadingZerosField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDimensionLabelPosition locationOfLabel {
            get {
                return this.locationOfLabelField;
            }
            set {
                this.locationOfLabelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double textOffset {
            get {
                return this.textOffsetField;
            }
            set {
                this.textOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsUpsideDown {
            get {
                return this.textIsUpsideDownField;
            }
            set {
                this.textIsUpsideDownField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsFlipped {
            get {
                return this.textIsFlippedField;
            }
            set {
                this.textIsFlippedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsOpaque {
            get {
                return this.textIsOpaqueField;
            }
            set {
                this.textIsOpaqueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberHeight {
            get {
                return this.dimensionNumberHeightField;
            }
            set {
                this.dimensionNumberHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberWidth {
            get {
                return this.dimensionNumberWidthField;
            }
            set {
                this.dimensionNumberWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dimensionNumberFontName {
            get {
                return this.dimensionNumberFontNameField;
            }
            set {
                this.dimensionNumberFontNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberFontAngle {
            get {
                return this.dimensionNumberFontAngleField;
            }
            set {
                this.dimensionNumberFontAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextHeight {
            get {
                return this.additionalTextHeightField;
            }
            set {
                this.additionalTextHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextWidth {
            get {
                return this.additionalTextWidthField;
            }
            set {
                this.additionalTextWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalTextFontName {
            get {
                return this.additionalTextFontNameField;
            }
            set {
                this.additionalTextFontNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextFontAngle {
            get {
                return this.additionalTextFontAngleField;
            }
            set {
                this.additionalTextFontAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberHeight {
            get {
                return this.additionalNumberHeightField;
            }
            set {
                this.additionalNumberHeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberWidth {
            get {
                return this.additionalNumberWidthField;
            }
            set {
                this.additionalNumberWidthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalNumberFontName {
            get {
                return this.additionalNumberFontNameField;
            }
            set {
                this.additionalNumberFontNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberFontAngle {
            get {
                return this.additionalNumberFontAngleField;
            }
            set {
                this.additionalNumberFontAngleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool equalDimensionText {
            get {
                return this.equalDimensionTextField;
            }
            set {
                this.equalDimensionTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumLinearDimensionSubtype subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisElementedCurve2D : CNOI_BasisObject {
        
        private CNOI_BasisElementedCurve2DStyle bASIS_ELEMENTEDCURVE2D_STYLEField;
        
        private CNOI_BasisCurve2D[] bASIS_OWNED_CURVESField;

        private CNOI_BasisSymbol3D[] bASIS_OWNED_SYMBOLSField;
        
        public CNOI_BasisElementedCurve2DStyle BASIS_ELEMENTEDCURVE2D_STYLE {
            get {
                return this.bASIS_ELEMENTEDCURVE2D_STYLEField;
            }
            set {
                this.bASIS_ELEMENTEDCURVE2D_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ARC2D", typeof(CNOI_BasisArc2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_CLOTHOID2D", typeof(CNOI_BasisClothoid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LINE2D", typeof(CNOI_BasisLine2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLYLINE2D", typeof(CNOI_BasisPolyline2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SPLINE2D", typeof(CNOI_BasisSpline2D), IsNullable=false)]
        public CNOI_BasisCurve2D[] BASIS_OWNED_CURVES {
            get {
                return this.bASIS_OWNED_CURVESField;
            }
            set {
                this.bASIS_OWNED_CURVESField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SYMBOL3D", IsNullable=false)]
        public CNOI_BasisSymbol3D[] BASIS_OWNED_SYMBOLS
        {
            get {
                return this.bASIS_OWNED_SYMBOLSField;
            }
            set {
                this.bASIS_OWNED_SYMBOLSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisElementedCurve2DStyle {
        
        private string nameField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisSymbol3D : CNOI_BasisObject {
        
        private CNOI_BasisSymbol3DStyle bASIS_SYMBOL3D_STYLEField;
        
        public CNOI_BasisSymbol3DStyle BASIS_SYMBOL3D_STYLE {
            get {
                return this.bASIS_SYMBOL3D_STYLEField;
            }
            set {
                this.bASIS_SYMBOL3D_STYLEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisSymbol3DStyle {
        
        private long symbolIdField;
        
        private int primaryPointNumberField;
        
        private int secondaryPointNumberField;
        
        private double xLengthField;
        
        private double yLengthField;
        
        private double rotationAngleField;
        
        private bool isScaleDependentField;
        
        private bool isZoomDependentField;
        
        private bool isStationField;
        
        private double stationField;
        
        private double controlPointOffsetField;
        
        private string descriptionTextField;
        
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
        public int primaryPointNumber {
            get {
                return this.primaryPointNumberField;
            }
            set {
                this.primaryPointNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int secondaryPointNumber {
            get {
                return this.secondaryPointNumberField;
            }
            set {
                this.secondaryPointNumberField = value;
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
        public double rotationAngle {
            get {
                return this.rotationAngleField;
            }
            set {
                this.rotationAngleField = value;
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
        public bool isZoomDependent {
            get {
                return this.isZoomDependentField;
            }
            set {
                this.isZoomDependentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isStation {
            get {
                return this.isStationField;
            }
            set {
                this.isStationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double station {
            get {
                return this.stationField;
            }
            set {
                this.stationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double controlPointOffset {
            get {
                return this.controlPointOffsetField;
            }
            set {
                this.controlPointOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string descriptionText {
            get {
                return this.descriptionTextField;
            }
            set {
                this.descriptionTextField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisElementGroup : CNOI_BasisObject {
        
        private CNOI_BasisElementGroupStyle bASIS_ELEMENTGROUP_STYLEField;
        
        public CNOI_BasisElementGroupStyle BASIS_ELEMENTGROUP_STYLE {
            get {
                return this.bASIS_ELEMENTGROUP_STYLEField;
            }
            set {
                this.bASIS_ELEMENTGROUP_STYLEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisElementGroupStyle {
        
        private string nameField;
        
        private CNOI_EnumElementGroupSubtype subTypeField;
        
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
        public CNOI_EnumElementGroupSubtype subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisFaceSet : CNOI_BasisFace {
        
        private CNOI_BasisFaceSetStyle bASIS_FACESET_STYLEField;
        
        public CNOI_BasisFaceSetStyle BASIS_FACESET_STYLE {
            get {
                return this.bASIS_FACESET_STYLEField;
            }
            set {
                this.bASIS_FACESET_STYLEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisFaceSetStyle {
        
        private int idField;
        
        private double rotationAngleField;
        
        private byte directionToReferenceLineField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public byte directionToReferenceLine {
            get {
                return this.directionToReferenceLineField;
            }
            set {
                this.directionToReferenceLineField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisTexture))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFilling))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPattern))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisHatch))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFaceSet))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public abstract partial class CNOI_BasisFace : CNOI_BasisObject {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisTexture : CNOI_BasisFace {
        
        private CNOI_BasisTextureStyle bASIS_TEXTURE_STYLEField;
        
        public CNOI_BasisTextureStyle BASIS_TEXTURE_STYLE {
            get {
                return this.bASIS_TEXTURE_STYLEField;
            }
            set {
                this.bASIS_TEXTURE_STYLEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisTextureStyle {
        
        private CNOI_FileHandle tEXTURE_2D_DEFINITIONField;
        
        private CNOI_GeoPoint2D oFFSETField;
        
        private CNOI_GeoPoint2D sCALINGField;
        
        private CNOI_GeoBoundingBox3D gEO_BOUNDING_BOX_3DField;
        
        private CNOI_ColorARGB tRANSPARENT_COLORField;
        
        private uint directionToReferenceLineField;
        
        private bool useMetricalValuesField;
        
        private bool repeatTileField;
        
        private bool maskBlackPixelsField;
        
        private bool isSketchingTextureField;
        
        private double rotationAngleField;
        
        private sbyte transparentColorToleranceField;
        
        public CNOI_FileHandle TEXTURE_2D_DEFINITION {
            get {
                return this.tEXTURE_2D_DEFINITIONField;
            }
            set {
                this.tEXTURE_2D_DEFINITIONField = value;
            }
        }
        
        public CNOI_GeoPoint2D OFFSET {
            get {
                return this.oFFSETField;
            }
            set {
                this.oFFSETField = value;
            }
        }
        
        public CNOI_GeoPoint2D SCALING {
            get {
                return this.sCALINGField;
            }
            set {
                this.sCALINGField = value;
            }
        }
        
        public CNOI_GeoBoundingBox3D GEO_BOUNDING_BOX_3D {
            get {
                return this.gEO_BOUNDING_BOX_3DField;
            }
            set {
                this.gEO_BOUNDING_BOX_3DField = value;
            }
        }
        
        public CNOI_ColorARGB TRANSPARENT_COLOR {
            get {
                return this.tRANSPARENT_COLORField;
            }
            set {
                this.tRANSPARENT_COLORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint directionToReferenceLine {
            get {
                return this.directionToReferenceLineField;
            }
            set {
                this.directionToReferenceLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useMetricalValues {
            get {
                return this.useMetricalValuesField;
            }
            set {
                this.useMetricalValuesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool repeatTile {
            get {
                return this.repeatTileField;
            }
            set {
                this.repeatTileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool maskBlackPixels {
            get {
                return this.maskBlackPixelsField;
            }
            set {
                this.maskBlackPixelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isSketchingTexture {
            get {
                return this.isSketchingTextureField;
            }
            set {
                this.isSketchingTextureField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public sbyte transparentColorTolerance {
            get {
                return this.transparentColorToleranceField;
            }
            set {
                this.transparentColorToleranceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ColorARGB {
        
        private uint alphaField;
        
        private uint rField;
        
        private uint gField;
        
        private uint bField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint alpha {
            get {
                return this.alphaField;
            }
            set {
                this.alphaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint r {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint g {
            get {
                return this.gField;
            }
            set {
                this.gField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint b {
            get {
                return this.bField;
            }
            set {
                this.bField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisFilling : CNOI_BasisFace {
        
        private CNOI_BasisGradientFillingStyle bASIS_GRADIENT_FILLING_STYLEField;
        
        public CNOI_BasisGradientFillingStyle BASIS_GRADIENT_FILLING_STYLE {
            get {
                return this.bASIS_GRADIENT_FILLING_STYLEField;
            }
            set {
                this.bASIS_GRADIENT_FILLING_STYLEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisGradientFillingStyle {
        
        private CNOI_ColorARGB fIRST_COLORField;
        
        private CNOI_ColorARGB sECOND_COLORField;
        
        private CNOI_EnumColorType colorTypeField;
        
        private CNOI_EnumShadingType shadingTypeField;
        
        private CNOI_EnumVariantType variantTypeField;
        
        private double rotationAngleField;
        
        private uint directionToReferenceLineField;
        
        public CNOI_ColorARGB FIRST_COLOR {
            get {
                return this.fIRST_COLORField;
            }
            set {
                this.fIRST_COLORField = value;
            }
        }
        
        public CNOI_ColorARGB SECOND_COLOR {
            get {
                return this.sECOND_COLORField;
            }
            set {
                this.sECOND_COLORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumColorType colorType {
            get {
                return this.colorTypeField;
            }
            set {
                this.colorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumShadingType shadingType {
            get {
                return this.shadingTypeField;
            }
            set {
                this.shadingTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumVariantType variantType {
            get {
                return this.variantTypeField;
            }
            set {
                this.variantTypeField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint directionToReferenceLine {
            get {
                return this.directionToReferenceLineField;
            }
            set {
                this.directionToReferenceLineField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisPattern : CNOI_BasisFace {
        
        private CNOI_BasisPatternStyle bASIS_PATTERN_STYLEField;
        
        public CNOI_BasisPatternStyle BASIS_PATTERN_STYLE {
            get {
                return this.bASIS_PATTERN_STYLEField;
            }
            set {
                this.bASIS_PATTERN_STYLEField = value;
            }
        }
    }
}
