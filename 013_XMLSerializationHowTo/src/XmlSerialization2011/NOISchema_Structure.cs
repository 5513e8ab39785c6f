namespace XmlSerialization2011 {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_Geometry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoMatrix_4x4))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoBoundingBox3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoBoundingBox2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoAngle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoContainer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoPolyline3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoAttributePoint3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoVector3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoPoint3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_Geometry3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoRotationBody))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoWireShape3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoMesh3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoPolyhedron3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoCurve3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoLine3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoArc3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoSpiral3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoVector2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoPoint2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_Geometry2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoCurve2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoClothoid2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoSpline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoArc2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoPolyline2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoLine2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoShape2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoPolygon2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoCircle2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoRegularPolygonWithNEdges2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_GeoRectangle2D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_Model))]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public abstract partial class CNOI_Object {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_GeoAngle : CNOI_Geometry {
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_VirtualCatalogReferenceDefinition : CNOI_Style {
        
        private CNOI_FreeAttributeSet[] fREEATTRIBUTES_SETField;
        
        private string catalogPathField;
        
        private string taxonomyCodeField;
        
        private string taxonomySubCodeField;
        
        private string articleCodeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FREEATTRIBUTES_SET")]
        public CNOI_FreeAttributeSet[] FREEATTRIBUTES_SET {
            get {
                return this.fREEATTRIBUTES_SETField;
            }
            set {
                this.fREEATTRIBUTES_SETField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string catalogPath {
            get {
                return this.catalogPathField;
            }
            set {
                this.catalogPathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string taxonomyCode {
            get {
                return this.taxonomyCodeField;
            }
            set {
                this.taxonomyCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string taxonomySubCode {
            get {
                return this.taxonomySubCodeField;
            }
            set {
                this.taxonomySubCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string articleCode {
            get {
                return this.articleCodeField;
            }
            set {
                this.articleCodeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PROFILE))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_Style))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroGroupStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroPlacementStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroSlideStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroStyle))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public abstract partial class CNOI_Style {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_GeoPoint2D : CNOI_Geometry {
        
        private double xField;
        
        private double yField;
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class GEO_GROUNDPLAN {
        
        private CNOI_GeoPoint2D[] gEO_POINT_LIST_2DField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("GEO_POINT", IsNullable=false)]
        public CNOI_GeoPoint2D[] GEO_POINT_LIST_2D {
            get {
                return this.gEO_POINT_LIST_2DField;
            }
            set {
                this.gEO_POINT_LIST_2DField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_PlaneCuttingRuleStyle : CNOI_Style {
        
        private double maxHeightField;
        
        private double minHeightField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double maxHeight {
            get {
                return this.maxHeightField;
            }
            set {
                this.maxHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double minHeight {
            get {
                return this.minHeightField;
            }
            set {
                this.minHeightField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_FileHandle {
        
        private string pathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public abstract partial class CNOI_DBObject : CNOI_Model {
        
        private CNOI_UUID uUIDField;
        
        private CNOI_UUID sEGMENT_UUIDField;
        
        private NAMED_UUID nAMED_UUIDField;
        
        private GEOMETRY gEOMETRYField;
        
        private CNOI_CommonStyle cOMMON_STYLEField;
        
        private CNOI_FreeAttributeSet[] fREEATTRIBUTES_STYLEField;
        
        private CNOI_Model[] oWNED_OBJECTSField;
        
        private CNOI_Reference[] rEFERENCE_LISTField;
        
        private GEO_3DREPRESENTATION[] oWNED_3DREPRESENTATIONSField;
        
        /// <remarks/>
        public CNOI_UUID UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_UUID SEGMENT_UUID {
            get {
                return this.sEGMENT_UUIDField;
            }
            set {
                this.sEGMENT_UUIDField = value;
            }
        }
        
        /// <remarks/>
        public NAMED_UUID NAMED_UUID {
            get {
                return this.nAMED_UUIDField;
            }
            set {
                this.nAMED_UUIDField = value;
            }
        }
        
        /// <remarks/>
        public GEOMETRY GEOMETRY {
            get {
                return this.gEOMETRYField;
            }
            set {
                this.gEOMETRYField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_CommonStyle COMMON_STYLE {
            get {
                return this.cOMMON_STYLEField;
            }
            set {
                this.cOMMON_STYLEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FREEATTRIBUTES_SET", IsNullable=false)]
        public CNOI_FreeAttributeSet[] FREEATTRIBUTES_STYLE {
            get {
                return this.fREEATTRIBUTES_STYLEField;
            }
            set {
                this.fREEATTRIBUTES_STYLEField = value;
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
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACRO", typeof(CNOI_BIE_Macro), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROGROUP", typeof(CNOI_BIE_MacroGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROPLACEMENT", typeof(CNOI_BIE_MacroPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROSLIDE", typeof(CNOI_BIE_MacroSlide), IsNullable=false)]
        public CNOI_Model[] OWNED_OBJECTS {
            get {
                return this.oWNED_OBJECTSField;
            }
            set {
                this.oWNED_OBJECTSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("REFERENCE", IsNullable=false)]
        public CNOI_Reference[] REFERENCE_LIST {
            get {
                return this.rEFERENCE_LISTField;
            }
            set {
                this.rEFERENCE_LISTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public GEO_3DREPRESENTATION[] OWNED_3DREPRESENTATIONS {
            get {
                return this.oWNED_3DREPRESENTATIONSField;
            }
            set {
                this.oWNED_3DREPRESENTATIONSField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class CNOI_UUID {
        
        private string drawingIdField;
        
        private long elementIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="normalizedString")]
        public string drawingId {
            get {
                return this.drawingIdField;
            }
            set {
                this.drawingIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long elementId {
            get {
                return this.elementIdField;
            }
            set {
                this.elementIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public partial class NAMED_UUID {
        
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
}
