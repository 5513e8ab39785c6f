/*
 * Holds the state and screen logic of a tabbed dialog for roof default settings. It keeps
 * header-profile strings and per-component data lists as fields. Its check-box handlers enable or
 * disable the dependent inputs so that only options that apply to the current choices can be
 * edited. The handlers set enabled states from the current Checked values rather than toggling
 * them, so repeated events do not drift. The header-profile button opens a modal
 * PurlinHeadProfileDlg seeded with the stored rafter string, and writes the new string back only
 * when that dialog was not canceled.
 */
using BeaverDll.Common;
using DevComponents.DotNetBar.SuperGrid;
using DoubleEdit;
using MaterialDlg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;

namespace Beaver.Forms.Roof
{
	public partial class DefaultSettingsRoofDlg : BeaverBaseFormDummy
	{
		#region Eigenschaften

		/// <summary>
		/// INI file object kept as form state; it starts null.
		/// </summary>
		private BeaverDll.Common.IniFile mIniFile;
		/// <summary>
		/// INI section object kept as form state; it starts null like the file above.
		/// </summary>
		private BeaverDll.Common.IniSection mAdjustmentSection;

		/// <summary>
		/// Copy of btnSellWallType's text, taken in the constructor that receives a parent form. It
		/// stays empty when the parameterless constructor is used.
		/// </summary>
		private string btnSellWallTypeText = "";

		//Header-Profile
		private string mHeadProfRafter = "";
		/// <summary>
		/// Header-profile strings for the other member types start empty. Only mHeadProfRafter is
		/// read or written in the handlers here.
		/// </summary>
		private string mHeadProfInfPurlin = "";
		private string mHeadProfPurlin = "";
		private string mHeadProfRidgePurlin = "";

		//Datengruppen
		private List<object> mDataRafter = new List<object>();
		/// <summary>
		/// This list and the ones below are untyped per-component data groups. Each starts as an
		/// empty list, never null, so callers can enumerate them without a null check.
		/// </summary>
		private List<object> mDataInfPurlin = new List<object>();
		private List<object> mDataPurlin = new List<object>();
		private List<object> mDataRidgePurlin = new List<object>();
		private List<object> mDataCollar = new List<object>();
		private List<object> mDataStraps = new List<object>();
		private List<object> mDataBattens = new List<object>();
		private List<object> mDataEdge = new List<object>();
		private List<object> mDataCollarbeamConnections = new List<object>();
		private List<object> mDataEavesBoard = new List<object>();
		private List<object> mDataVerge = new List<object>();
		private List<object> mDataOther = new List<object>();
		
		/// <summary>
		/// Path string that starts empty.
		/// </summary>
		private string mPathRoofAss = "";
		#endregion Eigenschaften

		#region Steuerelemente

