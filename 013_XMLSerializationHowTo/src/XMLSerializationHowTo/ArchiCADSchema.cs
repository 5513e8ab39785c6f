namespace XMLSerializationHowTo {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ArchBeam : CNOI_ArchElementWithOpenings {
        
        private CNOI_ArchLayerStyle aRCH_LAYER_STYLEField;
        
        private CNOI_ArchConnectorStyle aRCH_CONNECTOR_STYLEField;
        
        private CNOI_ArchAxis aRCH_AXISField;
        
        private PROFILE pROFILEField;
        
        public CNOI_ArchLayerStyle ARCH_LAYER_STYLE {
            get {
                return this.aRCH_LAYER_STYLEField;
            }
            set {
                this.aRCH_LAYER_STYLEField = value;
            }
        }
        
        public CNOI_ArchConnectorStyle ARCH_CONNECTOR_STYLE {
            get {
                return this.aRCH_CONNECTOR_STYLEField;
            }
            set {
                this.aRCH_CONNECTOR_STYLEField = value;
            }
        }
        
        public CNOI_ArchAxis ARCH_AXIS {
            get {
                return this.aRCH_AXISField;
            }
            set {
                this.aRCH_AXISField = value;
            }
        }
        
        public PROFILE PROFILE {
            get {
                return this.pROFILEField;
            }
            set {
                this.pROFILEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ArchLayerStyle : CNOI_Style {
        
        private double depthField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double depth {
            get {
                return this.depthField;
            }
            set {
                this.depthField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_ArchConnectorStyle : CNOI_Style {
        
        private bool connectionLogicField;
        
        private CNOI_EnumInteractionMode interactionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool connectionLogic {
            get {
                return this.connectionLogicField;
            }
            set {
                this.connectionLogicField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumInteractionMode interaction {
            get {
                return this.interactionField;
            }
            set {
                this.interactionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class PROFILE : CNOI_Style {
        
        private CNOI_BasisMacroPlacement bASIS_MACROPLACEMENTField;
        
        public CNOI_BasisMacroPlacement BASIS_MACROPLACEMENT {
            get {
                return this.bASIS_MACROPLACEMENTField;
            }
            set {
                this.bASIS_MACROPLACEMENTField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroPlacement : CNOI_BasisObject {
        
        private CNOI_Reference rEFERENCEField;
        
        private CNOI_BasisMacroPlacementStyle bASIS_MACROPLACEMENT_STYLEField;
        
        public CNOI_Reference REFERENCE {
            get {
                return this.rEFERENCEField;
            }
            set {
                this.rEFERENCEField = value;
            }
        }
        
        public CNOI_BasisMacroPlacementStyle BASIS_MACROPLACEMENT_STYLE {
            get {
                return this.bASIS_MACROPLACEMENT_STYLEField;
            }
            set {
                this.bASIS_MACROPLACEMENT_STYLEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_Reference {
        
        private CNOI_UUID uUIDField;
        
        private NAMED_UUID nAMED_UUIDField;
        
        public CNOI_UUID UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        public NAMED_UUID NAMED_UUID {
            get {
                return this.nAMED_UUIDField;
            }
            set {
                this.nAMED_UUIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroPlacementStyle {
        
        private CNOI_GeoMatrix_4x4 gEO_MATRIX_4X4Field;
        
        private CNOI_FreeMassAttributesStyle fREEMASSATTRIBUTES_STYLEField;
        
        private CNOI_WindowSillStyle wINDOWSILL_STYLEField;
        
        private uint typeField;
        
        private uint subTypeField;
        
        private string nameField;
        
        private bool distortionStateField;
        
        private CNOI_EnumLink linkField;
        
        private bool hasParentModificationBehaviourField;
        
        private CNOI_EnumConsider considerField;
        
        private bool useFormatField;
        
        private bool useDrawOrderField;
        
        private bool mirrorStateField;
        
        private CNOI_EnumHeightDefinitionType heightDefinitionTypeField;
        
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
        
        public CNOI_WindowSillStyle WINDOWSILL_STYLE {
            get {
                return this.wINDOWSILL_STYLEField;
            }
            set {
                this.wINDOWSILL_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint subType {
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
        public bool distortionState {
            get {
                return this.distortionStateField;
            }
            set {
                this.distortionStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumLink link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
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
        public CNOI_EnumConsider consider {
            get {
                return this.considerField;
            }
            set {
                this.considerField = value;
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
        public CNOI_EnumHeightDefinitionType heightDefinitionType {
            get {
                return this.heightDefinitionTypeField;
            }
            set {
                this.heightDefinitionTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_GeoMatrix_4x4 : CNOI_Geometry {
        
        private double m11Field;
        
        private double m12Field;
        
        private double m13Field;
        
        private double m14Field;
        
        private double m21Field;
        
        private double m22Field;
        
        private double m23Field;
        
        private double m24Field;
        
        private double m31Field;
        
        private double m32Field;
        
        private double m33Field;
        
        private double m34Field;
        
        private double m41Field;
        
        private double m42Field;
        
        private double m43Field;
        
        private double m44Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m11 {
            get {
                return this.m11Field;
            }
            set {
                this.m11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m12 {
            get {
                return this.m12Field;
            }
            set {
                this.m12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m13 {
            get {
                return this.m13Field;
            }
            set {
                this.m13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m14 {
            get {
                return this.m14Field;
            }
            set {
                this.m14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m21 {
            get {
                return this.m21Field;
            }
            set {
                this.m21Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m22 {
            get {
                return this.m22Field;
            }
            set {
                this.m22Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m23 {
            get {
                return this.m23Field;
            }
            set {
                this.m23Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m24 {
            get {
                return this.m24Field;
            }
            set {
                this.m24Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m31 {
            get {
                return this.m31Field;
            }
            set {
                this.m31Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m32 {
            get {
                return this.m32Field;
            }
            set {
                this.m32Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m33 {
            get {
                return this.m33Field;
            }
            set {
                this.m33Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m34 {
            get {
                return this.m34Field;
            }
            set {
                this.m34Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m41 {
            get {
                return this.m41Field;
            }
            set {
                this.m41Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m42 {
            get {
                return this.m42Field;
            }
            set {
                this.m42Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m43 {
            get {
                return this.m43Field;
            }
            set {
                this.m43Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m44 {
            get {
                return this.m44Field;
            }
            set {
                this.m44Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_FreeMassAttributesStyle {
        
        private double v6Field;
        
        private double v7Field;
        
        private double v8Field;
        
        private double v9Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v6 {
            get {
                return this.v6Field;
            }
            set {
                this.v6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v7 {
            get {
                return this.v7Field;
            }
            set {
                this.v7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v8 {
            get {
                return this.v8Field;
            }
            set {
                this.v8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v9 {
            get {
                return this.v9Field;
            }
            set {
                this.v9Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_WindowSillStyle {
        
        private int billingCategoryField;
        
        private int craftField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int billingCategory {
            get {
                return this.billingCategoryField;
            }
            set {
                this.billingCategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int craft {
            get {
                return this.craftField;
            }
            set {
                this.craftField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisAssocView))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisAssocViewRepresentation))]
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
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_FloorElementationPolyline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFilline))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisTextPointer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisClothoid2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisSpline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisArc2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPolyline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisLine2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisLabel))]
    public abstract partial class CNOI_BasisObject : CNOI_DBObject {
        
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
    public partial class CNOI_BasisLabel : CNOI_BasisObject {
        
        private CNOI_BasisLabelStyle bASIS_LABEL_STYLEField;
        
        public CNOI_BasisLabelStyle BASIS_LABEL_STYLE {
            get {
                return this.bASIS_LABEL_STYLEField;
            }
            set {
                this.bASIS_LABEL_STYLEField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisLabelStyle {
        
        private CNOI_EnumLabelType typeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumLabelType type {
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
    public partial class CNOI_BasisMacroGroup : CNOI_BasisObject {
        
        private CNOI_BasisMacroGroupStyle bASIS_MACROGROUP_STYLEField;
        
        private CNOI_BasisMacroPlacement[] bASIS_OWNED_MACRO_PLACEMENTSField;
        
        public CNOI_BasisMacroGroupStyle BASIS_MACROGROUP_STYLE {
            get {
                return this.bASIS_MACROGROUP_STYLEField;
            }
            set {
                this.bASIS_MACROGROUP_STYLEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_MACROPLACEMENT", IsNullable=false)]
        public CNOI_BasisMacroPlacement[] BASIS_OWNED_MACRO_PLACEMENTS {
            get {
                return this.bASIS_OWNED_MACRO_PLACEMENTSField;
            }
            set {
                this.bASIS_OWNED_MACRO_PLACEMENTSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroGroupStyle {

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
}
