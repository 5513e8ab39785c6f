namespace Beaver.Forms.Roof
{
    partial class DefaultSettingsRoofDlg
    {
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DefaultSettingsRoofDlg));
            this.tbSettings = new DevComponents.DotNetBar.TabControl();
            this.tabConPRafter = new DevComponents.DotNetBar.TabControlPanel();
            this.gpRafterTraufeCross = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRafterTraufeAufh = new DoubleEdit.DoubleBox();
            this.lbRafterTraufeAufh = new DevComponents.DotNetBar.LabelX();
            this.gpRafterTraufe = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gpRafterTraufeTwoSection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRafterTraufeTwoSection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterTraufeTwoSectionHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterTraufeTwoSectionCorner = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dIRafterTraufeTwoSectionCorner = new DoubleEdit.DoubleBox();
            this.lbRafterTraufeTwoSectionAbStirn = new DevComponents.DotNetBar.LabelX();
            this.dIRafterTraufeTwoSectionAbStirn = new DoubleEdit.DoubleBox();
            this.btnRafterTraufeHeaderProfil = new DevComponents.DotNetBar.ButtonX();
            this.cbRafterTraufeProfil = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterTraufeCorner = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterTraufeVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterTraufeHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterTraufeSquare = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dIRafterTraufeCorner = new DoubleEdit.DoubleBox();
            this.gpRafterRidgePurlin = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRafterRidgePurlinBoring = new DoubleEdit.DoubleBox();
            this.lbRafterRidgePurlinBoringDiam = new DevComponents.DotNetBar.LabelX();
            this.cbRafterRidgePurlinBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpRafterRidgePurlinAusblatten = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRafterRidgePurlinAusRigth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterRidgePurlinAusLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterRidgePurlinBlattung = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRafterRidgePurlinVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dIRafterRidgePurlinRueck = new DoubleEdit.DoubleBox();
            this.lbRafterRidgePurlinRueck = new DevComponents.DotNetBar.LabelX();
            this.gpProfileRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRafterThick = new DoubleEdit.DoubleBox();
            this.dIRafterHeigth = new DoubleEdit.DoubleBox();
            this.lbThickRafter = new DevComponents.DotNetBar.LabelX();
            this.lbHeigthRafter = new DevComponents.DotNetBar.LabelX();
            this.cbUseRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabIRafter = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelRoof = new DevComponents.DotNetBar.TabControlPanel();
            this.gpRoofSurface = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lblSightRoofCladThick = new DevComponents.DotNetBar.LabelX();
            this.dbSightRoofCladThick = new DoubleEdit.DoubleBox();
            this.lbRoofSurfaceThick = new DevComponents.DotNetBar.LabelX();
            this.dlRoofCoverWidth = new DoubleEdit.DoubleBox();
            this.gpRoofCladding = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRoofIsulationDist = new DoubleEdit.DoubleBox();
            this.dIRoofIsulationThick = new DoubleEdit.DoubleBox();
            this.lbRoofCladdingDist = new DevComponents.DotNetBar.LabelX();
            this.lbRoofCladdingThick = new DevComponents.DotNetBar.LabelX();
            this.gpRoofCover = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.cboRidgeType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.dbRidgeHeight = new DoubleEdit.DoubleBox();
            this.dbRidgeWidth = new DoubleEdit.DoubleBox();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.dIRoofSurfaceThick = new DoubleEdit.DoubleBox();
            this.lbRoofCoverThick = new DevComponents.DotNetBar.LabelX();
            this.gpRoofSubBatten = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRoofSubBattenWidth = new DoubleEdit.DoubleBox();
            this.lbRoofSubBattenWidth = new DevComponents.DotNetBar.LabelX();
            this.dIRoofSubBattenDist = new DoubleEdit.DoubleBox();
            this.dIRoofSubBattenThick = new DoubleEdit.DoubleBox();
            this.lbRoofSubBattenDist = new DevComponents.DotNetBar.LabelX();
            this.lbRoofSubBattenThick = new DevComponents.DotNetBar.LabelX();
            this.gpRoofIsulation = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbRoofIsulationDist = new DevComponents.DotNetBar.LabelX();
            this.dIRoofCladdingDist = new DoubleEdit.DoubleBox();
            this.lbRoofIsulationThick = new DevComponents.DotNetBar.LabelX();
            this.dIRoofCladdingThick = new DoubleEdit.DoubleBox();
            this.gpRoofRoofCladding = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRoofRoofCladdingWidth = new DoubleEdit.DoubleBox();
            this.lbRoofRoofCladdingWidth = new DevComponents.DotNetBar.LabelX();
            this.dIRoofRoofCladdingDist = new DoubleEdit.DoubleBox();
            this.dIRoofRoofCladdingThick = new DoubleEdit.DoubleBox();
            this.lbRoofRoofCladdingDist = new DevComponents.DotNetBar.LabelX();
            this.lbRoofRoofCladdingThick = new DevComponents.DotNetBar.LabelX();
            this.cbRoofCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX23 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRoofCreateIsulation = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX22 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRoofCreateRoofCladding = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX21 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnRoofStructure = new DevComponents.DotNetBar.ButtonX();
            this.cbUseRoof = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbRoofStructure = new DevComponents.DotNetBar.LabelX();
            this.tabRoof = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelBattens = new DevComponents.DotNetBar.TabControlPanel();
            this.gpBattensLocationDouble = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbBattensLocationDouble = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBattensLocationUpright = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbBattensLocationFlat = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpBattensCrossSection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIBattensCrossSectionThick = new DoubleEdit.DoubleBox();
            this.dIBattensCrossSectionWidth = new DoubleEdit.DoubleBox();
            this.lbBattensCrossSectionThick = new DevComponents.DotNetBar.LabelX();
            this.lbBattensCrossSectionWidth = new DevComponents.DotNetBar.LabelX();
            this.gpBattensParams = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbLastBattenFix = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbBattensParamsVers_ = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsRoof_ = new DevComponents.DotNetBar.LabelX();
            this.dIBattensParamsVers = new DoubleEdit.DoubleBox();
            this.dIBattensParamsRoof = new DoubleEdit.DoubleBox();
            this.lbBattensParamsVers = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsRoof = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsRidgePurlinDist_ = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsLastDist_ = new DevComponents.DotNetBar.LabelX();
            this.dIBattensParamsRidgePurlinDist = new DoubleEdit.DoubleBox();
            this.dIBattensParamsLastDist = new DoubleEdit.DoubleBox();
            this.lbBattensParamsRidgePurlinDist = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsLastDist = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsFirstDist_ = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsDist_ = new DevComponents.DotNetBar.LabelX();
            this.dIBattensParamsFirstDist = new DoubleEdit.DoubleBox();
            this.dIBattensParamsDist = new DoubleEdit.DoubleBox();
            this.lbBattensParamsFirstDist = new DevComponents.DotNetBar.LabelX();
            this.lbBattensParamsDist = new DevComponents.DotNetBar.LabelX();
            this.gpBattensEaves = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbBattensEaves3 = new System.Windows.Forms.RadioButton();
            this.rbBattensEaves2 = new System.Windows.Forms.RadioButton();
            this.rbBattensEaves1 = new System.Windows.Forms.RadioButton();
            this.btnBattensRoofTile = new DevComponents.DotNetBar.ButtonX();
            this.lbBattensRoofTile = new DevComponents.DotNetBar.LabelX();
            this.cbUseBattens = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabBattens = new DevComponents.DotNetBar.TabItem(this.components);
            this.tbConPanelEavesBohle = new DevComponents.DotNetBar.TabControlPanel();
            this.gpEavesBohleDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIEavesBohleDimensionRoof = new DoubleEdit.DoubleBox();
            this.dIEavesBohleDimension = new DoubleEdit.DoubleBox();
            this.lbEavesBohleDimensionRoof = new DevComponents.DotNetBar.LabelX();
            this.lbEavesBohleDimension = new DevComponents.DotNetBar.LabelX();
            this.dIEavesBohleDimensionThick = new DoubleEdit.DoubleBox();
            this.dIEavesBohleDimensionWidth = new DoubleEdit.DoubleBox();
            this.lbEavesBohleDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbEavesBohleDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUseEavesBohle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabEavesBohle = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelCollarBeamEdge = new DevComponents.DotNetBar.TabControlPanel();
            this.gpCollarBeamEdgePurlin = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCollarDrillWithoutPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamEdgePurlinBohring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dICollarBeamEdgePurlinBohring = new DoubleEdit.DoubleBox();
            this.lbCollarBeamEdgePurlinBohring = new DevComponents.DotNetBar.LabelX();
            this.gpCollarBeamEdgeRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbCollarBeamEdgeRafterBohring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dICollarBeamEdgeRafterBohring = new DoubleEdit.DoubleBox();
            this.lbCollarBeamEdgeRafterBohring = new DevComponents.DotNetBar.LabelX();
            this.cbUseCollarBeamEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabCollarBeamEdge = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelInfPurlin = new DevComponents.DotNetBar.TabControlPanel();
            this.btnInfPurlinHeaderProf = new DevComponents.DotNetBar.ButtonX();
            this.gpInfPurlinOffCentre = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbInfPurlinOffCentrePlumb = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbInfPurlinOffCentreRectangular = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpInfPurlinAlongCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbInfPurlinAlongCutTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbInfPurlinAlongCutBottum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbInfPurlinAlongCutNo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpInfPurlinDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIInfPurlinDimensionGround = new DoubleEdit.DoubleBox();
            this.lbInfPurlinDimensionGround = new DevComponents.DotNetBar.LabelX();
            this.dIInfPurlinDimensionThick = new DoubleEdit.DoubleBox();
            this.dIInfPurlinDimensionWidth = new DoubleEdit.DoubleBox();
            this.lbInfPurlinDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbInfPurlinDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUseInfPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabInfPurlin = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelPurlin = new DevComponents.DotNetBar.TabControlPanel();
            this.gpPurlinFrom = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbPurlinFromDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPurlinFromHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnPurlinHeaderProf = new DevComponents.DotNetBar.ButtonX();
            this.gpPurlinOffCentre = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbPurlinOffCentrePlumb = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPurlinOffCentreRectangle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPurlinAlongCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbPurlinAlongCutTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPurlinAlongCutBottum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPurlinAlongCutNo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpPurlinDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIPurlinDimensionDim = new DoubleEdit.DoubleBox();
            this.lbPurlinDimensionDim = new DevComponents.DotNetBar.LabelX();
            this.dIPurlinDimensionThick = new DoubleEdit.DoubleBox();
            this.dIPurlinDimensionWidth = new DoubleEdit.DoubleBox();
            this.lbPurlinDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbPurlinDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUsePurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPurlin = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelRidgePurlin = new DevComponents.DotNetBar.TabControlPanel();
            this.cbUseRidgePurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.btnRidgePurlinHeaderProf = new DevComponents.DotNetBar.ButtonX();
            this.gpRidgePurlinDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRidgePurlinDimensionDim = new DoubleEdit.DoubleBox();
            this.lbRidgePurlinDimensionDim = new DevComponents.DotNetBar.LabelX();
            this.dIRidgePurlinDimensionThick = new DoubleEdit.DoubleBox();
            this.dIRidgePurlinDimensionWidth = new DoubleEdit.DoubleBox();
            this.lbRidgePurlinDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbRidgePurlinDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.gpRidgePurlinOffCentre = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRidgePurlinOffCentrePlumb = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgePurlinOffCentreRectangle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpRidgePurlinAlongCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRidgePurlinAlongCutTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgePurlinAlongCutBottum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgePurlinAlongCutNo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabRidgePurlin = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelCollarBeam = new DevComponents.DotNetBar.TabControlPanel();
            this.gpCollarBeamPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbCollarBeamPositionFree = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamPositionBetween = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamPositionTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamPositionBottum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpCollarBeamDirection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbCollarBeamDirectionCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamDirectionLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamDirectionRigth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCollarBeamDirectionTwo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpCollarBeamDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dICollarBeamDimensionRueck = new DoubleEdit.DoubleBox();
            this.dICollarBeamDimensionGroove = new DoubleEdit.DoubleBox();
            this.lbCollarBeamDimensionRueck = new DevComponents.DotNetBar.LabelX();
            this.lbCollarBeamDimensionGroove = new DevComponents.DotNetBar.LabelX();
            this.dICollarBeamDimensionThick = new DoubleEdit.DoubleBox();
            this.dICollarBeamDimensionWidth = new DoubleEdit.DoubleBox();
            this.lbCollarBeamDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbCollarBeamDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUseCollarBeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabCollarBeam = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelRidgeStraps = new DevComponents.DotNetBar.TabControlPanel();
            this.gpRidgeStrapsVals = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRidgeStrapsValsKamm = new DoubleEdit.DoubleBox();
            this.dIRidgeStrapsValsRueck = new DoubleEdit.DoubleBox();
            this.lbRidgeStrapsValsKamm = new DevComponents.DotNetBar.LabelX();
            this.lbRidgeStrapsValsRueck = new DevComponents.DotNetBar.LabelX();
            this.gpRidgeStrapsPosition = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRidgeStrapsPositionBottum = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgeStrapsPositionTop = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpRidgeStrapsDirection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRidgeStrapsDirectionLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgeStrapsDirectionRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbRidgeStrapsDirectionTwo = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gpRidgeStrapsDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIRidgeStrapsDimensionThick = new DoubleEdit.DoubleBox();
            this.dIRidgeStrapsDimensionWidth = new DoubleEdit.DoubleBox();
            this.lbRidgeStrapsDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbRidgeStrapsDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUseRidgeStraps = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabRidgeStraps = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelProjectionEdge = new DevComponents.DotNetBar.TabControlPanel();
            this.gpProjectionEdgeBohring = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbProjectionEdgeBohringBottum_ = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeBohringTop_ = new DevComponents.DotNetBar.LabelX();
            this.dIProjectionEdgeBohringBottum = new DoubleEdit.DoubleBox();
            this.dIProjectionEdgeBohringTop = new DoubleEdit.DoubleBox();
            this.lbProjectionEdgeBohringBottum = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeBohringTop = new DevComponents.DotNetBar.LabelX();
            this.gpProjectionEdgeVersatz = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbProjectionEdgeVersatzBottum_ = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeVersatzTop_ = new DevComponents.DotNetBar.LabelX();
            this.dIProjectionEdgeVersatzBottum = new DoubleEdit.DoubleBox();
            this.dIProjectionEdgeVersatzTop = new DoubleEdit.DoubleBox();
            this.lbProjectionEdgeVersatzBottum = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeVersatzTop = new DevComponents.DotNetBar.LabelX();
            this.gpProjectionEdgeDimension = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.lbProjectionEdgeDimensionDim_ = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeDimensionThick_ = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeDimensionWidth_ = new DevComponents.DotNetBar.LabelX();
            this.dIProjectionEdgeDimensionDim = new DoubleEdit.DoubleBox();
            this.lbProjectionEdgeDimensionDim = new DevComponents.DotNetBar.LabelX();
            this.dIProjectionEdgeDimensionThick = new DoubleEdit.DoubleBox();
            this.dIProjectionEdgeDimensionWdith = new DoubleEdit.DoubleBox();
            this.lbProjectionEdgeDimensionThick = new DevComponents.DotNetBar.LabelX();
            this.lbProjectionEdgeDimensionWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUseProjectionEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabProjectionEdge = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelVerge = new DevComponents.DotNetBar.TabControlPanel();
            this.gpVergeOverhang = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dIVergeOverhang = new DoubleEdit.DoubleBox();
            this.dIVergeOverhangPurlin = new DoubleEdit.DoubleBox();
            this.lbVergeOverhang = new DevComponents.DotNetBar.LabelX();
            this.lbVergeOverhangPurlin = new DevComponents.DotNetBar.LabelX();
            this.dIVergeOverhangRigth = new DoubleEdit.DoubleBox();
            this.dIVergeOverhangLeft = new DoubleEdit.DoubleBox();
            this.lbVergeOverhangRigth = new DevComponents.DotNetBar.LabelX();
            this.lbVergeOverhangLeft = new DevComponents.DotNetBar.LabelX();
            this.gpVergeType = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbVergeTypeDrei = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbVergeTypeTrap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbVergeTypePara = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbUseVerge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabVerge = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabConPanelWall = new DevComponents.DotNetBar.TabControlPanel();
            this.gpWall = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.btnResetWallType = new DevComponents.DotNetBar.ButtonX();
            this.btnSellWallType = new DevComponents.DotNetBar.ButtonX();
            this.cbWallOnInfPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbWallShowAssistent = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dIWallWidth = new DoubleEdit.DoubleBox();
            this.lbWallWidth = new DevComponents.DotNetBar.LabelX();
            this.cbUseWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabWall = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tbSettings)).BeginInit();
            this.tbSettings.SuspendLayout();
            this.tabConPRafter.SuspendLayout();
            this.gpRafterTraufeCross.SuspendLayout();
            this.gpRafterTraufe.SuspendLayout();
            this.gpRafterTraufeTwoSection.SuspendLayout();
            this.gpRafterRidgePurlin.SuspendLayout();
            this.gpRafterRidgePurlinAusblatten.SuspendLayout();
            this.gpProfileRafter.SuspendLayout();
            this.tabConPanelRoof.SuspendLayout();
            this.gpRoofSurface.SuspendLayout();
            this.gpRoofCladding.SuspendLayout();
            this.gpRoofCover.SuspendLayout();
            this.gpRoofSubBatten.SuspendLayout();
            this.gpRoofIsulation.SuspendLayout();
            this.gpRoofRoofCladding.SuspendLayout();
            this.tabConPanelBattens.SuspendLayout();
            this.gpBattensLocationDouble.SuspendLayout();
            this.gpBattensCrossSection.SuspendLayout();
            this.gpBattensParams.SuspendLayout();
            this.gpBattensEaves.SuspendLayout();
            this.tbConPanelEavesBohle.SuspendLayout();
            this.gpEavesBohleDimension.SuspendLayout();
            this.tabConPanelCollarBeamEdge.SuspendLayout();
            this.gpCollarBeamEdgePurlin.SuspendLayout();
            this.gpCollarBeamEdgeRafter.SuspendLayout();
            this.tabConPanelInfPurlin.SuspendLayout();
            this.gpInfPurlinOffCentre.SuspendLayout();
            this.gpInfPurlinAlongCut.SuspendLayout();
            this.gpInfPurlinDimension.SuspendLayout();
            this.tabConPanelPurlin.SuspendLayout();
            this.gpPurlinFrom.SuspendLayout();
            this.gpPurlinOffCentre.SuspendLayout();
            this.gpPurlinAlongCut.SuspendLayout();
            this.gpPurlinDimension.SuspendLayout();
            this.tabConPanelRidgePurlin.SuspendLayout();
            this.gpRidgePurlinDimension.SuspendLayout();
            this.gpRidgePurlinOffCentre.SuspendLayout();
            this.gpRidgePurlinAlongCut.SuspendLayout();
            this.tabConPanelCollarBeam.SuspendLayout();
            this.gpCollarBeamPosition.SuspendLayout();
            this.gpCollarBeamDirection.SuspendLayout();
            this.gpCollarBeamDimension.SuspendLayout();
            this.tabConPanelRidgeStraps.SuspendLayout();
            this.gpRidgeStrapsVals.SuspendLayout();
            this.gpRidgeStrapsPosition.SuspendLayout();
            this.gpRidgeStrapsDirection.SuspendLayout();
            this.gpRidgeStrapsDimension.SuspendLayout();
            this.tabConPanelProjectionEdge.SuspendLayout();
            this.gpProjectionEdgeBohring.SuspendLayout();
            this.gpProjectionEdgeVersatz.SuspendLayout();
            this.gpProjectionEdgeDimension.SuspendLayout();
            this.tabConPanelVerge.SuspendLayout();
            this.gpVergeOverhang.SuspendLayout();
            this.gpVergeType.SuspendLayout();
            this.tabConPanelWall.SuspendLayout();
            this.gpWall.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSettings
            // 
            this.tbSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.tbSettings.CanReorderTabs = false;
            this.tbSettings.CloseButtonVisible = true;
            this.tbSettings.Controls.Add(this.tabConPanelRoof);
            this.tbSettings.Controls.Add(this.tabConPanelBattens);
            this.tbSettings.Controls.Add(this.tabConPRafter);
            this.tbSettings.Controls.Add(this.tbConPanelEavesBohle);
            this.tbSettings.Controls.Add(this.tabConPanelCollarBeamEdge);
            this.tbSettings.Controls.Add(this.tabConPanelInfPurlin);
            this.tbSettings.Controls.Add(this.tabConPanelPurlin);
            this.tbSettings.Controls.Add(this.tabConPanelRidgePurlin);
            this.tbSettings.Controls.Add(this.tabConPanelCollarBeam);
            this.tbSettings.Controls.Add(this.tabConPanelRidgeStraps);
            this.tbSettings.Controls.Add(this.tabConPanelProjectionEdge);
            this.tbSettings.Controls.Add(this.tabConPanelVerge);
            this.tbSettings.Controls.Add(this.tabConPanelWall);
            resources.ApplyResources(this.tbSettings, "tbSettings");
            this.tbSettings.Name = "tbSettings";
            this.tbSettings.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tbSettings.SelectedTabIndex = 0;
            this.tbSettings.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.tbSettings.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tbSettings.Tabs.Add(this.tabIRafter);
            this.tbSettings.Tabs.Add(this.tabBattens);
            this.tbSettings.Tabs.Add(this.tabEavesBohle);
            this.tbSettings.Tabs.Add(this.tabRoof);
            this.tbSettings.Tabs.Add(this.tabInfPurlin);
            this.tbSettings.Tabs.Add(this.tabPurlin);
            this.tbSettings.Tabs.Add(this.tabRidgePurlin);
            this.tbSettings.Tabs.Add(this.tabCollarBeam);
            this.tbSettings.Tabs.Add(this.tabCollarBeamEdge);
            this.tbSettings.Tabs.Add(this.tabRidgeStraps);
            this.tbSettings.Tabs.Add(this.tabProjectionEdge);
            this.tbSettings.Tabs.Add(this.tabVerge);
            this.tbSettings.Tabs.Add(this.tabWall);
            // 
            // tabConPRafter
            // 
            resources.ApplyResources(this.tabConPRafter, "tabConPRafter");
            this.tabConPRafter.CanvasColor = System.Drawing.Color.Transparent;
            this.tabConPRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.tabConPRafter.Controls.Add(this.gpRafterTraufeCross);
            this.tabConPRafter.Controls.Add(this.gpRafterTraufe);
            this.tabConPRafter.Controls.Add(this.gpRafterRidgePurlin);
            this.tabConPRafter.Controls.Add(this.gpProfileRafter);
            this.tabConPRafter.Controls.Add(this.cbUseRafter);
            this.tabConPRafter.Name = "tabConPRafter";
            this.tabConPRafter.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabConPRafter.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabConPRafter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabConPRafter.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabConPRafter.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabConPRafter.Style.GradientAngle = 90;
            this.tabConPRafter.TabItem = this.tabIRafter;
            // 
            // gpRafterTraufeCross
            // 
            this.gpRafterTraufeCross.BackColor = System.Drawing.Color.Transparent;
            this.gpRafterTraufeCross.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRafterTraufeCross.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.gpRafterTraufeCross.Controls.Add(this.dIRafterTraufeAufh);
            this.gpRafterTraufeCross.Controls.Add(this.lbRafterTraufeAufh);
            resources.ApplyResources(this.gpRafterTraufeCross, "gpRafterTraufeCross");
            this.gpRafterTraufeCross.Name = "gpRafterTraufeCross";
            this.gpRafterTraufeCross.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRafterTraufeCross.Style.BackColorGradientAngle = 90;
            this.gpRafterTraufeCross.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRafterTraufeCross.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeCross.Style.BorderBottomWidth = 1;
            this.gpRafterTraufeCross.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRafterTraufeCross.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeCross.Style.BorderLeftWidth = 1;
            this.gpRafterTraufeCross.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeCross.Style.BorderRightWidth = 1;
            this.gpRafterTraufeCross.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeCross.Style.BorderTopWidth = 1;
            this.gpRafterTraufeCross.Style.CornerDiameter = 4;
            this.gpRafterTraufeCross.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRafterTraufeCross.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRafterTraufeCross.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRafterTraufeCross.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRafterTraufeCross.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dIRafterTraufeAufh
            // 
            this.dIRafterTraufeAufh.CreateMeasureText = true;
            this.dIRafterTraufeAufh.decimalPlaces = ((short)(0));
            this.dIRafterTraufeAufh.dValue = 0D;
            resources.ApplyResources(this.dIRafterTraufeAufh, "dIRafterTraufeAufh");
            this.dIRafterTraufeAufh.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
            this.dIRafterTraufeAufh.Name = "dIRafterTraufeAufh";
            // 
            // lbRafterTraufeAufh
            // 
            this.lbRafterTraufeAufh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRafterTraufeAufh, "lbRafterTraufeAufh");
            this.lbRafterTraufeAufh.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.lbRafterTraufeAufh.Name = "lbRafterTraufeAufh";
            // 
            // gpRafterTraufe
            // 
            this.gpRafterTraufe.BackColor = System.Drawing.Color.Transparent;
            this.gpRafterTraufe.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRafterTraufe.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.gpRafterTraufe.Controls.Add(this.gpRafterTraufeTwoSection);
            this.gpRafterTraufe.Controls.Add(this.btnRafterTraufeHeaderProfil);
            this.gpRafterTraufe.Controls.Add(this.cbRafterTraufeProfil);
            this.gpRafterTraufe.Controls.Add(this.cbRafterTraufeCorner);
            this.gpRafterTraufe.Controls.Add(this.cbRafterTraufeVertical);
            this.gpRafterTraufe.Controls.Add(this.cbRafterTraufeHorizontal);
            this.gpRafterTraufe.Controls.Add(this.cbRafterTraufeSquare);
            this.gpRafterTraufe.Controls.Add(this.dIRafterTraufeCorner);
            resources.ApplyResources(this.gpRafterTraufe, "gpRafterTraufe");
            this.gpRafterTraufe.Name = "gpRafterTraufe";
            this.gpRafterTraufe.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRafterTraufe.Style.BackColorGradientAngle = 90;
            this.gpRafterTraufe.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRafterTraufe.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufe.Style.BorderBottomWidth = 1;
            this.gpRafterTraufe.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRafterTraufe.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufe.Style.BorderLeftWidth = 1;
            this.gpRafterTraufe.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufe.Style.BorderRightWidth = 1;
            this.gpRafterTraufe.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufe.Style.BorderTopWidth = 1;
            this.gpRafterTraufe.Style.CornerDiameter = 4;
            this.gpRafterTraufe.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRafterTraufe.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRafterTraufe.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRafterTraufe.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRafterTraufe.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gpRafterTraufeTwoSection
            // 
            this.gpRafterTraufeTwoSection.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRafterTraufeTwoSection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.gpRafterTraufeTwoSection.Controls.Add(this.cbRafterTraufeTwoSection);
            this.gpRafterTraufeTwoSection.Controls.Add(this.cbRafterTraufeTwoSectionHorizontal);
            this.gpRafterTraufeTwoSection.Controls.Add(this.cbRafterTraufeTwoSectionCorner);
            this.gpRafterTraufeTwoSection.Controls.Add(this.dIRafterTraufeTwoSectionCorner);
            this.gpRafterTraufeTwoSection.Controls.Add(this.lbRafterTraufeTwoSectionAbStirn);
            this.gpRafterTraufeTwoSection.Controls.Add(this.dIRafterTraufeTwoSectionAbStirn);
            resources.ApplyResources(this.gpRafterTraufeTwoSection, "gpRafterTraufeTwoSection");
            this.gpRafterTraufeTwoSection.Name = "gpRafterTraufeTwoSection";
            this.gpRafterTraufeTwoSection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRafterTraufeTwoSection.Style.BackColorGradientAngle = 90;
            this.gpRafterTraufeTwoSection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRafterTraufeTwoSection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeTwoSection.Style.BorderBottomWidth = 1;
            this.gpRafterTraufeTwoSection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRafterTraufeTwoSection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeTwoSection.Style.BorderLeftWidth = 1;
            this.gpRafterTraufeTwoSection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeTwoSection.Style.BorderRightWidth = 1;
            this.gpRafterTraufeTwoSection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterTraufeTwoSection.Style.BorderTopWidth = 1;
            this.gpRafterTraufeTwoSection.Style.CornerDiameter = 4;
            this.gpRafterTraufeTwoSection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRafterTraufeTwoSection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpRafterTraufeTwoSection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRafterTraufeTwoSection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpRafterTraufeTwoSection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpRafterTraufeTwoSection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbRafterTraufeTwoSection
            // 
            resources.ApplyResources(this.cbRafterTraufeTwoSection, "cbRafterTraufeTwoSection");
            this.cbRafterTraufeTwoSection.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeTwoSection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeTwoSection.Name = "cbRafterTraufeTwoSection";
            this.cbRafterTraufeTwoSection.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeTwoSection.CheckedChanged += new System.EventHandler(this.cbRafterTraufeTwoSection_CheckedChanged);
            // 
            // cbRafterTraufeTwoSectionHorizontal
            // 
            resources.ApplyResources(this.cbRafterTraufeTwoSectionHorizontal, "cbRafterTraufeTwoSectionHorizontal");
            this.cbRafterTraufeTwoSectionHorizontal.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeTwoSectionHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeTwoSectionHorizontal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeTwoSectionHorizontal.Name = "cbRafterTraufeTwoSectionHorizontal";
            this.cbRafterTraufeTwoSectionHorizontal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            // 
            // cbRafterTraufeTwoSectionCorner
            // 
            resources.ApplyResources(this.cbRafterTraufeTwoSectionCorner, "cbRafterTraufeTwoSectionCorner");
            this.cbRafterTraufeTwoSectionCorner.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeTwoSectionCorner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeTwoSectionCorner.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeTwoSectionCorner.Name = "cbRafterTraufeTwoSectionCorner";
            this.cbRafterTraufeTwoSectionCorner.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeTwoSectionCorner.CheckedChanged += new System.EventHandler(this.cbRafterTraufeTwoSectionCorner_CheckedChanged);
            // 
            // dIRafterTraufeTwoSectionCorner
            // 
            this.dIRafterTraufeTwoSectionCorner.CreateMeasureText = true;
            this.dIRafterTraufeTwoSectionCorner.decimalPlaces = ((short)(0));
            this.dIRafterTraufeTwoSectionCorner.dValue = 0D;
            resources.ApplyResources(this.dIRafterTraufeTwoSectionCorner, "dIRafterTraufeTwoSectionCorner");
            this.dIRafterTraufeTwoSectionCorner.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
            this.dIRafterTraufeTwoSectionCorner.Name = "dIRafterTraufeTwoSectionCorner";
            // 
            // lbRafterTraufeTwoSectionAbStirn
            // 
            this.lbRafterTraufeTwoSectionAbStirn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lbRafterTraufeTwoSectionAbStirn, "lbRafterTraufeTwoSectionAbStirn");
            this.lbRafterTraufeTwoSectionAbStirn.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.lbRafterTraufeTwoSectionAbStirn.Name = "lbRafterTraufeTwoSectionAbStirn";
            // 
            // dIRafterTraufeTwoSectionAbStirn
            // 
            this.dIRafterTraufeTwoSectionAbStirn.CreateMeasureText = true;
            this.dIRafterTraufeTwoSectionAbStirn.decimalPlaces = ((short)(0));
            this.dIRafterTraufeTwoSectionAbStirn.dValue = 0D;
            resources.ApplyResources(this.dIRafterTraufeTwoSectionAbStirn, "dIRafterTraufeTwoSectionAbStirn");
            this.dIRafterTraufeTwoSectionAbStirn.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
            this.dIRafterTraufeTwoSectionAbStirn.Name = "dIRafterTraufeTwoSectionAbStirn";
            // 
            // btnRafterTraufeHeaderProfil
            // 
            this.btnRafterTraufeHeaderProfil.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnRafterTraufeHeaderProfil.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            resources.ApplyResources(this.btnRafterTraufeHeaderProfil, "btnRafterTraufeHeaderProfil");
            this.btnRafterTraufeHeaderProfil.Name = "btnRafterTraufeHeaderProfil";
            this.btnRafterTraufeHeaderProfil.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.btnRafterTraufeHeaderProfil.Click += new System.EventHandler(this.btnRafterTraufeHeaderProfil_Click);
            // 
            // cbRafterTraufeProfil
            // 
            resources.ApplyResources(this.cbRafterTraufeProfil, "cbRafterTraufeProfil");
            this.cbRafterTraufeProfil.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeProfil.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeProfil.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeProfil.Name = "cbRafterTraufeProfil";
            this.cbRafterTraufeProfil.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeProfil.CheckedChanged += new System.EventHandler(this.cbRafterTraufe_CheckedChanged);
            // 
            // cbRafterTraufeCorner
            // 
            resources.ApplyResources(this.cbRafterTraufeCorner, "cbRafterTraufeCorner");
            this.cbRafterTraufeCorner.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeCorner.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeCorner.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeCorner.Name = "cbRafterTraufeCorner";
            this.cbRafterTraufeCorner.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeCorner.CheckedChanged += new System.EventHandler(this.cbRafterTraufe_CheckedChanged);
            // 
            // cbRafterTraufeVertical
            // 
            resources.ApplyResources(this.cbRafterTraufeVertical, "cbRafterTraufeVertical");
            this.cbRafterTraufeVertical.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeVertical.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeVertical.Name = "cbRafterTraufeVertical";
            this.cbRafterTraufeVertical.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeVertical.CheckedChanged += new System.EventHandler(this.cbRafterTraufe_CheckedChanged);
            // 
            // cbRafterTraufeHorizontal
            // 
            resources.ApplyResources(this.cbRafterTraufeHorizontal, "cbRafterTraufeHorizontal");
            this.cbRafterTraufeHorizontal.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeHorizontal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeHorizontal.Name = "cbRafterTraufeHorizontal";
            this.cbRafterTraufeHorizontal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeHorizontal.CheckedChanged += new System.EventHandler(this.cbRafterTraufe_CheckedChanged);
            // 
            // cbRafterTraufeSquare
            // 
            resources.ApplyResources(this.cbRafterTraufeSquare, "cbRafterTraufeSquare");
            this.cbRafterTraufeSquare.BackColor = System.Drawing.Color.Transparent;
            this.cbRafterTraufeSquare.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbRafterTraufeSquare.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbRafterTraufeSquare.Name = "cbRafterTraufeSquare";
            this.cbRafterTraufeSquare.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.cbRafterTraufeSquare.CheckedChanged += new System.EventHandler(this.cbRafterTraufe_CheckedChanged);
            // 
            // dIRafterTraufeCorner
            // 
            this.dIRafterTraufeCorner.CreateMeasureText = true;
            this.dIRafterTraufeCorner.decimalPlaces = ((short)(0));
            this.dIRafterTraufeCorner.dValue = 0D;
            resources.ApplyResources(this.dIRafterTraufeCorner, "dIRafterTraufeCorner");
            this.dIRafterTraufeCorner.MeasureTyp = DoubleEdit.eMeasureTyp.MILLIMETER;
            this.dIRafterTraufeCorner.Name = "dIRafterTraufeCorner";
            // 
            // gpRafterRidgePurlin
            // 
            this.gpRafterRidgePurlin.BackColor = System.Drawing.Color.Transparent;
            this.gpRafterRidgePurlin.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRafterRidgePurlin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.gpRafterRidgePurlin.Controls.Add(this.dIRafterRidgePurlinBoring);
            this.gpRafterRidgePurlin.Controls.Add(this.lbRafterRidgePurlinBoringDiam);
            this.gpRafterRidgePurlin.Controls.Add(this.cbRafterRidgePurlinBoring);
            this.gpRafterRidgePurlin.Controls.Add(this.gpRafterRidgePurlinAusblatten);
            this.gpRafterRidgePurlin.Controls.Add(this.cbRafterRidgePurlinBlattung);
            this.gpRafterRidgePurlin.Controls.Add(this.cbRafterRidgePurlinVertical);
            this.gpRafterRidgePurlin.Controls.Add(this.dIRafterRidgePurlinRueck);
            this.gpRafterRidgePurlin.Controls.Add(this.lbRafterRidgePurlinRueck);
            resources.ApplyResources(this.gpRafterRidgePurlin, "gpRafterRidgePurlin");
            this.gpRafterRidgePurlin.Name = "gpRafterRidgePurlin";
            this.gpRafterRidgePurlin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRafterRidgePurlin.Style.BackColorGradientAngle = 90;
            this.gpRafterRidgePurlin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRafterRidgePurlin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlin.Style.BorderBottomWidth = 1;
            this.gpRafterRidgePurlin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRafterRidgePurlin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlin.Style.BorderLeftWidth = 1;
            this.gpRafterRidgePurlin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlin.Style.BorderRightWidth = 1;
            this.gpRafterRidgePurlin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRafterRidgePurlin.Style.BorderTopWidth = 1;
            this.gpRafterRidgePurlin.Style.CornerDiameter = 4;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
        }
    }
}
