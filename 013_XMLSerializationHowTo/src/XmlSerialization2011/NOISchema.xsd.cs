using System.Xml.Serialization;
namespace XmlSerialization2011
{
    /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m11 {
            get {
                return this.m11Field;
            }
            set {
                this.m11Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m12 {
            get {
                return this.m12Field;
            }
            set {
                this.m12Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m13 {
            get {
                return this.m13Field;
            }
            set {
                this.m13Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m14 {
            get {
                return this.m14Field;
            }
            set {
                this.m14Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m21 {
            get {
                return this.m21Field;
            }
            set {
                this.m21Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m22 {
            get {
                return this.m22Field;
            }
            set {
                this.m22Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m23 {
            get {
                return this.m23Field;
            }
            set {
                this.m23Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m24 {
            get {
                return this.m24Field;
            }
            set {
                this.m24Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m31 {
            get {
                return this.m31Field;
            }
            set {
                this.m31Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m32 {
            get {
                return this.m32Field;
            }
            set {
                this.m32Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m33 {
            get {
                return this.m33Field;
            }
            set {
                this.m33Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m34 {
            get {
                return this.m34Field;
            }
            set {
                this.m34Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m41 {
            get {
                return this.m41Field;
            }
            set {
                this.m41Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m42 {
            get {
                return this.m42Field;
            }
            set {
                this.m42Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double m43 {
            get {
                return this.m43Field;
            }
            set {
                this.m43Field = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v6 {
            get {
                return this.v6Field;
            }
            set {
                this.v6Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v7 {
            get {
                return this.v7Field;
            }
            set {
                this.v7Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double v8 {
            get {
                return this.v8Field;
            }
            set {
                this.v8Field = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_WindowSillStyle {
        
        private int billingCategoryField;
        
        private int craftField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int billingCategory {
            get {
                return this.billingCategoryField;
            }
            set {
                this.billingCategoryField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public abstract partial class CNOI_BasisObject : CNOI_DBObject {
        
        private CNOI_BasisLabel[] oWNED_LABELSField;
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisLabel : CNOI_BasisObject {
        
        private CNOI_BasisLabelStyle bASIS_LABEL_STYLEField;
        
        /// <remarks/>
        public CNOI_BasisLabelStyle BASIS_LABEL_STYLE {
            get {
                return this.bASIS_LABEL_STYLEField;
            }
            set {
                this.bASIS_LABEL_STYLEField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisLabelStyle {
        
        private CNOI_EnumLabelType typeField;
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroGroup : CNOI_BasisObject {
        
        private CNOI_BasisMacroGroupStyle bASIS_MACROGROUP_STYLEField;
        
        private CNOI_BasisMacroPlacement[] bASIS_OWNED_MACRO_PLACEMENTSField;
        
        /// <remarks/>
        public CNOI_BasisMacroGroupStyle BASIS_MACROGROUP_STYLE {
            get {
                return this.bASIS_MACROGROUP_STYLEField;
            }
            set {
                this.bASIS_MACROGROUP_STYLEField = value;
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroGroupStyle {
        
        private string nameField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroSlide : CNOI_BasisObject {
        
        private CNOI_BasisMacroSlideStyle bASIS_MACROSLIDE_STYLEField;
        
        private CNOI_Model[] oBJECTSField;
        
        /// <remarks/>
        public CNOI_BasisMacroSlideStyle BASIS_MACROSLIDE_STYLE {
            get {
                return this.bASIS_MACROSLIDE_STYLEField;
            }
            set {
                this.bASIS_MACROSLIDE_STYLEField = value;
            }
        }
        
        /// <remarks/>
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
        public CNOI_Model[] OBJECTS {
            get {
                return this.oBJECTSField;
            }
            set {
                this.oBJECTSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisMacroSlideStyle {
        
        private CNOI_GeoPoint3D rEFERENCE_POINTField;
        
        private CNOI_GeoPoint3D oFFSET_OF_REFERENCE_POINT_1Field;
        
        private CNOI_GeoPoint3D oFFSET_OF_REFERENCE_POINT_2Field;
        
        private CNOI_CommonMacroResizeSettingStyle rESIZE_SETTING_MEANINGField;
        
        private CNOI_CommonMacroLayerSettingStyle lAYER_SETTINGField;
        
        private CNOI_CommonMacroGeoSettingStyle gEO_SETTINGField;
        
        private CNOI_CommonMacroScaleRangeStyle sCALE_RANGEField;
        
        /// <remarks/>
        public CNOI_GeoPoint3D REFERENCE_POINT {
            get {
                return this.rEFERENCE_POINTField;
            }
            set {
                this.rEFERENCE_POINTField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_GeoPoint3D OFFSET_OF_REFERENCE_POINT_1 {
            get {
                return this.oFFSET_OF_REFERENCE_POINT_1Field;
            }
            set {
                this.oFFSET_OF_REFERENCE_POINT_1Field = value;
            }
        }
        
        /// <remarks/>
        public CNOI_GeoPoint3D OFFSET_OF_REFERENCE_POINT_2 {
            get {
                return this.oFFSET_OF_REFERENCE_POINT_2Field;
            }
            set {
                this.oFFSET_OF_REFERENCE_POINT_2Field = value;
            }
        }
        
        /// <remarks/>
        public CNOI_CommonMacroResizeSettingStyle RESIZE_SETTING_MEANING {
            get {
                return this.rESIZE_SETTING_MEANINGField;
            }
            set {
                this.rESIZE_SETTING_MEANINGField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_CommonMacroLayerSettingStyle LAYER_SETTING {
            get {
                return this.lAYER_SETTINGField;
            }
            set {
                this.lAYER_SETTINGField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_CommonMacroGeoSettingStyle GEO_SETTING {
            get {
                return this.gEO_SETTINGField;
            }
            set {
                this.gEO_SETTINGField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_CommonMacroScaleRangeStyle SCALE_RANGE {
            get {
                return this.sCALE_RANGEField;
            }
            set {
                this.sCALE_RANGEField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_CommonMacroResizeSettingStyle {
        
        private CNOI_EnumCombination vxField;
        
        private CNOI_EnumCombination vyField;
        
        private CNOI_EnumCombination vzField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumCombination vx {
            get {
                return this.vxField;
            }
            set {
                this.vxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumCombination vy {
            get {
                return this.vyField;
            }
            set {
                this.vyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumCombination vz {
            get {
                return this.vzField;
            }
            set {
                this.vzField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_CommonMacroLayerSettingStyle {
        
        private bool aSwitchedOnField;
        
        private bool bSwitchedOnField;
        
        private bool cSwitchedOnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool aSwitchedOn {
            get {
                return this.aSwitchedOnField;
            }
            set {
                this.aSwitchedOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool bSwitchedOn {
            get {
                return this.bSwitchedOnField;
            }
            set {
                this.bSwitchedOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool cSwitchedOn {
            get {
                return this.cSwitchedOnField;
            }
            set {
                this.cSwitchedOnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_CommonMacroGeoSettingStyle {
        
        private bool geo2dSwitchedOnField;
        
        private bool geo3dSwitchedOnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool geo2dSwitchedOn {
            get {
                return this.geo2dSwitchedOnField;
            }
            set {
                this.geo2dSwitchedOnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool geo3dSwitchedOn {
            get {
                return this.geo3dSwitchedOnField;
            }
            set {
                this.geo3dSwitchedOnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_CommonMacroScaleRangeStyle {
        
        private double minField;
        
        private double maxField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class POINT {
        
        private double xField;
        
        private double yField;
        
        private double bottomHeightField;
        
        private double topHeightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_BasisArc2D : CNOI_BasisCurve2D {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisFilline))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisTextPointer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisClothoid2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisSpline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisArc2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisPolyline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BasisLine2D))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public abstract partial class CNOI_BasisCurve2D : CNOI_BasisObject {
        
        private CNOI_BasisPatternLineDefinitionStyle bASIS_PATTERN_LINE_DEFINITION_STYLEField;
        
        private CNOI_BasisPointSymbol2DStyle sTART_SYMBOL_STYLEField;
        
        private CNOI_BasisPointSymbol2DStyle eND_SYMBOL_STYLEField;
        
        private CNOI_BlankingStyle bLANKING_STYLEField;
        
        private CNOI_BasisSlopeStyle sLOPE_FOOT_STYLEField;
        
        private CNOI_BasisSlopeStyle sLOPE_HEAD_STYLEField;
        
        /// <remarks/>
        public CNOI_BasisPatternLineDefinitionStyle BASIS_PATTERN_LINE_DEFINITION_STYLE {
            get {
                return this.bASIS_PATTERN_LINE_DEFINITION_STYLEField;
            }
            set {
                this.bASIS_PATTERN_LINE_DEFINITION_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_BasisPointSymbol2DStyle START_SYMBOL_STYLE {
            get {
                return this.sTART_SYMBOL_STYLEField;
            }
            set {
                this.sTART_SYMBOL_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_BasisPointSymbol2DStyle END_SYMBOL_STYLE {
            get {
                return this.eND_SYMBOL_STYLEField;
            }
            set {
                this.eND_SYMBOL_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_BlankingStyle BLANKING_STYLE {
            get {
                return this.bLANKING_STYLEField;
            }
            set {
                this.bLANKING_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_BasisSlopeStyle SLOPE_FOOT_STYLE {
            get {
                return this.sLOPE_FOOT_STYLEField;
            }
            set {
                this.sLOPE_FOOT_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_BasisSlopeStyle SLOPE_HEAD_STYLE {
            get {
                return this.sLOPE_HEAD_STYLEField;
            }
            set {
                this.sLOPE_HEAD_STYLEField = value;
            }
        }
    }
}