		/// <summary>
		/// Container object for designer-managed components.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Main tab control. Each TabItem field below is paired with a TabControlPanel field
		/// holding that tab's inputs.
		/// </summary>
		private DevComponents.DotNetBar.TabControl tbSettings;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelBattens;
		private DevComponents.DotNetBar.Controls.GroupPanel gpBattensEaves;
		private System.Windows.Forms.RadioButton rbBattensEaves1;
		private DevComponents.DotNetBar.ButtonX btnBattensRoofTile;
		private DevComponents.DotNetBar.LabelX lbBattensRoofTile;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseBattens;
		private DevComponents.DotNetBar.TabItem tabBattens;
		private DevComponents.DotNetBar.TabControlPanel tabConPRafter;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRafterTraufe;
		/// <summary>
		/// Angle or size input for the two-section eaves cut. It is editable only while
		/// cbRafterTraufeTwoSectionCorner is checked, and inside cbRafterTraufe_CheckedChanged also
		/// only while one of the square, vertical or corner eaves options is checked.
		/// </summary>
		private DoubleEdit.DoubleBox dIRafterTraufeTwoSectionCorner;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeTwoSectionCorner;
		/// <summary>
		/// Opens the rafter header-profile dialog. cbRafterTraufe_CheckedChanged keeps it enabled
		/// exactly while cbRafterTraufeProfil is checked.
		/// </summary>
		private DevComponents.DotNetBar.ButtonX btnRafterTraufeHeaderProfil;
		/// <summary>
		/// Input tied to cbRafterTraufeCorner. It is enabled only while that box is checked, and
		/// only when the eaves handler takes its first branch.
		/// </summary>
		private DoubleEdit.DoubleBox dIRafterTraufeCorner;
		private DoubleEdit.DoubleBox dIRafterTraufeTwoSectionAbStirn;
		private DevComponents.DotNetBar.LabelX lbRafterTraufeTwoSectionAbStirn;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeTwoSectionHorizontal;
		/// <summary>
		/// Two-section option. It is enabled only when at least one of the square, vertical or
		/// corner eaves boxes is checked.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeTwoSection;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeProfil;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeCorner;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeVertical;
		/// <summary>
		/// The horizontal eaves option does not count toward the condition that unlocks the
		/// two-section controls; only the square, vertical and corner boxes do.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeHorizontal;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterTraufeSquare;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRafterRidgePurlin;
		private DevComponents.DotNetBar.LabelX lbRafterRidgePurlinBoringDiam;
		/// <summary>
		/// Boring option for the ridge purlin. cbRafterRidgePurlin_CheckedChanged enables it only
		/// while cbRafterRidgePurlinBlattung is checked.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterRidgePurlinBoring;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRafterRidgePurlinAusblatten;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterRidgePurlinAusRigth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterRidgePurlinAusLeft;
		/// <summary>
		/// Master switch of the ridge-purlin lap joint. It drives the enabled state of
		/// gpRafterRidgePurlinAusblatten, of cbRafterRidgePurlinBoring and of the boring diameter
		/// input.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterRidgePurlinBlattung;
		/// <summary>
		/// Enables the set-back label and input (lbRafterRidgePurlinRueck,
		/// dIRafterRidgePurlinRueck) while checked.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRafterRidgePurlinVertical;
		private DoubleEdit.DoubleBox dIRafterRidgePurlinRueck;
		private DevComponents.DotNetBar.LabelX lbRafterRidgePurlinRueck;
		private DevComponents.DotNetBar.Controls.GroupPanel gpProfileRafter;
		private DoubleEdit.DoubleBox dIRafterThick;
		private DoubleEdit.DoubleBox dIRafterHeigth;
		private DevComponents.DotNetBar.LabelX lbThickRafter;
		private DevComponents.DotNetBar.LabelX lbHeigthRafter;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseRafter;
		private DevComponents.DotNetBar.TabItem tabIRafter;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelCollarBeamEdge;
		private DevComponents.DotNetBar.TabItem tabCollarBeamEdge;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelRidgePurlin;
		private DevComponents.DotNetBar.TabItem tabRidgePurlin;
		private DevComponents.DotNetBar.TabControlPanel tbConPanelEavesBohle;
		private DevComponents.DotNetBar.TabItem tabEavesBohle;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelRoof;
		private DevComponents.DotNetBar.TabItem tabRoof;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelInfPurlin;
		private DevComponents.DotNetBar.TabItem tabInfPurlin;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelPurlin;
		private DevComponents.DotNetBar.TabItem tabPurlin;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelCollarBeam;
		private DevComponents.DotNetBar.TabItem tabCollarBeam;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelRidgeStraps;
		private DevComponents.DotNetBar.TabItem tabRidgeStraps;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelProjectionEdge;
		private DevComponents.DotNetBar.TabItem tabProjectionEdge;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelVerge;
		private DevComponents.DotNetBar.TabItem tabVerge;
		private DevComponents.DotNetBar.TabControlPanel tabConPanelWall;
		private DevComponents.DotNetBar.TabItem tabWall;
		private System.Windows.Forms.RadioButton rbBattensEaves3;
		private System.Windows.Forms.RadioButton rbBattensEaves2;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgeStrapsPosition;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgeStrapsPositionBottum;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgeStrapsPositionTop;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgeStrapsDirection;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgeStrapsDirectionLeft;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgeStrapsDirectionRight;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgeStrapsDirectionTwo;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgeStrapsDimension;
		private DoubleEdit.DoubleBox dIRidgeStrapsDimensionThick;
		private DoubleEdit.DoubleBox dIRidgeStrapsDimensionWidth;
		private DevComponents.DotNetBar.LabelX lbRidgeStrapsDimensionThick;
		private DevComponents.DotNetBar.LabelX lbRidgeStrapsDimensionWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseRidgeStraps;
		private DevComponents.DotNetBar.Controls.GroupPanel gpCollarBeamPosition;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamPositionFree;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamPositionBetween;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamPositionTop;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamPositionBottum;
		private DevComponents.DotNetBar.Controls.GroupPanel gpCollarBeamDirection;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamDirectionCenter;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamDirectionLeft;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamDirectionRigth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamDirectionTwo;
		private DevComponents.DotNetBar.Controls.GroupPanel gpCollarBeamDimension;
		private DoubleEdit.DoubleBox dICollarBeamDimensionRueck;
		private DoubleEdit.DoubleBox dICollarBeamDimensionGroove;
		private DevComponents.DotNetBar.LabelX lbCollarBeamDimensionRueck;
		private DevComponents.DotNetBar.LabelX lbCollarBeamDimensionGroove;
		private DoubleEdit.DoubleBox dICollarBeamDimensionThick;
		private DoubleEdit.DoubleBox dICollarBeamDimensionWidth;
		private DevComponents.DotNetBar.LabelX lbCollarBeamDimensionThick;
		private DevComponents.DotNetBar.LabelX lbCollarBeamDimensionWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseCollarBeam;
		private DevComponents.DotNetBar.Controls.GroupPanel gpCollarBeamEdgePurlin;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamEdgePurlinBohring;
		private DoubleEdit.DoubleBox dICollarBeamEdgePurlinBohring;
		private DevComponents.DotNetBar.LabelX lbCollarBeamEdgePurlinBohring;
		private DevComponents.DotNetBar.Controls.GroupPanel gpCollarBeamEdgeRafter;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCollarBeamEdgeRafterBohring;
		private DoubleEdit.DoubleBox dICollarBeamEdgeRafterBohring;
		private DevComponents.DotNetBar.LabelX lbCollarBeamEdgeRafterBohring;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseCollarBeamEdge;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofSurface;
		private DoubleEdit.DoubleBox dIRoofSurfaceThick;
		private DevComponents.DotNetBar.LabelX lbRoofSurfaceThick;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofCladding;
		private DoubleEdit.DoubleBox dIRoofCladdingDist;
		private DoubleEdit.DoubleBox dIRoofCladdingThick;
		private DevComponents.DotNetBar.LabelX lbRoofCladdingDist;
		private DevComponents.DotNetBar.LabelX lbRoofCladdingThick;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofCover;
		private DoubleEdit.DoubleBox dlRoofCoverWidth;
		private DevComponents.DotNetBar.LabelX lbRoofCoverThick;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofSubBatten;
		private DoubleEdit.DoubleBox dIRoofSubBattenWidth;
		private DevComponents.DotNetBar.LabelX lbRoofSubBattenWidth;
		private DoubleEdit.DoubleBox dIRoofSubBattenDist;
		private DoubleEdit.DoubleBox dIRoofSubBattenThick;
		private DevComponents.DotNetBar.LabelX lbRoofSubBattenDist;
		private DevComponents.DotNetBar.LabelX lbRoofSubBattenThick;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofIsulation;
		private DoubleEdit.DoubleBox dIRoofIsulationDist;
		private DoubleEdit.DoubleBox dIRoofIsulationThick;
		private DevComponents.DotNetBar.LabelX lbRoofIsulationDist;
		private DevComponents.DotNetBar.LabelX lbRoofIsulationThick;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRoofRoofCladding;
		private DoubleEdit.DoubleBox dIRoofRoofCladdingWidth;
		private DevComponents.DotNetBar.LabelX lbRoofRoofCladdingWidth;
		private DoubleEdit.DoubleBox dIRoofRoofCladdingDist;
		private DoubleEdit.DoubleBox dIRoofRoofCladdingThick;
		private DevComponents.DotNetBar.LabelX lbRoofRoofCladdingDist;
		private DevComponents.DotNetBar.LabelX lbRoofRoofCladdingThick;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofCreate;
		/// <summary>
		/// Control field declared with a generated name; it is not used in the handlers here.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX23;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofCreateIsulation;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX22;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRoofCreateRoofCladding;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX21;
		private DevComponents.DotNetBar.ButtonX btnRoofStructure;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseRoof;
		private DevComponents.DotNetBar.LabelX lbRoofStructure;
		private DevComponents.DotNetBar.Controls.GroupPanel gpEavesBohleDimension;
		private DoubleEdit.DoubleBox dIEavesBohleDimensionRoof;
		private DoubleEdit.DoubleBox dIEavesBohleDimension;
		private DevComponents.DotNetBar.LabelX lbEavesBohleDimensionRoof;
		private DevComponents.DotNetBar.LabelX lbEavesBohleDimension;
		private DoubleEdit.DoubleBox dIEavesBohleDimensionThick;
		private DoubleEdit.DoubleBox dIEavesBohleDimensionWidth;
		private DevComponents.DotNetBar.LabelX lbEavesBohleDimensionThick;
		private DevComponents.DotNetBar.LabelX lbEavesBohleDimensionWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseEavesBohle;
		private DevComponents.DotNetBar.Controls.GroupPanel gpBattensLocationDouble;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbBattensLocationDouble;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbBattensLocationUpright;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbBattensLocationFlat;
		private DevComponents.DotNetBar.Controls.GroupPanel gpBattensCrossSection;
		private DoubleEdit.DoubleBox dIBattensCrossSectionThick;
		private DoubleEdit.DoubleBox dIBattensCrossSectionWidth;
		private DevComponents.DotNetBar.LabelX lbBattensCrossSectionThick;
		private DevComponents.DotNetBar.LabelX lbBattensCrossSectionWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel gpBattensParams;
		private DevComponents.DotNetBar.LabelX lbBattensParamsVers_;
		private DevComponents.DotNetBar.LabelX lbBattensParamsRoof_;
		private DoubleEdit.DoubleBox dIBattensParamsVers;
		private DoubleEdit.DoubleBox dIBattensParamsRoof;
		private DevComponents.DotNetBar.LabelX lbBattensParamsVers;
		private DevComponents.DotNetBar.LabelX lbBattensParamsRoof;
		private DevComponents.DotNetBar.LabelX lbBattensParamsRidgePurlinDist_;
		private DevComponents.DotNetBar.LabelX lbBattensParamsLastDist_;
		private DoubleEdit.DoubleBox dIBattensParamsRidgePurlinDist;
		private DoubleEdit.DoubleBox dIBattensParamsLastDist;
		private DevComponents.DotNetBar.LabelX lbBattensParamsRidgePurlinDist;
		private DevComponents.DotNetBar.LabelX lbBattensParamsLastDist;
		private DevComponents.DotNetBar.LabelX lbBattensParamsFirstDist_;
		private DevComponents.DotNetBar.LabelX lbBattensParamsDist_;
		private DoubleEdit.DoubleBox dIBattensParamsFirstDist;
		private DoubleEdit.DoubleBox dIBattensParamsDist;
		private DevComponents.DotNetBar.LabelX lbBattensParamsFirstDist;
		private DevComponents.DotNetBar.LabelX lbBattensParamsDist;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPurlinFrom;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinFromDim;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinFromHeight;
		private DevComponents.DotNetBar.ButtonX btnPurlinHeaderProf;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPurlinOffCentre;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinOffCentrePlumb;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinOffCentreRectangle;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPurlinAlongCut;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinAlongCutTop;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinAlongCutBottum;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbPurlinAlongCutNo;
		private DevComponents.DotNetBar.Controls.GroupPanel gpPurlinDimension;
		private DoubleEdit.DoubleBox dIPurlinDimensionDim;
		private DevComponents.DotNetBar.LabelX lbPurlinDimensionDim;
		private DoubleEdit.DoubleBox dIPurlinDimensionThick;
		private DoubleEdit.DoubleBox dIPurlinDimensionWidth;
		private DevComponents.DotNetBar.LabelX lbPurlinDimensionThick;
		private DevComponents.DotNetBar.LabelX lbPurlinDimensionWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUsePurlin;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseWall;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseVerge;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseProjectionEdge;
		private DevComponents.DotNetBar.ButtonX btnInfPurlinHeaderProf;
		private DevComponents.DotNetBar.Controls.GroupPanel gpInfPurlinOffCentre;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbInfPurlinOffCentrePlumb;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbInfPurlinOffCentreRectangular;
		private DevComponents.DotNetBar.Controls.GroupPanel gpInfPurlinAlongCut;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbInfPurlinAlongCutTop;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbInfPurlinAlongCutBottum;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbInfPurlinAlongCutNo;
		private DevComponents.DotNetBar.Controls.GroupPanel gpInfPurlinDimension;
		private DoubleEdit.DoubleBox dIInfPurlinDimensionGround;
		private DevComponents.DotNetBar.LabelX lbInfPurlinDimensionGround;
		private DoubleEdit.DoubleBox dIInfPurlinDimensionThick;
		private DoubleEdit.DoubleBox dIInfPurlinDimensionWidth;
		private DevComponents.DotNetBar.LabelX lbInfPurlinDimensionThick;
		private DevComponents.DotNetBar.LabelX lbInfPurlinDimensionWidth;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseInfPurlin;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbUseRidgePurlin;
		private DevComponents.DotNetBar.ButtonX btnRidgePurlinHeaderProf;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgePurlinDimension;
		private DoubleEdit.DoubleBox dIRidgePurlinDimensionDim;
		private DevComponents.DotNetBar.LabelX lbRidgePurlinDimensionDim;
		private DoubleEdit.DoubleBox dIRidgePurlinDimensionThick;
		private DoubleEdit.DoubleBox dIRidgePurlinDimensionWidth;
		private DevComponents.DotNetBar.LabelX lbRidgePurlinDimensionThick;
		private DevComponents.DotNetBar.LabelX lbRidgePurlinDimensionWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgePurlinOffCentre;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgePurlinOffCentrePlumb;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgePurlinOffCentreRectangle;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgePurlinAlongCut;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgePurlinAlongCutTop;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgePurlinAlongCutBottum;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgePurlinAlongCutNo;
		private DevComponents.DotNetBar.Controls.GroupPanel gpVergeOverhang;
		private DoubleEdit.DoubleBox dIVergeOverhang;
		private DoubleEdit.DoubleBox dIVergeOverhangPurlin;
		private DevComponents.DotNetBar.LabelX lbVergeOverhang;
		private DevComponents.DotNetBar.LabelX lbVergeOverhangPurlin;
		private DoubleEdit.DoubleBox dIVergeOverhangRigth;
		private DoubleEdit.DoubleBox dIVergeOverhangLeft;
		private DevComponents.DotNetBar.LabelX lbVergeOverhangRigth;
		private DevComponents.DotNetBar.LabelX lbVergeOverhangLeft;
		private DevComponents.DotNetBar.Controls.GroupPanel gpVergeType;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbVergeTypeDrei;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbVergeTypeTrap;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbVergeTypePara;
		private DevComponents.DotNetBar.Controls.GroupPanel gpWall;
		private DevComponents.DotNetBar.ButtonX btnResetWallType;
		private DevComponents.DotNetBar.ButtonX btnSellWallType;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallOnInfPurlin;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbWallShowAssistent;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateWall;
		private DoubleEdit.DoubleBox dIWallWidth;
		private DevComponents.DotNetBar.LabelX lbWallWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRidgeStrapsVals;
		private DoubleEdit.DoubleBox dIRidgeStrapsValsKamm;
		private DoubleEdit.DoubleBox dIRidgeStrapsValsRueck;
		private DevComponents.DotNetBar.LabelX lbRidgeStrapsValsKamm;
		private DevComponents.DotNetBar.LabelX lbRidgeStrapsValsRueck;
		private DevComponents.DotNetBar.Controls.GroupPanel gpProjectionEdgeBohring;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeBohringBottum_;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeBohringTop_;
		private DoubleEdit.DoubleBox dIProjectionEdgeBohringBottum;
		private DoubleEdit.DoubleBox dIProjectionEdgeBohringTop;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeBohringBottum;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeBohringTop;
		private DevComponents.DotNetBar.Controls.GroupPanel gpProjectionEdgeVersatz;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeVersatzBottum_;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeVersatzTop_;
		private DoubleEdit.DoubleBox dIProjectionEdgeVersatzBottum;
		private DoubleEdit.DoubleBox dIProjectionEdgeVersatzTop;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeVersatzBottum;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeVersatzTop;
		private DevComponents.DotNetBar.Controls.GroupPanel gpProjectionEdgeDimension;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeDimensionDim_;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeDimensionThick_;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeDimensionWidth_;
		private DoubleEdit.DoubleBox dIProjectionEdgeDimensionDim;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeDimensionDim;
		private DoubleEdit.DoubleBox dIProjectionEdgeDimensionThick;
		private DoubleEdit.DoubleBox dIProjectionEdgeDimensionWdith;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeDimensionThick;
		private DevComponents.DotNetBar.LabelX lbProjectionEdgeDimensionWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRafterTraufeTwoSection;
		private DevComponents.DotNetBar.Controls.GroupPanel gpRafterTraufeCross;
		private DevComponents.DotNetBar.LabelX lbRafterTraufeAufh;
		private DoubleEdit.DoubleBox dIRafterTraufeAufh;
		/// <summary>
		/// Diameter input for the ridge-purlin boring. It is editable only when both the lap-joint
		/// box and the boring box are checked.
		/// </summary>
		private DoubleEdit.DoubleBox dIRafterRidgePurlinBoring;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCollarDrillWithoutPurlin;
		/// <summary>
		/// Declared as a CheckBoxX despite its rb prefix, so it behaves as an independent check
		/// box, not as part of a radio group.
		/// </summary>
		private DevComponents.DotNetBar.Controls.CheckBoxX rbLastBattenFix;
		private DevComponents.DotNetBar.LabelX lblSightRoofCladThick;
		private DoubleEdit.DoubleBox dbSightRoofCladThick;
		private DevComponents.DotNetBar.LabelX labelX3;
		/// <summary>
		/// Combo box for the ridge type, placed next to the ridge height and width inputs declared
		/// below.
		/// </summary>
		private DevComponents.DotNetBar.Controls.ComboBoxEx cboRidgeType;
		private DoubleEdit.DoubleBox dbRidgeHeight;
		private DoubleEdit.DoubleBox dbRidgeWidth;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DevComponents.DotNetBar.LabelX labelX2;

