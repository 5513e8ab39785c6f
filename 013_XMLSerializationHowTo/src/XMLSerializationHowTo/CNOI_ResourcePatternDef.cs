namespace XMLSerializationHowTo
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ResourcePatternDef : CNOI_Resources {
        private NAME[] nAMEField;

        private CNOI_Model[] oBJECTSField;

        private uint idField;

        private double recommendedHeightField;

        private double recommendedWidthField;

        private bool useStrokeField;

        private bool usePenField;

        private bool useColorField;

        [System.Xml.Serialization.XmlElementAttribute("NAME")]
        public NAME[] NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_AXIS", typeof(CNOI_ArchAxis), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_BASEBOARD", typeof(CNOI_ArchBaseboard), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_BEAM", typeof(CNOI_ArchBeam), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_BUILDING_ELEMENT_CONNECTOR", typeof(CNOI_ArchBuildingElemConnector), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_CEILINGSURFACE", typeof(CNOI_ArchCeilingSurface), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_CHIMNEY", typeof(CNOI_ArchChimney), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_COLLARBEAM", typeof(CNOI_ArchCollarBeam), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_COLLARTIE", typeof(CNOI_ArchCollarTie), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_COLUMN", typeof(CNOI_ArchColumn), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_DOOROPENING", typeof(CNOI_ArchDoorOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_DOORSWING", typeof(CNOI_ArchDoorSwing), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_DOOR_PLACEHOLDER", typeof(CNOI_ArchDoorPlaceholder), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_FACING", typeof(CNOI_ArchFacing), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_FLOOR", typeof(CNOI_ArchFloor), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_FLOORGROUP", typeof(CNOI_ArchFloorGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_FLOORSURFACE", typeof(CNOI_ArchFloorSurface), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_FRAMECOMPONENTPLACEMENT", typeof(CNOI_ArchFrameComponentPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_FREEPLANEPAIR", typeof(CNOI_ArchFreePlanePair), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_GROSSFLOOR", typeof(CNOI_ArchGrossFloor), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_HEADER", typeof(CNOI_ArchHeader), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_HIPRAFTER", typeof(CNOI_ArchHipRafter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_INDIVIDUALFOUNDATION", typeof(CNOI_ArchIndividualFoundation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_INSTALLATIONCOMPONENT", typeof(CNOI_ArchInstallationComponent), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_JOINT", typeof(CNOI_ArchJoint), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_JOIST", typeof(CNOI_ArchJoist), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_LINTEL", typeof(CNOI_ArchLintel), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_NICHE", typeof(CNOI_ArchNiche), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_NICHE_PLACEHOLDER", typeof(CNOI_ArchNicheElementPlaceholder), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_OPENINGLAYER", typeof(CNOI_ArchLayerOfOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_PARAPET", typeof(CNOI_ArchParapet), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_POLYNICHE", typeof(CNOI_ArchPolyNiche), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_POLYRECESS", typeof(CNOI_ArchPolyRecess), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_POLYWALL", typeof(CNOI_ArchPolyWall), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_POLYWALLLAYER", typeof(CNOI_ArchPolyWallLayer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_POLY_OPENING_LAYER", typeof(CNOI_ArchPolyOpeningLayer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_POST", typeof(CNOI_ArchPost), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_PURLIN", typeof(CNOI_ArchPurlin), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_RABBET", typeof(CNOI_ArchRabbet), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_RAFTER", typeof(CNOI_ArchRafter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_RAFTERPURLIN", typeof(CNOI_ArchRafterPurlin), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_RECESS", typeof(CNOI_ArchRecess), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_RECESS_PLACEHOLDER", typeof(CNOI_ArchRecessElementPlaceholder), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROLLERSHUTTERCASING", typeof(CNOI_ArchRollerShutterCasing), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOF", typeof(CNOI_ArchRoof), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOFSLAB", typeof(CNOI_ArchRoofSlab), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOFSLABOPENING", typeof(CNOI_ArchRoofSlabOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOFSLABRECESS", typeof(CNOI_ArchRoofSlabRecess), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOF_PLANE", typeof(CNOI_ArchRoofPlane), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOM", typeof(CNOI_ArchRoom), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_ROOMGROUP", typeof(CNOI_ArchRoomGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SLAB", typeof(CNOI_ArchSlab), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SLABFOUNDATION", typeof(CNOI_ArchSlabFoundation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SLABOPENING", typeof(CNOI_ArchSlabOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SLABRECESS", typeof(CNOI_ArchSlabRecess), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SOLID", typeof(CNOI_ArchSolid), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SOLIDOPENING", typeof(CNOI_ArchSolidOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SPECIAL_BASEBOARD", typeof(CNOI_ArchSpecialBaseboard), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SPECIAL_CEILINGSURFACE", typeof(CNOI_ArchSpecialCeilingSurface), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SPECIAL_FLOORSURFACE", typeof(CNOI_ArchSpecialFloorSurface), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_SPECIAL_VERTICALSURFACE", typeof(CNOI_ArchSpecialVerticalSurface), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_STAIR", typeof(CNOI_ArchStair), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_STAIRSTEPELEMENT", typeof(CNOI_ArchStairStepElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_STANDARDPLANEPAIR", typeof(CNOI_ArchStandardPlanePair), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_STRIPFOUNDATION", typeof(CNOI_ArchStripFoundation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_TENT_ROOF", typeof(CNOI_ArchTentRoof), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_UNIVERSALFRAMECOMPONENT", typeof(CNOI_ArchUniversalFrameComponent), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_UPSTAND", typeof(CNOI_ArchUpstand), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_UPSTANDLAYER", typeof(CNOI_ArchUpstandLayer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_VALLEYRAFTER", typeof(CNOI_ArchValleyRafter), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_VERTICALSURFACE", typeof(CNOI_ArchVerticalSurface), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_WALL", typeof(CNOI_ArchWall), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_WALLLAYER", typeof(CNOI_ArchWallLayer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_WALLPILLAR", typeof(CNOI_ArchWallPillar), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_WALLPILLARLAYER", typeof(CNOI_ArchWallPillarLayer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_WINDOWOPENING", typeof(CNOI_ArchWindowOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ARCH_WINDOW_PLACEHOLDER", typeof(CNOI_ArchWindowPlaceholder), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ARC2D", typeof(CNOI_BasisArc2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ASSOC_VIEW", typeof(CNOI_BasisAssocView), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BASIS_ASSOC_VIEW_REPRESENTATION", typeof(CNOI_BasisAssocViewRepresentation), IsNullable=false)]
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
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_CONNECTION_ELEMENT", typeof(CNOI_BFT_ConnectionElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_CONSTRUCTION_ELEMENT_CONNECTOR", typeof(CNOI_BFT_ConstructionElementConnector), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_DOUBLE_WALL_ELEMENT", typeof(CNOI_BFT_DoubleWallElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_FLOORELEMENTATIONPOLYLINE2D", typeof(CNOI_BFT_FloorElementationPolyline2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_FLOOR_ELEMENTATION", typeof(CNOI_BFT_FloorElementation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_FLOOR_ELEMENTATION_SUPPORT", typeof(CNOI_BFT_FloorElementationSupport), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_FLOOR_MANAGER_ELEMENT", typeof(CNOI_BFT_FloorManagerElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_FREENKBAU_PROFILEPATH", typeof(CNOI_BFT_FreeNKBau_ProfilePath), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_HALF_FLOOR_ELEMENT", typeof(CNOI_BFT_HalfFloorElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_HOLLOW_FLOOR_ELEMENT", typeof(CNOI_BFT_HollowFloorElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_PRESTRESSED_HOLLOW_FLOOR_ELEMENT", typeof(CNOI_BFT_PreStressedHollowFloorElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_RECESS_ATTRIBUTES", typeof(CNOI_BFT_RecessAttributes), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_SOLID_FLOOR_ELEMENT", typeof(CNOI_BFT_SolidFloorElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_SOLID_WALL_ELEMENT", typeof(CNOI_BFT_SolidWallElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_STEEL_JOIST_FLOOR_ELEMENT", typeof(CNOI_BFT_SteelJoistFloorElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_STEEL_STUD_WALL_ELEMENT", typeof(CNOI_BFT_SteelStudWallElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_WALL_ELEMENTATION", typeof(CNOI_BFT_WallElementation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_WALL_ELEMENT_LAYER", typeof(CNOI_BFT_WallElementLayer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BFT_WALL_MANAGER_ELEMENT", typeof(CNOI_BFT_WallManagerElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACRO", typeof(CNOI_BIE_Macro), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROGROUP", typeof(CNOI_BIE_MacroGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROPLACEMENT", typeof(CNOI_BIE_MacroPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("BIE_MACROSLIDE", typeof(CNOI_BIE_MacroSlide), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DTM_MESH", typeof(CNOI_DTMMesh), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_2D_BAR_POLYGON", typeof(CNOI_ENG_2dBarPolygon), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_2D_BAR_REPRESENTATION", typeof(CNOI_ENG_2dBarRepresentation), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_AREA_REINFORCEMENT_DEFINITION", typeof(CNOI_ENG_AreaReinfDefinition), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_AREA_REINFORCEMENT_PLACEMENT", typeof(CNOI_ENG_AreaReinfPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BARS_DEFINITION_NORMAL", typeof(CNOI_ENG_BarsDefinitionNormal), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BARS_DEFINITION_POLYGON", typeof(CNOI_ENG_BarsDefinitionPolygon), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BARS_LINEAR_PLACEMENT", typeof(CNOI_ENG_BarsLinearPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BARS_ROTATIONAL_PLACEMENT", typeof(CNOI_ENG_BarsRotationalPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BARS_TANGENTIAL_PLACEMENT", typeof(CNOI_ENG_BarsTangentialPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BENDED_MESH_DEFINITION", typeof(CNOI_ENG_BendedMeshDefinition), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_BENDED_MESH_PLACEMENT", typeof(CNOI_ENG_BendedMeshPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_CIRCULAR_AREA_REINF", typeof(CNOI_ENG_CircularAreaReinf), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_FF_UNIT", typeof(CNOI_ENG_FFUnit), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_FILIGRAN_AGENT_POINT", typeof(CNOI_ENG_FiligranAgentPoint), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_HALFEN_AGENT_POINT", typeof(CNOI_ENG_HalfenAgentPoint), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_PLACEMENT_CONNECTION", typeof(CNOI_ENG_BarPlacementConnection), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_PLANE_MESH_DEFINITION", typeof(CNOI_ENG_PlaneMeshDefinition), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_PLANE_MESH_PLACEMENT", typeof(CNOI_ENG_PlaneMeshPlacement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_POINT_SYMBOL_2D", typeof(CNOI_ENG_PointSymbol2D), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_REINFORCEMENT_GROUP", typeof(CNOI_ENG_ReinforcementGroup), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_SPIRAL_REINF", typeof(CNOI_ENG_SpiralReinf), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_STIRRUP_CAGE", typeof(CNOI_ENG_StirrupCage), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_TEXT", typeof(CNOI_ENG_Text), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_TEXT_POINTER", typeof(CNOI_ENG_TextPointer), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ENGINEER_VIEW", typeof(CNOI_ENG_View), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_BEAM_ELEMENT", typeof(CNOI_FEMBeamElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_LINE_SUPPORT", typeof(CNOI_FEMLineSupport), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_MESH", typeof(CNOI_FEMMesh), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_MESH_OPENING", typeof(CNOI_FEMMeshOpening), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_POINT_SUPPORT", typeof(CNOI_FEMPointSupport), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_SLAB_ELEMENT", typeof(CNOI_FEMSlabElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_SPRING", typeof(CNOI_FEMSpring), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FEM_WALL_ELEMENT", typeof(CNOI_FEMWallElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PREFAB_CONSTRUCTIVE_ELEMENT", typeof(CNOI_Prefab_ConstructiveElement), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("VIRTUAL_OBJECT", typeof(CNOI_VirtualMethodObject), IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("VISUALISATION_LAMP", typeof(CNOI_VisualisationLamp), IsNullable=false)]
        public CNOI_Model[] OBJECTS {
            get {
                return this.oBJECTSField;
            }
            set {
                this.oBJECTSField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double recommendedHeight {
            get {
                return this.recommendedHeightField;
            }
            set {
                this.recommendedHeightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double recommendedWidth {
            get {
                return this.recommendedWidthField;
            }
            set {
                this.recommendedWidthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useStroke {
            get {
                return this.useStrokeField;
            }
            set {
                this.useStrokeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool usePen {
            get {
                return this.usePenField;
            }
            set {
                this.usePenField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool useColor {
            get {
                return this.useColorField;
            }
            set {
                this.useColorField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
    public class CNOI_ResourcePatternTable : CNOI_Resources {

        private CNOI_ResourcePatternDef[] pATTERN_DEFINITIONField;

        [System.Xml.Serialization.XmlElementAttribute("PATTERN_DEFINITION")]
        public CNOI_ResourcePatternDef[] PATTERN_DEFINITION {
            get {
                return this.pATTERN_DEFINITIONField;
            }
            set {
                this.pATTERN_DEFINITIONField = value;
            }
        }
    }
}
