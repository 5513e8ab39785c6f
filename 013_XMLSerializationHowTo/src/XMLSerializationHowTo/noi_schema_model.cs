namespace XMLSerializationHowTo {

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchTentRoof))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoof))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoofPlane))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoofSlab))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSolid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchStairStepElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchStairComponent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchStair))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchBuildingElemConnector))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFrameComponentPlacement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchInstallationComponent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchIndividualFoundation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSlabFoundation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchStripFoundation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSlab))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchDoorSwing))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchParapet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchWallPillar))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchChimney))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchColumn))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFloorGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchGrossFloor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFloor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoomGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoom))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSpecialBaseboard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSpecialFloorSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSpecialCeilingSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSpecialVerticalSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchBaseboard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFloorSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchCeilingSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchVerticalSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFreePlanePair))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchStandardPlanePair))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFrameComponent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchUniversalFrameComponent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRafterPurlin))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRafter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPurlin))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPost))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchJoist))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchHipRafter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchHeader))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchCollarTie))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchValleyRafter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchCollarBeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchOpeningElementPlaceholder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRecessElementPlaceholder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchNicheElementPlaceholder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchWindowPlaceholder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchDoorPlaceholder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchElementInOpenings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchFacing))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRabbet))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchOpeningTopEdgeElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchLintel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRollerShutterCasing))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoofSlabOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRoofSlabRecess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSolidOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSlabOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchSlabRecess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPolyNiche))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPolyRecess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchLayeredOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchJoint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchNiche))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchRecess))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchWindowOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchDoorOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPolyWallLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchAxis))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchElementWithOpenings))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchBeam))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPolyWall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchUpstand))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchWall))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchPolyOpeningLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchLayerOfOpening))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchWallPillarLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchUpstandLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchWallLayer))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class CNOI_ArchObject : CNOI_DBObject {
        
        private GEO_GROUNDPLAN gEO_GROUNDPLANField;
        
        private CNOI_HeightDefinitionStyle hEIGHTDEFINITION_STYLEField;
        
        private CNOI_ArchitectureStyle aRCH_STYLEField;
        
        private CNOI_ArchAreaPaintStyle aRCH_AREA_PAINT_STYLEField;
        
        private CNOI_FileHandle tEXTURE_3D_DEFINITIONField;
        
        /// <remarks/>
        public GEO_GROUNDPLAN GEO_GROUNDPLAN {
            get {
                return this.gEO_GROUNDPLANField;
            }
            set {
                this.gEO_GROUNDPLANField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_HeightDefinitionStyle HEIGHTDEFINITION_STYLE {
            get {
                return this.hEIGHTDEFINITION_STYLEField;
            }
            set {
                this.hEIGHTDEFINITION_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_ArchitectureStyle ARCH_STYLE {
            get {
                return this.aRCH_STYLEField;
            }
            set {
                this.aRCH_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_ArchAreaPaintStyle ARCH_AREA_PAINT_STYLE {
            get {
                return this.aRCH_AREA_PAINT_STYLEField;
            }
            set {
                this.aRCH_AREA_PAINT_STYLEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_FileHandle TEXTURE_3D_DEFINITION {
            get {
                return this.tEXTURE_3D_DEFINITIONField;
            }
            set {
                this.tEXTURE_3D_DEFINITIONField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_HeightDefinitionStyle : CNOI_Style {
        
        private CNOI_HeightDefinitionLevelStyle hEIGHTDEFINITION_TOP_LEVELField;
        
        private CNOI_HeightDefinitionLevelStyle hEIGHTDEFINITION_BOTTOM_LEVELField;
        
        /// <remarks/>
        public CNOI_HeightDefinitionLevelStyle HEIGHTDEFINITION_TOP_LEVEL {
            get {
                return this.hEIGHTDEFINITION_TOP_LEVELField;
            }
            set {
                this.hEIGHTDEFINITION_TOP_LEVELField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_HeightDefinitionLevelStyle HEIGHTDEFINITION_BOTTOM_LEVEL {
            get {
                return this.hEIGHTDEFINITION_BOTTOM_LEVELField;
            }
            set {
                this.hEIGHTDEFINITION_BOTTOM_LEVELField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_HeightDefinitionLevelStyle : CNOI_Style {
        
        private CNOI_RelationToPlaneStyle rELATION_TO_PLANEField;
        
        private CNOI_PlaneCuttingRuleStyle pLANE_CUTTING_RULEField;

        /// <remarks/>
        public CNOI_RelationToPlaneStyle RELATION_TO_PLANE {
            get {
                return this.rELATION_TO_PLANEField;
            }
            set {
                this.rELATION_TO_PLANEField = value;
            }
        }
        
        /// <remarks/>
        public CNOI_PlaneCuttingRuleStyle PLANE_CUTTING_RULE {
            get {
                return this.pLANE_CUTTING_RULEField;
            }
            set {
                this.pLANE_CUTTING_RULEField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_RelationToPlaneStyle : CNOI_Style {
        
        private double offsetValueField;
        
        private CNOI_EnumHeightMeaning heightReferenceMeaningField;
        
        private CNOI_EnumHeightMeasureMethod heightMeasureMethodField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double offsetValue {
            get {
                return this.offsetValueField;
            }
            set {
                this.offsetValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumHeightMeaning heightReferenceMeaning {
            get {
                return this.heightReferenceMeaningField;
            }
            set {
                this.heightReferenceMeaningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumHeightMeasureMethod heightMeasureMethod {
            get {
                return this.heightMeasureMethodField;
            }
            set {
                this.heightMeasureMethodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_PlaneCuttingRuleStyle : CNOI_Style {
        
        private double maxHeightField;
        
        private double minHeightField;
        
        private CNOI_EnumElementToPlaneModeling elementToPlaneModellingField;
        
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumElementToPlaneModeling elementToPlaneModelling {
            get {
                return this.elementToPlaneModellingField;
            }
            set {
                this.elementToPlaneModellingField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchStairComponentStyle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchitectureStyle))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class CNOI_ArchStyle : CNOI_Style {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchitectureStyle : CNOI_ArchStyle {
        
        private string catalogNameField;
        
        private long billingCategoryField;
        
        private long craftField;
        
        private long priorityField;
        
        private string materialField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string catalogName {
            get {
                return this.catalogNameField;
            }
            set {
                this.catalogNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long billingCategory {
            get {
                return this.billingCategoryField;
            }
            set {
                this.billingCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long craft {
            get {
                return this.craftField;
            }
            set {
                this.craftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
    }

    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchStairComponentStyle : CNOI_ArchStyle {
        
        private CNOI_EnumStairComponentType typeField;
        
        private int stroke3DField;
        
        private int additionalCyclesField;
        
        private int allowedGeoParamsField;
        
        private double innerOffset1Field;
        
        private double innerOffset2Field;
        
        private double outerOffset1Field;
        
        private double outerOffset2Field;
        
        private double frontOffsetField;
        
        private double rearOffsetField;
        
        private double frontThicknessField;
        
        private double rearThicknessField;
        
        private double frontHeightField;
        
        private double rearHeightField;
        
        private bool isOrthogonalThicknessField;
        
        private double orthogonalThicknessField;
        
        private double innerThicknessField;
        
        private double outerThicknessField;
        
        private double undercutField;
        
        private int handrailFormField;
        
        private bool isHandrailDisconnectedField;
        
        private double widthField;
        
        private double internalParam3Field;
        
        private double internalParam4Field;
        
        private CNOI_EnumStairComponentDimension dimensionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumStairComponentType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stroke3D {
            get {
                return this.stroke3DField;
            }
            set {
                this.stroke3DField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int additionalCycles {
            get {
                return this.additionalCyclesField;
            }
            set {
                this.additionalCyclesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int allowedGeoParams {
            get {
                return this.allowedGeoParamsField;
            }
            set {
                this.allowedGeoParamsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double innerOffset1 {
            get {
                return this.innerOffset1Field;
            }
            set {
                this.innerOffset1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double innerOffset2 {
            get {
                return this.innerOffset2Field;
            }
            set {
                this.innerOffset2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outerOffset1 {
            get {
                return this.outerOffset1Field;
            }
            set {
                this.outerOffset1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outerOffset2 {
            get {
                return this.outerOffset2Field;
            }
            set {
                this.outerOffset2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double frontOffset {
            get {
                return this.frontOffsetField;
            }
            set {
                this.frontOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rearOffset {
            get {
                return this.rearOffsetField;
            }
            set {
                this.rearOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double frontThickness {
            get {
                return this.frontThicknessField;
            }
            set {
                this.frontThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rearThickness {
            get {
                return this.rearThicknessField;
            }
            set {
                this.rearThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double frontHeight {
            get {
                return this.frontHeightField;
            }
            set {
                this.frontHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double rearHeight {
            get {
                return this.rearHeightField;
            }
            set {
                this.rearHeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isOrthogonalThickness {
            get {
                return this.isOrthogonalThicknessField;
            }
            set {
                this.isOrthogonalThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double orthogonalThickness {
            get {
                return this.orthogonalThicknessField;
            }
            set {
                this.orthogonalThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double innerThickness {
            get {
                return this.innerThicknessField;
            }
            set {
                this.innerThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double outerThickness {
            get {
                return this.outerThicknessField;
            }
            set {
                this.outerThicknessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double undercut {
            get {
                return this.undercutField;
            }
            set {
                this.undercutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int handrailForm {
            get {
                return this.handrailFormField;
            }
            set {
                this.handrailFormField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isHandrailDisconnected {
            get {
                return this.isHandrailDisconnectedField;
            }
            set {
                this.isHandrailDisconnectedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double internalParam3 {
            get {
                return this.internalParam3Field;
            }
            set {
                this.internalParam3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double internalParam4 {
            get {
                return this.internalParam4Field;
            }
            set {
                this.internalParam4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumStairComponentDimension dimension {
            get {
                return this.dimensionField;
            }
            set {
                this.dimensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchAreaPaintStyle : CNOI_Style {
        
        private CNOI_FileHandle tEXTURE_2D_DEFINITIONField;
        
        private CNOI_EnumAreaPaintStyleFlag areaPaintStyleFlagField;
        
        private uint idField;
        
        private uint backgroundColorIdField;
        
        private bool showInGroundplanField;
        
        private uint borderWidthField;
        
        private bool borderWidthFieldSpecified;
        
        /// <remarks/>
        public CNOI_FileHandle TEXTURE_2D_DEFINITION {
            get {
                return this.tEXTURE_2D_DEFINITIONField;
            }
            set {
                this.tEXTURE_2D_DEFINITIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CNOI_EnumAreaPaintStyleFlag areaPaintStyleFlag {
            get {
                return this.areaPaintStyleFlagField;
            }
            set {
                this.areaPaintStyleFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint backgroundColorId {
            get {
                return this.backgroundColorIdField;
            }
            set {
                this.backgroundColorIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool showInGroundplan {
            get {
                return this.showInGroundplanField;
            }
            set {
                this.showInGroundplanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint borderWidth {
            get {
                return this.borderWidthField;
            }
            set {
                this.borderWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool borderWidthSpecified {
            get {
                return this.borderWidthFieldSpecified;
            }
            set {
                this.borderWidthFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchLayeredOpeningStyle : CNOI_Style {
        
        private double riseAtTopField;
        
        private double riseAtBottomField;
        
        private uint segmentsOfRiseAtTopField;
        
        private uint segmentsOfRiseAtBottomField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double riseAtTop {
            get {
                return this.riseAtTopField;
            }
            set {
                this.riseAtTopField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double riseAtBottom {
            get {
                return this.riseAtBottomField;
            }
            set {
                this.riseAtBottomField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint segmentsOfRiseAtTop {
            get {
                return this.segmentsOfRiseAtTopField;
            }
            set {
                this.segmentsOfRiseAtTopField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint segmentsOfRiseAtBottom {
            get {
                return this.segmentsOfRiseAtBottomField;
            }
            set {
                this.segmentsOfRiseAtBottomField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchDoorOpeningStyle : CNOI_Style {
        
        private bool windowdoorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool windowdoor {
            get {
                return this.windowdoorField;
            }
            set {
                this.windowdoorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchPolyOpeningLayerVector : CNOI_Style {
        
        private CNOI_ArchPolyOpeningLayer[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ARCH_POLY_OPENING_LAYER")]
        public CNOI_ArchPolyOpeningLayer[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CNOI_ArchPolyOpeningLayer : CNOI_ArchObject {
    }
}