		#endregion Steuerelemente


		/// <summary>
		/// The parameterless constructor only builds the controls. It does not capture
		/// btnSellWallType's text, does not hide the standard button and does not call
		/// AddFreeTimberRidge, so btnSellWallTypeText stays empty.
		/// </summary>
		public DefaultSettingsRoofDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Main constructor: it passes the parent MDI form to the base class, builds the controls,
		/// then adjusts them. The steps run in a fixed order because each later step uses controls
		/// or state that the earlier ones set up.
		/// </summary>
		public DefaultSettingsRoofDlg(MDIParent parent)
			: base(parent)
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the stored text is whatever that call left on the
			// button, before any later change made elsewhere.
			btnSellWallTypeText = btnSellWallType.Text;
			//StandardForm nicht aktivieren
			this.buttonFromStandardVisible = false;
			this.AsStandardButton.Visible = false;
			// Runs last, after the controls exist and the standard button has been hidden.
			AddFreeTimberRidge();
		}


		#region RafterRidgePurlin (RafterRidgePurlin_tabpage)

		/// <summary>
		/// Dachpfettenblättung
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbRafterRidgePurlin_CheckedChanged(object sender, EventArgs e)
		{
			// Recomputes every dependent enabled state from scratch on each event. This keeps the
			// controls consistent whichever of the lap-joint or vertical boxes raised the change.
			// Example: with Blattung checked and Boring unchecked, the group panel and the boring
			// box are enabled but the diameter input is not.
			try
			{
				// The set-back label and input depend only on the vertical box, independently of
				// the lap-joint state.
				lbRafterRidgePurlinRueck.Enabled = cbRafterRidgePurlinVertical.Checked;
				dIRafterRidgePurlinRueck.Enabled = cbRafterRidgePurlinVertical.Checked;
				gpRafterRidgePurlinAusblatten.Enabled = cbRafterRidgePurlinBlattung.Checked;
				// While Blattung is unchecked the boring box cannot be clicked, though its Checked
				// value is kept. Re-checking Blattung restores the earlier boring choice.
				cbRafterRidgePurlinBoring.Enabled = cbRafterRidgePurlinBlattung.Checked;
				// Both conditions are needed. A boring box still checked from before must not
				// unlock the diameter input while the lap joint is off.
				dIRafterRidgePurlinBoring.Enabled = cbRafterRidgePurlinBlattung.Checked && cbRafterRidgePurlinBoring.Checked;
			}
			catch (Exception ex)
			{
				// Any exception from a control is recorded through Globals.AddError and swallowed,
				// so the dialog stays open.
				Globals.AddError(ex);
			}
		}

