namespace XMLSerializationHowTo
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public partial class CNOI_BasisDimensionSegment
    {
        private DIMENSION_POINT dIMENSION_NUMBER_POINTField;
        private CNOI_BasisFontStyle dIMENSION_NUMBER_FONT_STYLEField;
        private DIMENSION_POINT aDDITIONAL_TEXT_POINTField;
        private string aDDITIONAL_TEXTField;
        private CNOI_BasisFontStyle aDDITIONAL_TEXT_FONT_STYLEField;
        private DIMENSION_POINT aDDITIONAL_NUMBER_POINTField;
        private CNOI_BasisFontStyle aDDITIONAL_NUMBER_FONT_STYLEField;
        private bool dimensionNumberIsVisibleField;
        private bool dimensionNumberPositionIsModifiedField;
        private int dimensionNumberAlignmentField;
        private bool additionalNumberIsVisibleField;
        private bool additionalNumberPositionIsModifiedField;
        private int additionalNumberAlignmentField;
        private double additionalNumberValueField;
        private bool additionalNumberIsValidField;
        private bool additionalTextIsVisibleField;
        private bool additionalTextPositionIsModifiedField;
        private int additionalTextAlignmentField;

        public DIMENSION_POINT DIMENSION_NUMBER_POINT
        {
            get
            {
                return this.dIMENSION_NUMBER_POINTField;
            }
            set
            {
                this.dIMENSION_NUMBER_POINTField = value;
            }
        }

        public CNOI_BasisFontStyle DIMENSION_NUMBER_FONT_STYLE
        {
            get
            {
                return this.dIMENSION_NUMBER_FONT_STYLEField;
            }
            set
            {
                this.dIMENSION_NUMBER_FONT_STYLEField = value;
            }
        }

        public DIMENSION_POINT ADDITIONAL_TEXT_POINT
        {
            get
            {
                return this.aDDITIONAL_TEXT_POINTField;
            }
            set
            {
                this.aDDITIONAL_TEXT_POINTField = value;
            }
        }

        public string ADDITIONAL_TEXT
        {
            get
            {
                return this.aDDITIONAL_TEXTField;
            }
            set
            {
                this.aDDITIONAL_TEXTField = value;
            }
        }

        public CNOI_BasisFontStyle ADDITIONAL_TEXT_FONT_STYLE
        {
            get
            {
                return this.aDDITIONAL_TEXT_FONT_STYLEField;
            }
            set
            {
                this.aDDITIONAL_TEXT_FONT_STYLEField = value;
            }
        }

        public DIMENSION_POINT ADDITIONAL_NUMBER_POINT
        {
            get
            {
                return this.aDDITIONAL_NUMBER_POINTField;
            }
            set
            {
                this.aDDITIONAL_NUMBER_POINTField = value;
            }
        }

        public CNOI_BasisFontStyle ADDITIONAL_NUMBER_FONT_STYLE
        {
            get
            {
                return this.aDDITIONAL_NUMBER_FONT_STYLEField;
            }
            set
            {
                this.aDDITIONAL_NUMBER_FONT_STYLEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionNumberIsVisible
        {
            get
            {
                return this.dimensionNumberIsVisibleField;
            }
            set
            {
                this.dimensionNumberIsVisibleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionNumberPositionIsModified
        {
            get
            {
                return this.dimensionNumberPositionIsModifiedField;
            }
            set
            {
                this.dimensionNumberPositionIsModifiedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int dimensionNumberAlignment
        {
            get
            {
                return this.dimensionNumberAlignmentField;
            }
            set
            {
                this.dimensionNumberAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool additionalNumberIsVisible
        {
            get
            {
                return this.additionalNumberIsVisibleField;
            }
            set
            {
                this.additionalNumberIsVisibleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool additionalNumberPositionIsModified
        {
            get
            {
                return this.additionalNumberPositionIsModifiedField;
            }
            set
            {
                this.additionalNumberPositionIsModifiedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int additionalNumberAlignment
        {
            get
            {
                return this.additionalNumberAlignmentField;
            }
            set
            {
                this.additionalNumberAlignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberValue
        {
            get
            {
                return this.additionalNumberValueField;
            }
            set
            {
                this.additionalNumberValueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool additionalNumberIsValid
        {
            get
            {
                return this.additionalNumberIsValidField;
            }
            set
            {
                this.additionalNumberIsValidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool additionalTextIsVisible
        {
            get
            {
                return this.additionalTextIsVisibleField;
            }
            set
            {
                this.additionalTextIsVisibleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool additionalTextPositionIsModified
        {
            get
            {
                return this.additionalTextPositionIsModifiedField;
            }
            set
            {
                this.additionalTextPositionIsModifiedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int additionalTextAlignment
        {
            get
            {
                return this.additionalTextAlignmentField;
            }
            set
            {
                this.additionalTextAlignmentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionRadius))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionElevation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionAngle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionLine))]
    public abstract partial class CNOI_BasisDimension : CNOI_BasisObject
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public partial class CNOI_BasisDimensionRadius : CNOI_BasisDimension
    {
        private CNOI_BasisDimensionRadiusStyle bASIS_DIMENSION_RADIUS_STYLEField;

        public CNOI_BasisDimensionRadiusStyle BASIS_DIMENSION_RADIUS_STYLE
        {
            get
            {
                return this.bASIS_DIMENSION_RADIUS_STYLEField;
            }
            set
            {
                this.bASIS_DIMENSION_RADIUS_STYLEField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public partial class CNOI_BasisDimensionRadiusStyle
    {
        private CNOI_CommonStyle eXTENSION_LINE_COMMON_STYLEField;
        private CNOI_CommonStyle tEXT_COMMON_STYLEField;
        private string lEADING_CHARSField;
        private string tAILING_CHARSField;
        private CNOI_BasisFontStyle dIMENSION_NUMBER_FONT_STYLEField;
        private CNOI_BasisFontStyle aDDITIONAL_TEXT_FONT_STYLEField;
        private CNOI_BasisFontStyle aDDITIONAL_NUMBER_FONT_STYLEField;
        private CNOI_BasisPointSymbol2D dEFAULT_POINT_SYMBOLField;
        private CNOI_GeoPoint2D sTART_POINTField;
        private CNOI_GeoPoint2D eND_POINTField;
        private CNOI_GeoPoint2D dIMENSION_NUMBER_POINTField;
        private CNOI_BasisDimensionPoint[] bASIS_DIMENSION_POINTSField;
        private CNOI_BasisDimensionSegment[] bASIS_DIMENSION_SEGMENTSField;
        private CNOI_GeoPoint2D cENTERField;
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

        public CNOI_CommonStyle EXTENSION_LINE_COMMON_STYLE
        {
            get
            {
                return this.eXTENSION_LINE_COMMON_STYLEField;
            }
            set
            {
                this.eXTENSION_LINE_COMMON_STYLEField = value;
            }
        }

        public CNOI_CommonStyle TEXT_COMMON_STYLE
        {
            get
            {
                return this.tEXT_COMMON_STYLEField;
            }
            set
            {
                this.tEXT_COMMON_STYLEField = value;
            }
        }

        public string LEADING_CHARS
        {
            get
            {
                return this.lEADING_CHARSField;
            }
            set
            {
                this.lEADING_CHARSField = value;
            }
        }

        public string TAILING_CHARS
        {
            get
            {
                return this.tAILING_CHARSField;
            }
            set
            {
                this.tAILING_CHARSField = value;
            }
        }

        public CNOI_BasisFontStyle DIMENSION_NUMBER_FONT_STYLE
        {
            get
            {
                return this.dIMENSION_NUMBER_FONT_STYLEField;
            }
            set
            {
                this.dIMENSION_NUMBER_FONT_STYLEField = value;
            }
        }

        public CNOI_BasisFontStyle ADDITIONAL_TEXT_FONT_STYLE
        {
            get
            {
                return this.aDDITIONAL_TEXT_FONT_STYLEField;
            }
            set
            {
                this.aDDITIONAL_TEXT_FONT_STYLEField = value;
            }
        }

        public CNOI_BasisFontStyle ADDITIONAL_NUMBER_FONT_STYLE
        {
            get
            {
                return this.aDDITIONAL_NUMBER_FONT_STYLEField;
            }
            set
            {
                this.aDDITIONAL_NUMBER_FONT_STYLEField = value;
            }
        }

        public CNOI_BasisPointSymbol2D DEFAULT_POINT_SYMBOL
        {
            get
            {
                return this.dEFAULT_POINT_SYMBOLField;
            }
            set
            {
                this.dEFAULT_POINT_SYMBOLField = value;
            }
        }

        public CNOI_GeoPoint2D START_POINT
        {
            get
            {
                return this.sTART_POINTField;
            }
            set
            {
                this.sTART_POINTField = value;
            }
        }

        public CNOI_GeoPoint2D END_POINT
        {
            get
            {
                return this.eND_POINTField;
            }
            set
            {
                this.eND_POINTField = value;
            }
        }

        public CNOI_GeoPoint2D DIMENSION_NUMBER_POINT
        {
            get
            {
                return this.dIMENSION_NUMBER_POINTField;
            }
            set
            {
                this.dIMENSION_NUMBER_POINTField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_POINT", IsNullable = false)]
        public CNOI_BasisDimensionPoint[] BASIS_DIMENSION_POINTS
        {
            get
            {
                return this.bASIS_DIMENSION_POINTSField;
            }
            set
            {
                this.bASIS_DIMENSION_POINTSField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_SEGMENT", IsNullable = false)]
        public CNOI_BasisDimensionSegment[] BASIS_DIMENSION_SEGMENTS
        {
            get
            {
                return this.bASIS_DIMENSION_SEGMENTSField;
            }
            set
            {
                this.bASIS_DIMENSION_SEGMENTSField = value;
            }
        }

        public CNOI_GeoPoint2D CENTER
        {
            get
            {
                return this.cENTERField;
            }
            set
            {
                this.cENTERField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumApplicationFieldType applicationField
        {
            get
            {
                return this.applicationFieldField;
            }
            set
            {
                this.applicationFieldField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isReferenceDimension
        {
            get
            {
                return this.isReferenceDimensionField;
            }
            set
            {
                this.isReferenceDimensionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionLineIsVisible
        {
            get
            {
                return this.dimensionLineIsVisibleField;
            }
            set
            {
                this.dimensionLineIsVisibleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionNumberIsVisible
        {
            get
            {
                return this.dimensionNumberIsVisibleField;
            }
            set
            {
                this.dimensionNumberIsVisibleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionLineAngle
        {
            get
            {
                return this.dimensionLineAngleField;
            }
            set
            {
                this.dimensionLineAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double extensionLineLength
        {
            get
            {
                return this.extensionLineLengthField;
            }
            set
            {
                this.extensionLineLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumExtensionLineType extensionLineType
        {
            get
            {
                return this.extensionLineTypeField;
            }
            set
            {
                this.extensionLineTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDimensionUnit unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint decimalPlaces
        {
            get
            {
                return this.decimalPlacesField;
            }
            set
            {
                this.decimalPlacesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool exponentFormat
        {
            get
            {
                return this.exponentFormatField;
            }
            set
            {
                this.exponentFormatField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roundoff
        {
            get
            {
                return this.roundoffField;
            }
            set
            {
                this.roundoffField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint tailingZeros
        {
            get
            {
                return this.tailingZerosField;
            }
            set
            {
                this.tailingZerosField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint leadingZeros
        {
            get
            {
                return this.leadingZerosField;
            }
            set
            {
                this.leadingZerosField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDimensionLabelPosition locationOfLabel
        {
            get
            {
                return this.locationOfLabelField;
            }
            set
            {
                this.locationOfLabelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double textOffset
        {
            get
            {
                return this.textOffsetField;
            }
            set
            {
                this.textOffsetField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsUpsideDown
        {
            get
            {
                return this.textIsUpsideDownField;
            }
            set
            {
                this.textIsUpsideDownField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsFlipped
        {
            get
            {
                return this.textIsFlippedField;
            }
            set
            {
                this.textIsFlippedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsOpaque
        {
            get
            {
                return this.textIsOpaqueField;
            }
            set
            {
                this.textIsOpaqueField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberHeight
        {
            get
            {
                return this.dimensionNumberHeightField;
            }
            set
            {
                this.dimensionNumberHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberWidth
        {
            get
            {
                return this.dimensionNumberWidthField;
            }
            set
            {
                this.dimensionNumberWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dimensionNumberFontName
        {
            get
            {
                return this.dimensionNumberFontNameField;
            }
            set
            {
                this.dimensionNumberFontNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberFontAngle
        {
            get
            {
                return this.dimensionNumberFontAngleField;
            }
            set
            {
                this.dimensionNumberFontAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextHeight
        {
            get
            {
                return this.additionalTextHeightField;
            }
            set
            {
                this.additionalTextHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextWidth
        {
            get
            {
                return this.additionalTextWidthField;
            }
            set
            {
                this.additionalTextWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalTextFontName
        {
            get
            {
                return this.additionalTextFontNameField;
            }
            set
            {
                this.additionalTextFontNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextFontAngle
        {
            get
            {
                return this.additionalTextFontAngleField;
            }
            set
            {
                this.additionalTextFontAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberHeight
        {
            get
            {
                return this.additionalNumberHeightField;
            }
            set
            {
                this.additionalNumberHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberWidth
        {
            get
            {
                return this.additionalNumberWidthField;
            }
            set
            {
                this.additionalNumberWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalNumberFontName
        {
            get
            {
                return this.additionalNumberFontNameField;
            }
            set
            {
                this.additionalNumberFontNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberFontAngle
        {
            get
            {
                return this.additionalNumberFontAngleField;
            }
            set
            {
                this.additionalNumberFontAngleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool equalDimensionText
        {
            get
            {
                return this.equalDimensionTextField;
            }
            set
            {
                this.equalDimensionTextField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    public partial class CNOI_BasisDimensionElevation : CNOI_BasisDimension
    {
        private CNOI_BasisDimensionElevationStyle bASIS_DIMENSION_ELEVATION_STYLEField;

        public CNOI_BasisDimensionElevationStyle BASIS_DIMENSION_ELEVATION_STYLE
        {
            get
            {
                return this.bASIS_DIMENSION_ELEVATION_STYLEField;
            }
            set
            {
                this.bASIS_DIMENSION_ELEVATION_STYLEField = value;
            }
        }
    }
}
