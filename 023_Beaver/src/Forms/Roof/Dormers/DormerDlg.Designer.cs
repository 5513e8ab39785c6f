namespace Beaver.Forms.Roof.Dormers
{
    public partial class DormerDlg : DormersBaseDlg
    {
       private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DormerDlg));
            this.dbCircaCentreDistance = new DoubleEdit.DoubleBox();
            this.label_CircaCentreDistance = new System.Windows.Forms.Label();
            this.dbPenthouseRidgeWidth = new DoubleEdit.DoubleBox();
            this.labelPenthouseRidgeWidth = new System.Windows.Forms.Label();
            this.dbPenthouseRafterCentre = new DoubleEdit.DoubleBox();
            this.labelPenthouseRafterCentre = new System.Windows.Forms.Label();
            this.dbHipRafterCentre = new DoubleEdit.DoubleBox();
            this.labelHipRafterDistance = new System.Windows.Forms.Label();
            this.dbTrapezoidWingsRafterDistance = new DoubleEdit.DoubleBox();
            this.labelTrapezoidWingsRafterDistance = new System.Windows.Forms.Label();
            this.dbTrapezoidWingsRafterHeight = new DoubleEdit.DoubleBox();
            this.labelTrapezoidWingsRafterHeight = new System.Windows.Forms.Label();
            this.dbTrapezoidWingsRafterWidth = new DoubleEdit.DoubleBox();
            this.labelTrapezoidRafterWidth = new System.Windows.Forms.Label();
            this.dbTrapezoidWingsPitch = new DoubleEdit.DoubleBox();
            this.labelTrapezoidWingsPitch = new System.Windows.Forms.Label();
            this.labelArcEavesHeight = new System.Windows.Forms.Label();
            this.labelParaStick = new System.Windows.Forms.Label();
            this.labelParaEavesOverhang = new System.Windows.Forms.Label();
            this.labelParaEavesHeight = new System.Windows.Forms.Label();
            this.labelArcPrick = new System.Windows.Forms.Label();
            this.dbArcEavesOverhang = new DoubleEdit.DoubleBox();
            this.labelArcEavesOverhang = new System.Windows.Forms.Label();
            this.dbArcPrick = new DoubleEdit.DoubleBox();
            this.dbArcEavesHeight = new DoubleEdit.DoubleBox();
            this.sketchCrtlEavesPoint = new beaverSketch.SketchCrtl();
            this.dbBatWingsSeg = new DoubleEdit.DoubleBox();
            this.lbBatWingsSeg = new System.Windows.Forms.Label();
            this.dbBatWingWidth = new DoubleEdit.DoubleBox();
            this.labelBatWingWidth = new System.Windows.Forms.Label();
            this.dbTrimmerGroundMeasure = new DoubleEdit.DoubleBox();
            this.label5 = new System.Windows.Forms.Label();
            this.dbTrimmerSideAddition = new DoubleEdit.DoubleBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dbTrimmerHeight = new DoubleEdit.DoubleBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dbTrimmerWidth = new DoubleEdit.DoubleBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dbPostZeroLevel = new DoubleEdit.DoubleBox();
            this.lbPostAddDiff = new System.Windows.Forms.Label();
            this.dbPostHeight = new DoubleEdit.DoubleBox();
            this.lbPostHeight = new System.Windows.Forms.Label();
            this.dbPostWidth = new DoubleEdit.DoubleBox();
            this.lbPostWidth = new System.Windows.Forms.Label();
            this.dbParapedSideAddition = new DoubleEdit.DoubleBox();
            this.lbParapedSideAddition = new System.Windows.Forms.Label();
            this.dbParapedThickness = new DoubleEdit.DoubleBox();
            this.lParapedHeight = new System.Windows.Forms.Label();
            this.dbParapedWidth = new DoubleEdit.DoubleBox();
            this.lbParapedWidth = new System.Windows.Forms.Label();
            this.dbExSidesPitchLeft = new DoubleEdit.DoubleBox();
            this.labelExSidesPitchLeft = new System.Windows.Forms.Label();
            this.dbExSidesPitchRight = new DoubleEdit.DoubleBox();
            this.labelExSidesPitchRight = new System.Windows.Forms.Label();
            this.dbExSidesBoringDia = new DoubleEdit.DoubleBox();
            this.lbExSidesBoringDia = new System.Windows.Forms.Label();
            this.dbExSidesRafterBackCut = new DoubleEdit.DoubleBox();
            this.labelExSidesRafterBackCut = new System.Windows.Forms.Label();
            this.dbExSidesRafterHeight = new DoubleEdit.DoubleBox();
            this.labelExSidesRafterHeight = new System.Windows.Forms.Label();
            this.dbExSidesRafterWidth = new DoubleEdit.DoubleBox();
            this.labelExSidesRafterWidth = new System.Windows.Forms.Label();
            this.dbExSidesRafterDistance = new DoubleEdit.DoubleBox();
            this.labelExSidesRafterDistance = new System.Windows.Forms.Label();
            this.radioButtonLintelAbout = new System.Windows.Forms.RadioButton();
            this.radioButtonBetween = new System.Windows.Forms.RadioButton();
            this.buttonShowExplorer = new System.Windows.Forms.Button();
            this.tabPenthouse = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPenthouse = new DevComponents.DotNetBar.TabControlPanel();
            this.grpRoofSill = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbRoofSillValleyCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbRoofSillCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbRSillOffset = new DoubleEdit.DoubleBox();
            this.dbRSillHeight = new DoubleEdit.DoubleBox();
            this.dbRSillWidth = new DoubleEdit.DoubleBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.button_Penthouse = new DevComponents.DotNetBar.ButtonX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxPenthouseRafterCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShedTakeFromMain = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxPenthouse = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbPenthouseCreateDiffWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabVerge = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlVerge = new DevComponents.DotNetBar.TabControlPanel();
            this.buVergeRight = new DevComponents.DotNetBar.ButtonX();
            this.buVergeLeft = new DevComponents.DotNetBar.ButtonX();
            this.buVerge = new DevComponents.DotNetBar.ButtonX();
            this.tabTrapezoidWings = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlTrapezoidWings = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxTrapezoidWingsRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cb_TrapeziodWings_ValleyBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_TrapeziodWings_ValleyBoard = new DevComponents.DotNetBar.ButtonX();
            this.button_TrapeziodWings_ValleyRafter = new DevComponents.DotNetBar.ButtonX();
            this.cbTWingsPlaceLower = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTrapezoidRafterSetParapet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbCreateTrapezoidWingsRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxTrapezoidWings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbTrapezoidWingsSupporting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabLintelParaped = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlLintelParaped = new DevComponents.DotNetBar.TabControlPanel();
            this.gbParaped = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbParapedTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonParapedWholeWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonParapedBetweenPost = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbParepedEssayRoofCut = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbParapedCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label19 = new System.Windows.Forms.Label();
            this.dbParapetCutDistBot = new DoubleEdit.DoubleBox();
            this.gbLintel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbLintelTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonLintelOverInfPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonLintelBetweenInfPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonLintelUnderInfPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbLintelSideAddition = new DoubleEdit.DoubleBox();
            this.cbLintelCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.lbLintelSideAddition = new System.Windows.Forms.Label();
            this.lbLintelWidth = new System.Windows.Forms.Label();
            this.dbLintelWidth = new DoubleEdit.DoubleBox();
            this.lbLintelHeight = new System.Windows.Forms.Label();
            this.dbLintelCutPurlin = new DoubleEdit.DoubleBox();
            this.dbLintelHeight = new DoubleEdit.DoubleBox();
            this.lbLintelCutPurlin = new System.Windows.Forms.Label();
            this.tabAttached = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlAttached = new DevComponents.DotNetBar.TabControlPanel();
            this.chbTrimInfPurlins = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxPlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBox_CreateRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Attached_Valleybeam = new DevComponents.DotNetBar.ButtonX();
            this.button_Attached_VALLEY_BOARD = new DevComponents.DotNetBar.ButtonX();
            this.button_Attached = new DevComponents.DotNetBar.ButtonX();
            this.tabHip = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlHip = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxRafterHip = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxHipRafterCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.button_Attached_HipRafter = new DevComponents.DotNetBar.ButtonX();
            this.button_Hip = new DevComponents.DotNetBar.ButtonX();
            this.tabArc = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlArc = new DevComponents.DotNetBar.TabControlPanel();
            this.grpTimberWork = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateBoards = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreateArcs = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label1 = new System.Windows.Forms.Label();
            this.dbWidthArch = new DoubleEdit.DoubleBox();
            this.dbThickBoard = new DoubleEdit.DoubleBox();
            this.dbDistArch = new DoubleEdit.DoubleBox();
            this.dbDistArch_ca = new DoubleEdit.DoubleBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dbHeightArch = new DoubleEdit.DoubleBox();
            this.groupBoxArc = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabBatWings = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlBatWings = new DevComponents.DotNetBar.TabControlPanel();
            this.gbBatWings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbBatWingsSeg = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbBatWingsSupporting = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPostSupport = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPostSupport = new DevComponents.DotNetBar.TabControlPanel();
            this.gbWallSill = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbSillBetween = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbSillCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbSillOffset = new DoubleEdit.DoubleBox();
            this.dbSillHeight = new DoubleEdit.DoubleBox();
            this.dbSillWidth = new DoubleEdit.DoubleBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbTrimmer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbTrimmerCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.gbPost = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbPostUnderside = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonPostSupportPlank = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonPostRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonPostParaped = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonPostZeroLevel = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPostMiddelPostCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbPostCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabTriangleSides = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlTriangleSides = new DevComponents.DotNetBar.TabControlPanel();
            this.grpRidgePurlin = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCreateRidgePurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label12 = new System.Windows.Forms.Label();
            this.dbWidthRP = new DoubleEdit.DoubleBox();
            this.label15 = new System.Windows.Forms.Label();
            this.rdbUpWoodV = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbUpWoodP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dbUpWoodV = new DoubleEdit.DoubleBox();
            this.dbUpWoodP = new DoubleEdit.DoubleBox();
            this.dbHeightRP = new DoubleEdit.DoubleBox();
            this.gbExSidesRafter = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.button_ExSides_ValleyRafter = new DevComponents.DotNetBar.ButtonX();
            this.button_ExSides_ValleyBoard = new DevComponents.DotNetBar.ButtonX();
            this.gbExSidesRidgeLap = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.gbExSidesRidgeLapSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.rbExSidesRideLapSideRight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rbExSidesRideLapSideLeft = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExSidesRafterLap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExSidesBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExSidesCreateValleyBeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbExSidesRafterCreate = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.buExSidesBattensRight = new DevComponents.DotNetBar.ButtonX();
            this.buExSidesBattensLeft = new DevComponents.DotNetBar.ButtonX();
            this.gbExSides = new DevComponents.DotNetBar.Controls.GroupPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlFile.SuspendLayout();
            this.tabControlGenerell.SuspendLayout();
            this.tabControlPenthouse.SuspendLayout();
            this.grpRoofSill.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxPenthouse.SuspendLayout();
            this.tabControlVerge.SuspendLayout();
            this.tabControlTrapezoidWings.SuspendLayout();
            this.groupBoxTrapezoidWingsRafter.SuspendLayout();
            this.groupBoxTrapezoidWings.SuspendLayout();
            this.tabControlLintelParaped.SuspendLayout();
            this.gbParaped.SuspendLayout();
            this.gbParapedTyp.SuspendLayout();
            this.gbLintel.SuspendLayout();
            this.gbLintelTyp.SuspendLayout();
            this.tabControlAttached.SuspendLayout();
            this.groupBoxRafter.SuspendLayout();
            this.tabControlHip.SuspendLayout();
            this.groupBoxRafterHip.SuspendLayout();
            this.tabControlArc.SuspendLayout();
            this.grpTimberWork.SuspendLayout();
            this.groupBoxArc.SuspendLayout();
            this.tabControlBatWings.SuspendLayout();
            this.gbBatWings.SuspendLayout();
            this.gbBatWingsSeg.SuspendLayout();
            this.tabControlPostSupport.SuspendLayout();
            this.gbWallSill.SuspendLayout();
            this.gbTrimmer.SuspendLayout();
            this.gbPost.SuspendLayout();
            this.gbPostUnderside.SuspendLayout();
            this.tabControlTriangleSides.SuspendLayout();
            this.grpRidgePurlin.SuspendLayout();
            this.gbExSidesRafter.SuspendLayout();
            this.gbExSidesRidgeLap.SuspendLayout();
            this.gbExSidesRidgeLapSide.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gbExSides.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            // 
            // 
            // 
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemHotBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.Color.Transparent;
            this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.Color.Transparent;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlAttached);
            this.tabControl1.Controls.Add(this.tabControlTriangleSides);
            this.tabControl1.Controls.Add(this.tabControlBatWings);
            this.tabControl1.Controls.Add(this.tabControlPenthouse);
            this.tabControl1.Controls.Add(this.tabControlLintelParaped);
            this.tabControl1.Controls.Add(this.tabControlTrapezoidWings);
            this.tabControl1.Controls.Add(this.tabControlVerge);
            this.tabControl1.Controls.Add(this.tabControlPostSupport);
            this.tabControl1.Controls.Add(this.tabControlHip);
            this.tabControl1.Controls.Add(this.tabControlArc);
            this.tabControl1.SelectedTabIndex = 3;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Tabs.Add(this.tabPenthouse);
            this.tabControl1.Tabs.Add(this.tabVerge);
            this.tabControl1.Tabs.Add(this.tabTrapezoidWings);
            this.tabControl1.Tabs.Add(this.tabLintelParaped);
            this.tabControl1.Tabs.Add(this.tabAttached);
            this.tabControl1.Tabs.Add(this.tabHip);
            this.tabControl1.Tabs.Add(this.tabArc);
            this.tabControl1.Tabs.Add(this.tabBatWings);
            this.tabControl1.Tabs.Add(this.tabPostSupport);
            this.tabControl1.Tabs.Add(this.tabTriangleSides);
            this.tabControl1.Controls.SetChildIndex(this.tabControlArc, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlHip, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlPostSupport, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlVerge, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlTrapezoidWings, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlLintelParaped, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlGenerell, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlPenthouse, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlFile, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlBatWings, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlTriangleSides, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabControlAttached, 0);
            // 
            // tabControlFile
            // 
            resources.ApplyResources(this.tabControlFile, "tabControlFile");
            // 
            // 
            // 
            this.tabControlFile.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlFile.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlFile.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlFile.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlFile.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlFile.Style.GradientAngle = 90;
            // 
            // tabControlGenerell
            // 
            resources.ApplyResources(this.tabControlGenerell, "tabControlGenerell");
            // 
            // 
            // 
            this.tabControlGenerell.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlGenerell.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlGenerell.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlGenerell.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlGenerell.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlGenerell.Style.GradientAngle = 90;
            this.tabControlGenerell.Controls.SetChildIndex(this.dbWidth, 0);
            this.tabControlGenerell.Controls.SetChildIndex(this.dbSideDistance, 0);
            this.tabControlGenerell.Controls.SetChildIndex(this.labelRoofHoleHeight, 0);
            this.tabControlGenerell.Controls.SetChildIndex(this.dbRoofHoleHeight, 0);
            this.tabControlGenerell.Controls.SetChildIndex(this.checkBoxRoofHoleToHeight, 0);
            this.tabControlGenerell.Controls.SetChildIndex(this.checkBoxEavesBreak, 0);
            // 
            // checkBoxEavesBreak
            // 
            this.checkBoxEavesBreak.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxRoofHoleToHeight
            // 
            this.checkBoxRoofHoleToHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuPositionPointRight
            // 
            this.radioBuPositionPointRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuPositionPointMiddle
            // 
            this.radioBuPositionPointMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuPositionPointLeft
            // 
            this.radioBuPositionPointLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbWallInfPur
            // 
            this.cbWallInfPur.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbWindowheightfix
            // 
            this.cbWindowheightfix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioParapetLotAngle
            // 
            this.radioParapetLotAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioParapetRightAngle
            // 
            this.radioParapetRightAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbParapetheight
            // 
            this.rbParapetheight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbOpeningheigt
            // 
            this.rbOpeningheigt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbGroundMeasure
            // 
            this.rbGroundMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbLenghtMeasure
            // 
            resources.ApplyResources(this.dbLenghtMeasure, "dbLenghtMeasure");
            // 
            // textBoxDormerName
            // 
            this.textBoxDormerName.Border.Class = "TextBoxBorder";
            this.textBoxDormerName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.textBoxDormerName, "textBoxDormerName");
            // 
            // checkBoxTimberShow
            // 
            this.checkBoxTimberShow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxTimberShow, "checkBoxTimberShow");
            this.checkBoxTimberShow.TabStop = false;
            // 
            // beaverView3DControl1
            // 
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // dbCircaCentreDistance
            // 
            this.dbCircaCentreDistance.decimalPlaces = 0;
            this.dbCircaCentreDistance.dValue = 0;
            resources.ApplyResources(this.dbCircaCentreDistance, "dbCircaCentreDistance");
            this.dbCircaCentreDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbCircaCentreDistance.Name = "dbCircaCentreDistance";
            this.dbCircaCentreDistance.Leave += new System.EventHandler(this.dbCircaCentreDistance_Leave);
            // 
            // label_CircaCentreDistance
            // 
            this.label_CircaCentreDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_CircaCentreDistance, "label_CircaCentreDistance");
            this.label_CircaCentreDistance.Name = "label_CircaCentreDistance";
            // 
            // dbPenthouseRidgeWidth
            // 
            this.dbPenthouseRidgeWidth.decimalPlaces = 0;
            this.dbPenthouseRidgeWidth.dValue = 0;
            resources.ApplyResources(this.dbPenthouseRidgeWidth, "dbPenthouseRidgeWidth");
            this.dbPenthouseRidgeWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPenthouseRidgeWidth.Name = "dbPenthouseRidgeWidth";
            this.dbPenthouseRidgeWidth.Leave += new System.EventHandler(this.dbPenthouseRidgeWidth_Leave);
            // 
            // labelPenthouseRidgeWidth
            // 
            this.labelPenthouseRidgeWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPenthouseRidgeWidth, "labelPenthouseRidgeWidth");
            this.labelPenthouseRidgeWidth.Name = "labelPenthouseRidgeWidth";
            // 
            // dbPenthouseRafterCentre
            // 
            this.dbPenthouseRafterCentre.decimalPlaces = 0;
            this.dbPenthouseRafterCentre.dValue = 0;
            resources.ApplyResources(this.dbPenthouseRafterCentre, "dbPenthouseRafterCentre");
            this.dbPenthouseRafterCentre.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPenthouseRafterCentre.Name = "dbPenthouseRafterCentre";
            this.dbPenthouseRafterCentre.Leave += new System.EventHandler(this.dbPenthouseRafterCentre_Leave);
            // 
            // labelPenthouseRafterCentre
            // 
            this.labelPenthouseRafterCentre.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPenthouseRafterCentre, "labelPenthouseRafterCentre");
            this.labelPenthouseRafterCentre.Name = "labelPenthouseRafterCentre";
            // 
            // dbHipRafterCentre
            // 
            this.dbHipRafterCentre.decimalPlaces = 0;
            this.dbHipRafterCentre.dValue = 0;
            resources.ApplyResources(this.dbHipRafterCentre, "dbHipRafterCentre");
            this.dbHipRafterCentre.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHipRafterCentre.Name = "dbHipRafterCentre";
            this.dbHipRafterCentre.Leave += new System.EventHandler(this.dbHipRafterCentre_Leave);
            // 
            // labelHipRafterDistance
            // 
            this.labelHipRafterDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHipRafterDistance, "labelHipRafterDistance");
            this.labelHipRafterDistance.Name = "labelHipRafterDistance";
            // 
            // dbTrapezoidWingsRafterDistance
            // 
            this.dbTrapezoidWingsRafterDistance.decimalPlaces = 0;
            this.dbTrapezoidWingsRafterDistance.dValue = 0;
            resources.ApplyResources(this.dbTrapezoidWingsRafterDistance, "dbTrapezoidWingsRafterDistance");
            this.dbTrapezoidWingsRafterDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrapezoidWingsRafterDistance.Name = "dbTrapezoidWingsRafterDistance";
            this.dbTrapezoidWingsRafterDistance.Leave += new System.EventHandler(this.dbTrapezoidWingsRafterDistance_Leave);
            // 
            // labelTrapezoidWingsRafterDistance
            // 
            this.labelTrapezoidWingsRafterDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrapezoidWingsRafterDistance, "labelTrapezoidWingsRafterDistance");
            this.labelTrapezoidWingsRafterDistance.Name = "labelTrapezoidWingsRafterDistance";
            // 
            // dbTrapezoidWingsRafterHeight
            // 
            this.dbTrapezoidWingsRafterHeight.decimalPlaces = 0;
            this.dbTrapezoidWingsRafterHeight.dValue = 0;
            resources.ApplyResources(this.dbTrapezoidWingsRafterHeight, "dbTrapezoidWingsRafterHeight");
            this.dbTrapezoidWingsRafterHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrapezoidWingsRafterHeight.Name = "dbTrapezoidWingsRafterHeight";
            this.dbTrapezoidWingsRafterHeight.Leave += new System.EventHandler(this.dbTrapezoidWingsRafterHeight_Leave);
            // 
            // labelTrapezoidWingsRafterHeight
            // 
            this.labelTrapezoidWingsRafterHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrapezoidWingsRafterHeight, "labelTrapezoidWingsRafterHeight");
            this.labelTrapezoidWingsRafterHeight.Name = "labelTrapezoidWingsRafterHeight";
            // 
            // dbTrapezoidWingsRafterWidth
            // 
            this.dbTrapezoidWingsRafterWidth.decimalPlaces = 0;
            this.dbTrapezoidWingsRafterWidth.dValue = 0;
            resources.ApplyResources(this.dbTrapezoidWingsRafterWidth, "dbTrapezoidWingsRafterWidth");
            this.dbTrapezoidWingsRafterWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrapezoidWingsRafterWidth.Name = "dbTrapezoidWingsRafterWidth";
            this.dbTrapezoidWingsRafterWidth.Leave += new System.EventHandler(this.dbTrapezoidWingsRafterWidth_Leave);
            // 
            // labelTrapezoidRafterWidth
            // 
            this.labelTrapezoidRafterWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrapezoidRafterWidth, "labelTrapezoidRafterWidth");
            this.labelTrapezoidRafterWidth.Name = "labelTrapezoidRafterWidth";
            // 
            // dbTrapezoidWingsPitch
            // 
            this.dbTrapezoidWingsPitch.decimalPlaces = 0;
            this.dbTrapezoidWingsPitch.dValue = 0;
            resources.ApplyResources(this.dbTrapezoidWingsPitch, "dbTrapezoidWingsPitch");
            this.dbTrapezoidWingsPitch.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbTrapezoidWingsPitch.Name = "dbTrapezoidWingsPitch";
            this.dbTrapezoidWingsPitch.Leave += new System.EventHandler(this.dbTrapezoidWingsPitch_Leave);
            // 
            // labelTrapezoidWingsPitch
            // 
            this.labelTrapezoidWingsPitch.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelTrapezoidWingsPitch, "labelTrapezoidWingsPitch");
            this.labelTrapezoidWingsPitch.Name = "labelTrapezoidWingsPitch";
            // 
            // labelArcEavesHeight
            // 
            this.labelArcEavesHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelArcEavesHeight, "labelArcEavesHeight");
            this.labelArcEavesHeight.Name = "labelArcEavesHeight";
            // 
            // labelParaStick
            // 
            this.labelParaStick.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelParaStick, "labelParaStick");
            this.labelParaStick.Name = "labelParaStick";
            // 
            // labelParaEavesOverhang
            // 
            this.labelParaEavesOverhang.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelParaEavesOverhang, "labelParaEavesOverhang");
            this.labelParaEavesOverhang.Name = "labelParaEavesOverhang";
            // 
            // labelParaEavesHeight
            // 
            this.labelParaEavesHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelParaEavesHeight, "labelParaEavesHeight");
            this.labelParaEavesHeight.Name = "labelParaEavesHeight";
            // 
            // labelArcPrick
            // 
            this.labelArcPrick.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelArcPrick, "labelArcPrick");
            this.labelArcPrick.Name = "labelArcPrick";
            // 
            // dbArcEavesOverhang
            // 
            this.dbArcEavesOverhang.decimalPlaces = 0;
            this.dbArcEavesOverhang.dValue = 0;
            resources.ApplyResources(this.dbArcEavesOverhang, "dbArcEavesOverhang");
            this.dbArcEavesOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbArcEavesOverhang.Name = "dbArcEavesOverhang";
            this.dbArcEavesOverhang.Leave += new System.EventHandler(this.dbArcEavesOverhang_Leave);
            // 
            // labelArcEavesOverhang
            // 
            this.labelArcEavesOverhang.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelArcEavesOverhang, "labelArcEavesOverhang");
            this.labelArcEavesOverhang.Name = "labelArcEavesOverhang";
            // 
            // dbArcPrick
            // 
            this.dbArcPrick.decimalPlaces = 0;
            this.dbArcPrick.dValue = 0;
            resources.ApplyResources(this.dbArcPrick, "dbArcPrick");
            this.dbArcPrick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbArcPrick.Name = "dbArcPrick";
            this.dbArcPrick.Leave += new System.EventHandler(this.dbArcPrick_Leave);
            // 
            // dbArcEavesHeight
            // 
            this.dbArcEavesHeight.decimalPlaces = 0;
            this.dbArcEavesHeight.dValue = 0;
            resources.ApplyResources(this.dbArcEavesHeight, "dbArcEavesHeight");
            this.dbArcEavesHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbArcEavesHeight.Name = "dbArcEavesHeight";
            this.dbArcEavesHeight.Leave += new System.EventHandler(this.dbArcEavesHeight_Leave);
            // 
            // sketchCrtlEavesPoint
            // 
            this.sketchCrtlEavesPoint.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchCrtlEavesPoint, "sketchCrtlEavesPoint");
            this.sketchCrtlEavesPoint.Name = "sketchCrtlEavesPoint";
            this.sketchCrtlEavesPoint.TabStop = false;
            // 
            // dbBatWingsSeg
            // 
            this.dbBatWingsSeg.decimalPlaces = 0;
            this.dbBatWingsSeg.dValue = 0;
            resources.ApplyResources(this.dbBatWingsSeg, "dbBatWingsSeg");
            this.dbBatWingsSeg.MeasureTyp = DoubleEdit.eMeasureTyp.None;
            this.dbBatWingsSeg.Name = "dbBatWingsSeg";
            this.dbBatWingsSeg.Leave += new System.EventHandler(this.dbBatWingsSeg_Leave);
            // 
            // lbBatWingsSeg
            // 
            this.lbBatWingsSeg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbBatWingsSeg, "lbBatWingsSeg");
            this.lbBatWingsSeg.Name = "lbBatWingsSeg";
            // 
            // dbBatWingWidth
            // 
            this.dbBatWingWidth.decimalPlaces = 0;
            this.dbBatWingWidth.dValue = 0;
            resources.ApplyResources(this.dbBatWingWidth, "dbBatWingWidth");
            this.dbBatWingWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbBatWingWidth.Name = "dbBatWingWidth";
            this.dbBatWingWidth.Leave += new System.EventHandler(this.dbBatWingWidth_Leave);
            // 
            // labelBatWingWidth
            // 
            this.labelBatWingWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBatWingWidth, "labelBatWingWidth");
            this.labelBatWingWidth.Name = "labelBatWingWidth";
            // 
            // dbTrimmerGroundMeasure
            // 
            this.dbTrimmerGroundMeasure.decimalPlaces = 0;
            this.dbTrimmerGroundMeasure.dValue = 0;
            resources.ApplyResources(this.dbTrimmerGroundMeasure, "dbTrimmerGroundMeasure");
            this.dbTrimmerGroundMeasure.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrimmerGroundMeasure.Name = "dbTrimmerGroundMeasure";
            this.dbTrimmerGroundMeasure.Leave += new System.EventHandler(this.dbTrimmerGroundMeasure_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dbTrimmerSideAddition
            // 
            this.dbTrimmerSideAddition.decimalPlaces = 0;
            this.dbTrimmerSideAddition.dValue = 0;
            resources.ApplyResources(this.dbTrimmerSideAddition, "dbTrimmerSideAddition");
            this.dbTrimmerSideAddition.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrimmerSideAddition.Name = "dbTrimmerSideAddition";
            this.dbTrimmerSideAddition.Leave += new System.EventHandler(this.dbTrimmerSideAddition_Leave);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // dbTrimmerHeight
            // 
            this.dbTrimmerHeight.decimalPlaces = 0;
            this.dbTrimmerHeight.dValue = 0;
            resources.ApplyResources(this.dbTrimmerHeight, "dbTrimmerHeight");
            this.dbTrimmerHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrimmerHeight.Name = "dbTrimmerHeight";
            this.dbTrimmerHeight.Leave += new System.EventHandler(this.dbTrimmerHeight_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dbTrimmerWidth
            // 
            this.dbTrimmerWidth.decimalPlaces = 0;
            this.dbTrimmerWidth.dValue = 0;
            resources.ApplyResources(this.dbTrimmerWidth, "dbTrimmerWidth");
            this.dbTrimmerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbTrimmerWidth.Name = "dbTrimmerWidth";
            this.dbTrimmerWidth.Leave += new System.EventHandler(this.dbTrimmerWidth_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dbPostZeroLevel
            // 
            this.dbPostZeroLevel.decimalPlaces = 0;
            this.dbPostZeroLevel.dValue = 0;
            resources.ApplyResources(this.dbPostZeroLevel, "dbPostZeroLevel");
            this.dbPostZeroLevel.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPostZeroLevel.Name = "dbPostZeroLevel";
            this.dbPostZeroLevel.Leave += new System.EventHandler(this.Leave_dbPostZeroLevel);
            // 
            // lbPostAddDiff
            // 
            this.lbPostAddDiff.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbPostAddDiff, "lbPostAddDiff");
            this.lbPostAddDiff.Name = "lbPostAddDiff";
            // 
            // dbPostHeight
            // 
            this.dbPostHeight.decimalPlaces = 0;
            this.dbPostHeight.dValue = 0;
            resources.ApplyResources(this.dbPostHeight, "dbPostHeight");
            this.dbPostHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPostHeight.Name = "dbPostHeight";
            this.dbPostHeight.Leave += new System.EventHandler(this.Leave_dbPostHeight);
            // 
            // lbPostHeight
            // 
            this.lbPostHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbPostHeight, "lbPostHeight");
            this.lbPostHeight.Name = "lbPostHeight";
            // 
            // dbPostWidth
            // 
            this.dbPostWidth.decimalPlaces = 0;
            this.dbPostWidth.dValue = 0;
            resources.ApplyResources(this.dbPostWidth, "dbPostWidth");
            this.dbPostWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbPostWidth.Name = "dbPostWidth";
            this.dbPostWidth.Leave += new System.EventHandler(this.Leave_dbPostWidth);
            // 
            // lbPostWidth
            // 
            this.lbPostWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbPostWidth, "lbPostWidth");
            this.lbPostWidth.Name = "lbPostWidth";
            // 
            // dbParapedSideAddition
            // 
            this.dbParapedSideAddition.decimalPlaces = 0;
            this.dbParapedSideAddition.dValue = 0;
            resources.ApplyResources(this.dbParapedSideAddition, "dbParapedSideAddition");
            this.dbParapedSideAddition.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbParapedSideAddition.Name = "dbParapedSideAddition";
            this.dbParapedSideAddition.Leave += new System.EventHandler(this.dbParapedSideAddition_Leave);
            // 
            // lbParapedSideAddition
            // 
            this.lbParapedSideAddition.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbParapedSideAddition, "lbParapedSideAddition");
            this.lbParapedSideAddition.Name = "lbParapedSideAddition";
            // 
            // dbParapedThickness
            // 
            this.dbParapedThickness.decimalPlaces = 0;
            this.dbParapedThickness.dValue = 0;
            resources.ApplyResources(this.dbParapedThickness, "dbParapedThickness");
            this.dbParapedThickness.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbParapedThickness.Name = "dbParapedThickness";
            this.dbParapedThickness.Leave += new System.EventHandler(this.dbParapedThickness_Leave);
            // 
            // lParapedHeight
            // 
            this.lParapedHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lParapedHeight, "lParapedHeight");
            this.lParapedHeight.Name = "lParapedHeight";
            // 
            // dbParapedWidth
            // 
            this.dbParapedWidth.decimalPlaces = 0;
            this.dbParapedWidth.dValue = 0;
            resources.ApplyResources(this.dbParapedWidth, "dbParapedWidth");
            this.dbParapedWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbParapedWidth.Name = "dbParapedWidth";
            this.dbParapedWidth.Leave += new System.EventHandler(this.dbParapedWidth_Leave);
            // 
            // lbParapedWidth
            // 
            this.lbParapedWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbParapedWidth, "lbParapedWidth");
            this.lbParapedWidth.Name = "lbParapedWidth";
            // 
            // dbExSidesPitchLeft
            // 
            this.dbExSidesPitchLeft.decimalPlaces = 0;
            this.dbExSidesPitchLeft.dValue = 0;
            resources.ApplyResources(this.dbExSidesPitchLeft, "dbExSidesPitchLeft");
            this.dbExSidesPitchLeft.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbExSidesPitchLeft.Name = "dbExSidesPitchLeft";
            this.dbExSidesPitchLeft.Leave += new System.EventHandler(this.dbExSidesPitchLeft_Leave);
            // 
            // labelExSidesPitchLeft
            // 
            this.labelExSidesPitchLeft.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExSidesPitchLeft, "labelExSidesPitchLeft");
            this.labelExSidesPitchLeft.Name = "labelExSidesPitchLeft";
            // 
            // dbExSidesPitchRight
            // 
            this.dbExSidesPitchRight.decimalPlaces = 0;
            this.dbExSidesPitchRight.dValue = 0;
            resources.ApplyResources(this.dbExSidesPitchRight, "dbExSidesPitchRight");
            this.dbExSidesPitchRight.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
            this.dbExSidesPitchRight.Name = "dbExSidesPitchRight";
            this.dbExSidesPitchRight.Leave += new System.EventHandler(this.dbExSidesPitchRight_Leave);
            // 
            // labelExSidesPitchRight
            // 
            this.labelExSidesPitchRight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExSidesPitchRight, "labelExSidesPitchRight");
            this.labelExSidesPitchRight.Name = "labelExSidesPitchRight";
            // 
            // dbExSidesBoringDia
            // 
            this.dbExSidesBoringDia.decimalPlaces = 0;
            this.dbExSidesBoringDia.dValue = 0;
            resources.ApplyResources(this.dbExSidesBoringDia, "dbExSidesBoringDia");
            this.dbExSidesBoringDia.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbExSidesBoringDia.Name = "dbExSidesBoringDia";
            this.dbExSidesBoringDia.Leave += new System.EventHandler(this.dbBoringDia_Leave);
            // 
            // lbExSidesBoringDia
            // 
            resources.ApplyResources(this.lbExSidesBoringDia, "lbExSidesBoringDia");
            this.lbExSidesBoringDia.BackColor = System.Drawing.Color.Transparent;
            this.lbExSidesBoringDia.Name = "lbExSidesBoringDia";
            // 
            // dbExSidesRafterBackCut
            // 
            this.dbExSidesRafterBackCut.decimalPlaces = 0;
            this.dbExSidesRafterBackCut.dValue = 0;
            resources.ApplyResources(this.dbExSidesRafterBackCut, "dbExSidesRafterBackCut");
            this.dbExSidesRafterBackCut.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbExSidesRafterBackCut.Name = "dbExSidesRafterBackCut";
            this.dbExSidesRafterBackCut.Leave += new System.EventHandler(this.dbExSidesRafterBackCut_Leave);
            // 
            // labelExSidesRafterBackCut
            // 
            this.labelExSidesRafterBackCut.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExSidesRafterBackCut, "labelExSidesRafterBackCut");
            this.labelExSidesRafterBackCut.Name = "labelExSidesRafterBackCut";
            // 
            // dbExSidesRafterHeight
            // 
            this.dbExSidesRafterHeight.decimalPlaces = 0;
            this.dbExSidesRafterHeight.dValue = 0;
            resources.ApplyResources(this.dbExSidesRafterHeight, "dbExSidesRafterHeight");
            this.dbExSidesRafterHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbExSidesRafterHeight.Name = "dbExSidesRafterHeight";
            this.dbExSidesRafterHeight.Leave += new System.EventHandler(this.dbExSidesRafterHeight_Leave);
            // 
            // labelExSidesRafterHeight
            // 
            this.labelExSidesRafterHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExSidesRafterHeight, "labelExSidesRafterHeight");
            this.labelExSidesRafterHeight.Name = "labelExSidesRafterHeight";
            // 
            // dbExSidesRafterWidth
            // 
            this.dbExSidesRafterWidth.decimalPlaces = 0;
            this.dbExSidesRafterWidth.dValue = 0;
            resources.ApplyResources(this.dbExSidesRafterWidth, "dbExSidesRafterWidth");
            this.dbExSidesRafterWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbExSidesRafterWidth.Name = "dbExSidesRafterWidth";
            this.dbExSidesRafterWidth.Leave += new System.EventHandler(this.dbExSidesRafterWidth_Leave);
            // 
            // labelExSidesRafterWidth
            // 
            this.labelExSidesRafterWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExSidesRafterWidth, "labelExSidesRafterWidth");
            this.labelExSidesRafterWidth.Name = "labelExSidesRafterWidth";
            // 
            // dbExSidesRafterDistance
            // 
            this.dbExSidesRafterDistance.decimalPlaces = 0;
            this.dbExSidesRafterDistance.dValue = 0;
            resources.ApplyResources(this.dbExSidesRafterDistance, "dbExSidesRafterDistance");
            this.dbExSidesRafterDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbExSidesRafterDistance.Name = "dbExSidesRafterDistance";
            this.dbExSidesRafterDistance.Leave += new System.EventHandler(this.dbExSidesRafterDistance_Leave);
            // 
            // labelExSidesRafterDistance
            // 
            this.labelExSidesRafterDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelExSidesRafterDistance, "labelExSidesRafterDistance");
            this.labelExSidesRafterDistance.Name = "labelExSidesRafterDistance";
            // 
            // radioButtonLintelAbout
            // 
            resources.ApplyResources(this.radioButtonLintelAbout, "radioButtonLintelAbout");
            this.radioButtonLintelAbout.Name = "radioButtonLintelAbout";
            // 
            // radioButtonBetween
            // 
            resources.ApplyResources(this.radioButtonBetween, "radioButtonBetween");
            this.radioButtonBetween.Name = "radioButtonBetween";
            // 
            // buttonShowExplorer
            // 
            resources.ApplyResources(this.buttonShowExplorer, "buttonShowExplorer");
            this.buttonShowExplorer.Name = "buttonShowExplorer";
            this.buttonShowExplorer.Click += new System.EventHandler(this.buttonShowExplorer_Click);
            // 
            // tabPenthouse
            // 
            this.tabPenthouse.AttachedControl = this.tabControlPenthouse;
            this.tabPenthouse.Name = "tabPenthouse";
            resources.ApplyResources(this.tabPenthouse, "tabPenthouse");
            // 
            // tabControlPenthouse
            // 
            resources.ApplyResources(this.tabControlPenthouse, "tabControlPenthouse");
            this.tabControlPenthouse.Controls.Add(this.grpRoofSill);
            this.tabControlPenthouse.Controls.Add(this.button_Penthouse);
            this.tabControlPenthouse.Controls.Add(this.groupBox1);
            this.tabControlPenthouse.Controls.Add(this.groupBoxPenthouse);
            this.tabControlPenthouse.Name = "tabControlPenthouse";
            // 
            // 
            // 
            this.tabControlPenthouse.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPenthouse.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPenthouse.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPenthouse.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPenthouse.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPenthouse.Style.GradientAngle = 90;
            this.tabControlPenthouse.TabItem = this.tabPenthouse;
            // 
            // grpRoofSill
            // 
            this.grpRoofSill.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpRoofSill.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpRoofSill.Style.BackColorGradientAngle = 90;
            this.grpRoofSill.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpRoofSill.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoofSill.Style.BorderBottomWidth = 1;
            this.grpRoofSill.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpRoofSill.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoofSill.Style.BorderLeftWidth = 1;
            this.grpRoofSill.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoofSill.Style.BorderRightWidth = 1;
            this.grpRoofSill.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRoofSill.Style.BorderTopWidth = 1;
            this.grpRoofSill.Style.CornerDiameter = 4;
            this.grpRoofSill.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpRoofSill.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpRoofSill.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpRoofSill.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpRoofSill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpRoofSill.Controls.Add(this.chbRoofSillValleyCut);
            this.grpRoofSill.Controls.Add(this.chbRoofSillCreate);
            this.grpRoofSill.Controls.Add(this.dbRSillOffset);
            this.grpRoofSill.Controls.Add(this.dbRSillHeight);
            this.grpRoofSill.Controls.Add(this.dbRSillWidth);
            this.grpRoofSill.Controls.Add(this.label16);
            this.grpRoofSill.Controls.Add(this.label17);
            this.grpRoofSill.Controls.Add(this.label18);
            resources.ApplyResources(this.grpRoofSill, "grpRoofSill");
            this.grpRoofSill.Name = "grpRoofSill";
            this.grpRoofSill.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpRoofSill.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbRoofSillValleyCut
            // 
            this.chbRoofSillValleyCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRoofSillValleyCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRoofSillValleyCut, "chbRoofSillValleyCut");
            this.chbRoofSillValleyCut.Name = "chbRoofSillValleyCut";
            this.chbRoofSillValleyCut.TabStop = false;
            this.chbRoofSillValleyCut.CheckedChanged += new System.EventHandler(this.chbRoofSillValleyCut_CheckedChanged);
            // 
            // chbRoofSillCreate
            // 
            this.chbRoofSillCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbRoofSillCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbRoofSillCreate, "chbRoofSillCreate");
            this.chbRoofSillCreate.Name = "chbRoofSillCreate";
            this.chbRoofSillCreate.TabStop = false;
            this.chbRoofSillCreate.CheckedChanged += new System.EventHandler(this.chbRoofSillCreate_CheckedChanged);
            // 
            // dbRSillOffset
            // 
            this.dbRSillOffset.decimalPlaces = 0;
            this.dbRSillOffset.dValue = 0;
            resources.ApplyResources(this.dbRSillOffset, "dbRSillOffset");
            this.dbRSillOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRSillOffset.Name = "dbRSillOffset";
            this.dbRSillOffset.Leave += new System.EventHandler(this.dbRoofSillOffset_Leave);
            // 
            // dbRSillHeight
            // 
            this.dbRSillHeight.decimalPlaces = 0;
            this.dbRSillHeight.dValue = 0;
            resources.ApplyResources(this.dbRSillHeight, "dbRSillHeight");
            this.dbRSillHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRSillHeight.Name = "dbRSillHeight";
            this.dbRSillHeight.Leave += new System.EventHandler(this.dbRoofSillHeight_Leave);
            // 
            // dbRSillWidth
            // 
            this.dbRSillWidth.decimalPlaces = 0;
            this.dbRSillWidth.dValue = 0;
            resources.ApplyResources(this.dbRSillWidth, "dbRSillWidth");
            this.dbRSillWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbRSillWidth.Name = "dbRSillWidth";
            this.dbRSillWidth.Leave += new System.EventHandler(this.dbRoofSillWidth_Leave);
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // button_Penthouse
            // 
            this.button_Penthouse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Penthouse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Penthouse, "button_Penthouse");
            this.button_Penthouse.Name = "button_Penthouse";
            this.button_Penthouse.Click += new System.EventHandler(this.button_Penthouse_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox1.Style.BackColorGradientAngle = 90;
            this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderBottomWidth = 1;
            this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderLeftWidth = 1;
            this.groupBox1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderRightWidth = 1;
            this.groupBox1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox1.Style.BorderTopWidth = 1;
            this.groupBox1.Style.CornerDiameter = 4;
            this.groupBox1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox1.Controls.Add(this.checkBoxPenthouseRafterCreate);
            this.groupBox1.Controls.Add(this.checkBoxX3);
            this.groupBox1.Controls.Add(this.cbShedTakeFromMain);
            this.groupBox1.Controls.Add(this.labelPenthouseRafterCentre);
            this.groupBox1.Controls.Add(this.dbPenthouseRafterCentre);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxPenthouseRafterCreate
            // 
            this.checkBoxPenthouseRafterCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPenthouseRafterCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPenthouseRafterCreate, "checkBoxPenthouseRafterCreate");
            this.checkBoxPenthouseRafterCreate.Name = "checkBoxPenthouseRafterCreate";
            this.checkBoxPenthouseRafterCreate.TabStop = false;
            this.checkBoxPenthouseRafterCreate.CheckedChanged += new System.EventHandler(this.checkBoxPenthouseRafterCreate_CheckedChanged);
            // 
            // checkBoxX3
            // 
            // 
            // 
            // 
            this.checkBoxX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxX3, "checkBoxX3");
            this.checkBoxX3.Name = "checkBoxX3";
            // 
            // cbShedTakeFromMain
            // 
            this.cbShedTakeFromMain.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShedTakeFromMain.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShedTakeFromMain, "cbShedTakeFromMain");
            this.cbShedTakeFromMain.Name = "cbShedTakeFromMain";
            this.cbShedTakeFromMain.TabStop = false;
            this.cbShedTakeFromMain.CheckedChanged += new System.EventHandler(this.cbShedTakeFromMain_CheckedChanged);
            // 
            // groupBoxPenthouse
            // 
            this.groupBoxPenthouse.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxPenthouse.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxPenthouse.Style.BackColorGradientAngle = 90;
            this.groupBoxPenthouse.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxPenthouse.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPenthouse.Style.BorderBottomWidth = 1;
            this.groupBoxPenthouse.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxPenthouse.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPenthouse.Style.BorderLeftWidth = 1;
            this.groupBoxPenthouse.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPenthouse.Style.BorderRightWidth = 1;
            this.groupBoxPenthouse.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPenthouse.Style.BorderTopWidth = 1;
            this.groupBoxPenthouse.Style.CornerDiameter = 4;
            this.groupBoxPenthouse.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxPenthouse.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxPenthouse.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxPenthouse.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxPenthouse.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxPenthouse.Controls.Add(this.cbPenthouseCreateDiffWidth);
            this.groupBoxPenthouse.Controls.Add(this.labelPenthouseRidgeWidth);
            this.groupBoxPenthouse.Controls.Add(this.dbPenthouseRidgeWidth);
            resources.ApplyResources(this.groupBoxPenthouse, "groupBoxPenthouse");
            this.groupBoxPenthouse.Name = "groupBoxPenthouse";
            this.groupBoxPenthouse.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxPenthouse.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbPenthouseCreateDiffWidth
            // 
            this.cbPenthouseCreateDiffWidth.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPenthouseCreateDiffWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbPenthouseCreateDiffWidth, "cbPenthouseCreateDiffWidth");
            this.cbPenthouseCreateDiffWidth.Name = "cbPenthouseCreateDiffWidth";
            this.cbPenthouseCreateDiffWidth.TabStop = false;
            this.cbPenthouseCreateDiffWidth.CheckedChanged += new System.EventHandler(this.cbPenthouseCreateDiffWidth_CheckedChanged);
            // 
            // tabVerge
            // 
            this.tabVerge.AttachedControl = this.tabControlVerge;
            this.tabVerge.Name = "tabVerge";
            resources.ApplyResources(this.tabVerge, "tabVerge");
            // 
            // tabControlVerge
            // 
            resources.ApplyResources(this.tabControlVerge, "tabControlVerge");
            this.tabControlVerge.Controls.Add(this.buVergeRight);
            this.tabControlVerge.Controls.Add(this.buVergeLeft);
            this.tabControlVerge.Controls.Add(this.buVerge);
            this.tabControlVerge.Name = "tabControlVerge";
            // 
            // 
            // 
            this.tabControlVerge.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlVerge.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlVerge.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlVerge.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlVerge.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlVerge.Style.GradientAngle = 90;
            this.tabControlVerge.TabItem = this.tabVerge;
            // 
            // buVergeRight
            // 
            this.buVergeRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buVergeRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buVergeRight, "buVergeRight");
            this.buVergeRight.Name = "buVergeRight";
            this.buVergeRight.Click += new System.EventHandler(this.Click_buVergeRight);
            // 
            // buVergeLeft
            // 
            this.buVergeLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buVergeLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buVergeLeft, "buVergeLeft");
            this.buVergeLeft.Name = "buVergeLeft";
            this.buVergeLeft.Click += new System.EventHandler(this.Click_buVergeLeft);
            // 
            // buVerge
            // 
            this.buVerge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buVerge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buVerge, "buVerge");
            this.buVerge.Name = "buVerge";
            this.buVerge.Click += new System.EventHandler(this.buVerge_Click);
            // 
            // tabTrapezoidWings
            // 
            this.tabTrapezoidWings.AttachedControl = this.tabControlTrapezoidWings;
            this.tabTrapezoidWings.Name = "tabTrapezoidWings";
            resources.ApplyResources(this.tabTrapezoidWings, "tabTrapezoidWings");
            // 
            // tabControlTrapezoidWings
            // 
            resources.ApplyResources(this.tabControlTrapezoidWings, "tabControlTrapezoidWings");
            this.tabControlTrapezoidWings.Controls.Add(this.groupBoxTrapezoidWingsRafter);
            this.tabControlTrapezoidWings.Controls.Add(this.groupBoxTrapezoidWings);
            this.tabControlTrapezoidWings.Name = "tabControlTrapezoidWings";
            // 
            // 
            // 
            this.tabControlTrapezoidWings.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlTrapezoidWings.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlTrapezoidWings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlTrapezoidWings.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlTrapezoidWings.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlTrapezoidWings.Style.GradientAngle = 90;
            this.tabControlTrapezoidWings.TabItem = this.tabTrapezoidWings;
            // 
            // groupBoxTrapezoidWingsRafter
            // 
            this.groupBoxTrapezoidWingsRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxTrapezoidWingsRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxTrapezoidWingsRafter.Style.BackColorGradientAngle = 90;
            this.groupBoxTrapezoidWingsRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxTrapezoidWingsRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWingsRafter.Style.BorderBottomWidth = 1;
            this.groupBoxTrapezoidWingsRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxTrapezoidWingsRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWingsRafter.Style.BorderLeftWidth = 1;
            this.groupBoxTrapezoidWingsRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWingsRafter.Style.BorderRightWidth = 1;
            this.groupBoxTrapezoidWingsRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWingsRafter.Style.BorderTopWidth = 1;
            this.groupBoxTrapezoidWingsRafter.Style.CornerDiameter = 4;
            this.groupBoxTrapezoidWingsRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxTrapezoidWingsRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxTrapezoidWingsRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxTrapezoidWingsRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxTrapezoidWingsRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.cb_TrapeziodWings_ValleyBoard);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.button_TrapeziodWings_ValleyBoard);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.button_TrapeziodWings_ValleyRafter);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.cbTWingsPlaceLower);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.cbTrapezoidRafterSetParapet);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.cbCreateTrapezoidWingsRafter);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.labelTrapezoidRafterWidth);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.dbTrapezoidWingsRafterWidth);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.labelTrapezoidWingsRafterHeight);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.dbTrapezoidWingsRafterHeight);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.dbTrapezoidWingsRafterDistance);
            this.groupBoxTrapezoidWingsRafter.Controls.Add(this.labelTrapezoidWingsRafterDistance);
            resources.ApplyResources(this.groupBoxTrapezoidWingsRafter, "groupBoxTrapezoidWingsRafter");
            this.groupBoxTrapezoidWingsRafter.Name = "groupBoxTrapezoidWingsRafter";
            this.groupBoxTrapezoidWingsRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxTrapezoidWingsRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cb_TrapeziodWings_ValleyBoard
            // 
            this.cb_TrapeziodWings_ValleyBoard.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cb_TrapeziodWings_ValleyBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cb_TrapeziodWings_ValleyBoard, "cb_TrapeziodWings_ValleyBoard");
            this.cb_TrapeziodWings_ValleyBoard.Name = "cb_TrapeziodWings_ValleyBoard";
            this.cb_TrapeziodWings_ValleyBoard.TabStop = false;
            this.cb_TrapeziodWings_ValleyBoard.CheckedChanged += new System.EventHandler(this.CheckedChanged_cb_TrapeziodWings_ValleyBoard);
            // 
            // button_TrapeziodWings_ValleyBoard
            // 
            this.button_TrapeziodWings_ValleyBoard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_TrapeziodWings_ValleyBoard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_TrapeziodWings_ValleyBoard, "button_TrapeziodWings_ValleyBoard");
            this.button_TrapeziodWings_ValleyBoard.Name = "button_TrapeziodWings_ValleyBoard";
            this.button_TrapeziodWings_ValleyBoard.Click += new System.EventHandler(this.Click_button_TrapeziodWings_ValleyBoard);
            // 
            // button_TrapeziodWings_ValleyRafter
            // 
            this.button_TrapeziodWings_ValleyRafter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_TrapeziodWings_ValleyRafter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_TrapeziodWings_ValleyRafter, "button_TrapeziodWings_ValleyRafter");
            this.button_TrapeziodWings_ValleyRafter.Name = "button_TrapeziodWings_ValleyRafter";
            this.button_TrapeziodWings_ValleyRafter.Click += new System.EventHandler(this.Click_button_TrapeziodWings_ValleyRafter);
            // 
            // cbTWingsPlaceLower
            // 
            this.cbTWingsPlaceLower.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTWingsPlaceLower.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTWingsPlaceLower, "cbTWingsPlaceLower");
            this.cbTWingsPlaceLower.Name = "cbTWingsPlaceLower";
            this.cbTWingsPlaceLower.TabStop = false;
            this.cbTWingsPlaceLower.CheckedChanged += new System.EventHandler(this.CheckedChanged_cbTWingsPlaceLower);
            // 
            // cbTrapezoidRafterSetParapet
            // 
            this.cbTrapezoidRafterSetParapet.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTrapezoidRafterSetParapet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTrapezoidRafterSetParapet, "cbTrapezoidRafterSetParapet");
            this.cbTrapezoidRafterSetParapet.Name = "cbTrapezoidRafterSetParapet";
            this.cbTrapezoidRafterSetParapet.TabStop = false;
            this.cbTrapezoidRafterSetParapet.CheckedChanged += new System.EventHandler(this.cbTrapezoidRafterSetParapet_CheckedChanged);
            // 
            // cbCreateTrapezoidWingsRafter
            // 
            this.cbCreateTrapezoidWingsRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbCreateTrapezoidWingsRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbCreateTrapezoidWingsRafter, "cbCreateTrapezoidWingsRafter");
            this.cbCreateTrapezoidWingsRafter.Name = "cbCreateTrapezoidWingsRafter";
            this.cbCreateTrapezoidWingsRafter.TabStop = false;
            this.cbCreateTrapezoidWingsRafter.CheckedChanged += new System.EventHandler(this.cbCreateTrapezoidWingsRafter_CheckedChanged);
            // 
            // groupBoxTrapezoidWings
            // 
            this.groupBoxTrapezoidWings.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxTrapezoidWings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxTrapezoidWings.Style.BackColorGradientAngle = 90;
            this.groupBoxTrapezoidWings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxTrapezoidWings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWings.Style.BorderBottomWidth = 1;
            this.groupBoxTrapezoidWings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxTrapezoidWings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWings.Style.BorderLeftWidth = 1;
            this.groupBoxTrapezoidWings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWings.Style.BorderRightWidth = 1;
            this.groupBoxTrapezoidWings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxTrapezoidWings.Style.BorderTopWidth = 1;
            this.groupBoxTrapezoidWings.Style.CornerDiameter = 4;
            this.groupBoxTrapezoidWings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxTrapezoidWings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxTrapezoidWings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxTrapezoidWings.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxTrapezoidWings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxTrapezoidWings.Controls.Add(this.cbTrapezoidWingsSupporting);
            this.groupBoxTrapezoidWings.Controls.Add(this.dbTrapezoidWingsPitch);
            this.groupBoxTrapezoidWings.Controls.Add(this.labelTrapezoidWingsPitch);
            resources.ApplyResources(this.groupBoxTrapezoidWings, "groupBoxTrapezoidWings");
            this.groupBoxTrapezoidWings.Name = "groupBoxTrapezoidWings";
            this.groupBoxTrapezoidWings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxTrapezoidWings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbTrapezoidWingsSupporting
            // 
            this.cbTrapezoidWingsSupporting.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTrapezoidWingsSupporting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTrapezoidWingsSupporting, "cbTrapezoidWingsSupporting");
            this.cbTrapezoidWingsSupporting.Name = "cbTrapezoidWingsSupporting";
            this.cbTrapezoidWingsSupporting.TabStop = false;
            this.cbTrapezoidWingsSupporting.CheckedChanged += new System.EventHandler(this.cbTrapezoidWingsSupporting_CheckedChanged);
            // 
            // tabLintelParaped
            // 
            this.tabLintelParaped.AttachedControl = this.tabControlLintelParaped;
            this.tabLintelParaped.Name = "tabLintelParaped";
            resources.ApplyResources(this.tabLintelParaped, "tabLintelParaped");
            // 
            // tabControlLintelParaped
            // 
            resources.ApplyResources(this.tabControlLintelParaped, "tabControlLintelParaped");
            this.tabControlLintelParaped.Controls.Add(this.gbParaped);
            this.tabControlLintelParaped.Controls.Add(this.gbLintel);
            this.tabControlLintelParaped.Name = "tabControlLintelParaped";
            // 
            // 
            // 
            this.tabControlLintelParaped.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlLintelParaped.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlLintelParaped.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlLintelParaped.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlLintelParaped.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlLintelParaped.Style.GradientAngle = 90;
            this.tabControlLintelParaped.TabItem = this.tabLintelParaped;
            // 
            // gbParaped
            // 
            this.gbParaped.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbParaped.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbParaped.Style.BackColorGradientAngle = 90;
            this.gbParaped.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbParaped.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParaped.Style.BorderBottomWidth = 1;
            this.gbParaped.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbParaped.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParaped.Style.BorderLeftWidth = 1;
            this.gbParaped.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParaped.Style.BorderRightWidth = 1;
            this.gbParaped.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParaped.Style.BorderTopWidth = 1;
            this.gbParaped.Style.CornerDiameter = 4;
            this.gbParaped.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbParaped.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbParaped.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbParaped.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbParaped.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbParaped.Controls.Add(this.gbParapedTyp);
            this.gbParaped.Controls.Add(this.dbParapedSideAddition);
            this.gbParaped.Controls.Add(this.cbParepedEssayRoofCut);
            this.gbParaped.Controls.Add(this.lbParapedSideAddition);
            this.gbParaped.Controls.Add(this.cbParapedCreate);
            this.gbParaped.Controls.Add(this.label19);
            this.gbParaped.Controls.Add(this.lbParapedWidth);
            this.gbParaped.Controls.Add(this.dbParapetCutDistBot);
            this.gbParaped.Controls.Add(this.dbParapedWidth);
            this.gbParaped.Controls.Add(this.dbParapedThickness);
            this.gbParaped.Controls.Add(this.lParapedHeight);
            resources.ApplyResources(this.gbParaped, "gbParaped");
            this.gbParaped.Name = "gbParaped";
            this.gbParaped.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbParaped.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbParapedTyp
            // 
            this.gbParapedTyp.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbParapedTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbParapedTyp.Style.BackColorGradientAngle = 90;
            this.gbParapedTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbParapedTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParapedTyp.Style.BorderBottomWidth = 1;
            this.gbParapedTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbParapedTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParapedTyp.Style.BorderLeftWidth = 1;
            this.gbParapedTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParapedTyp.Style.BorderRightWidth = 1;
            this.gbParapedTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbParapedTyp.Style.BorderTopWidth = 1;
            this.gbParapedTyp.Style.CornerDiameter = 4;
            this.gbParapedTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbParapedTyp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbParapedTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbParapedTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbParapedTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbParapedTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbParapedTyp.Controls.Add(this.radioButtonParapedWholeWidth);
            this.gbParapedTyp.Controls.Add(this.radioButtonParapedBetweenPost);
            resources.ApplyResources(this.gbParapedTyp, "gbParapedTyp");
            this.gbParapedTyp.Name = "gbParapedTyp";
            this.gbParapedTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbParapedTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioButtonParapedWholeWidth
            // 
            this.radioButtonParapedWholeWidth.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonParapedWholeWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonParapedWholeWidth.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonParapedWholeWidth, "radioButtonParapedWholeWidth");
            this.radioButtonParapedWholeWidth.Name = "radioButtonParapedWholeWidth";
            this.radioButtonParapedWholeWidth.TabStop = false;
            this.radioButtonParapedWholeWidth.CheckedChanged += new System.EventHandler(this.radioButtonParapedPosition_CheckedChanged);
            // 
            // radioButtonParapedBetweenPost
            // 
            this.radioButtonParapedBetweenPost.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonParapedBetweenPost.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonParapedBetweenPost.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonParapedBetweenPost, "radioButtonParapedBetweenPost");
            this.radioButtonParapedBetweenPost.Name = "radioButtonParapedBetweenPost";
            this.radioButtonParapedBetweenPost.TabStop = false;
            this.radioButtonParapedBetweenPost.CheckedChanged += new System.EventHandler(this.radioButtonParapedPosition_CheckedChanged);
            // 
            // cbParepedEssayRoofCut
            // 
            this.cbParepedEssayRoofCut.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbParepedEssayRoofCut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbParepedEssayRoofCut, "cbParepedEssayRoofCut");
            this.cbParepedEssayRoofCut.Name = "cbParepedEssayRoofCut";
            this.cbParepedEssayRoofCut.TabStop = false;
            this.cbParepedEssayRoofCut.CheckedChanged += new System.EventHandler(this.cbParepedEssayRoofCut_CheckedChanged);
            // 
            // cbParapedCreate
            // 
            this.cbParapedCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbParapedCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbParapedCreate, "cbParapedCreate");
            this.cbParapedCreate.Name = "cbParapedCreate";
            this.cbParapedCreate.TabStop = false;
            this.cbParapedCreate.CheckedChanged += new System.EventHandler(this.cbParapedCreate_CheckedChanged);
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // dbParapetCutDistBot
            // 
            this.dbParapetCutDistBot.decimalPlaces = 0;
            this.dbParapetCutDistBot.dValue = 0;
            resources.ApplyResources(this.dbParapetCutDistBot, "dbParapetCutDistBot");
            this.dbParapetCutDistBot.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbParapetCutDistBot.Name = "dbParapetCutDistBot";
            this.dbParapetCutDistBot.Leave += new System.EventHandler(this.dbParapetCutDistBot_Leave);
            // 
            // gbLintel
            // 
            this.gbLintel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbLintel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbLintel.Style.BackColorGradientAngle = 90;
            this.gbLintel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbLintel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintel.Style.BorderBottomWidth = 1;
            this.gbLintel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbLintel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintel.Style.BorderLeftWidth = 1;
            this.gbLintel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintel.Style.BorderRightWidth = 1;
            this.gbLintel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintel.Style.BorderTopWidth = 1;
            this.gbLintel.Style.CornerDiameter = 4;
            this.gbLintel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbLintel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbLintel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbLintel.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbLintel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbLintel.Controls.Add(this.gbLintelTyp);
            this.gbLintel.Controls.Add(this.dbLintelSideAddition);
            this.gbLintel.Controls.Add(this.cbLintelCreate);
            this.gbLintel.Controls.Add(this.lbLintelSideAddition);
            this.gbLintel.Controls.Add(this.lbLintelWidth);
            this.gbLintel.Controls.Add(this.dbLintelWidth);
            this.gbLintel.Controls.Add(this.lbLintelHeight);
            this.gbLintel.Controls.Add(this.dbLintelCutPurlin);
            this.gbLintel.Controls.Add(this.dbLintelHeight);
            this.gbLintel.Controls.Add(this.lbLintelCutPurlin);
            resources.ApplyResources(this.gbLintel, "gbLintel");
            this.gbLintel.Name = "gbLintel";
            this.gbLintel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbLintel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbLintelTyp
            // 
            this.gbLintelTyp.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbLintelTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbLintelTyp.Style.BackColorGradientAngle = 90;
            this.gbLintelTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbLintelTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintelTyp.Style.BorderBottomWidth = 1;
            this.gbLintelTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbLintelTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintelTyp.Style.BorderLeftWidth = 1;
            this.gbLintelTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintelTyp.Style.BorderRightWidth = 1;
            this.gbLintelTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbLintelTyp.Style.BorderTopWidth = 1;
            this.gbLintelTyp.Style.CornerDiameter = 4;
            this.gbLintelTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbLintelTyp.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbLintelTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbLintelTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbLintelTyp.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbLintelTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbLintelTyp.Controls.Add(this.radioButtonLintelOverInfPurlin);
            this.gbLintelTyp.Controls.Add(this.radioButtonLintelBetweenInfPurlin);
            this.gbLintelTyp.Controls.Add(this.radioButtonLintelUnderInfPurlin);
            resources.ApplyResources(this.gbLintelTyp, "gbLintelTyp");
            this.gbLintelTyp.Name = "gbLintelTyp";
            this.gbLintelTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbLintelTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioButtonLintelOverInfPurlin
            // 
            this.radioButtonLintelOverInfPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonLintelOverInfPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonLintelOverInfPurlin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonLintelOverInfPurlin, "radioButtonLintelOverInfPurlin");
            this.radioButtonLintelOverInfPurlin.Name = "radioButtonLintelOverInfPurlin";
            this.radioButtonLintelOverInfPurlin.TabStop = false;
            this.radioButtonLintelOverInfPurlin.CheckedChanged += new System.EventHandler(this.radioButtonLintelPosition_CheckedChanged);
            // 
            // radioButtonLintelBetweenInfPurlin
            // 
            this.radioButtonLintelBetweenInfPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonLintelBetweenInfPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonLintelBetweenInfPurlin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonLintelBetweenInfPurlin, "radioButtonLintelBetweenInfPurlin");
            this.radioButtonLintelBetweenInfPurlin.Name = "radioButtonLintelBetweenInfPurlin";
            this.radioButtonLintelBetweenInfPurlin.TabStop = false;
            this.radioButtonLintelBetweenInfPurlin.CheckedChanged += new System.EventHandler(this.radioButtonLintelPosition_CheckedChanged);
            // 
            // radioButtonLintelUnderInfPurlin
            // 
            this.radioButtonLintelUnderInfPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonLintelUnderInfPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonLintelUnderInfPurlin.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonLintelUnderInfPurlin, "radioButtonLintelUnderInfPurlin");
            this.radioButtonLintelUnderInfPurlin.Name = "radioButtonLintelUnderInfPurlin";
            this.radioButtonLintelUnderInfPurlin.TabStop = false;
            this.radioButtonLintelUnderInfPurlin.CheckedChanged += new System.EventHandler(this.radioButtonLintelPosition_CheckedChanged);
            // 
            // dbLintelSideAddition
            // 
            this.dbLintelSideAddition.decimalPlaces = 0;
            this.dbLintelSideAddition.dValue = 0;
            resources.ApplyResources(this.dbLintelSideAddition, "dbLintelSideAddition");
            this.dbLintelSideAddition.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLintelSideAddition.Name = "dbLintelSideAddition";
            this.dbLintelSideAddition.Leave += new System.EventHandler(this.dbLintelSideAddition_Leave);
            // 
            // cbLintelCreate
            // 
            this.cbLintelCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbLintelCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbLintelCreate, "cbLintelCreate");
            this.cbLintelCreate.Name = "cbLintelCreate";
            this.cbLintelCreate.TabStop = false;
            this.cbLintelCreate.CheckedChanged += new System.EventHandler(this.cbLintelCreate_CheckedChanged);
            // 
            // lbLintelSideAddition
            // 
            this.lbLintelSideAddition.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbLintelSideAddition, "lbLintelSideAddition");
            this.lbLintelSideAddition.Name = "lbLintelSideAddition";
            // 
            // lbLintelWidth
            // 
            this.lbLintelWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbLintelWidth, "lbLintelWidth");
            this.lbLintelWidth.Name = "lbLintelWidth";
            // 
            // dbLintelWidth
            // 
            this.dbLintelWidth.decimalPlaces = 0;
            this.dbLintelWidth.dValue = 0;
            resources.ApplyResources(this.dbLintelWidth, "dbLintelWidth");
            this.dbLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLintelWidth.Name = "dbLintelWidth";
            this.dbLintelWidth.Leave += new System.EventHandler(this.dbLintelWidth_Leave);
            // 
            // lbLintelHeight
            // 
            this.lbLintelHeight.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbLintelHeight, "lbLintelHeight");
            this.lbLintelHeight.Name = "lbLintelHeight";
            // 
            // dbLintelCutPurlin
            // 
            this.dbLintelCutPurlin.decimalPlaces = 0;
            this.dbLintelCutPurlin.dValue = 0;
            resources.ApplyResources(this.dbLintelCutPurlin, "dbLintelCutPurlin");
            this.dbLintelCutPurlin.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLintelCutPurlin.Name = "dbLintelCutPurlin";
            this.dbLintelCutPurlin.Leave += new System.EventHandler(this.dbLintelCutPurlin_Leave);
            // 
            // dbLintelHeight
            // 
            this.dbLintelHeight.decimalPlaces = 0;
            this.dbLintelHeight.dValue = 0;
            resources.ApplyResources(this.dbLintelHeight, "dbLintelHeight");
            this.dbLintelHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbLintelHeight.Name = "dbLintelHeight";
            this.dbLintelHeight.Leave += new System.EventHandler(this.dbLintelHeight_Leave);
            // 
            // lbLintelCutPurlin
            // 
            this.lbLintelCutPurlin.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbLintelCutPurlin, "lbLintelCutPurlin");
            this.lbLintelCutPurlin.Name = "lbLintelCutPurlin";
            // 
            // tabAttached
            // 
            this.tabAttached.AttachedControl = this.tabControlAttached;
            this.tabAttached.Name = "tabAttached";
            resources.ApplyResources(this.tabAttached, "tabAttached");
            // 
            // tabControlAttached
            // 
            resources.ApplyResources(this.tabControlAttached, "tabControlAttached");
            this.tabControlAttached.Controls.Add(this.chbTrimInfPurlins);
            this.tabControlAttached.Controls.Add(this.groupBoxRafter);
            this.tabControlAttached.Controls.Add(this.button_Attached);
            this.tabControlAttached.Name = "tabControlAttached";
            // 
            // 
            // 
            this.tabControlAttached.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlAttached.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlAttached.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlAttached.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlAttached.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlAttached.Style.GradientAngle = 90;
            this.tabControlAttached.TabItem = this.tabAttached;
            // 
            // chbTrimInfPurlins
            // 
            this.chbTrimInfPurlins.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTrimInfPurlins.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTrimInfPurlins, "chbTrimInfPurlins");
            this.chbTrimInfPurlins.Name = "chbTrimInfPurlins";
            this.chbTrimInfPurlins.TabStop = false;
            this.chbTrimInfPurlins.CheckedChanged += new System.EventHandler(this.chbTrimInfPurlins_CheckedChanged);
            // 
            // groupBoxRafter
            // 
            this.groupBoxRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRafter.Style.BackColorGradientAngle = 90;
            this.groupBoxRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafter.Style.BorderBottomWidth = 1;
            this.groupBoxRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafter.Style.BorderLeftWidth = 1;
            this.groupBoxRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafter.Style.BorderRightWidth = 1;
            this.groupBoxRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafter.Style.BorderTopWidth = 1;
            this.groupBoxRafter.Style.CornerDiameter = 4;
            this.groupBoxRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxRafter.Controls.Add(this.checkBoxPlank);
            this.groupBoxRafter.Controls.Add(this.checkBox_CreateRafter);
            this.groupBoxRafter.Controls.Add(this.button_Attached_Valleybeam);
            this.groupBoxRafter.Controls.Add(this.dbCircaCentreDistance);
            this.groupBoxRafter.Controls.Add(this.button_Attached_VALLEY_BOARD);
            this.groupBoxRafter.Controls.Add(this.label_CircaCentreDistance);
            resources.ApplyResources(this.groupBoxRafter, "groupBoxRafter");
            this.groupBoxRafter.Name = "groupBoxRafter";
            this.groupBoxRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxPlank
            // 
            this.checkBoxPlank.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPlank, "checkBoxPlank");
            this.checkBoxPlank.Name = "checkBoxPlank";
            this.checkBoxPlank.TabStop = false;
            this.checkBoxPlank.CheckedChanged += new System.EventHandler(this.checkBoxPlank_CheckedChanged);
            // 
            // checkBox_CreateRafter
            // 
            this.checkBox_CreateRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBox_CreateRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBox_CreateRafter, "checkBox_CreateRafter");
            this.checkBox_CreateRafter.Name = "checkBox_CreateRafter";
            this.checkBox_CreateRafter.TabStop = false;
            this.checkBox_CreateRafter.CheckedChanged += new System.EventHandler(this.checkBox_CreateRafter_CheckedChanged);
            // 
            // button_Attached_Valleybeam
            // 
            this.button_Attached_Valleybeam.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Attached_Valleybeam.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Attached_Valleybeam, "button_Attached_Valleybeam");
            this.button_Attached_Valleybeam.Name = "button_Attached_Valleybeam";
            this.button_Attached_Valleybeam.Click += new System.EventHandler(this.Click_Button_Attached_Valleybeam);
            // 
            // button_Attached_VALLEY_BOARD
            // 
            this.button_Attached_VALLEY_BOARD.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Attached_VALLEY_BOARD.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Attached_VALLEY_BOARD, "button_Attached_VALLEY_BOARD");
            this.button_Attached_VALLEY_BOARD.Name = "button_Attached_VALLEY_BOARD";
            this.button_Attached_VALLEY_BOARD.Click += new System.EventHandler(this.Click_button_Attached_VALLEY_BOARD);
            // 
            // button_Attached
            // 
            this.button_Attached.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Attached.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Attached, "button_Attached");
            this.button_Attached.Name = "button_Attached";
            this.button_Attached.Click += new System.EventHandler(this.Click_buProfileAttached);
            // 
            // tabHip
            // 
            this.tabHip.AttachedControl = this.tabControlHip;
            this.tabHip.Name = "tabHip";
            resources.ApplyResources(this.tabHip, "tabHip");
            // 
            // tabControlHip
            // 
            resources.ApplyResources(this.tabControlHip, "tabControlHip");
            this.tabControlHip.Controls.Add(this.groupBoxRafterHip);
            this.tabControlHip.Controls.Add(this.button_Hip);
            this.tabControlHip.Name = "tabControlHip";
            // 
            // 
            // 
            this.tabControlHip.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlHip.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlHip.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlHip.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlHip.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlHip.Style.GradientAngle = 90;
            this.tabControlHip.TabItem = this.tabHip;
            // 
            // groupBoxRafterHip
            // 
            this.groupBoxRafterHip.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxRafterHip.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRafterHip.Style.BackColorGradientAngle = 90;
            this.groupBoxRafterHip.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRafterHip.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafterHip.Style.BorderBottomWidth = 1;
            this.groupBoxRafterHip.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRafterHip.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafterHip.Style.BorderLeftWidth = 1;
            this.groupBoxRafterHip.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafterHip.Style.BorderRightWidth = 1;
            this.groupBoxRafterHip.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRafterHip.Style.BorderTopWidth = 1;
            this.groupBoxRafterHip.Style.CornerDiameter = 4;
            this.groupBoxRafterHip.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRafterHip.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRafterHip.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRafterHip.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRafterHip.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxRafterHip.Controls.Add(this.checkBoxHipRafterCreate);
            this.groupBoxRafterHip.Controls.Add(this.button_Attached_HipRafter);
            this.groupBoxRafterHip.Controls.Add(this.dbHipRafterCentre);
            this.groupBoxRafterHip.Controls.Add(this.labelHipRafterDistance);
            resources.ApplyResources(this.groupBoxRafterHip, "groupBoxRafterHip");
            this.groupBoxRafterHip.Name = "groupBoxRafterHip";
            this.groupBoxRafterHip.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxRafterHip.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxHipRafterCreate
            // 
            this.checkBoxHipRafterCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxHipRafterCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxHipRafterCreate, "checkBoxHipRafterCreate");
            this.checkBoxHipRafterCreate.Name = "checkBoxHipRafterCreate";
            this.checkBoxHipRafterCreate.CheckedChanged += new System.EventHandler(this.checkBoxHipRafterCreate_CheckedChanged);
            // 
            // button_Attached_HipRafter
            // 
            this.button_Attached_HipRafter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Attached_HipRafter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Attached_HipRafter, "button_Attached_HipRafter");
            this.button_Attached_HipRafter.Name = "button_Attached_HipRafter";
            this.button_Attached_HipRafter.Click += new System.EventHandler(this.Click_button_Attached_HipRafter);
            // 
            // button_Hip
            // 
            this.button_Hip.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_Hip.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_Hip, "button_Hip");
            this.button_Hip.Name = "button_Hip";
            this.button_Hip.Click += new System.EventHandler(this.button_Hip_Click);
            // 
            // tabArc
            // 
            this.tabArc.AttachedControl = this.tabControlArc;
            this.tabArc.Name = "tabArc";
            resources.ApplyResources(this.tabArc, "tabArc");
            // 
            // tabControlArc
            // 
            resources.ApplyResources(this.tabControlArc, "tabControlArc");
            this.tabControlArc.Controls.Add(this.grpTimberWork);
            this.tabControlArc.Controls.Add(this.groupBoxArc);
            this.tabControlArc.Controls.Add(this.sketchCrtlEavesPoint);
            this.tabControlArc.Name = "tabControlArc";
            // 
            // 
            // 
            this.tabControlArc.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlArc.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlArc.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlArc.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlArc.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlArc.Style.GradientAngle = 90;
            this.tabControlArc.TabItem = this.tabArc;
            this.tabControlArc.Enter += new System.EventHandler(this.tabControlArc_Enter);
            // 
            // grpTimberWork
            // 
            this.grpTimberWork.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpTimberWork.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpTimberWork.Style.BackColorGradientAngle = 90;
            this.grpTimberWork.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpTimberWork.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTimberWork.Style.BorderBottomWidth = 1;
            this.grpTimberWork.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpTimberWork.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTimberWork.Style.BorderLeftWidth = 1;
            this.grpTimberWork.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTimberWork.Style.BorderRightWidth = 1;
            this.grpTimberWork.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpTimberWork.Style.BorderTopWidth = 1;
            this.grpTimberWork.Style.CornerDiameter = 4;
            this.grpTimberWork.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpTimberWork.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpTimberWork.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpTimberWork.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpTimberWork.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpTimberWork.Controls.Add(this.chbCreateBoards);
            this.grpTimberWork.Controls.Add(this.chbCreateArcs);
            this.grpTimberWork.Controls.Add(this.label1);
            this.grpTimberWork.Controls.Add(this.dbWidthArch);
            this.grpTimberWork.Controls.Add(this.dbThickBoard);
            this.grpTimberWork.Controls.Add(this.dbDistArch);
            this.grpTimberWork.Controls.Add(this.dbDistArch_ca);
            this.grpTimberWork.Controls.Add(this.label6);
            this.grpTimberWork.Controls.Add(this.label9);
            this.grpTimberWork.Controls.Add(this.label10);
            this.grpTimberWork.Controls.Add(this.dbHeightArch);
            resources.ApplyResources(this.grpTimberWork, "grpTimberWork");
            this.grpTimberWork.Name = "grpTimberWork";
            this.grpTimberWork.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpTimberWork.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCreateBoards
            // 
            this.chbCreateBoards.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateBoards, "chbCreateBoards");
            this.chbCreateBoards.Name = "chbCreateBoards";
            this.chbCreateBoards.TabStop = false;
            this.chbCreateBoards.CheckedChanged += new System.EventHandler(this.chbCreateBoards_CheckedChanged);
            // 
            // chbCreateArcs
            // 
            this.chbCreateArcs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateArcs, "chbCreateArcs");
            this.chbCreateArcs.Name = "chbCreateArcs";
            this.chbCreateArcs.TabStop = false;
            this.chbCreateArcs.CheckedChanged += new System.EventHandler(this.chbCreateArcs_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dbWidthArch
            // 
            this.dbWidthArch.decimalPlaces = 0;
            this.dbWidthArch.dValue = 0;
            resources.ApplyResources(this.dbWidthArch, "dbWidthArch");
            this.dbWidthArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthArch.Name = "dbWidthArch";
            this.dbWidthArch.Enter += new System.EventHandler(this.doubleBox_Arc_Enter);
            this.dbWidthArch.Leave += new System.EventHandler(this.dbWidthArch_Leave);
            // 
            // dbThickBoard
            // 
            this.dbThickBoard.decimalPlaces = 0;
            this.dbThickBoard.dValue = 0;
            resources.ApplyResources(this.dbThickBoard, "dbThickBoard");
            this.dbThickBoard.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbThickBoard.Name = "dbThickBoard";
            this.dbThickBoard.Leave += new System.EventHandler(this.dbThickBoard_Leave);
            // 
            // dbDistArch
            // 
            this.dbDistArch.decimalPlaces = 0;
            this.dbDistArch.dValue = 0;
            resources.ApplyResources(this.dbDistArch, "dbDistArch");
            this.dbDistArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDistArch.Name = "dbDistArch";
            this.dbDistArch.Enter += new System.EventHandler(this.doubleBox_Arc_Enter);
            this.dbDistArch.Leave += new System.EventHandler(this.dbDistArch_Leave);
            // 
            // dbDistArch_ca
            // 
            this.dbDistArch_ca.decimalPlaces = 0;
            this.dbDistArch_ca.dValue = 0;
            resources.ApplyResources(this.dbDistArch_ca, "dbDistArch_ca");
            this.dbDistArch_ca.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbDistArch_ca.Name = "dbDistArch_ca";
            this.dbDistArch_ca.Enter += new System.EventHandler(this.doubleBox_Arc_Enter);
            this.dbDistArch_ca.Leave += new System.EventHandler(this.dbDistArch_ca_Leave);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // dbHeightArch
            // 
            this.dbHeightArch.decimalPlaces = 0;
            this.dbHeightArch.dValue = 0;
            resources.ApplyResources(this.dbHeightArch, "dbHeightArch");
            this.dbHeightArch.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightArch.Name = "dbHeightArch";
            this.dbHeightArch.Enter += new System.EventHandler(this.doubleBox_Arc_Enter);
            this.dbHeightArch.Leave += new System.EventHandler(this.dbHeightArch_Leave);
            // 
            // groupBoxArc
            // 
            this.groupBoxArc.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxArc.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxArc.Style.BackColorGradientAngle = 90;
            this.groupBoxArc.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxArc.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxArc.Style.BorderBottomWidth = 1;
            this.groupBoxArc.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxArc.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxArc.Style.BorderLeftWidth = 1;
            this.groupBoxArc.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxArc.Style.BorderRightWidth = 1;
            this.groupBoxArc.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxArc.Style.BorderTopWidth = 1;
            this.groupBoxArc.Style.CornerDiameter = 4;
            this.groupBoxArc.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxArc.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxArc.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxArc.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxArc.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxArc.Controls.Add(this.labelArcEavesHeight);
            this.groupBoxArc.Controls.Add(this.labelParaStick);
            this.groupBoxArc.Controls.Add(this.dbArcEavesHeight);
            this.groupBoxArc.Controls.Add(this.labelParaEavesOverhang);
            this.groupBoxArc.Controls.Add(this.dbArcPrick);
            this.groupBoxArc.Controls.Add(this.labelParaEavesHeight);
            this.groupBoxArc.Controls.Add(this.labelArcEavesOverhang);
            this.groupBoxArc.Controls.Add(this.labelArcPrick);
            this.groupBoxArc.Controls.Add(this.dbArcEavesOverhang);
            resources.ApplyResources(this.groupBoxArc, "groupBoxArc");
            this.groupBoxArc.Name = "groupBoxArc";
            this.groupBoxArc.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxArc.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tabBatWings
            // 
            this.tabBatWings.AttachedControl = this.tabControlBatWings;
            this.tabBatWings.Name = "tabBatWings";
            resources.ApplyResources(this.tabBatWings, "tabBatWings");
            // 
            // tabControlBatWings
            // 
            resources.ApplyResources(this.tabControlBatWings, "tabControlBatWings");
            this.tabControlBatWings.Controls.Add(this.gbBatWings);
            this.tabControlBatWings.Name = "tabControlBatWings";
            // 
            // 
            // 
            this.tabControlBatWings.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlBatWings.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlBatWings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlBatWings.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlBatWings.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlBatWings.Style.GradientAngle = 90;
            this.tabControlBatWings.TabItem = this.tabBatWings;
            // 
            // gbBatWings
            // 
            this.gbBatWings.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbBatWings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbBatWings.Style.BackColorGradientAngle = 90;
            this.gbBatWings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbBatWings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWings.Style.BorderBottomWidth = 1;
            this.gbBatWings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbBatWings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWings.Style.BorderLeftWidth = 1;
            this.gbBatWings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWings.Style.BorderRightWidth = 1;
            this.gbBatWings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWings.Style.BorderTopWidth = 1;
            this.gbBatWings.Style.CornerDiameter = 4;
            this.gbBatWings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbBatWings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbBatWings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbBatWings.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbBatWings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbBatWings.Controls.Add(this.gbBatWingsSeg);
            this.gbBatWings.Controls.Add(this.cbBatWingsSupporting);
            this.gbBatWings.Controls.Add(this.labelBatWingWidth);
            this.gbBatWings.Controls.Add(this.dbBatWingWidth);
            resources.ApplyResources(this.gbBatWings, "gbBatWings");
            this.gbBatWings.Name = "gbBatWings";
            this.gbBatWings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbBatWings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbBatWingsSeg
            // 
            this.gbBatWingsSeg.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbBatWingsSeg.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbBatWingsSeg.Style.BackColorGradientAngle = 90;
            this.gbBatWingsSeg.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbBatWingsSeg.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWingsSeg.Style.BorderBottomWidth = 1;
            this.gbBatWingsSeg.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbBatWingsSeg.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWingsSeg.Style.BorderLeftWidth = 1;
            this.gbBatWingsSeg.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWingsSeg.Style.BorderRightWidth = 1;
            this.gbBatWingsSeg.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbBatWingsSeg.Style.BorderTopWidth = 1;
            this.gbBatWingsSeg.Style.CornerDiameter = 4;
            this.gbBatWingsSeg.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbBatWingsSeg.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbBatWingsSeg.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbBatWingsSeg.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbBatWingsSeg.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbBatWingsSeg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbBatWingsSeg.Controls.Add(this.dbBatWingsSeg);
            this.gbBatWingsSeg.Controls.Add(this.lbBatWingsSeg);
            resources.ApplyResources(this.gbBatWingsSeg, "gbBatWingsSeg");
            this.gbBatWingsSeg.Name = "gbBatWingsSeg";
            this.gbBatWingsSeg.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbBatWingsSeg.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbBatWingsSupporting
            // 
            this.cbBatWingsSupporting.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbBatWingsSupporting.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbBatWingsSupporting, "cbBatWingsSupporting");
            this.cbBatWingsSupporting.Name = "cbBatWingsSupporting";
            this.cbBatWingsSupporting.TabStop = false;
            this.cbBatWingsSupporting.CheckedChanged += new System.EventHandler(this.cbBatWingsSupporting_CheckedChanged);
            // 
            // tabPostSupport
            // 
            this.tabPostSupport.AttachedControl = this.tabControlPostSupport;
            this.tabPostSupport.Name = "tabPostSupport";
            resources.ApplyResources(this.tabPostSupport, "tabPostSupport");
            // 
            // tabControlPostSupport
            // 
            resources.ApplyResources(this.tabControlPostSupport, "tabControlPostSupport");
            this.tabControlPostSupport.Controls.Add(this.gbWallSill);
            this.tabControlPostSupport.Controls.Add(this.gbTrimmer);
            this.tabControlPostSupport.Controls.Add(this.gbPost);
            this.tabControlPostSupport.Name = "tabControlPostSupport";
            // 
            // 
            // 
            this.tabControlPostSupport.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPostSupport.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPostSupport.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPostSupport.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPostSupport.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPostSupport.Style.GradientAngle = 90;
            this.tabControlPostSupport.TabItem = this.tabPostSupport;
            // 
            // gbWallSill
            // 
            this.gbWallSill.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbWallSill.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbWallSill.Style.BackColorGradientAngle = 90;
            this.gbWallSill.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbWallSill.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbWallSill.Style.BorderBottomWidth = 1;
            this.gbWallSill.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbWallSill.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbWallSill.Style.BorderLeftWidth = 1;
            this.gbWallSill.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbWallSill.Style.BorderRightWidth = 1;
            this.gbWallSill.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbWallSill.Style.BorderTopWidth = 1;
            this.gbWallSill.Style.CornerDiameter = 4;
            this.gbWallSill.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbWallSill.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbWallSill.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbWallSill.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbWallSill.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbWallSill.Controls.Add(this.chbSillBetween);
            this.gbWallSill.Controls.Add(this.chbSillCreate);
            this.gbWallSill.Controls.Add(this.dbSillOffset);
            this.gbWallSill.Controls.Add(this.dbSillHeight);
            this.gbWallSill.Controls.Add(this.dbSillWidth);
            this.gbWallSill.Controls.Add(this.label11);
            this.gbWallSill.Controls.Add(this.label8);
            this.gbWallSill.Controls.Add(this.label7);
            resources.ApplyResources(this.gbWallSill, "gbWallSill");
            this.gbWallSill.Name = "gbWallSill";
            this.gbWallSill.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbWallSill.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbSillBetween
            // 
            this.chbSillBetween.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSillBetween.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSillBetween, "chbSillBetween");
            this.chbSillBetween.Name = "chbSillBetween";
            this.chbSillBetween.TabStop = false;
            this.chbSillBetween.CheckedChanged += new System.EventHandler(this.chbWallSillBetween_CheckedChanged);
            // 
            // chbSillCreate
            // 
            this.chbSillCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSillCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSillCreate, "chbSillCreate");
            this.chbSillCreate.Name = "chbSillCreate";
            this.chbSillCreate.TabStop = false;
            this.chbSillCreate.CheckedChanged += new System.EventHandler(this.chbWallSillCreate_CheckedChanged);
            // 
            // dbSillOffset
            // 
            this.dbSillOffset.decimalPlaces = 0;
            this.dbSillOffset.dValue = 0;
            resources.ApplyResources(this.dbSillOffset, "dbSillOffset");
            this.dbSillOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSillOffset.Name = "dbSillOffset";
            this.dbSillOffset.Leave += new System.EventHandler(this.dbWallSillOffset_Leave);
            // 
            // dbSillHeight
            // 
            this.dbSillHeight.decimalPlaces = 0;
            this.dbSillHeight.dValue = 0;
            resources.ApplyResources(this.dbSillHeight, "dbSillHeight");
            this.dbSillHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSillHeight.Name = "dbSillHeight";
            this.dbSillHeight.Leave += new System.EventHandler(this.dbWallSillHeight_Leave);
            // 
            // dbSillWidth
            // 
            this.dbSillWidth.decimalPlaces = 0;
            this.dbSillWidth.dValue = 0;
            resources.ApplyResources(this.dbSillWidth, "dbSillWidth");
            this.dbSillWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbSillWidth.Name = "dbSillWidth";
            this.dbSillWidth.Leave += new System.EventHandler(this.dbWallSillWidth_Leave);
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbTrimmer
            // 
            this.gbTrimmer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbTrimmer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbTrimmer.Style.BackColorGradientAngle = 90;
            this.gbTrimmer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbTrimmer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderBottomWidth = 1;
            this.gbTrimmer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbTrimmer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderLeftWidth = 1;
            this.gbTrimmer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderRightWidth = 1;
            this.gbTrimmer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbTrimmer.Style.BorderTopWidth = 1;
            this.gbTrimmer.Style.CornerDiameter = 4;
            this.gbTrimmer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbTrimmer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbTrimmer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbTrimmer.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbTrimmer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbTrimmer.Controls.Add(this.cbTrimmerCreate);
            this.gbTrimmer.Controls.Add(this.dbTrimmerGroundMeasure);
            this.gbTrimmer.Controls.Add(this.label3);
            this.gbTrimmer.Controls.Add(this.label5);
            this.gbTrimmer.Controls.Add(this.dbTrimmerWidth);
            this.gbTrimmer.Controls.Add(this.dbTrimmerSideAddition);
            this.gbTrimmer.Controls.Add(this.label2);
            this.gbTrimmer.Controls.Add(this.label4);
            this.gbTrimmer.Controls.Add(this.dbTrimmerHeight);
            resources.ApplyResources(this.gbTrimmer, "gbTrimmer");
            this.gbTrimmer.Name = "gbTrimmer";
            this.gbTrimmer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbTrimmer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbTrimmerCreate
            // 
            this.cbTrimmerCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTrimmerCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTrimmerCreate, "cbTrimmerCreate");
            this.cbTrimmerCreate.Name = "cbTrimmerCreate";
            this.cbTrimmerCreate.TabStop = false;
            this.cbTrimmerCreate.CheckedChanged += new System.EventHandler(this.cbTrimmerCreate_CheckedChanged);
            // 
            // gbPost
            // 
            this.gbPost.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbPost.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbPost.Style.BackColorGradientAngle = 90;
            this.gbPost.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbPost.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPost.Style.BorderBottomWidth = 1;
            this.gbPost.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbPost.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPost.Style.BorderLeftWidth = 1;
            this.gbPost.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPost.Style.BorderRightWidth = 1;
            this.gbPost.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPost.Style.BorderTopWidth = 1;
            this.gbPost.Style.CornerDiameter = 4;
            this.gbPost.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbPost.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbPost.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbPost.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbPost.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbPost.Controls.Add(this.gbPostUnderside);
            this.gbPost.Controls.Add(this.cbPostMiddelPostCreate);
            this.gbPost.Controls.Add(this.cbPostCreate);
            this.gbPost.Controls.Add(this.lbPostWidth);
            this.gbPost.Controls.Add(this.dbPostHeight);
            this.gbPost.Controls.Add(this.dbPostWidth);
            this.gbPost.Controls.Add(this.lbPostHeight);
            resources.ApplyResources(this.gbPost, "gbPost");
            this.gbPost.Name = "gbPost";
            this.gbPost.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbPost.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbPostUnderside
            // 
            this.gbPostUnderside.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbPostUnderside.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbPostUnderside.Style.BackColorGradientAngle = 90;
            this.gbPostUnderside.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbPostUnderside.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPostUnderside.Style.BorderBottomWidth = 1;
            this.gbPostUnderside.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbPostUnderside.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPostUnderside.Style.BorderLeftWidth = 1;
            this.gbPostUnderside.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPostUnderside.Style.BorderRightWidth = 1;
            this.gbPostUnderside.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbPostUnderside.Style.BorderTopWidth = 1;
            this.gbPostUnderside.Style.CornerDiameter = 4;
            this.gbPostUnderside.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbPostUnderside.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbPostUnderside.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbPostUnderside.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbPostUnderside.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbPostUnderside.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbPostUnderside.Controls.Add(this.radioButtonPostSupportPlank);
            this.gbPostUnderside.Controls.Add(this.radioButtonPostRafter);
            this.gbPostUnderside.Controls.Add(this.radioButtonPostParaped);
            this.gbPostUnderside.Controls.Add(this.radioButtonPostZeroLevel);
            this.gbPostUnderside.Controls.Add(this.dbPostZeroLevel);
            this.gbPostUnderside.Controls.Add(this.lbPostAddDiff);
            resources.ApplyResources(this.gbPostUnderside, "gbPostUnderside");
            this.gbPostUnderside.Name = "gbPostUnderside";
            this.gbPostUnderside.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbPostUnderside.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioButtonPostSupportPlank
            // 
            this.radioButtonPostSupportPlank.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonPostSupportPlank.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPostSupportPlank.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonPostSupportPlank, "radioButtonPostSupportPlank");
            this.radioButtonPostSupportPlank.Name = "radioButtonPostSupportPlank";
            this.radioButtonPostSupportPlank.TabStop = false;
            this.radioButtonPostSupportPlank.CheckedChanged += new System.EventHandler(this.CheckedChanged_radioButtonPostUnderSide);
            // 
            // radioButtonPostRafter
            // 
            this.radioButtonPostRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonPostRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPostRafter.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonPostRafter, "radioButtonPostRafter");
            this.radioButtonPostRafter.Name = "radioButtonPostRafter";
            this.radioButtonPostRafter.TabStop = false;
            this.radioButtonPostRafter.CheckedChanged += new System.EventHandler(this.CheckedChanged_radioButtonPostUnderSide);
            // 
            // radioButtonPostParaped
            // 
            this.radioButtonPostParaped.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonPostParaped.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPostParaped.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonPostParaped, "radioButtonPostParaped");
            this.radioButtonPostParaped.Name = "radioButtonPostParaped";
            this.radioButtonPostParaped.TabStop = false;
            this.radioButtonPostParaped.CheckedChanged += new System.EventHandler(this.CheckedChanged_radioButtonPostUnderSide);
            // 
            // radioButtonPostZeroLevel
            // 
            this.radioButtonPostZeroLevel.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonPostZeroLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonPostZeroLevel.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioButtonPostZeroLevel.Checked = true;
            this.radioButtonPostZeroLevel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioButtonPostZeroLevel.CheckValue = "Y";
            resources.ApplyResources(this.radioButtonPostZeroLevel, "radioButtonPostZeroLevel");
            this.radioButtonPostZeroLevel.Name = "radioButtonPostZeroLevel";
            this.radioButtonPostZeroLevel.TabStop = false;
            this.radioButtonPostZeroLevel.CheckedChanged += new System.EventHandler(this.CheckedChanged_radioButtonPostUnderSide);
            // 
            // cbPostMiddelPostCreate
            // 
            this.cbPostMiddelPostCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPostMiddelPostCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbPostMiddelPostCreate, "cbPostMiddelPostCreate");
            this.cbPostMiddelPostCreate.Name = "cbPostMiddelPostCreate";
            this.cbPostMiddelPostCreate.TabStop = false;
            this.cbPostMiddelPostCreate.CheckedChanged += new System.EventHandler(this.CheckedChanged_cbPostMiddelPostCreate);
            // 
            // cbPostCreate
            // 
            this.cbPostCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbPostCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbPostCreate, "cbPostCreate");
            this.cbPostCreate.Name = "cbPostCreate";
            this.cbPostCreate.TabStop = false;
            this.cbPostCreate.CheckedChanged += new System.EventHandler(this.CheckedChanged_cbPostCreate);
            // 
            // tabTriangleSides
            // 
            this.tabTriangleSides.AttachedControl = this.tabControlTriangleSides;
            this.tabTriangleSides.Name = "tabTriangleSides";
            resources.ApplyResources(this.tabTriangleSides, "tabTriangleSides");
            // 
            // tabControlTriangleSides
            // 
            resources.ApplyResources(this.tabControlTriangleSides, "tabControlTriangleSides");
            this.tabControlTriangleSides.Controls.Add(this.grpRidgePurlin);
            this.tabControlTriangleSides.Controls.Add(this.gbExSidesRafter);
            this.tabControlTriangleSides.Controls.Add(this.groupBox2);
            this.tabControlTriangleSides.Controls.Add(this.gbExSides);
            this.tabControlTriangleSides.Name = "tabControlTriangleSides";
            // 
            // 
            // 
            this.tabControlTriangleSides.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlTriangleSides.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlTriangleSides.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlTriangleSides.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlTriangleSides.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlTriangleSides.Style.GradientAngle = 90;
            this.tabControlTriangleSides.TabItem = this.tabTriangleSides;
            // 
            // grpRidgePurlin
            // 
            this.grpRidgePurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpRidgePurlin.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpRidgePurlin.Style.BackColorGradientAngle = 90;
            this.grpRidgePurlin.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpRidgePurlin.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRidgePurlin.Style.BorderBottomWidth = 1;
            this.grpRidgePurlin.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpRidgePurlin.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRidgePurlin.Style.BorderLeftWidth = 1;
            this.grpRidgePurlin.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRidgePurlin.Style.BorderRightWidth = 1;
            this.grpRidgePurlin.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpRidgePurlin.Style.BorderTopWidth = 1;
            this.grpRidgePurlin.Style.CornerDiameter = 4;
            this.grpRidgePurlin.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpRidgePurlin.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpRidgePurlin.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpRidgePurlin.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpRidgePurlin.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpRidgePurlin.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grpRidgePurlin.Controls.Add(this.chbCreateRidgePurlin);
            this.grpRidgePurlin.Controls.Add(this.label12);
            this.grpRidgePurlin.Controls.Add(this.dbWidthRP);
            this.grpRidgePurlin.Controls.Add(this.label15);
            this.grpRidgePurlin.Controls.Add(this.rdbUpWoodV);
            this.grpRidgePurlin.Controls.Add(this.rdbUpWoodP);
            this.grpRidgePurlin.Controls.Add(this.label14);
            this.grpRidgePurlin.Controls.Add(this.label13);
            this.grpRidgePurlin.Controls.Add(this.dbUpWoodV);
            this.grpRidgePurlin.Controls.Add(this.dbUpWoodP);
            this.grpRidgePurlin.Controls.Add(this.dbHeightRP);
            resources.ApplyResources(this.grpRidgePurlin, "grpRidgePurlin");
            this.grpRidgePurlin.Name = "grpRidgePurlin";
            this.grpRidgePurlin.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpRidgePurlin.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCreateRidgePurlin
            // 
            this.chbCreateRidgePurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCreateRidgePurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateRidgePurlin, "chbCreateRidgePurlin");
            this.chbCreateRidgePurlin.Name = "chbCreateRidgePurlin";
            this.chbCreateRidgePurlin.TabStop = false;
            this.chbCreateRidgePurlin.CheckedChanged += new System.EventHandler(this.chbCreateRidgePurlin_CheckedChanged);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // dbWidthRP
            // 
            this.dbWidthRP.decimalPlaces = 0;
            this.dbWidthRP.dValue = 0;
            resources.ApplyResources(this.dbWidthRP, "dbWidthRP");
            this.dbWidthRP.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbWidthRP.Name = "dbWidthRP";
            this.dbWidthRP.Leave += new System.EventHandler(this.dbWidthRP_Leave);
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // rdbUpWoodV
            // 
            this.rdbUpWoodV.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbUpWoodV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbUpWoodV.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbUpWoodV, "rdbUpWoodV");
            this.rdbUpWoodV.Name = "rdbUpWoodV";
            this.rdbUpWoodV.TabStop = false;
            this.rdbUpWoodV.CheckedChanged += new System.EventHandler(this.rdbUpWoodV_CheckedChanged);
            // 
            // rdbUpWoodP
            // 
            this.rdbUpWoodP.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbUpWoodP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbUpWoodP.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.rdbUpWoodP.Checked = true;
            this.rdbUpWoodP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdbUpWoodP.CheckValue = "Y";
            resources.ApplyResources(this.rdbUpWoodP, "rdbUpWoodP");
            this.rdbUpWoodP.Name = "rdbUpWoodP";
            this.rdbUpWoodP.TabStop = false;
            this.rdbUpWoodP.CheckedChanged += new System.EventHandler(this.rdbUpWoodP_CheckedChanged);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // dbUpWoodV
            // 
            this.dbUpWoodV.decimalPlaces = 0;
            this.dbUpWoodV.dValue = 0;
            resources.ApplyResources(this.dbUpWoodV, "dbUpWoodV");
            this.dbUpWoodV.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbUpWoodV.Name = "dbUpWoodV";
            this.dbUpWoodV.Leave += new System.EventHandler(this.dbUpWoodV_Leave);
            // 
            // dbUpWoodP
            // 
            this.dbUpWoodP.decimalPlaces = 0;
            this.dbUpWoodP.dValue = 0;
            resources.ApplyResources(this.dbUpWoodP, "dbUpWoodP");
            this.dbUpWoodP.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbUpWoodP.Name = "dbUpWoodP";
            this.dbUpWoodP.Leave += new System.EventHandler(this.dbUpWoodP_Leave);
            // 
            // dbHeightRP
            // 
            this.dbHeightRP.decimalPlaces = 0;
            this.dbHeightRP.dValue = 0;
            resources.ApplyResources(this.dbHeightRP, "dbHeightRP");
            this.dbHeightRP.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
            this.dbHeightRP.Name = "dbHeightRP";
            this.dbHeightRP.Leave += new System.EventHandler(this.dbHeightRP_Leave);
            // 
            // gbExSidesRafter
            // 
            this.gbExSidesRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbExSidesRafter.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbExSidesRafter.Style.BackColorGradientAngle = 90;
            this.gbExSidesRafter.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbExSidesRafter.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRafter.Style.BorderBottomWidth = 1;
            this.gbExSidesRafter.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbExSidesRafter.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRafter.Style.BorderLeftWidth = 1;
            this.gbExSidesRafter.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRafter.Style.BorderRightWidth = 1;
            this.gbExSidesRafter.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRafter.Style.BorderTopWidth = 1;
            this.gbExSidesRafter.Style.CornerDiameter = 4;
            this.gbExSidesRafter.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbExSidesRafter.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbExSidesRafter.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbExSidesRafter.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbExSidesRafter.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbExSidesRafter.Controls.Add(this.button_ExSides_ValleyRafter);
            this.gbExSidesRafter.Controls.Add(this.button_ExSides_ValleyBoard);
            this.gbExSidesRafter.Controls.Add(this.gbExSidesRidgeLap);
            this.gbExSidesRafter.Controls.Add(this.cbExSidesCreateValleyBeam);
            this.gbExSidesRafter.Controls.Add(this.cbExSidesRafterCreate);
            this.gbExSidesRafter.Controls.Add(this.dbExSidesRafterBackCut);
            this.gbExSidesRafter.Controls.Add(this.labelExSidesRafterWidth);
            this.gbExSidesRafter.Controls.Add(this.labelExSidesRafterBackCut);
            this.gbExSidesRafter.Controls.Add(this.labelExSidesRafterDistance);
            this.gbExSidesRafter.Controls.Add(this.dbExSidesRafterHeight);
            this.gbExSidesRafter.Controls.Add(this.dbExSidesRafterDistance);
            this.gbExSidesRafter.Controls.Add(this.labelExSidesRafterHeight);
            this.gbExSidesRafter.Controls.Add(this.dbExSidesRafterWidth);
            resources.ApplyResources(this.gbExSidesRafter, "gbExSidesRafter");
            this.gbExSidesRafter.Name = "gbExSidesRafter";
            this.gbExSidesRafter.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbExSidesRafter.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // button_ExSides_ValleyRafter
            // 
            this.button_ExSides_ValleyRafter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ExSides_ValleyRafter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_ExSides_ValleyRafter, "button_ExSides_ValleyRafter");
            this.button_ExSides_ValleyRafter.Name = "button_ExSides_ValleyRafter";
            this.button_ExSides_ValleyRafter.Click += new System.EventHandler(this.Click_button_ExSides_ValleyRafter);
            // 
            // button_ExSides_ValleyBoard
            // 
            this.button_ExSides_ValleyBoard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.button_ExSides_ValleyBoard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.button_ExSides_ValleyBoard, "button_ExSides_ValleyBoard");
            this.button_ExSides_ValleyBoard.Name = "button_ExSides_ValleyBoard";
            this.button_ExSides_ValleyBoard.Click += new System.EventHandler(this.Click_button_ExSides_ValleyBoard);
            // 
            // gbExSidesRidgeLap
            // 
            this.gbExSidesRidgeLap.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbExSidesRidgeLap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbExSidesRidgeLap.Style.BackColorGradientAngle = 90;
            this.gbExSidesRidgeLap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbExSidesRidgeLap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLap.Style.BorderBottomWidth = 1;
            this.gbExSidesRidgeLap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbExSidesRidgeLap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLap.Style.BorderLeftWidth = 1;
            this.gbExSidesRidgeLap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLap.Style.BorderRightWidth = 1;
            this.gbExSidesRidgeLap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLap.Style.BorderTopWidth = 1;
            this.gbExSidesRidgeLap.Style.CornerDiameter = 4;
            this.gbExSidesRidgeLap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbExSidesRidgeLap.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gbExSidesRidgeLap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbExSidesRidgeLap.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbExSidesRidgeLap.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbExSidesRidgeLap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbExSidesRidgeLap.Controls.Add(this.dbExSidesBoringDia);
            this.gbExSidesRidgeLap.Controls.Add(this.gbExSidesRidgeLapSide);
            this.gbExSidesRidgeLap.Controls.Add(this.cbExSidesRafterLap);
            this.gbExSidesRidgeLap.Controls.Add(this.cbExSidesBoring);
            this.gbExSidesRidgeLap.Controls.Add(this.lbExSidesBoringDia);
            resources.ApplyResources(this.gbExSidesRidgeLap, "gbExSidesRidgeLap");
            this.gbExSidesRidgeLap.Name = "gbExSidesRidgeLap";
            this.gbExSidesRidgeLap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbExSidesRidgeLap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // gbExSidesRidgeLapSide
            // 
            this.gbExSidesRidgeLapSide.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbExSidesRidgeLapSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbExSidesRidgeLapSide.Style.BackColorGradientAngle = 90;
            this.gbExSidesRidgeLapSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbExSidesRidgeLapSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLapSide.Style.BorderBottomWidth = 1;
            this.gbExSidesRidgeLapSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbExSidesRidgeLapSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLapSide.Style.BorderLeftWidth = 1;
            this.gbExSidesRidgeLapSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLapSide.Style.BorderRightWidth = 1;
            this.gbExSidesRidgeLapSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSidesRidgeLapSide.Style.BorderTopWidth = 1;
            this.gbExSidesRidgeLapSide.Style.CornerDiameter = 4;
            this.gbExSidesRidgeLapSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbExSidesRidgeLapSide.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Far;
            this.gbExSidesRidgeLapSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbExSidesRidgeLapSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbExSidesRidgeLapSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbExSidesRidgeLapSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbExSidesRidgeLapSide.Controls.Add(this.rbExSidesRideLapSideRight);
            this.gbExSidesRidgeLapSide.Controls.Add(this.rbExSidesRideLapSideLeft);
            resources.ApplyResources(this.gbExSidesRidgeLapSide, "gbExSidesRidgeLapSide");
            this.gbExSidesRidgeLapSide.Name = "gbExSidesRidgeLapSide";
            this.gbExSidesRidgeLapSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbExSidesRidgeLapSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // rbExSidesRideLapSideRight
            // 
            this.rbExSidesRideLapSideRight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbExSidesRideLapSideRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExSidesRideLapSideRight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbExSidesRideLapSideRight, "rbExSidesRideLapSideRight");
            this.rbExSidesRideLapSideRight.Name = "rbExSidesRideLapSideRight";
            this.rbExSidesRideLapSideRight.TabStop = false;
            this.rbExSidesRideLapSideRight.CheckedChanged += new System.EventHandler(this.rbRideLapSide_CheckedChanged);
            // 
            // rbExSidesRideLapSideLeft
            // 
            this.rbExSidesRideLapSideLeft.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rbExSidesRideLapSideLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rbExSidesRideLapSideLeft.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rbExSidesRideLapSideLeft, "rbExSidesRideLapSideLeft");
            this.rbExSidesRideLapSideLeft.Name = "rbExSidesRideLapSideLeft";
            this.rbExSidesRideLapSideLeft.TabStop = false;
            this.rbExSidesRideLapSideLeft.CheckedChanged += new System.EventHandler(this.rbRideLapSide_CheckedChanged);
            // 
            // cbExSidesRafterLap
            // 
            this.cbExSidesRafterLap.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExSidesRafterLap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbExSidesRafterLap, "cbExSidesRafterLap");
            this.cbExSidesRafterLap.Name = "cbExSidesRafterLap";
            this.cbExSidesRafterLap.TabStop = false;
            this.cbExSidesRafterLap.CheckedChanged += new System.EventHandler(this.cbExSidesRafterLap_CheckedChanged);
            // 
            // cbExSidesBoring
            // 
            this.cbExSidesBoring.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExSidesBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbExSidesBoring, "cbExSidesBoring");
            this.cbExSidesBoring.Name = "cbExSidesBoring";
            this.cbExSidesBoring.TabStop = false;
            this.cbExSidesBoring.CheckedChanged += new System.EventHandler(this.cbBoring_CheckedChanged);
            // 
            // cbExSidesCreateValleyBeam
            // 
            this.cbExSidesCreateValleyBeam.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExSidesCreateValleyBeam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbExSidesCreateValleyBeam, "cbExSidesCreateValleyBeam");
            this.cbExSidesCreateValleyBeam.Name = "cbExSidesCreateValleyBeam";
            this.cbExSidesCreateValleyBeam.TabStop = false;
            this.cbExSidesCreateValleyBeam.CheckedChanged += new System.EventHandler(this.cbExSidesCreateValleyBeam_CheckedChanged);
            // 
            // cbExSidesRafterCreate
            // 
            this.cbExSidesRafterCreate.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbExSidesRafterCreate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbExSidesRafterCreate, "cbExSidesRafterCreate");
            this.cbExSidesRafterCreate.Name = "cbExSidesRafterCreate";
            this.cbExSidesRafterCreate.TabStop = false;
            this.cbExSidesRafterCreate.CheckedChanged += new System.EventHandler(this.cbExSidesRafterCreate_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox2.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox2.Style.BackColorGradientAngle = 90;
            this.groupBox2.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox2.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderBottomWidth = 1;
            this.groupBox2.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox2.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderLeftWidth = 1;
            this.groupBox2.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderRightWidth = 1;
            this.groupBox2.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox2.Style.BorderTopWidth = 1;
            this.groupBox2.Style.CornerDiameter = 4;
            this.groupBox2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox2.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox2.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox2.Controls.Add(this.buExSidesBattensRight);
            this.groupBox2.Controls.Add(this.buExSidesBattensLeft);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBox2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // buExSidesBattensRight
            // 
            this.buExSidesBattensRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buExSidesBattensRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buExSidesBattensRight, "buExSidesBattensRight");
            this.buExSidesBattensRight.Name = "buExSidesBattensRight";
            this.buExSidesBattensRight.Click += new System.EventHandler(this.buExSidesBattensRight_Click);
            // 
            // buExSidesBattensLeft
            // 
            this.buExSidesBattensLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buExSidesBattensLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.buExSidesBattensLeft, "buExSidesBattensLeft");
            this.buExSidesBattensLeft.Name = "buExSidesBattensLeft";
            this.buExSidesBattensLeft.Click += new System.EventHandler(this.buExSidesBattensLeft_Click);
            // 
            // gbExSides
            // 
            this.gbExSides.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gbExSides.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gbExSides.Style.BackColorGradientAngle = 90;
            this.gbExSides.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gbExSides.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSides.Style.BorderBottomWidth = 1;
            this.gbExSides.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gbExSides.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSides.Style.BorderLeftWidth = 1;
            this.gbExSides.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSides.Style.BorderRightWidth = 1;
            this.gbExSides.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gbExSides.Style.BorderTopWidth = 1;
            this.gbExSides.Style.CornerDiameter = 4;
            this.gbExSides.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gbExSides.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gbExSides.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gbExSides.CanvasColor = System.Drawing.SystemColors.Control;
            this.gbExSides.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gbExSides.Controls.Add(this.dbExSidesPitchLeft);
            this.gbExSides.Controls.Add(this.labelExSidesPitchLeft);
            this.gbExSides.Controls.Add(this.labelExSidesPitchRight);
            this.gbExSides.Controls.Add(this.dbExSidesPitchRight);
            resources.ApplyResources(this.gbExSides, "gbExSides");
            this.gbExSides.Name = "gbExSides";
            this.gbExSides.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gbExSides.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // DormerDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.Name = "DormerDlg";
            this.Load += new System.EventHandler(this.DormerDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlFile.ResumeLayout(false);
            this.tabControlGenerell.ResumeLayout(false);
            this.tabControlGenerell.PerformLayout();
            this.tabControlPenthouse.ResumeLayout(false);
            this.grpRoofSill.ResumeLayout(false);
            this.grpRoofSill.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxPenthouse.ResumeLayout(false);
            this.groupBoxPenthouse.PerformLayout();
            this.tabControlVerge.ResumeLayout(false);
            this.tabControlTrapezoidWings.ResumeLayout(false);
            this.groupBoxTrapezoidWingsRafter.ResumeLayout(false);
            this.groupBoxTrapezoidWingsRafter.PerformLayout();
            this.groupBoxTrapezoidWings.ResumeLayout(false);
            this.groupBoxTrapezoidWings.PerformLayout();
            this.tabControlLintelParaped.ResumeLayout(false);
            this.gbParaped.ResumeLayout(false);
            this.gbParaped.PerformLayout();
            this.gbParapedTyp.ResumeLayout(false);
            this.gbLintel.ResumeLayout(false);
            this.gbLintel.PerformLayout();
            this.gbLintelTyp.ResumeLayout(false);
            this.tabControlAttached.ResumeLayout(false);
            this.groupBoxRafter.ResumeLayout(false);
            this.groupBoxRafter.PerformLayout();
            this.tabControlHip.ResumeLayout(false);
            this.groupBoxRafterHip.ResumeLayout(false);
            this.groupBoxRafterHip.PerformLayout();
            this.tabControlArc.ResumeLayout(false);
            this.grpTimberWork.ResumeLayout(false);
            this.grpTimberWork.PerformLayout();
            this.groupBoxArc.ResumeLayout(false);
            this.groupBoxArc.PerformLayout();
            this.tabControlBatWings.ResumeLayout(false);
            this.gbBatWings.ResumeLayout(false);
            this.gbBatWings.PerformLayout();
            this.gbBatWingsSeg.ResumeLayout(false);
            this.gbBatWingsSeg.PerformLayout();
            this.tabControlPostSupport.ResumeLayout(false);
            this.gbWallSill.ResumeLayout(false);
            this.gbWallSill.PerformLayout();
            this.gbTrimmer.ResumeLayout(false);
            this.gbTrimmer.PerformLayout();
            this.gbPost.ResumeLayout(false);
            this.gbPost.PerformLayout();
            this.gbPostUnderside.ResumeLayout(false);
            this.gbPostUnderside.PerformLayout();
            this.tabControlTriangleSides.ResumeLayout(false);
            this.grpRidgePurlin.ResumeLayout(false);
            this.grpRidgePurlin.PerformLayout();
            this.gbExSidesRafter.ResumeLayout(false);
            this.gbExSidesRafter.PerformLayout();
            this.gbExSidesRidgeLap.ResumeLayout(false);
            this.gbExSidesRidgeLap.PerformLayout();
            this.gbExSidesRidgeLapSide.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.gbExSides.ResumeLayout(false);
            this.gbExSides.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