		private void cbRafterRidgePurlinBoring_CheckedChanged(object sender, EventArgs e)
		{
			// Handles a change of the boring box itself. Since that box is only clickable while
			// Blattung is checked, a user click leaves both conditions true whenever the input
			// becomes enabled.
			try
			{
				// The diameter label and input follow the boring box directly. Here the lap-joint
				// state is not checked again.
				lbRafterRidgePurlinBoringDiam.Enabled = cbRafterRidgePurlinBoring.Checked;
				dIRafterRidgePurlinBoring.Enabled = cbRafterRidgePurlinBoring.Checked;
			}
			catch (Exception ex)
			{
				// Errors are logged through Globals.AddError instead of escaping the event
				// handler.
				Globals.AddError(ex);
			}
		}
		#endregion RafterRidgePurlin

		#region RafterTraufe

		/// <summary>
		/// Sets the eaves-cut dependent controls. traufeCorner is true when any of the square,
		/// vertical or corner boxes is checked. Example: only Horizontal checked gives false, so
		/// all two-section controls are disabled. Square plus Corner gives true, and the corner
		/// input is enabled.
		/// </summary>
		private void cbRafterTraufe_CheckedChanged(object sender, EventArgs e)
		{
			// Starts true and is cleared only in the else branch, when none of the three boxes is
			// checked.
			bool traufeCorner = true;
			if (cbRafterTraufeSquare.Checked || cbRafterTraufeVertical.Checked || cbRafterTraufeCorner.Checked)
			{
				// This assignment happens only in the true branch. When all three boxes are
				// unchecked, dIRafterTraufeCorner keeps its previous enabled state.
				dIRafterTraufeCorner.Enabled = cbRafterTraufeCorner.Checked;
			}
			else
			{
				traufeCorner = false;
			}

			// The header-profile button tracks the profile box on every eaves change, independent
			// of traufeCorner.
			if (cbRafterTraufeProfil.Checked)
				btnRafterTraufeHeaderProfil.Enabled = true;
			else btnRafterTraufeHeaderProfil.Enabled = false;

			// The two-section checkboxes, the end-distance label and the end-distance input are
			// enabled exactly when traufeCorner is true. Their Checked values are not cleared when
			// they are disabled.
			cbRafterTraufeTwoSection.Enabled = traufeCorner;
			cbRafterTraufeTwoSectionHorizontal.Enabled = traufeCorner;
			cbRafterTraufeTwoSectionCorner.Enabled = traufeCorner;
			// Needs both the eaves condition and the two-section corner box. Example: traufeCorner
			// true but the box unchecked gives a disabled input.
			dIRafterTraufeTwoSectionCorner.Enabled = traufeCorner && cbRafterTraufeTwoSectionCorner.Checked;
			lbRafterTraufeTwoSectionAbStirn.Enabled = traufeCorner;
			dIRafterTraufeTwoSectionAbStirn.Enabled = traufeCorner;
		}


