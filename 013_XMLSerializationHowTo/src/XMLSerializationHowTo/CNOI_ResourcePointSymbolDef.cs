using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace XMLSerializationHowTo
{
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "NOISchema.xsd")]
    public class CNOI_ResourcePointSymbolDef : CNOI_Resources
    {
        private NAME[] nAMEField;

        private CNOI_GeoBoundingBox2D gEO_BOUNDING_BOX_2DField;

        private CNOI_Model[] oBJECTSField;

        private NORTH_EAST_SOUTH_WEST nORTHField;

        private NORTH_EAST_SOUTH_WEST eASTField;

        private NORTH_EAST_SOUTH_WEST sOUTHField;

        private NORTH_EAST_SOUTH_WEST wESTField;

        private CNOI_ResourcePointSymbolBehaviour pOINT_SYMBOL_BEHAVIOURField;

        private uint idField;

        private string versionField;

        [XmlElement("NAME")]
        public NAME[] NAME
        {
            get { return nAMEField; }
            set { nAMEField = value; }
        }

        public CNOI_GeoBoundingBox2D GEO_BOUNDING_BOX_2D
        {
            get { return gEO_BOUNDING_BOX_2DField; }
            set { gEO_BOUNDING_BOX_2DField = value; }
        }

        [XmlArrayItem("ARCH_AXIS", typeof(CNOI_ArchAxis), IsNullable = false)]
        [XmlArrayItem("ARCH_BASEBOARD", typeof(CNOI_ArchBaseboard), IsNullable = false)]
        [XmlArrayItem("ARCH_BEAM", typeof(CNOI_ArchBeam), IsNullable = false)]
        [XmlArrayItem("ARCH_BUILDING_ELEMENT_CONNECTOR", typeof(CNOI_ArchBuildingElemConnector), IsNullable = false)]
        [XmlArrayItem("ARCH_CEILINGSURFACE", typeof(CNOI_ArchCeilingSurface), IsNullable = false)]
        [XmlArrayItem("ARCH_CHIMNEY", typeof(CNOI_ArchChimney), IsNullable = false)]
        [XmlArrayItem("ARCH_COLLARBEAM", typeof(CNOI_ArchCollarBeam), IsNullable = false)]
        [XmlArrayItem("ARCH_COLLARTIE", typeof(CNOI_ArchCollarTie), IsNullable = false)]
        [XmlArrayItem("ARCH_COLUMN", typeof(CNOI_ArchColumn), IsNullable = false)]
        [XmlArrayItem("ARCH_DOOROPENING", typeof(CNOI_ArchDoorOpening), IsNullable = false)]
        [XmlArrayItem("ARCH_DOORSWING", typeof(CNOI_ArchDoorSwing), IsNullable = false)]
        [XmlArrayItem("ARCH_DOOR_PLACEHOLDER", typeof(CNOI_ArchDoorPlaceholder), IsNullable = false)]
        [XmlArrayItem("ARCH_FACING", typeof(CNOI_ArchFacing), IsNullable = false)]
        [XmlArrayItem("ARCH_FLOOR", typeof(CNOI_ArchFloor), IsNullable = false)]
        [XmlArrayItem("ARCH_FLOORGROUP", typeof(CNOI_ArchFloorGroup), IsNullable = false)]
        [XmlArrayItem("ARCH_FLOORSURFACE", typeof(CNOI_ArchFloorSurface), IsNullable = false)]
        [XmlArrayItem("ARCH_FRAMECOMPONENTPLACEMENT", typeof(CNOI_ArchFrameComponentPlacement), IsNullable = false)]
        [XmlArrayItem("ARCH_FREEPLANEPAIR", typeof(CNOI_ArchFreePlanePair), IsNullable = false)]
        [XmlArrayItem("ARCH_GROSSFLOOR", typeof(CNOI_ArchGrossFloor), IsNullable = false)]
        [XmlArrayItem("ARCH_HEADER", typeof(CNOI_ArchHeader), IsNullable = false)]
        [XmlArrayItem("ARCH_HIPRAFTER", typeof(CNOI_ArchHipRafter), IsNullable = false)]
        [XmlArrayItem("ARCH_INDIVIDUALFOUNDATION", typeof(CNOI_ArchIndividualFoundation), IsNullable = false)]
        [XmlArrayItem("ARCH_INSTALLATIONCOMPONENT", typeof(CNOI_ArchInstallationComponent), IsNullable = false)]
        [XmlArrayItem("ARCH_JOINT", typeof(CNOI_ArchJoint), IsNullable = false)]
        [XmlArrayItem("ARCH_JOIST", typeof(CNOI_ArchJoist), IsNullable = false)]
        [XmlArrayItem("ARCH_LINTEL", typeof(CNOI_ArchLintel), IsNullable = false)]
        [XmlArrayItem("ARCH_NICHE", typeof(CNOI_ArchNiche), IsNullable = false)]
        [XmlArrayItem("ARCH_NICHE_PLACEHOLDER", typeof(CNOI_ArchNicheElementPlaceholder), IsNullable = false)]
        [XmlArrayItem("ARCH_OPENINGLAYER", typeof(CNOI_ArchLayerOfOpening), IsNullable = false)]
        [XmlArrayItem("ARCH_PARAPET", typeof(CNOI_ArchParapet), IsNullable = false)]
        [XmlArrayItem("ARCH_POLYNICHE", typeof(CNOI_ArchPolyNiche), IsNullable = false)]
        [XmlArrayItem("ARCH_POLYRECESS", typeof(CNOI_ArchPolyRecess), IsNullable = false)]
        [XmlArrayItem("ARCH_POLYWALL", typeof(CNOI_ArchPolyWall), IsNullable = false)]
        [XmlArrayItem("ARCH_POLYWALLLAYER", typeof(CNOI_ArchPolyWallLayer), IsNullable = false)]
        [XmlArrayItem("ARCH_POLY_OPENING_LAYER", typeof(CNOI_ArchPolyOpeningLayer), IsNullable = false)]
        [XmlArrayItem("ARCH_POST", typeof(CNOI_ArchPost), IsNullable = false)]
        [XmlArrayItem("ARCH_PURLIN", typeof(CNOI_ArchPurlin), IsNullable = false)]
        [XmlArrayItem("ARCH_RABBET", typeof(CNOI_ArchRabbet), IsNullable = false)]
        [XmlArrayItem("ARCH_RAFTER", typeof(CNOI_ArchRafter), IsNullable = false)]
        [XmlArrayItem("ARCH_RAFTERPURLIN", typeof(CNOI_ArchRafterPurlin), IsNullable = false)]
        [XmlArrayItem("ARCH_RECESS", typeof(CNOI_ArchRecess), IsNullable = false)]
        [XmlArrayItem("ARCH_RECESS_PLACEHOLDER", typeof(CNOI_ArchRecessElementPlaceholder), IsNullable = false)]
        [XmlArrayItem("ARCH_ROLLERSHUTTERCASING", typeof(CNOI_ArchRollerShutterCasing), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOF", typeof(CNOI_ArchRoof), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOFSLAB", typeof(CNOI_ArchRoofSlab), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOFSLABOPENING", typeof(CNOI_ArchRoofSlabOpening), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOFSLABRECESS", typeof(CNOI_ArchRoofSlabRecess), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOF_PLANE", typeof(CNOI_ArchRoofPlane), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOM", typeof(CNOI_ArchRoom), IsNullable = false)]
        [XmlArrayItem("ARCH_ROOMGROUP", typeof(CNOI_ArchRoomGroup), IsNullable = false)]
        [XmlArrayItem("ARCH_SLAB", typeof(CNOI_ArchSlab), IsNullable = false)]
        [XmlArrayItem("ARCH_SLABFOUNDATION", typeof(CNOI_ArchSlabFoundation), IsNullable = false)]
        [XmlArrayItem("ARCH_SLABOPENING", typeof(CNOI_ArchSlabOpening), IsNullable = false)]
        [XmlArrayItem("ARCH_SLABRECESS", typeof(CNOI_ArchSlabRecess), IsNullable = false)]
        [XmlArrayItem("ARCH_SOLID", typeof(CNOI_ArchSolid), IsNullable = false)]
        [XmlArrayItem("ARCH_SOLIDOPENING", typeof(CNOI_ArchSolidOpening), IsNullable = false)]
        [XmlArrayItem("ARCH_SPECIAL_BASEBOARD", typeof(CNOI_ArchSpecialBaseboard), IsNullable = false)]
        [XmlArrayItem("ARCH_SPECIAL_CEILINGSURFACE", typeof(CNOI_ArchSpecialCeilingSurface), IsNullable = false)]
        [XmlArrayItem("ARCH_SPECIAL_FLOORSURFACE", typeof(CNOI_ArchSpecialFloorSurface), IsNullable = false)]
        [XmlArrayItem("ARCH_SPECIAL_VERTICALSURFACE", typeof(CNOI_ArchSpecialVerticalSurface), IsNullable = false)]
        [XmlArrayItem("ARCH_STAIR", typeof(CNOI_ArchStair), IsNullable = false)]
        [XmlArrayItem("ARCH_STAIRSTEPELEMENT", typeof(CNOI_ArchStairStepElement), IsNullable = false)]
        [XmlArrayItem("ARCH_STANDARDPLANEPAIR", typeof(CNOI_ArchStandardPlanePair), IsNullable = false)]
        [XmlArrayItem("ARCH_STRIPFOUNDATION", typeof(CNOI_ArchStripFoundation), IsNullable = false)]
        [XmlArrayItem("ARCH_TENT_ROOF", typeof(CNOI_ArchTentRoof), IsNullable = false)]
        [XmlArrayItem("ARCH_UNIVERSALFRAMECOMPONENT", typeof(CNOI_ArchUniversalFrameComponent), IsNullable = false)]
        [XmlArrayItem("ARCH_UPSTAND", typeof(CNOI_ArchUpstand), IsNullable = false)]
        [XmlArrayItem("ARCH_UPSTANDLAYER", typeof(CNOI_ArchUpstandLayer), IsNullable = false)]
        [XmlArrayItem("ARCH_VALLEYRAFTER", typeof(CNOI_ArchValleyRafter), IsNullable = false)]
        [XmlArrayItem("ARCH_VERTICALSURFACE", typeof(CNOI_ArchVerticalSurface), IsNullable = false)]
        [XmlArrayItem("ARCH_WALL", typeof(CNOI_ArchWall), IsNullable = false)]
        [XmlArrayItem("ARCH_WALLLAYER", typeof(CNOI_ArchWallLayer), IsNullable = false)]
        [XmlArrayItem("ARCH_WALLPILLAR", typeof(CNOI_ArchWallPillar), IsNullable = false)]
        [XmlArrayItem("ARCH_WALLPILLARLAYER", typeof(CNOI_ArchWallPillarLayer), IsNullable = false)]
        [XmlArrayItem("ARCH_WINDOWOPENING", typeof(CNOI_ArchWindowOpening), IsNullable = false)]
        [XmlArrayItem("ARCH_WINDOW_PLACEHOLDER", typeof(CNOI_ArchWindowPlaceholder), IsNullable = false)]
        [XmlArrayItem("BASIS_ARC2D", typeof(CNOI_BasisArc2D), IsNullable = false)]
        [XmlArrayItem("BASIS_ASSOC_VIEW", typeof(CNOI_BasisAssocView), IsNullable = false)]
        [XmlArrayItem("BASIS_ASSOC_VIEW_REPRESENTATION", typeof(CNOI_BasisAssocViewRepresentation), IsNullable = false)]
        [XmlArrayItem("BASIS_ATTRIBUTE_CONTAINER_OBJECT", typeof(CNOI_BasisAttributeContainerObject), IsNullable = false)]
        [XmlArrayItem("BASIS_CARTESIAN_GRID_2D", typeof(CNOI_BasisCartesianGrid2D), IsNullable = false)]
        [XmlArrayItem("BASIS_CLOTHOID2D", typeof(CNOI_BasisClothoid2D), IsNullable = false)]
        [XmlArrayItem("BASIS_DIMENSION_ANGLE", typeof(CNOI_BasisDimensionAngle), IsNullable = false)]
        [XmlArrayItem("BASIS_DIMENSION_CURVE", typeof(CNOI_BasisDimensionCurve), IsNullable = false)]
        [XmlArrayItem("BASIS_DIMENSION_ELEVATION", typeof(CNOI_BasisDimensionElevation), IsNullable = false)]
        [XmlArrayItem("BASIS_DIMENSION_LINE", typeof(CNOI_BasisDimensionLine), IsNullable = false)]
        [XmlArrayItem("BASIS_DIMENSION_RADIUS", typeof(CNOI_BasisDimensionRadius), IsNullable = false)]
        [XmlArrayItem("BASIS_ELEMENTEDCURVE2D", typeof(CNOI_BasisElementedCurve2D), IsNullable = false)]
        [XmlArrayItem("BASIS_ELEMENTGROUP", typeof(CNOI_BasisElementGroup), IsNullable = false)]
        [XmlArrayItem("BASIS_FACESET", typeof(CNOI_BasisFaceSet), IsNullable = false)]
        [XmlArrayItem("BASIS_FILLINE", typeof(CNOI_BasisFilline), IsNullable = false)]
        [XmlArrayItem("BASIS_FILLING", typeof(CNOI_BasisFilling), IsNullable = false)]
        [XmlArrayItem("BASIS_HATCH", typeof(CNOI_BasisHatch), IsNullable = false)]
        [XmlArrayItem("BASIS_LABEL", typeof(CNOI_BasisLabel), IsNullable = false)]
        [XmlArrayItem("BASIS_LINE2D", typeof(CNOI_BasisLine2D), IsNullable = false)]
        [XmlArrayItem("BASIS_LINK", typeof(CNOI_BasisLink), IsNullable = false)]
        [XmlArrayItem("BASIS_MACRO", typeof(CNOI_BasisMacro), IsNullable = false)]
        [XmlArrayItem("BASIS_MACROGROUP", typeof(CNOI_BasisMacroGroup), IsNullable = false)]
        [XmlArrayItem("BASIS_MACROPLACEMENT", typeof(CNOI_BasisMacroPlacement), IsNullable = false)]
        [XmlArrayItem("BASIS_MACROSLIDE", typeof(CNOI_BasisMacroSlide), IsNullable = false)]
        [XmlArrayItem("BASIS_OLE_OBJECT", typeof(CNOI_BasisOLEObject), IsNullable = false)]
        [XmlArrayItem("BASIS_PATTERN", typeof(CNOI_BasisPattern), IsNullable = false)]
        [XmlArrayItem("BASIS_POINTSYMBOL2D", typeof(CNOI_BasisPointSymbol2D), IsNullable = false)]
        [XmlArrayItem("BASIS_POLAR_GRID_2D", typeof(CNOI_BasisPolarGrid2D), IsNullable = false)]
        [XmlArrayItem("BASIS_POLYHEDRON3D", typeof(CNOI_BasisPolyhedron3D), IsNullable = false)]
        [XmlArrayItem("BASIS_POLYLINE2D", typeof(CNOI_BasisPolyline2D), IsNullable = false)]
        [XmlArrayItem("BASIS_SPLINE2D", typeof(CNOI_BasisSpline2D), IsNullable = false)]
        [XmlArrayItem("BASIS_SUPPLEMENT", typeof(CNOI_BasisSupplement), IsNullable = false)]
        [XmlArrayItem("BASIS_SYMBOL2D", typeof(CNOI_BasisSymbol2D), IsNullable = false)]
        [XmlArrayItem("BASIS_SYMBOL3D", typeof(CNOI_BasisSymbol3D), IsNullable = false)]
        [XmlArrayItem("BASIS_TEXT", typeof(CNOI_BasisText), IsNullable = false)]
        [XmlArrayItem("BASIS_TEXTURE", typeof(CNOI_BasisTexture), IsNullable = false)]
        [XmlArrayItem("BASIS_TEXT_POINTER", typeof(CNOI_BasisTextPointer), IsNullable = false)]
        [XmlArrayItem("BASIS_XREF", typeof(CNOI_BasisXRef), IsNullable = false)]
        [XmlArrayItem("BFT_CONNECTION_ELEMENT", typeof(CNOI_BFT_ConnectionElement), IsNullable = false)]
        [XmlArrayItem("BFT_CONSTRUCTION_ELEMENT_CONNECTOR", typeof(CNOI_BFT_ConstructionElementConnector), IsNullable = false)]
        [XmlArrayItem("BFT_DOUBLE_WALL_ELEMENT", typeof(CNOI_BFT_DoubleWallElement), IsNullable = false)]
        [XmlArrayItem("BFT_FLOORELEMENTATIONPOLYLINE2D", typeof(CNOI_BFT_FloorElementationPolyline2D), IsNullable = false)]
        [XmlArrayItem("BFT_FLOOR_ELEMENTATION", typeof(CNOI_BFT_FloorElementation), IsNullable = false)]
        [XmlArrayItem("BFT_FLOOR_ELEMENTATION_SUPPORT", typeof(CNOI_BFT_FloorElementationSupport), IsNullable = false)]
        [XmlArrayItem("BFT_FLOOR_MANAGER_ELEMENT", typeof(CNOI_BFT_FloorManagerElement), IsNullable = false)]
        [XmlArrayItem("BFT_FREENKBAU_PROFILEPATH", typeof(CNOI_BFT_FreeNKBau_ProfilePath), IsNullable = false)]
        [XmlArrayItem("BFT_HALF_FLOOR_ELEMENT", typeof(CNOI_BFT_HalfFloorElement), IsNullable = false)]
        [XmlArrayItem("BFT_HOLLOW_FLOOR_ELEMENT", typeof(CNOI_BFT_HollowFloorElement), IsNullable = false)]
        [XmlArrayItem("BFT_PRESTRESSED_HOLLOW_FLOOR_ELEMENT", typeof(CNOI_BFT_PreStressedHollowFloorElement), IsNullable = false)]
        [XmlArrayItem("BFT_RECESS_ATTRIBUTES", typeof(CNOI_BFT_RecessAttributes), IsNullable = false)]
        [XmlArrayItem("BFT_SOLID_FLOOR_ELEMENT", typeof(CNOI_BFT_SolidFloorElement), IsNullable = false)]
        [XmlArrayItem("BFT_SOLID_WALL_ELEMENT", typeof(CNOI_BFT_SolidWallElement), IsNullable = false)]
        [XmlArrayItem("BFT_STEEL_JOIST_FLOOR_ELEMENT", typeof(CNOI_BFT_SteelJoistFloorElement), IsNullable = false)]
        [XmlArrayItem("BFT_STEEL_STUD_WALL_ELEMENT", typeof(CNOI_BFT_SteelStudWallElement), IsNullable = false)]
        [XmlArrayItem("BFT_WALL_ELEMENTATION", typeof(CNOI_BFT_WallElementation), IsNullable = false)]
        [XmlArrayItem("BFT_WALL_ELEMENT_LAYER", typeof(CNOI_BFT_WallElementLayer), IsNullable = false)]
        [XmlArrayItem("BFT_WALL_MANAGER_ELEMENT", typeof(CNOI_BFT_WallManagerElement), IsNullable = false)]
        [XmlArrayItem("BIE_MACRO", typeof(CNOI_BIE_Macro), IsNullable = false)]
        [XmlArrayItem("BIE_MACROGROUP", typeof(CNOI_BIE_MacroGroup), IsNullable = false)]
        [XmlArrayItem("BIE_MACROPLACEMENT", typeof(CNOI_BIE_MacroPlacement), IsNullable = false)]
        [XmlArrayItem("BIE_MACROSLIDE", typeof(CNOI_BIE_MacroSlide), IsNullable = false)]
        [XmlArrayItem("DTM_MESH", typeof(CNOI_DTMMesh), IsNullable = false)]
        [XmlArrayItem("ENGINEER_2D_BAR_POLYGON", typeof(CNOI_ENG_2dBarPolygon), IsNullable = false)]
        [XmlArrayItem("ENGINEER_2D_BAR_REPRESENTATION", typeof(CNOI_ENG_2dBarRepresentation), IsNullable = false)]
        [XmlArrayItem("ENGINEER_AREA_REINFORCEMENT_DEFINITION", typeof(CNOI_ENG_AreaReinfDefinition), IsNullable = false)]
        [XmlArrayItem("ENGINEER_AREA_REINFORCEMENT_PLACEMENT", typeof(CNOI_ENG_AreaReinfPlacement), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BARS_DEFINITION_NORMAL", typeof(CNOI_ENG_BarsDefinitionNormal), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BARS_DEFINITION_POLYGON", typeof(CNOI_ENG_BarsDefinitionPolygon), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BARS_LINEAR_PLACEMENT", typeof(CNOI_ENG_BarsLinearPlacement), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BARS_ROTATIONAL_PLACEMENT", typeof(CNOI_ENG_BarsRotationalPlacement), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BARS_TANGENTIAL_PLACEMENT", typeof(CNOI_ENG_BarsTangentialPlacement), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BENDED_MESH_DEFINITION", typeof(CNOI_ENG_BendedMeshDefinition), IsNullable = false)]
        [XmlArrayItem("ENGINEER_BENDED_MESH_PLACEMENT", typeof(CNOI_ENG_BendedMeshPlacement), IsNullable = false)]
        [XmlArrayItem("ENGINEER_CIRCULAR_AREA_REINF", typeof(CNOI_ENG_CircularAreaReinf), IsNullable = false)]
        [XmlArrayItem("ENGINEER_FF_UNIT", typeof(CNOI_ENG_FFUnit), IsNullable = false)]
        [XmlArrayItem("ENGINEER_FILIGRAN_AGENT_POINT", typeof(CNOI_ENG_FiligranAgentPoint), IsNullable = false)]
        [XmlArrayItem("ENGINEER_HALFEN_AGENT_POINT", typeof(CNOI_ENG_HalfenAgentPoint), IsNullable = false)]
        [XmlArrayItem("ENGINEER_PLACEMENT_CONNECTION", typeof(CNOI_ENG_BarPlacementConnection), IsNullable = false)]
        [XmlArrayItem("ENGINEER_PLANE_MESH_DEFINITION", typeof(CNOI_ENG_PlaneMeshDefinition), IsNullable = false)]
        [XmlArrayItem("ENGINEER_PLANE_MESH_PLACEMENT", typeof(CNOI_ENG_PlaneMeshPlacement), IsNullable = false)]
        [XmlArrayItem("ENGINEER_POINT_SYMBOL_2D", typeof(CNOI_ENG_PointSymbol2D), IsNullable = false)]
        [XmlArrayItem("ENGINEER_REINFORCEMENT_GROUP", typeof(CNOI_ENG_ReinforcementGroup), IsNullable = false)]
        [XmlArrayItem("ENGINEER_SPIRAL_REINF", typeof(CNOI_ENG_SpiralReinf), IsNullable = false)]
        [XmlArrayItem("ENGINEER_STIRRUP_CAGE", typeof(CNOI_ENG_StirrupCage), IsNullable = false)]
        [XmlArrayItem("ENGINEER_TEXT", typeof(CNOI_ENG_Text), IsNullable = false)]
        [XmlArrayItem("ENGINEER_TEXT_POINTER", typeof(CNOI_ENG_TextPointer), IsNullable = false)]
        [XmlArrayItem("ENGINEER_VIEW", typeof(CNOI_ENG_View), IsNullable = false)]
        [XmlArrayItem("FEM_BEAM_ELEMENT", typeof(CNOI_FEMBeamElement), IsNullable = false)]
        [XmlArrayItem("FEM_LINE_SUPPORT", typeof(CNOI_FEMLineSupport), IsNullable = false)]
        [XmlArrayItem("FEM_MESH", typeof(CNOI_FEMMesh), IsNullable = false)]
        [XmlArrayItem("FEM_MESH_OPENING", typeof(CNOI_FEMMeshOpening), IsNullable = false)]
        [XmlArrayItem("FEM_POINT_SUPPORT", typeof(CNOI_FEMPointSupport), IsNullable = false)]
        [XmlArrayItem("FEM_SLAB_ELEMENT", typeof(CNOI_FEMSlabElement), IsNullable = false)]
        [XmlArrayItem("FEM_SPRING", typeof(CNOI_FEMSpring), IsNullable = false)]
        [XmlArrayItem("FEM_WALL_ELEMENT", typeof(CNOI_FEMWallElement), IsNullable = false)]
        [XmlArrayItem("PREFAB_CONSTRUCTIVE_ELEMENT", typeof(CNOI_Prefab_ConstructiveElement), IsNullable = false)]
        [XmlArrayItem("VIRTUAL_OBJECT", typeof(CNOI_VirtualMethodObject), IsNullable = false)]
        [XmlArrayItem("VISUALISATION_LAMP", typeof(CNOI_VisualisationLamp), IsNullable = false)]
        public CNOI_Model[] OBJECTS
        {
            get { return oBJECTSField; }
            set { oBJECTSField = value; }
        }

        public NORTH_EAST_SOUTH_WEST NORTH
        {
            get { return nORTHField; }
            set { nORTHField = value; }
        }

        public NORTH_EAST_SOUTH_WEST EAST
        {
            get { return eASTField; }
            set { eASTField = value; }
        }

        public NORTH_EAST_SOUTH_WEST SOUTH
        {
            get { return sOUTHField; }
            set { sOUTHField = value; }
        }

        public NORTH_EAST_SOUTH_WEST WEST
        {
            get { return wESTField; }
            set { wESTField = value; }
        }

        public CNOI_ResourcePointSymbolBehaviour POINT_SYMBOL_BEHAVIOUR
        {
            get { return pOINT_SYMBOL_BEHAVIOURField; }
            set { pOINT_SYMBOL_BEHAVIOURField = value; }
        }

        [XmlAttribute]
        public uint id
        {
            get { return idField; }
            set { idField = value; }
        }

        [XmlAttribute]
        public string version
        {
            get { return versionField; }
            set { versionField = value; }
        }
    }
}
