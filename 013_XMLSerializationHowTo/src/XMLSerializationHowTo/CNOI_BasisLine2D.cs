namespace XmlSerialization2011;

using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

using System.Xml.Serialization;

[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisLine2D : CNOI_BasisCurve2D
{
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisAssocView : CNOI_BasisObject
{

    private CNOI_BasisAssocViewStyle bASIS_ASSOC_VIEW_STYLEField;

    private CNOI_UUIDVector aSSOC_VIEW_REP_IDSField;

    public CNOI_BasisAssocViewStyle BASIS_ASSOC_VIEW_STYLE
    {
        get
        {
            return this.bASIS_ASSOC_VIEW_STYLEField;
        }
        set
        {
            this.bASIS_ASSOC_VIEW_STYLEField = value;
        }
    }

    public CNOI_UUIDVector ASSOC_VIEW_REP_IDS
    {
        get
        {
            return this.aSSOC_VIEW_REP_IDSField;
        }
        set
        {
            this.aSSOC_VIEW_REP_IDSField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisAssocViewStyle
{

    private string adjacentEdgesMaterialField;

    private string clippingPathField;

    private string adjacentEdgesRoundField;

    private string ceilingField;

    private string floorField;

    private string finishField;

    private string finishLineField;

    private string noAdjacentEdgesField;

    private string hiddenEdgesDashedLinesField;

    private string sectionBorderLineField;

    private string explodedViewField;

    private string autoHeightOfSectionObjectsField;

    private string bitmap1Field;

    private string bitmap2Field;

    private string bitmap3Field;

    private double resizingFactorXField;

    private double resizingFactorYField;

    private double lineForHiddenEdgesField;

    private double adjacentEdgesInHiddenLineImagesField;

    private double penForClippingPathField;

    private double colorForClippingPathField;

    private double totalThicknessField;

    private double coatThicknessField;

    private double penFinishLineField;

    private double colorFinishLineField;

    private double colorSectionBorderLineField;

    private double overlapBorderLineField;

    private double offsetExplodedViewField;

    [XmlAttributeAttribute(DataType = "integer")]
    public string adjacentEdgesMaterial
    {
        get
        {
            return this.adjacentEdgesMaterialField;
        }
        set
        {
            this.adjacentEdgesMaterialField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string clippingPath
    {
        get
        {
            return this.clippingPathField;
        }
        set
        {
            this.clippingPathField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string adjacentEdgesRound
    {
        get
        {
            return this.adjacentEdgesRoundField;
        }
        set
        {
            this.adjacentEdgesRoundField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string ceiling
    {
        get
        {
            return this.ceilingField;
        }
        set
        {
            this.ceilingField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string floor
    {
        get
        {
            return this.floorField;
        }
        set
        {
            this.floorField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string finish
    {
        get
        {
            return this.finishField;
        }
        set
        {
            this.finishField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string finishLine
    {
        get
        {
            return this.finishLineField;
        }
        set
        {
            this.finishLineField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string noAdjacentEdges
    {
        get
        {
            return this.noAdjacentEdgesField;
        }
        set
        {
            this.noAdjacentEdgesField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string hiddenEdgesDashedLines
    {
        get
        {
            return this.hiddenEdgesDashedLinesField;
        }
        set
        {
            this.hiddenEdgesDashedLinesField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string sectionBorderLine
    {
        get
        {
            return this.sectionBorderLineField;
        }
        set
        {
            this.sectionBorderLineField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string explodedView
    {
        get
        {
            return this.explodedViewField;
        }
        set
        {
            this.explodedViewField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string autoHeightOfSectionObjects
    {
        get
        {
            return this.autoHeightOfSectionObjectsField;
        }
        set
        {
            this.autoHeightOfSectionObjectsField = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string bitmap1
    {
        get
        {
            return this.bitmap1Field;
        }
        set
        {
            this.bitmap1Field = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string bitmap2
    {
        get
        {
            return this.bitmap2Field;
        }
        set
        {
            this.bitmap2Field = value;
        }
    }

    [XmlAttributeAttribute(DataType = "integer")]
    public string bitmap3
    {
        get
        {
            return this.bitmap3Field;
        }
        set
        {
            this.bitmap3Field = value;
        }
    }

    [XmlAttributeAttribute()]
    public double resizingFactorX
    {
        get
        {
            return this.resizingFactorXField;
        }
        set
        {
            this.resizingFactorXField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double resizingFactorY
    {
        get
        {
            return this.resizingFactorYField;
        }
        set
        {
            this.resizingFactorYField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double lineForHiddenEdges
    {
        get
        {
            return this.lineForHiddenEdgesField;
        }
        set
        {
            this.lineForHiddenEdgesField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double adjacentEdgesInHiddenLineImages
    {
        get
        {
            return this.adjacentEdgesInHiddenLineImagesField;
        }
        set
        {
            this.adjacentEdgesInHiddenLineImagesField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double penForClippingPath
    {
        get
        {
            return this.penForClippingPathField;
        }
        set
        {
            this.penForClippingPathField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double colorForClippingPath
    {
        get
        {
            return this.colorForClippingPathField;
        }
        set
        {
            this.colorForClippingPathField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double totalThickness
    {
        get
        {
            return this.totalThicknessField;
        }
        set
        {
            this.totalThicknessField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double coatThickness
    {
        get
        {
            return this.coatThicknessField;
        }
        set
        {
            this.coatThicknessField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double penFinishLine
    {
        get
        {
            return this.penFinishLineField;
        }
        set
        {
            this.penFinishLineField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double colorFinishLine
    {
        get
        {
            return this.colorFinishLineField;
        }
        set
        {
            this.colorFinishLineField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double colorSectionBorderLine
    {
        get
        {
            return this.colorSectionBorderLineField;
        }
        set
        {
            this.colorSectionBorderLineField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double overlapBorderLine
    {
        get
        {
            return this.overlapBorderLineField;
        }
        set
        {
            this.overlapBorderLineField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double offsetExplodedView
    {
        get
        {
            return this.offsetExplodedViewField;
        }
        set
        {
            this.offsetExplodedViewField = value;
        }
    }
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_UUIDVector
{

    private CNOI_UUID uUIDField;

    public CNOI_UUID UUID
    {
        get
        {
            return this.uUIDField;
        }
        set
        {
            this.uUIDField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisAssocViewRepresentation : CNOI_BasisObject
{

    private CNOI_BasisAssocViewRepresentationStyle bASIS_ASSOC_VIEW_REPRESENTATION_STYLEField;

    private CNOI_UUID aSSOC_VIEW_IDField;

    public CNOI_BasisAssocViewRepresentationStyle BASIS_ASSOC_VIEW_REPRESENTATION_STYLE
    {
        get
        {
            return this.bASIS_ASSOC_VIEW_REPRESENTATION_STYLEField;
        }
        set
        {
            this.bASIS_ASSOC_VIEW_REPRESENTATION_STYLEField = value;
        }
    }

    public CNOI_UUID ASSOC_VIEW_ID
    {
        get
        {
            return this.aSSOC_VIEW_IDField;
        }
        set
        {
            this.aSSOC_VIEW_IDField = value;
        }
    }
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisAssocViewRepresentationStyle
{

    private CNOI_GeoMatrix_4x4 pROJECTION_MATRIXField;

    private bool hiddenField;

    private bool partionalViewActiveField;

    private bool viewActiveField;

    private bool sectionSolidActiveField;

    private bool sectionField;

    private bool sectionViewField;

    private bool groundViewActiveField;

    private bool viewDeletedField;

    private bool engineeringViewField;

    private bool viewOnly3DWireField;

    private bool viewIn2DField;

    private bool viewShownInHiddenField;

    private bool onlyViewIn2DField;

    public CNOI_GeoMatrix_4x4 PROJECTION_MATRIX
    {
        get
        {
            return this.pROJECTION_MATRIXField;
        }
        set
        {
            this.pROJECTION_MATRIXField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool hidden
    {
        get
        {
            return this.hiddenField;
        }
        set
        {
            this.hiddenField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool partionalViewActive
    {
        get
        {
            return this.partionalViewActiveField;
        }
        set
        {
            this.partionalViewActiveField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool viewActive
    {
        get
        {
            return this.viewActiveField;
        }
        set
        {
            this.viewActiveField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool sectionSolidActive
    {
        get
        {
            return this.sectionSolidActiveField;
        }
        set
        {
            this.sectionSolidActiveField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool section
    {
        get
        {
            return this.sectionField;
        }
        set
        {
            this.sectionField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool sectionView
    {
        get
        {
            return this.sectionViewField;
        }
        set
        {
            this.sectionViewField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool groundViewActive
    {
        get
        {
            return this.groundViewActiveField;
        }
        set
        {
            this.groundViewActiveField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool viewDeleted
    {
        get
        {
            return this.viewDeletedField;
        }
        set
        {
            this.viewDeletedField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool engineeringView
    {
        get
        {
            return this.engineeringViewField;
        }
        set
        {
            this.engineeringViewField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool viewOnly3DWire
    {
        get
        {
            return this.viewOnly3DWireField;
        }
        set
        {
            this.viewOnly3DWireField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool viewIn2D
    {
        get
        {
            return this.viewIn2DField;
        }
        set
        {
            this.viewIn2DField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool viewShownInHidden
    {
        get
        {
            return this.viewShownInHiddenField;
        }
        set
        {
            this.viewShownInHiddenField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool onlyViewIn2D
    {
        get
        {
            return this.onlyViewIn2DField;
        }
        set
        {
            this.onlyViewIn2DField = value;
        }
    }
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisAttributeContainerObject : CNOI_BasisObject
{
}

[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisCartesianGrid2D : CNOI_BasisObject
{

    private CNOI_BasisCartesianGrid2DStyle bASIS_CARTESIAN_GRID_2D_STYLEField;

    public CNOI_BasisCartesianGrid2DStyle BASIS_CARTESIAN_GRID_2D_STYLE
    {
        get
        {
            return this.bASIS_CARTESIAN_GRID_2D_STYLEField;
        }
        set
        {
            this.bASIS_CARTESIAN_GRID_2D_STYLEField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisCartesianGrid2DStyle
{

    private double rotationAngleField;

    [XmlAttributeAttribute()]
    public double rotationAngle
    {
        get
        {
            return this.rotationAngleField;
        }
        set
        {
            this.rotationAngleField = value;
        }
    }
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisDimensionAngle : CNOI_BasisDimension
{

    private CNOI_BasisDimensionAngleStyle bASIS_DIMENSION_ANGLE_STYLEField;

    public CNOI_BasisDimensionAngleStyle BASIS_DIMENSION_ANGLE_STYLE
    {
        get
        {
            return this.bASIS_DIMENSION_ANGLE_STYLEField;
        }
        set
        {
            this.bASIS_DIMENSION_ANGLE_STYLEField = value;
        }
    }
}

[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisDimensionAngleStyle
{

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

    private double startAngleField;

    private double deltaAngleField;

    private double rotationAngleField;

    private double radiusField;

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

    [XmlArrayItemAttribute("BASIS_DIMENSION_POINT", IsNullable = false)]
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

    [XmlArrayItemAttribute("BASIS_DIMENSION_SEGMENT", IsNullable = false)]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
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

    [XmlAttributeAttribute()]
    public double startAngle
    {
        get
        {
            return this.startAngleField;
        }
        set
        {
            this.startAngleField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double deltaAngle
    {
        get
        {
            return this.deltaAngleField;
        }
        set
        {
            this.deltaAngleField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double rotationAngle
    {
        get
        {
            return this.rotationAngleField;
        }
        set
        {
            this.rotationAngleField = value;
        }
    }

    [XmlAttributeAttribute()]
    public double radius
    {
        get
        {
            return this.radiusField;
        }
        set
        {
            this.radiusField = value;
        }
    }
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisFontStyle
{

    private bool isBoldField;

    private bool isItalicField;

    private bool isUnderlinedField;

    private bool isOpaqueField;

    [XmlAttributeAttribute()]
    public bool isBold
    {
        get
        {
            return this.isBoldField;
        }
        set
        {
            this.isBoldField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool isItalic
    {
        get
        {
            return this.isItalicField;
        }
        set
        {
            this.isItalicField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool isUnderlined
    {
        get
        {
            return this.isUnderlinedField;
        }
        set
        {
            this.isUnderlinedField = value;
        }
    }

    [XmlAttributeAttribute()]
    public bool isOpaque
    {
        get
        {
            return this.isOpaqueField;
        }
        set
        {
            this.isOpaqueField = value;
        }
    }
}
[SerializableAttribute()]
[GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace = "NOISchema.xsd")]
public class CNOI_BasisPointSymbol2D : CNOI_BasisObject
{

    private CNOI_BasisPointSymbol2DStyle bASIS_POINTSYMBOL2D_STYLEField;

    public CNOI_BasisPointSymbol2DStyle BASIS_POINTSYMBOL2D_STYLE
    {
        get
        {
            return this.bASIS_POINTSYMBOL2D_STYLEField;
        }
        set
        {
            this.bASIS_POINTSYMBOL2D_STYLEField = value;
        }
    }
}
