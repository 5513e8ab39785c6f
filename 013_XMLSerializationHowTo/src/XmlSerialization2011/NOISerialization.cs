namespace XmlSerialization2011 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroGroupStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroPlacementStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroSlideStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroStyle))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class CNOI_BIE_Style : CNOI_Style {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class BOOL {
        
        private bool valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool value {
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
    public class CNOI_BIE_MacroPlacement : CNOI_BIE_Object {
        
        private CNOI_Reference rEFERENCEField;
        
        private CNOI_BIE_MacroPlacementStyle bIE_MACROPLACEMENT_STYLEField;
        
        public CNOI_Reference REFERENCE {
            get {
                return this.rEFERENCEField;
            }
            set {
                this.rEFERENCEField = value;
            }
        }
        
        public CNOI_BIE_MacroPlacementStyle BIE_MACROPLACEMENT_STYLE {
            get {
                return this.bIE_MACROPLACEMENT_STYLEField;
            }
            set {
                this.bIE_MACROPLACEMENT_STYLEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_MacroPlacementStyle : CNOI_BIE_Style {
        
        private CNOI_GeoMatrix_4x4 gEO_MATRIX_4X4Field;
        
        private CNOI_FreeMassAttributesStyle fREEMASSATTRIBUTES_STYLEField;
        
        private CNOI_EnumMacroType typeField;
        
        private CNOI_EnumMacroSubType subTypeField;
        
        private string nameField;
        
        private uint countOfQuestionsField;
        
        private uint enableQuestionsField;
        
        private bool connectionToAllplanCatalogField;
        
        private bool connectionToAIACatalogField;
        
        private bool hollowShaftField;
        
        private bool automationField;
        
        private CNOI_EnumBuiltinOutlineType outlineTypeField;
        
        private CNOI_EnumBuiltinOutlineShape outlineShapeField;
        
        private bool distortionStateField;
        
        private bool hasParentModificationBehaviourField;
        
        private bool useFormatField;
        
        private bool useDrawOrderField;
        
        private bool mirrorStateField;
        
        private CNOI_EnumBuiltinProfileType profilTypeField;
        
        private int visibilityField;
        
        public CNOI_GeoMatrix_4x4 GEO_MATRIX_4X4 {
            get {
                return this.gEO_MATRIX_4X4Field;
            }
            set {
                this.gEO_MATRIX_4X4Field = value;
            }
        }
        
        public CNOI_FreeMassAttributesStyle FREEMASSATTRIBUTES_STYLE {
            get {
                return this.fREEMASSATTRIBUTES_STYLEField;
            }
            set {
                this.fREEMASSATTRIBUTES_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumMacroType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumMacroSubType subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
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
        public uint countOfQuestions {
            get {
                return this.countOfQuestionsField;
            }
            set {
                this.countOfQuestionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint enableQuestions {
            get {
                return this.enableQuestionsField;
            }
            set {
                this.enableQuestionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool connectionToAllplanCatalog {
            get {
                return this.connectionToAllplanCatalogField;
            }
            set {
                this.connectionToAllplanCatalogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool connectionToAIACatalog {
            get {
                return this.connectionToAIACatalogField;
            }
            set {
                this.connectionToAIACatalogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hollowShaft {
            get {
                return this.hollowShaftField;
            }
            set {
                this.hollowShaftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool automation {
            get {
                return this.automationField;
            }
            set {
                this.automationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBuiltinOutlineType outlineType {
            get {
                return this.outlineTypeField;
            }
            set {
                this.outlineTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBuiltinOutlineShape outlineShape {
            get {
                return this.outlineShapeField;
            }
            set {
                this.outlineShapeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool distortionState {
            get {
                return this.distortionStateField;
            }
            set {
                this.distortionStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool hasParentModificationBehaviour {
            get {
                return this.hasParentModificationBehaviourField;
            }
            set {
                this.hasParentModificationBehaviourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useFormat {
            get {
                return this.useFormatField;
            }
            set {
                this.useFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useDrawOrder {
            get {
                return this.useDrawOrderField;
            }
            set {
                this.useDrawOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mirrorState {
            get {
                return this.mirrorStateField;
            }
            set {
                this.mirrorStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumBuiltinProfileType profilType {
            get {
                return this.profilTypeField;
            }
            set {
                this.profilTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int visibility {
            get {
                return this.visibilityField;
            }
            set {
                this.visibilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_MacroGroupStyle : CNOI_BIE_Style {
        
        private CNOI_FreeMassAttributesStyle fREEMASSATTRIBUTES_STYLEField;
        
        private string nameField;
        
        private CNOI_EnumMacroGroupType typeField;
        
        private uint countOfQuestionsField;
        
        private uint enableQuestionsField;
        
        private bool connectionToAllplanCatalogField;
        
        private bool automationField;
        
        public CNOI_FreeMassAttributesStyle FREEMASSATTRIBUTES_STYLE {
            get {
                return this.fREEMASSATTRIBUTES_STYLEField;
            }
            set {
                this.fREEMASSATTRIBUTES_STYLEField = value;
            }
        }
        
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
        public CNOI_EnumMacroGroupType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint countOfQuestions {
            get {
                return this.countOfQuestionsField;
            }
            set {
                this.countOfQuestionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint enableQuestions {
            get {
                return this.enableQuestionsField;
            }
            set {
                this.enableQuestionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool connectionToAllplanCatalog {
            get {
                return this.connectionToAllplanCatalogField;
            }
            set {
                this.connectionToAllplanCatalogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool automation {
            get {
                return this.automationField;
            }
            set {
                this.automationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_MacroSlideStyle : CNOI_BIE_Style {
        
        private CNOI_GeoPoint3D rEFERENCE_POINTField;
        
        private CNOI_GeoPoint3D oFFSET_OF_REFERENCE_POINT_1Field;
        
        private CNOI_GeoPoint3D oFFSET_OF_REFERENCE_POINT_2Field;
        
        private CNOI_CommonMacroResizeSettingStyle rESIZE_SETTING_MEANINGField;
        
        private CNOI_CommonMacroLayerSettingStyle lAYER_SETTINGField;
        
        private CNOI_CommonMacroGeoSettingStyle gEO_SETTINGField;
        
        private CNOI_CommonMacroScaleRangeStyle sCALE_RANGEField;
        
        private CNOI_EnumMacroViewType typeField;
        
        public CNOI_GeoPoint3D REFERENCE_POINT {
            get {
                return this.rEFERENCE_POINTField;
            }
            set {
                this.rEFERENCE_POINTField = value;
            }
        }
        
        public CNOI_GeoPoint3D OFFSET_OF_REFERENCE_POINT_1 {
            get {
                return this.oFFSET_OF_REFERENCE_POINT_1Field;
            }
            set {
                this.oFFSET_OF_REFERENCE_POINT_1Field = value;
            }
        }
        
        public CNOI_GeoPoint3D OFFSET_OF_REFERENCE_POINT_2 {
            get {
                return this.oFFSET_OF_REFERENCE_POINT_2Field;
            }
            set {
                this.oFFSET_OF_REFERENCE_POINT_2Field = value;
            }
        }
        
        public CNOI_CommonMacroResizeSettingStyle RESIZE_SETTING_MEANING {
            get {
                return this.rESIZE_SETTING_MEANINGField;
            }
            set {
                this.rESIZE_SETTING_MEANINGField = value;
            }
        }
        
        public CNOI_CommonMacroLayerSettingStyle LAYER_SETTING {
            get {
                return this.lAYER_SETTINGField;
            }
            set {
                this.lAYER_SETTINGField = value;
            }
        }
        
        public CNOI_CommonMacroGeoSettingStyle GEO_SETTING {
            get {
                return this.gEO_SETTINGField;
            }
            set {
                this.gEO_SETTINGField = value;
            }
        }
        
        public CNOI_CommonMacroScaleRangeStyle SCALE_RANGE {
            get {
                return this.sCALE_RANGEField;
            }
            set {
                this.sCALE_RANGEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumMacroViewType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_MacroStyle : CNOI_BIE_Style {
        
        private CNOI_GeoPoint3D iNSERT_POINTField;
        
        private CNOI_EnumMacroType typeField;
        
        private CNOI_EnumMacroSubType subTypeField;
        
        private double unitFactorField;
        
        private string nameField;
        
        private string catalogNameField;
        
        private long positionNrField;
        
        private bool isScaleDependentField;
        
        public CNOI_GeoPoint3D INSERT_POINT {
            get {
                return this.iNSERT_POINTField;
            }
            set {
                this.iNSERT_POINTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumMacroType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumMacroSubType subType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double unitFactor {
            get {
                return this.unitFactorField;
            }
            set {
                this.unitFactorField = value;
            }
        }
        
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
        public string catalogName {
            get {
                return this.catalogNameField;
            }
            set {
                this.catalogNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long positionNr {
            get {
                return this.positionNrField;
            }
            set {
                this.positionNrField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroPlacement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroSlide))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_Macro))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class CNOI_BIE_Object : CNOI_DBObject {
        
        private CNOI_BasisLabel[] oWNED_LABELSField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LABEL", IsNullable=false)]
        public CNOI_BasisLabel[] OWNED_LABELS {
            get {
                return this.oWNED_LABELSField;
            }
            set {
                this.oWNED_LABELSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_MacroGroup : CNOI_BIE_Object {
        
        private CNOI_BIE_MacroGroupStyle bIE_MACROGROUP_STYLEField;
        
        private CNOI_BIE_MacroPlacement[] bIE_OWNED_MACRO_PLACEMENTSField;
        
        public CNOI_BIE_MacroGroupStyle BIE_MACROGROUP_STYLE {
            get {
                return this.bIE_MACROGROUP_STYLEField;
            }
            set {
                this.bIE_MACROGROUP_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROPLACEMENT", IsNullable=false)]
        public CNOI_BIE_MacroPlacement[] BIE_OWNED_MACRO_PLACEMENTS {
            get {
                return this.bIE_OWNED_MACRO_PLACEMENTSField;
            }
            set {
                this.bIE_OWNED_MACRO_PLACEMENTSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_MacroSlide : CNOI_BIE_Object {
        
        private CNOI_BIE_MacroSlideStyle bIE_MACROSLIDE_STYLEField;
        
        private CNOI_Model[] oBJECTSField;
        
        public CNOI_BIE_MacroSlideStyle BIE_MACROSLIDE_STYLE {
            get {
                return this.bIE_MACROSLIDE_STYLEField;
            }
            set {
                this.bIE_MACROSLIDE_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ARC2D", typeof(CNOI_BasisArc2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ATTRIBUTE_CONTAINER_OBJECT", typeof(CNOI_BasisAttributeContainerObject), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_CARTESIAN_GRID_2D", typeof(CNOI_BasisCartesianGrid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_CLOTHOID2D", typeof(CNOI_BasisClothoid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_ANGLE", typeof(CNOI_BasisDimensionAngle), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_CURVE", typeof(CNOI_BasisDimensionCurve), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_ELEVATION", typeof(CNOI_BasisDimensionElevation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_LINE", typeof(CNOI_BasisDimensionLine), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_DIMENSION_RADIUS", typeof(CNOI_BasisDimensionRadius), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ELEMENTEDCURVE2D", typeof(CNOI_BasisElementedCurve2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ELEMENTGROUP", typeof(CNOI_BasisElementGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_FACESET", typeof(CNOI_BasisFaceSet), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_FILLINE", typeof(CNOI_BasisFilline), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_FILLING", typeof(CNOI_BasisFilling), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_HATCH", typeof(CNOI_BasisHatch), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LABEL", typeof(CNOI_BasisLabel), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LINE2D", typeof(CNOI_BasisLine2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_LINK", typeof(CNOI_BasisLink), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACRO", typeof(CNOI_BasisMacro), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROGROUP", typeof(CNOI_BasisMacroGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROPLACEMENT", typeof(CNOI_BasisMacroPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROSLIDE", typeof(CNOI_BasisMacroSlide), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_OLE_OBJECT", typeof(CNOI_BasisOLEObject), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_PATTERN", typeof(CNOI_BasisPattern), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POINTSYMBOL2D", typeof(CNOI_BasisPointSymbol2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLAR_GRID_2D", typeof(CNOI_BasisPolarGrid2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLYHEDRON3D", typeof(CNOI_BasisPolyhedron3D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_POLYLINE2D", typeof(CNOI_BasisPolyline2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SPLINE2D", typeof(CNOI_BasisSpline2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SUPPLEMENT", typeof(CNOI_BasisSupplement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SYMBOL2D", typeof(CNOI_BasisSymbol2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_SYMBOL3D", typeof(CNOI_BasisSymbol3D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_TEXT", typeof(CNOI_BasisText), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_TEXTURE", typeof(CNOI_BasisTexture), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_TEXT_POINTER", typeof(CNOI_BasisTextPointer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_XREF", typeof(CNOI_BasisXRef), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACRO", typeof(CNOI_BIE_Macro), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROGROUP", typeof(CNOI_BIE_MacroGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROPLACEMENT", typeof(CNOI_BIE_MacroPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROSLIDE", typeof(CNOI_BIE_MacroSlide), IsNullable=false)]
        public CNOI_Model[] OBJECTS {
            get {
                return this.oBJECTSField;
            }
            set {
                this.oBJECTSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_BIE_Macro : CNOI_BIE_Object {
        
        private CNOI_BIE_MacroStyle bIE_MACRO_STYLEField;
        
        private CNOI_BIE_MacroSlide[] bIE_OWNED_MACRO_SLIDESField;
        
        private CNOI_GeoBoundingBox3D gEO_BOUNDING_BOX_3DField;
        
        public CNOI_BIE_MacroStyle BIE_MACRO_STYLE {
            get {
                return this.bIE_MACRO_STYLEField;
            }
            set {
                this.bIE_MACRO_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROSLIDE", IsNullable=false)]
        public CNOI_BIE_MacroSlide[] BIE_OWNED_MACRO_SLIDES {
            get {
                return this.bIE_OWNED_MACRO_SLIDESField;
            }
            set {
                this.bIE_OWNED_MACRO_SLIDESField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_DBObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_Object))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroPlacement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroSlide))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_Macro))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisMacroGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisMacroPlacement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisMacroSlide))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisMacro))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPolarGrid2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisCartesianGrid2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisAttributeContainerObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisElementGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisOLEObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisXRef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisSupplement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisLink))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisText))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPolyhedron3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisSymbol2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisSymbol3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisElementedCurve2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPointSymbol2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimension))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionRadius))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionElevation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionAngle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisDimensionLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFace))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisTexture))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFilling))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPattern))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisHatch))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFaceSet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisCurve2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFilline))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisTextPointer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisClothoid2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisSpline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisArc2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPolyline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisLine2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisLabel))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class CNOI_Model : CNOI_Object {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class GEO_3DREPRESENTATION {
        
        private CNOI_GeoPolyhedron3D gEO_PACKED_POLYHEDRON3DField;
        
        public CNOI_GeoPolyhedron3D GEO_PACKED_POLYHEDRON3D {
            get {
                return this.gEO_PACKED_POLYHEDRON3DField;
            }
            set {
                this.gEO_PACKED_POLYHEDRON3DField = value;
            }
        }
    }
}
