using System.Diagnostics;
using System.Xml.Serialization;

namespace XmlSerialization2011 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisDimensionCurveStyle {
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
        /// <remarks/>
        public CNOI_CommonStyle EXTENSION_LINE_COMMON_STYLE {
            get {
                return this.eXTENSION_LINE_COMMON_STYLEField;
            }
            set {
                this.eXTENSION_LINE_COMMON_STYLEField = value;
            }
        }
        /// <remarks/>
        public CNOI_CommonStyle TEXT_COMMON_STYLE {
            get {
                return this.tEXT_COMMON_STYLEField;
            }
            set {
                this.tEXT_COMMON_STYLEField = value;
            }
        }
        /// <remarks/>
        public string LEADING_CHARS {
            get {
                return this.lEADING_CHARSField;
            }
            set {
                this.lEADING_CHARSField = value;
            }
        }
        /// <remarks/>
        public string TAILING_CHARS {
            get {
                return this.tAILING_CHARSField;
            }
            set {
                this.tAILING_CHARSField = value;
            }
        }
        /// <remarks/>
        public CNOI_BasisFontStyle DIMENSION_NUMBER_FONT_STYLE {
            get {
                return this.dIMENSION_NUMBER_FONT_STYLEField;
            }
            set {
                this.dIMENSION_NUMBER_FONT_STYLEField = value;
            }
        }
        /// <remarks/>
        public CNOI_BasisFontStyle ADDITIONAL_TEXT_FONT_STYLE {
            get {
                return this.aDDITIONAL_TEXT_FONT_STYLEField;
            }
            set {
                this.aDDITIONAL_TEXT_FONT_STYLEField = value;
            }
        }
        /// <remarks/>
        public CNOI_BasisFontStyle ADDITIONAL_NUMBER_FONT_STYLE {
            get {
                return this.aDDITIONAL_NUMBER_FONT_STYLEField;
            }
            set {
                this.aDDITIONAL_NUMBER_FONT_STYLEField = value;
            }
        }
        /// <remarks/>
        public CNOI_BasisPointSymbol2D DEFAULT_POINT_SYMBOL {
            get {
                return this.dEFAULT_POINT_SYMBOLField;
            }
            set {
                this.dEFAULT_POINT_SYMBOLField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_POINT", IsNullable=false)]
        public CNOI_BasisDimensionPoint[] BASIS_DIMENSION_POINTS {
            get {
                return this.bASIS_DIMENSION_POINTSField;
            }
            set {
                this.bASIS_DIMENSION_POINTSField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_SEGMENT", IsNullable=false)]
        public CNOI_BasisDimensionSegment[] BASIS_DIMENSION_SEGMENTS {
            get {
                return this.bASIS_DIMENSION_SEGMENTSField;
            }
            set {
                this.bASIS_DIMENSION_SEGMENTSField = value;
            }
        }
        /// <remarks/>
        public CNOI_GeoPoint2D CENTER {
            get {
                return this.cENTERField;
            }
            set {
                this.cENTERField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumApplicationFieldType applicationField {
            get {
                return this.applicationFieldField;
            }
            set {
                this.applicationFieldField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isReferenceDimension {
            get {
                return this.isReferenceDimensionField;
            }
            set {
                this.isReferenceDimensionField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionLineIsVisible {
            get {
                return this.dimensionLineIsVisibleField;
            }
            set {
                this.dimensionLineIsVisibleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool dimensionNumberIsVisible {
            get {
                return this.dimensionNumberIsVisibleField;
            }
            set {
                this.dimensionNumberIsVisibleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionLineAngle {
            get {
                return this.dimensionLineAngleField;
            }
            set {
                this.dimensionLineAngleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double extensionLineLength {
            get {
                return this.extensionLineLengthField;
            }
            set {
                this.extensionLineLengthField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumExtensionLineType extensionLineType {
            get {
                return this.extensionLineTypeField;
            }
            set {
                this.extensionLineTypeField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDimensionUnit unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint decimalPlaces {
            get {
                return this.decimalPlacesField;
            }
            set {
                this.decimalPlacesField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool exponentFormat {
            get {
                return this.exponentFormatField;
            }
            set {
                this.exponentFormatField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double roundoff {
            get {
                return this.roundoffField;
            }
            set {
                this.roundoffField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint tailingZeros {
            get {
                return this.tailingZerosField;
            }
            set {
                this.tailingZerosField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint leadingZeros {
            get {
                return this.leadingZerosField;
            }
            set {
                this.leadingZerosField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumDimensionLabelPosition locationOfLabel {
            get {
                return this.locationOfLabelField;
            }
            set {
                this.locationOfLabelField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double textOffset {
            get {
                return this.textOffsetField;
            }
            set {
                this.textOffsetField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsUpsideDown {
            get {
                return this.textIsUpsideDownField;
            }
            set {
                this.textIsUpsideDownField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsFlipped {
            get {
                return this.textIsFlippedField;
            }
            set {
                this.textIsFlippedField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool textIsOpaque {
            get {
                return this.textIsOpaqueField;
            }
            set {
                this.textIsOpaqueField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberHeight {
            get {
                return this.dimensionNumberHeightField;
            }
            set {
                this.dimensionNumberHeightField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberWidth {
            get {
                return this.dimensionNumberWidthField;
            }
            set {
                this.dimensionNumberWidthField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dimensionNumberFontName {
            get {
                return this.dimensionNumberFontNameField;
            }
            set {
                this.dimensionNumberFontNameField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double dimensionNumberFontAngle {
            get {
                return this.dimensionNumberFontAngleField;
            }
            set {
                this.dimensionNumberFontAngleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextHeight {
            get {
                return this.additionalTextHeightField;
            }
            set {
                this.additionalTextHeightField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextWidth {
            get {
                return this.additionalTextWidthField;
            }
            set {
                this.additionalTextWidthField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalTextFontName {
            get {
                return this.additionalTextFontNameField;
            }
            set {
                this.additionalTextFontNameField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalTextFontAngle {
            get {
                return this.additionalTextFontAngleField;
            }
            set {
                this.additionalTextFontAngleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberHeight {
            get {
                return this.additionalNumberHeightField;
            }
            set {
                this.additionalNumberHeightField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberWidth {
            get {
                return this.additionalNumberWidthField;
            }
            set {
                this.additionalNumberWidthField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalNumberFontName {
            get {
                return this.additionalNumberFontNameField;
            }
            set {
                this.additionalNumberFontNameField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double additionalNumberFontAngle {
            get {
                return this.additionalNumberFontAngleField;
            }
            set {
                this.additionalNumberFontAngleField = value;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool equalDimensionText {
            get {
                return this.equalDimensionTextField;
            }
            set {
                this.equalDimensionTextField = value;
            }
        }
    }
}