		/// <summary>
		/// Reacts only to its own checkbox. When that box is clickable, traufeCorner was true at
		/// the last eaves change, so the result matches the combined rule in
		/// cbRafterTraufe_CheckedChanged.
		/// </summary>
		private void cbRafterTraufeTwoSectionCorner_CheckedChanged(object sender, EventArgs e)
		{
			dIRafterTraufeTwoSectionCorner.Enabled = cbRafterTraufeTwoSectionCorner.Checked;
		}

		#region PurlinHeaderShape (abstract)

		/// <summary>
		/// Lets the user edit the rafter header profile in a separate modal dialog and keeps the
		/// result as a string in mHeadProfRafter.
		/// </summary>
		private void btnRafterTraufeHeaderProfil_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog receives two fixed numeric values and the current profile string. On
				// the first open that string is empty.
				PurlinHeadProfileDlg dlg = new PurlinHeadProfileDlg(15d, 16d, mHeadProfRafter);
				// ShowDialog blocks until the profile dialog closes, so dlg.canceled is read only
				// after the user has finished.
				dlg.ShowDialog();
				// On cancel the previous string is kept unchanged. Only a confirmed dialog
				// replaces it.
				if (!dlg.canceled)
				{
					// Stores the dialog's result string as returned by GetValueString.
					mHeadProfRafter = dlg.GetValueString();
				}
			}
			catch (Exception ex)
			{
				// Failures while creating or showing the dialog are logged through
				// Globals.AddError, and mHeadProfRafter keeps its old value.
				Globals.AddError(ex);
			}
		}

		#endregion
		#endregion RafterTraufe
	}
}
