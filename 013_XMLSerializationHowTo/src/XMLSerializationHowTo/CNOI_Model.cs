using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.CodeDom.Compiler;

namespace XMLSerializationHowTo
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMResult))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_VirtualObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_VirtualMethodObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_DBObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_VisualisationObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_Element))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_RecessAttributes))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_WallElementLayer))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_FloorElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_SteelJoistFloorElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_SolidFloorElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_PreStressedHollowFloorElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_HollowFloorElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_HalfFloorElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_WallElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_SteelStudWallElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_SolidWallElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_DoubleWallElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_Object))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_FreeNKBau_ProfilePath))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_WallManagerElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_FloorManagerElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_FloorElementationSupport))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_WallElementation))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_FloorElementation))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_ConstructionElementConnector))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BFT_ConnectionElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_PrefabObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_Prefab_ConstructiveElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_Object))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BendedMeshDefinition))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BendedMeshPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_FFUnit))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_CircularAreaReinf))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarsDefinitionPolygon))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_StirrupCage))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_TextPointer))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_Text))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_SpiralReinf))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_ReinforcementGroup))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_PointSymbol2D))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarsDefinitionNormal))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_PlaneMeshPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_PlaneMeshDefinition))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_2dBarRepresentation))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_2dBarPolygon))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_AreaReinfDefinition))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarPlacementConnection))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_AreaReinfPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_View))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarsPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarsTangentialPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarsRotationalPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_BarsLinearPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_AgentPoint))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_FiligranAgentPoint))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ENG_HalfenAgentPoint))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMLineSupport))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMSpring))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMPointSupport))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMMeshOpening))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMMesh))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMBeamElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMWallElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMSlabElement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_VisualisationLamp))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_DTMObject))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_DTMMesh))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_Object))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroGroup))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroPlacement))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_MacroSlide))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_BIE_Macro))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_ArchObject))]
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
	public abstract partial class CNOI_Model : CNOI_Object {
    }
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public partial class CNOI_FEMResult : CNOI_Model {
		
		private CNOI_EnumResultType typeField;
		
		private int loadCaseNrField;
		
		private bool loadCaseNrFieldSpecified;
		
		private int combinationNrField;
		
		private bool combinationNrFieldSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public CNOI_EnumResultType type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int loadCaseNr {
			get {
				return this.loadCaseNrField;
			}
			set {
				this.loadCaseNrField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool loadCaseNrSpecified {
			get {
				return this.loadCaseNrFieldSpecified;
			}
			set {
				this.loadCaseNrFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int combinationNr {
			get {
				return this.combinationNrField;
			}
			set {
				this.combinationNrField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool combinationNrSpecified {
			get {
				return this.combinationNrFieldSpecified;
			}
			set {
				this.combinationNrFieldSpecified = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public partial class CNOI_ENG_FiligranAgentPoint : CNOI_ENG_AgentPoint {
		
		private CNOI_ENG_FiligranAgentPointStyle eNGINEER_FILIGRAN_AGENT_POINT_STYLEField;


		public CNOI_ENG_FiligranAgentPointStyle ENGINEER_FILIGRAN_AGENT_POINT_STYLE {
			get {
				return this.eNGINEER_FILIGRAN_AGENT_POINT_STYLEField;
			}
			set {
				this.eNGINEER_FILIGRAN_AGENT_POINT_STYLEField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public partial class CNOI_ENG_HalfenAgentPoint : CNOI_ENG_AgentPoint {
		
		private CNOI_ENG_HalfenAgentPointStyle eNGINEER_HALFEN_AGENT_POINT_STYLEField;
		
		
		public CNOI_ENG_HalfenAgentPointStyle ENGINEER_HALFEN_AGENT_POINT_STYLE {
			get {
				return this.eNGINEER_HALFEN_AGENT_POINT_STYLEField;
			}
			set {
				this.eNGINEER_HALFEN_AGENT_POINT_STYLEField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public partial class CNOI_FEMBeamElement : CNOI_FEMElement {
		
		private CNOI_FEMBeamElementStyle fEM_BEAM_ELEMENT_STYLEField;
		
		
		public CNOI_FEMBeamElementStyle FEM_BEAM_ELEMENT_STYLE {
			get {
				return this.fEM_BEAM_ELEMENT_STYLEField;
			}
			set {
				this.fEM_BEAM_ELEMENT_STYLEField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public partial class CNOI_FEMBeamElementStyle {
		
		private CNOI_FEMElementStyle fEM_ELEMENT_STYLEField;
		
		private int crossSectionNrField;
		
		private int jointCodeBeginField;
		
		private int jointCodeEndField;
		
		private double depthForTempLoadField;

		public CNOI_FEMElementStyle FEM_ELEMENT_STYLE {
			get {
				return this.fEM_ELEMENT_STYLEField;
			}
			set {
				this.fEM_ELEMENT_STYLEField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int crossSectionNr {
			get {
				return this.crossSectionNrField;
			}
			set {
				this.crossSectionNrField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int jointCodeBegin {
			get {
				return this.jointCodeBeginField;
			}
			set {
				this.jointCodeBeginField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int jointCodeEnd {
			get {
				return this.jointCodeEndField;
			}
			set {
				this.jointCodeEndField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double depthForTempLoad {
			get {
				return this.depthForTempLoadField;
			}
			set {
				this.depthForTempLoadField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	public partial class CNOI_FEMElementStyle {
		
		private int elementNrField;
		
		private int materialNrField;
		
		private int propertyGrpNrField;
		
		private bool isElemLoadField;
		
		private int loadCaseNrField;
		
		private bool loadCaseNrFieldSpecified;
		
		private string loadTypeField;
		
		private double loadValueTField;
		
		private bool loadValueTFieldSpecified;
		
		private double loadValueBField;
		
		private bool loadValueBFieldSpecified;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int elementNr {
			get {
				return this.elementNrField;
			}
			set {
				this.elementNrField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int materialNr {
			get {
				return this.materialNrField;
			}
			set {
				this.materialNrField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int propertyGrpNr {
			get {
				return this.propertyGrpNrField;
			}
			set {
				this.propertyGrpNrField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool isElemLoad {
			get {
				return this.isElemLoadField;
			}
			set {
				this.isElemLoadField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int loadCaseNr {
			get {
				return this.loadCaseNrField;
			}
			set {
				this.loadCaseNrField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool loadCaseNrSpecified {
			get {
				return this.loadCaseNrFieldSpecified;
			}
			set {
				this.loadCaseNrFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string loadType {
			get {
				return this.loadTypeField;
			}
			set {
				this.loadTypeField = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double loadValueT {
			get {
				return this.loadValueTField;
			}
			set {
				this.loadValueTField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool loadValueTSpecified {
			get {
				return this.loadValueTFieldSpecified;
			}
			set {
				this.loadValueTFieldSpecified = value;
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public double loadValueB {
			get {
				return this.loadValueBField;
			}
			set {
				this.loadValueBField = value;
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool loadValueBSpecified {
			get {
				return this.loadValueBFieldSpecified;
			}
			set {
				this.loadValueBFieldSpecified = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	[
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMBeamElement)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMWallElement)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMSlabElement))
	]
	public abstract partial class CNOI_FEMElement : CNOI_FEMObject {
    }
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="NOISchema.xsd")]
	[
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMLineSupport)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMSpring)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMPointSupport)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMMeshOpening)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMMesh)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMElement)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMBeamElement)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMWallElement)),
	System.Xml.Serialization.XmlIncludeAttribute(typeof(CNOI_FEMSlabElement))
	]
	public abstract partial class CNOI_FEMObject : CNOI_DBObject {
	}
}
