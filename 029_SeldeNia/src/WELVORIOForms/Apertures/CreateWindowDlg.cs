/*
 * Builds the dialog's tabbed controls and routes most edits to one shared changed handler.
 */
using System.Collections.Generic;

namespace SeldeNia.HRBForms.Apertures 
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using SeldeNia;
    using SeldeNia.HRBForms;

    public partial class CreateWindowDlg : HrbBaseForm
    {
        /// <summary>
        /// Layout stays suspended until every child is added, so resource-applied sizes settle in
        /// one pass.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeldeNia.HRBForms.Apertures.CreateWindowDlg));
			this.btnCancel = new DevComponents.DotNetBar.ButtonX();
			this.btnOK = new DevComponents.DotNetBar.ButtonX();
			this.btnAsStandard = new DevComponents.DotNetBar.ButtonX();
			this.btnFromStandard = new DevComponents.DotNetBar.ButtonX();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			this.tcpCommon = new DevComponents.DotNetBar.TabControlPanel();
			this.btnWoodPlateParam = new DevComponents.DotNetBar.ButtonX();
			this.tbName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lbStands = new DevComponents.DotNetBar.LabelX();
			this.lbName = new DevComponents.DotNetBar.LabelX();
			this.cbLintelFromWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbCreatePlacardHorizontal = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbCreatePlacardVertical = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpFreeLintel = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chBFreeLintelAbove = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chBFreeLintelOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.label4 = new System.Windows.Forms.Label();
			this.iiFreeLintelCnt = new DevComponents.Editors.IntegerInput();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dbFreeLintelHeight = new DoubleEdit.DoubleBox();
			this.dbFreeLintelWidth = new DoubleEdit.DoubleBox();
			this.btnDel = new DevComponents.DotNetBar.ButtonX();
			this.btnNeuStandard = new DevComponents.DotNetBar.ButtonX();
			this.cboWindowStandards = new System.Windows.Forms.ComboBox();
			this.grpWinMeasure = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnLintel = new DevComponents.DotNetBar.ButtonX();
			this.btnParapet = new DevComponents.DotNetBar.ButtonX();
			this.btnHeight = new DevComponents.DotNetBar.ButtonX();
			this.btnWidth = new DevComponents.DotNetBar.ButtonX();
			this.labelX13 = new DevComponents.DotNetBar.LabelX();
			this.labelX12 = new DevComponents.DotNetBar.LabelX();
			this.labelX11 = new DevComponents.DotNetBar.LabelX();
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.labelX9 = new DevComponents.DotNetBar.LabelX();
			this.rbFallHeight = new System.Windows.Forms.RadioButton();
			this.rbParapetHeight = new System.Windows.Forms.RadioButton();
			this.dblWidth = new DoubleEdit.DoubleBox();
			this.dblHeight = new DoubleEdit.DoubleBox();
			this.dblParapet = new DoubleEdit.DoubleBox();
			this.dblLintel = new DoubleEdit.DoubleBox();
			this.dblDistance = new DoubleEdit.DoubleBox();
			this.btnEnlarge = new DevComponents.DotNetBar.ButtonX();
			this.btnLogcabin = new DevComponents.DotNetBar.ButtonX();
			this.grbFiller = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiSideStudParabet = new DevComponents.Editors.IntegerInput();
			this.lblSideStudParabetWidth = new System.Windows.Forms.Label();
			this.dbSideStudParabetWidth = new DoubleEdit.DoubleBox();
			this.iiSideStud = new DevComponents.Editors.IntegerInput();
			this.iiFiller = new DevComponents.Editors.IntegerInput();
			this.lblSideStudWidth = new System.Windows.Forms.Label();
			this.lblFillerWidth = new System.Windows.Forms.Label();
			this.dblFillerWidth = new DoubleEdit.DoubleBox();
			this.dblSideStudWidth = new DoubleEdit.DoubleBox();
			this.grbExchange = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiParabet = new DevComponents.Editors.IntegerInput();
			this.iiLintel = new DevComponents.Editors.IntegerInput();
			this.lblParabetWidth = new System.Windows.Forms.Label();
			this.lblLintelWidthHeight = new System.Windows.Forms.Label();
			this.dblLintelWidth = new DoubleEdit.DoubleBox();
			this.dblParabetWidth = new DoubleEdit.DoubleBox();
			this.grbRelationSide = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbBack = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grbAB = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbB = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbA = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiCommon = new DevComponents.DotNetBar.TabItem(this.components);
			this.tcpWing = new DevComponents.DotNetBar.TabControlPanel();
			this.panelPreview = new System.Windows.Forms.Panel();
			this.labelX22 = new DevComponents.DotNetBar.LabelX();
			this.dbWingHeight = new DoubleEdit.DoubleBox();
			this.chbAutoWingHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnRemoveWingRow = new DevComponents.DotNetBar.ButtonX();
			this.btnAddWingRow = new DevComponents.DotNetBar.ButtonX();
			this.chbAutoWingWidth = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnRemoveWing = new DevComponents.DotNetBar.ButtonX();
			this.btnAddWing = new DevComponents.DotNetBar.ButtonX();
			this.advTreeWings = new DevComponents.AdvTree.AdvTree();
			this.node2 = new DevComponents.AdvTree.Node();
			this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
			this.tbWingValues = new DevComponents.DotNetBar.TabControl();
			this.tbValues = new DevComponents.DotNetBar.TabControlPanel();
			this.lbAngle = new DevComponents.DotNetBar.LabelX();
			this.labelX27 = new DevComponents.DotNetBar.LabelX();
			this.labelX26 = new DevComponents.DotNetBar.LabelX();
			this.dbBeta = new DoubleEdit.DoubleBox();
			this.dbAlpha = new DoubleEdit.DoubleBox();
			this.cbBeta = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbAlpha = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labelX21 = new DevComponents.DotNetBar.LabelX();
			this.dbFormHeight = new DoubleEdit.DoubleBox();
			this.labelX17 = new DevComponents.DotNetBar.LabelX();
			this.dbFormWidth = new DoubleEdit.DoubleBox();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.dbWingWidth = new DoubleEdit.DoubleBox();
			this.gpForm = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnTrapezRight = new DevComponents.DotNetBar.ButtonX();
			this.btnTrapezLeft = new DevComponents.DotNetBar.ButtonX();
			this.btnTriangle = new DevComponents.DotNetBar.ButtonX();
			this.btnArcBottom = new DevComponents.DotNetBar.ButtonX();
			this.btnRhomb = new DevComponents.DotNetBar.ButtonX();
			this.btnArc = new DevComponents.DotNetBar.ButtonX();
			this.btnCircle = new DevComponents.DotNetBar.ButtonX();
			this.btnRect = new DevComponents.DotNetBar.ButtonX();
			this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tbSwing = new DevComponents.DotNetBar.TabControlPanel();
			this.dbApertureOpenProz = new DevComponents.Editors.DoubleInput();
			this.labelX25 = new DevComponents.DotNetBar.LabelX();
			this.rdbR_Shot = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbL_Shot = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbSwingWing = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdb_Fix = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbR_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbR_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbL_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbL_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tbVisualisation = new DevComponents.DotNetBar.TabControlPanel();
			this.gpFrame = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.cbFrame = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labelX23 = new DevComponents.DotNetBar.LabelX();
			this.labelX24 = new DevComponents.DotNetBar.LabelX();
			this.dbOptionFrameWidth = new DoubleEdit.DoubleBox();
			this.dbOptionFrameHeight = new DoubleEdit.DoubleBox();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.iiHoriBar = new DevComponents.Editors.IntegerInput();
			this.iiVertBar = new DevComponents.Editors.IntegerInput();
			this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tiWing = new DevComponents.DotNetBar.TabItem(this.components);
			this.tcpFrame = new DevComponents.DotNetBar.TabControlPanel();
			this.gpBorder = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbCreateBorderFrontInside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbCreateBorderFrontOutside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbBorderIn = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbBorderOut = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labelX16 = new DevComponents.DotNetBar.LabelX();
			this.dbBorderFrontWidthTop = new DoubleEdit.DoubleBox();
			this.chbCreateBorderFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.labelX19 = new DevComponents.DotNetBar.LabelX();
			this.labelX20 = new DevComponents.DotNetBar.LabelX();
			this.dbBorderFrontThick = new DoubleEdit.DoubleBox();
			this.dbBorderFrontWidth = new DoubleEdit.DoubleBox();
			this.labelX15 = new DevComponents.DotNetBar.LabelX();
			this.dbBorderThick = new DoubleEdit.DoubleBox();
			this.picBoxMaterialBorder = new System.Windows.Forms.PictureBox();
			this.lblMaterialBorder = new DevComponents.DotNetBar.LabelX();
			this.labelX18 = new DevComponents.DotNetBar.LabelX();
			this.chbCreateBorder = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpWindowBoard = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX8 = new DevComponents.DotNetBar.LabelX();
			this.labelX7 = new DevComponents.DotNetBar.LabelX();
			this.picBoxBoardMat = new System.Windows.Forms.PictureBox();
			this.lblBoardMat = new DevComponents.DotNetBar.LabelX();
			this.labelX6 = new DevComponents.DotNetBar.LabelX();
			this.dbBoardOverhang = new DoubleEdit.DoubleBox();
			this.dbBoardThick = new DoubleEdit.DoubleBox();
			this.chbCreateWindowBoard = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.gpBar = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.labelX5 = new DevComponents.DotNetBar.LabelX();
			this.labelX14 = new DevComponents.DotNetBar.LabelX();
			this.dbFrameHeight = new DoubleEdit.DoubleBox();
			this.dbFrameWidth = new DoubleEdit.DoubleBox();
			this.picBoxFrameMaterial = new System.Windows.Forms.PictureBox();
			this.lblFrameMaterial = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.lbFrameDisplace = new DevComponents.DotNetBar.LabelX();
			this.chbFrameCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.dbFrameDisplace = new DoubleEdit.DoubleBox();
			this.cBoxVisu = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tiFrame = new DevComponents.DotNetBar.TabItem(this.components);
			this.node1 = new DevComponents.AdvTree.Node();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tcpCommon.SuspendLayout();
			this.gpFreeLintel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiFreeLintelCnt)).BeginInit();
			this.grpWinMeasure.SuspendLayout();
			this.grbFiller.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiSideStudParabet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiSideStud)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiFiller)).BeginInit();
			this.grbExchange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiParabet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiLintel)).BeginInit();
			this.grbRelationSide.SuspendLayout();
			this.grbAB.SuspendLayout();
			this.tcpWing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeWings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWingValues)).BeginInit();
			this.tbWingValues.SuspendLayout();
			this.tbValues.SuspendLayout();
			this.gpForm.SuspendLayout();
			this.tbSwing.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dbApertureOpenProz)).BeginInit();
			this.tbVisualisation.SuspendLayout();
			this.gpFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiHoriBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiVertBar)).BeginInit();
			this.tcpFrame.SuspendLayout();
			this.gpBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxMaterialBorder)).BeginInit();
			this.gpWindowBoard.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxBoardMat)).BeginInit();
			this.gpBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxFrameMaterial)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabStop = false;
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnOK.Name = "btnOK";
			this.btnOK.TabStop = false;
			// 
			// btnAsStandard
			// 
			this.btnAsStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAsStandard, "btnAsStandard");
			this.btnAsStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnAsStandard.Name = "btnAsStandard";
			this.btnAsStandard.TabStop = false;
			// 
			// btnFromStandard
			// 
			this.btnFromStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnFromStandard, "btnFromStandard");
			this.btnFromStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnFromStandard.Name = "btnFromStandard";
			this.btnFromStandard.TabStop = false;
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
			// 
			// 
			// 
			this.tabControl1.CanReorderTabs = false;
			this.tabControl1.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tabControl1.ColorScheme.TabBackground = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemBackground = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemBackground2 = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
			this.tabControl1.ColorScheme.TabItemBorderDark = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemHotBackground = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemHotBackground2 = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemHotBorder = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemHotBorderDark = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemHotBorderLight = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemSelectedBackground = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemSelectedBackground2 = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
			this.tabControl1.ColorScheme.TabPanelBackground = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabPanelBackground2 = System.Drawing.SystemColors.Control;
			this.tabControl1.ColorScheme.TabPanelBorder = System.Drawing.SystemColors.Control;
			this.tabControl1.Controls.Add(this.tcpWing);
			this.tabControl1.Controls.Add(this.tcpCommon);
			this.tabControl1.Controls.Add(this.tcpFrame);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControl1.SelectedTabIndex = 0;
			this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Tabs.Add(this.tiCommon);
			this.tabControl1.Tabs.Add(this.tiWing);
			this.tabControl1.Tabs.Add(this.tiFrame);
			// 
			// tcpCommon
			// 
			this.tcpCommon.CanvasColor = System.Drawing.Color.Transparent;
			this.tcpCommon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.tcpCommon.Controls.Add(this.btnWoodPlateParam);
			this.tcpCommon.Controls.Add(this.tbName);
			this.tcpCommon.Controls.Add(this.lbStands);
			this.tcpCommon.Controls.Add(this.lbName);
			this.tcpCommon.Controls.Add(this.cbLintelFromWall);
			this.tcpCommon.Controls.Add(this.chbCreatePlacardHorizontal);
			this.tcpCommon.Controls.Add(this.chbCreatePlacardVertical);
			this.tcpCommon.Controls.Add(this.gpFreeLintel);
			this.tcpCommon.Controls.Add(this.btnDel);
			this.tcpCommon.Controls.Add(this.btnNeuStandard);
			this.tcpCommon.Controls.Add(this.cboWindowStandards);
			this.tcpCommon.Controls.Add(this.grpWinMeasure);
			this.tcpCommon.Controls.Add(this.btnEnlarge);
			this.tcpCommon.Controls.Add(this.btnLogcabin);
			this.tcpCommon.Controls.Add(this.grbFiller);
			this.tcpCommon.Controls.Add(this.grbExchange);
			this.tcpCommon.Controls.Add(this.grbRelationSide);
			this.tcpCommon.Controls.Add(this.grbAB);
			resources.ApplyResources(this.tcpCommon, "tcpCommon");
			this.tcpCommon.Name = "tcpCommon";
			this.tcpCommon.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
			this.tcpCommon.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
			this.tcpCommon.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tcpCommon.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
			this.tcpCommon.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tcpCommon.Style.GradientAngle = 90;
			this.tcpCommon.TabItem = this.tiCommon;
			// 
			// btnWoodPlateParam
			// 
			this.btnWoodPlateParam.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnWoodPlateParam.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnWoodPlateParam, "btnWoodPlateParam");
			this.btnWoodPlateParam.Name = "btnWoodPlateParam";
			this.btnWoodPlateParam.TabStop = false;
			this.btnWoodPlateParam.Click += new System.EventHandler(this.btnWoodPlateParam_Click);
			// 
			// tbName
			// 
			// 
			// 
			// 
			this.tbName.Border.Class = "TextBoxBorder";
			this.tbName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.tbName, "tbName");
			this.tbName.Name = "tbName";
			// 
			// lbStands
			// 
			// 
			// 
			// 
			this.lbStands.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbStands, "lbStands");
			this.lbStands.Name = "lbStands";
			// 
			// lbName
			// 
			// 
			// 
			// 
			this.lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbName, "lbName");
			this.lbName.Name = "lbName";
			// 
			// cbLintelFromWall
			// 
			this.cbLintelFromWall.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbLintelFromWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbLintelFromWall.Checked = true;
			this.cbLintelFromWall.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbLintelFromWall.CheckValue = "Y";
			resources.ApplyResources(this.cbLintelFromWall, "cbLintelFromWall");
			this.cbLintelFromWall.Name = "cbLintelFromWall";
			this.cbLintelFromWall.TabStop = false;
			this.cbLintelFromWall.CheckedChanged += new System.EventHandler(this.cbLintelFromWall_CheckedChanged);
			// 
			// chbCreatePlacardHorizontal
			// 
			this.chbCreatePlacardHorizontal.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreatePlacardHorizontal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCreatePlacardHorizontal.Checked = true;
			this.chbCreatePlacardHorizontal.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbCreatePlacardHorizontal.CheckValue = "Y";
			resources.ApplyResources(this.chbCreatePlacardHorizontal, "chbCreatePlacardHorizontal");
			this.chbCreatePlacardHorizontal.Name = "chbCreatePlacardHorizontal";
			this.chbCreatePlacardHorizontal.TabStop = false;
			this.chbCreatePlacardHorizontal.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// chbCreatePlacardVertical
			// 
			this.chbCreatePlacardVertical.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreatePlacardVertical.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCreatePlacardVertical.Checked = true;
			this.chbCreatePlacardVertical.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbCreatePlacardVertical.CheckValue = "Y";
			resources.ApplyResources(this.chbCreatePlacardVertical, "chbCreatePlacardVertical");
			this.chbCreatePlacardVertical.Name = "chbCreatePlacardVertical";
			this.chbCreatePlacardVertical.TabStop = false;
			this.chbCreatePlacardVertical.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// gpFreeLintel
			// 
			this.gpFreeLintel.BackColor = System.Drawing.Color.Transparent;
			this.gpFreeLintel.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpFreeLintel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpFreeLintel.Controls.Add(this.chBFreeLintelAbove);
			this.gpFreeLintel.Controls.Add(this.chBFreeLintelOutside);
			this.gpFreeLintel.Controls.Add(this.label4);
			this.gpFreeLintel.Controls.Add(this.iiFreeLintelCnt);
			this.gpFreeLintel.Controls.Add(this.label2);
			this.gpFreeLintel.Controls.Add(this.label3);
			this.gpFreeLintel.Controls.Add(this.dbFreeLintelHeight);
			this.gpFreeLintel.Controls.Add(this.dbFreeLintelWidth);
			resources.ApplyResources(this.gpFreeLintel, "gpFreeLintel");
			this.gpFreeLintel.Name = "gpFreeLintel";
			// 
			// 
			// 
			this.gpFreeLintel.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpFreeLintel.Style.BackColorGradientAngle = 90;
			this.gpFreeLintel.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpFreeLintel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFreeLintel.Style.BorderBottomWidth = 1;
			this.gpFreeLintel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpFreeLintel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFreeLintel.Style.BorderLeftWidth = 1;
			this.gpFreeLintel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFreeLintel.Style.BorderRightWidth = 1;
			this.gpFreeLintel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFreeLintel.Style.BorderTopWidth = 1;
			this.gpFreeLintel.Style.CornerDiameter = 4;
			this.gpFreeLintel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpFreeLintel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpFreeLintel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpFreeLintel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpFreeLintel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chBFreeLintelAbove
			// 
			this.chBFreeLintelAbove.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chBFreeLintelAbove.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chBFreeLintelAbove.Checked = true;
			this.chBFreeLintelAbove.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBFreeLintelAbove.CheckValue = "Y";
			resources.ApplyResources(this.chBFreeLintelAbove, "chBFreeLintelAbove");
			this.chBFreeLintelAbove.Name = "chBFreeLintelAbove";
			this.chBFreeLintelAbove.TabStop = false;
			this.chBFreeLintelAbove.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// chBFreeLintelOutside
			// 
			this.chBFreeLintelOutside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chBFreeLintelOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chBFreeLintelOutside.Checked = true;
			this.chBFreeLintelOutside.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chBFreeLintelOutside.CheckValue = "Y";
			resources.ApplyResources(this.chBFreeLintelOutside, "chBFreeLintelOutside");
			this.chBFreeLintelOutside.Name = "chBFreeLintelOutside";
			this.chBFreeLintelOutside.TabStop = false;
			this.chBFreeLintelOutside.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// iiFreeLintelCnt
			// 
			// 
			// 
			// 
			this.iiFreeLintelCnt.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiFreeLintelCnt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiFreeLintelCnt.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiFreeLintelCnt, "iiFreeLintelCnt");
			this.iiFreeLintelCnt.MaxValue = 10;
			this.iiFreeLintelCnt.MinValue = 0;
			this.iiFreeLintelCnt.Name = "iiFreeLintelCnt";
			this.iiFreeLintelCnt.ShowUpDown = true;
			this.iiFreeLintelCnt.ValueChanged += new System.EventHandler(this.changed);
			this.iiFreeLintelCnt.TextChanged += new System.EventHandler(this.changed);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dbFreeLintelHeight
			// 
			this.dbFreeLintelHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFreeLintelHeight.CreateMeasureText = true;
			this.dbFreeLintelHeight.decimalPlaces = 0;
			this.dbFreeLintelHeight.dValue = 0;
			this.dbFreeLintelHeight.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.dbFreeLintelHeight, "dbFreeLintelHeight");
			this.dbFreeLintelHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFreeLintelHeight.Name = "dbFreeLintelHeight";
			this.dbFreeLintelHeight.TextChanged += new System.EventHandler(this.changed);
			// 
			// dbFreeLintelWidth
			// 
			this.dbFreeLintelWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFreeLintelWidth.CreateMeasureText = true;
			this.dbFreeLintelWidth.decimalPlaces = 0;
			this.dbFreeLintelWidth.dValue = 0;
			resources.ApplyResources(this.dbFreeLintelWidth, "dbFreeLintelWidth");
			this.dbFreeLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFreeLintelWidth.Name = "dbFreeLintelWidth";
			this.dbFreeLintelWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// btnDel
			// 
			this.btnDel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnDel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnDel, "btnDel");
			this.btnDel.Name = "btnDel";
			this.btnDel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// btnNeuStandard
			// 
			this.btnNeuStandard.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnNeuStandard.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnNeuStandard, "btnNeuStandard");
			this.btnNeuStandard.Name = "btnNeuStandard";
			this.btnNeuStandard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnNeuStandard.Click += new System.EventHandler(this.btnNeuStandard_Click);
			// 
			// cboWindowStandards
			// 
			this.cboWindowStandards.FormattingEnabled = true;
			resources.ApplyResources(this.cboWindowStandards, "cboWindowStandards");
			this.cboWindowStandards.Name = "cboWindowStandards";
			this.cboWindowStandards.SelectedIndexChanged += new System.EventHandler(this.cboWindowStandards_SelectedIndexChanged);
			// 
			// grpWinMeasure
			// 
			this.grpWinMeasure.BackColor = System.Drawing.Color.Transparent;
			this.grpWinMeasure.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpWinMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grpWinMeasure.Controls.Add(this.btnLintel);
			this.grpWinMeasure.Controls.Add(this.btnParapet);
			this.grpWinMeasure.Controls.Add(this.btnHeight);
			this.grpWinMeasure.Controls.Add(this.btnWidth);
			this.grpWinMeasure.Controls.Add(this.labelX13);
			this.grpWinMeasure.Controls.Add(this.labelX12);
			this.grpWinMeasure.Controls.Add(this.labelX11);
			this.grpWinMeasure.Controls.Add(this.labelX10);
			this.grpWinMeasure.Controls.Add(this.labelX9);
			this.grpWinMeasure.Controls.Add(this.rbFallHeight);
			this.grpWinMeasure.Controls.Add(this.rbParapetHeight);
			this.grpWinMeasure.Controls.Add(this.dblWidth);
			this.grpWinMeasure.Controls.Add(this.dblHeight);
			this.grpWinMeasure.Controls.Add(this.dblParapet);
			this.grpWinMeasure.Controls.Add(this.dblLintel);
			this.grpWinMeasure.Controls.Add(this.dblDistance);
			resources.ApplyResources(this.grpWinMeasure, "grpWinMeasure");
			this.grpWinMeasure.Name = "grpWinMeasure";
			// 
			// 
			// 
			this.grpWinMeasure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpWinMeasure.Style.BackColorGradientAngle = 90;
			this.grpWinMeasure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpWinMeasure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpWinMeasure.Style.BorderBottomWidth = 1;
			this.grpWinMeasure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpWinMeasure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpWinMeasure.Style.BorderLeftWidth = 1;
			this.grpWinMeasure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpWinMeasure.Style.BorderRightWidth = 1;
			this.grpWinMeasure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpWinMeasure.Style.BorderTopWidth = 1;
			this.grpWinMeasure.Style.CornerDiameter = 4;
			this.grpWinMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpWinMeasure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpWinMeasure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpWinMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpWinMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnLintel
			// 
			this.btnLintel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnLintel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnLintel, "btnLintel");
			this.btnLintel.Name = "btnLintel";
			this.btnLintel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnLintel.Click += new System.EventHandler(this.btnPoints_Click);
			// 
			// btnParapet
			// 
			this.btnParapet.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnParapet.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnParapet, "btnParapet");
			this.btnParapet.Name = "btnParapet";
			this.btnParapet.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnParapet.Click += new System.EventHandler(this.btnPoints_Click);
			// 
			// btnHeight
			// 
			this.btnHeight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnHeight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnHeight, "btnHeight");
			this.btnHeight.Name = "btnHeight";
			this.btnHeight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnHeight.Click += new System.EventHandler(this.btnPoints_Click);
			// 
			// btnWidth
			// 
			this.btnWidth.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnWidth.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnWidth, "btnWidth");
			this.btnWidth.Name = "btnWidth";
			this.btnWidth.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnWidth.Click += new System.EventHandler(this.btnPoints_Click);
			// 
			// labelX13
			// 
			this.labelX13.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX13, "labelX13");
			this.labelX13.Name = "labelX13";
			// 
			// labelX12
			// 
			this.labelX12.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX12, "labelX12");
			this.labelX12.Name = "labelX12";
			// 
			// labelX11
			// 
			this.labelX11.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX11, "labelX11");
			this.labelX11.Name = "labelX11";
			// 
			// labelX10
			// 
			this.labelX10.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX10, "labelX10");
			this.labelX10.Name = "labelX10";
			// 
			// labelX9
			// 
			this.labelX9.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX9, "labelX9");
			this.labelX9.Name = "labelX9";
			// 
			// rbFallHeight
			// 
			resources.ApplyResources(this.rbFallHeight, "rbFallHeight");
			this.rbFallHeight.Checked = true;
			this.rbFallHeight.Name = "rbFallHeight";
			this.rbFallHeight.TabStop = true;
			this.rbFallHeight.UseVisualStyleBackColor = true;
			this.rbFallHeight.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// rbParapetHeight
			// 
			resources.ApplyResources(this.rbParapetHeight, "rbParapetHeight");
			this.rbParapetHeight.Name = "rbParapetHeight";
			this.rbParapetHeight.UseVisualStyleBackColor = true;
			this.rbParapetHeight.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
			// 
			// dblWidth
			// 
			this.dblWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblWidth.CreateMeasureText = true;
			this.dblWidth.decimalPlaces = 0;
			this.dblWidth.dValue = 0;
			resources.ApplyResources(this.dblWidth, "dblWidth");
			this.dblWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblWidth.Name = "dblWidth";
			this.dblWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// dblHeight
			// 
			this.dblHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblHeight.CreateMeasureText = true;
			this.dblHeight.decimalPlaces = 0;
			this.dblHeight.dValue = 0;
			resources.ApplyResources(this.dblHeight, "dblHeight");
			this.dblHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblHeight.Name = "dblHeight";
			this.dblHeight.TextChanged += new System.EventHandler(this.changed);
			this.dblHeight.Leave += new System.EventHandler(this.dbl_Leave);
			// 
			// dblParapet
			// 
			this.dblParapet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblParapet.CreateMeasureText = true;
			this.dblParapet.decimalPlaces = 0;
			this.dblParapet.dValue = 0;
			resources.ApplyResources(this.dblParapet, "dblParapet");
			this.dblParapet.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblParapet.Name = "dblParapet";
			this.dblParapet.TextChanged += new System.EventHandler(this.changed);
			this.dblParapet.Leave += new System.EventHandler(this.dbl_Leave);
			// 
			// dblLintel
			// 
			this.dblLintel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblLintel.CreateMeasureText = true;
			this.dblLintel.decimalPlaces = 0;
			this.dblLintel.dValue = 0;
			resources.ApplyResources(this.dblLintel, "dblLintel");
			this.dblLintel.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblLintel.Name = "dblLintel";
			this.dblLintel.TextChanged += new System.EventHandler(this.changed);
			this.dblLintel.Leave += new System.EventHandler(this.dbl_Leave);
			// 
			// dblDistance
			// 
			this.dblDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblDistance.CreateMeasureText = true;
			this.dblDistance.decimalPlaces = 0;
			this.dblDistance.dValue = 0;
			resources.ApplyResources(this.dblDistance, "dblDistance");
			this.dblDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblDistance.Name = "dblDistance";
			this.dblDistance.TextChanged += new System.EventHandler(this.changed);
			// 
			// btnEnlarge
			// 
			this.btnEnlarge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEnlarge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnEnlarge, "btnEnlarge");
			this.btnEnlarge.Name = "btnEnlarge";
			this.btnEnlarge.TabStop = false;
			this.btnEnlarge.Click += new System.EventHandler(this.btnEnlarge_Click);
			// 
			// btnLogcabin
			// 
			this.btnLogcabin.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnLogcabin.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnLogcabin, "btnLogcabin");
			this.btnLogcabin.Name = "btnLogcabin";
			this.btnLogcabin.TabStop = false;
			this.btnLogcabin.Click += new System.EventHandler(this.btnLogcabin_Click);
			// 
			// grbFiller
			// 
			this.grbFiller.BackColor = System.Drawing.Color.Transparent;
			this.grbFiller.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbFiller.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grbFiller.Controls.Add(this.iiSideStudParabet);
			this.grbFiller.Controls.Add(this.lblSideStudParabetWidth);
			this.grbFiller.Controls.Add(this.dbSideStudParabetWidth);
			this.grbFiller.Controls.Add(this.iiSideStud);
			this.grbFiller.Controls.Add(this.iiFiller);
			this.grbFiller.Controls.Add(this.lblSideStudWidth);
			this.grbFiller.Controls.Add(this.lblFillerWidth);
			this.grbFiller.Controls.Add(this.dblFillerWidth);
			this.grbFiller.Controls.Add(this.dblSideStudWidth);
			resources.ApplyResources(this.grbFiller, "grbFiller");
			this.grbFiller.Name = "grbFiller";
			// 
			// 
			// 
			this.grbFiller.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbFiller.Style.BackColorGradientAngle = 90;
			this.grbFiller.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbFiller.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbFiller.Style.BorderBottomWidth = 1;
			this.grbFiller.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbFiller.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbFiller.Style.BorderLeftWidth = 1;
			this.grbFiller.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbFiller.Style.BorderRightWidth = 1;
			this.grbFiller.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbFiller.Style.BorderTopWidth = 1;
			this.grbFiller.Style.CornerDiameter = 4;
			this.grbFiller.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbFiller.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbFiller.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grbFiller.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbFiller.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// iiSideStudParabet
			// 
			// 
			// 
			// 
			this.iiSideStudParabet.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiSideStudParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiSideStudParabet.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiSideStudParabet, "iiSideStudParabet");
			this.iiSideStudParabet.MaxValue = 10;
			this.iiSideStudParabet.MinValue = 0;
			this.iiSideStudParabet.Name = "iiSideStudParabet";
			this.iiSideStudParabet.ShowUpDown = true;
			this.iiSideStudParabet.ValueChanged += new System.EventHandler(this.changed);
			this.iiSideStudParabet.TextChanged += new System.EventHandler(this.changed);
			// 
			// lblSideStudParabetWidth
			// 
			this.lblSideStudParabetWidth.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblSideStudParabetWidth, "lblSideStudParabetWidth");
			this.lblSideStudParabetWidth.Name = "lblSideStudParabetWidth";
			// 
			// dbSideStudParabetWidth
			// 
			this.dbSideStudParabetWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbSideStudParabetWidth.CreateMeasureText = true;
			this.dbSideStudParabetWidth.decimalPlaces = 0;
			this.dbSideStudParabetWidth.dValue = 0;
			resources.ApplyResources(this.dbSideStudParabetWidth, "dbSideStudParabetWidth");
			this.dbSideStudParabetWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbSideStudParabetWidth.Name = "dbSideStudParabetWidth";
			this.dbSideStudParabetWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// iiSideStud
			// 
			// 
			// 
			// 
			this.iiSideStud.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiSideStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiSideStud.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiSideStud, "iiSideStud");
			this.iiSideStud.MaxValue = 10;
			this.iiSideStud.MinValue = 0;
			this.iiSideStud.Name = "iiSideStud";
			this.iiSideStud.ShowUpDown = true;
			this.iiSideStud.ValueChanged += new System.EventHandler(this.changed);
			this.iiSideStud.TextChanged += new System.EventHandler(this.changed);
			// 
			// iiFiller
			// 
			// 
			// 
			// 
			this.iiFiller.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiFiller.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiFiller, "iiFiller");
			this.iiFiller.MaxValue = 10;
			this.iiFiller.MinValue = 0;
			this.iiFiller.Name = "iiFiller";
			this.iiFiller.ShowUpDown = true;
			this.iiFiller.Value = 1;
			this.iiFiller.ValueChanged += new System.EventHandler(this.changed);
			this.iiFiller.TextChanged += new System.EventHandler(this.changed);
			// 
			// lblSideStudWidth
			// 
			this.lblSideStudWidth.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblSideStudWidth, "lblSideStudWidth");
			this.lblSideStudWidth.Name = "lblSideStudWidth";
			// 
			// lblFillerWidth
			// 
			this.lblFillerWidth.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblFillerWidth, "lblFillerWidth");
			this.lblFillerWidth.Name = "lblFillerWidth";
			// 
			// dblFillerWidth
			// 
			this.dblFillerWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblFillerWidth.CreateMeasureText = true;
			this.dblFillerWidth.decimalPlaces = 0;
			this.dblFillerWidth.dValue = 0;
			resources.ApplyResources(this.dblFillerWidth, "dblFillerWidth");
			this.dblFillerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblFillerWidth.Name = "dblFillerWidth";
			this.dblFillerWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// dblSideStudWidth
			// 
			this.dblSideStudWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblSideStudWidth.CreateMeasureText = true;
			this.dblSideStudWidth.decimalPlaces = 0;
			this.dblSideStudWidth.dValue = 0;
			resources.ApplyResources(this.dblSideStudWidth, "dblSideStudWidth");
			this.dblSideStudWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblSideStudWidth.Name = "dblSideStudWidth";
			this.dblSideStudWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// grbExchange
			// 
			this.grbExchange.BackColor = System.Drawing.Color.Transparent;
			this.grbExchange.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbExchange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grbExchange.Controls.Add(this.iiParabet);
			this.grbExchange.Controls.Add(this.iiLintel);
			this.grbExchange.Controls.Add(this.lblParabetWidth);
			this.grbExchange.Controls.Add(this.lblLintelWidthHeight);
			this.grbExchange.Controls.Add(this.dblLintelWidth);
			this.grbExchange.Controls.Add(this.dblParabetWidth);
			resources.ApplyResources(this.grbExchange, "grbExchange");
			this.grbExchange.Name = "grbExchange";
			// 
			// 
			// 
			this.grbExchange.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbExchange.Style.BackColorGradientAngle = 90;
			this.grbExchange.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbExchange.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbExchange.Style.BorderBottomWidth = 1;
			this.grbExchange.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbExchange.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbExchange.Style.BorderLeftWidth = 1;
			this.grbExchange.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbExchange.Style.BorderRightWidth = 1;
			this.grbExchange.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbExchange.Style.BorderTopWidth = 1;
			this.grbExchange.Style.CornerDiameter = 4;
			this.grbExchange.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbExchange.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbExchange.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grbExchange.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbExchange.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// iiParabet
			// 
			// 
			// 
			// 
			this.iiParabet.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiParabet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiParabet.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiParabet, "iiParabet");
			this.iiParabet.MaxValue = 10;
			this.iiParabet.MinValue = 0;
			this.iiParabet.Name = "iiParabet";
			this.iiParabet.ShowUpDown = true;
			this.iiParabet.Value = 1;
			this.iiParabet.ValueChanged += new System.EventHandler(this.changed);
			this.iiParabet.TextChanged += new System.EventHandler(this.changed);
			// 
			// iiLintel
			// 
			// 
			// 
			// 
			this.iiLintel.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiLintel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiLintel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiLintel, "iiLintel");
			this.iiLintel.MaxValue = 10;
			this.iiLintel.MinValue = 0;
			this.iiLintel.Name = "iiLintel";
			this.iiLintel.ShowUpDown = true;
			this.iiLintel.Value = 1;
			this.iiLintel.ValueChanged += new System.EventHandler(this.changed);
			this.iiLintel.TextChanged += new System.EventHandler(this.changed);
			// 
			// lblParabetWidth
			// 
			this.lblParabetWidth.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblParabetWidth, "lblParabetWidth");
			this.lblParabetWidth.Name = "lblParabetWidth";
			// 
			// lblLintelWidthHeight
			// 
			this.lblLintelWidthHeight.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblLintelWidthHeight, "lblLintelWidthHeight");
			this.lblLintelWidthHeight.Name = "lblLintelWidthHeight";
			// 
			// dblLintelWidth
			// 
			this.dblLintelWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblLintelWidth.CreateMeasureText = true;
			this.dblLintelWidth.decimalPlaces = 0;
			this.dblLintelWidth.dValue = 0;
			this.dblLintelWidth.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.dblLintelWidth, "dblLintelWidth");
			this.dblLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblLintelWidth.Name = "dblLintelWidth";
			this.dblLintelWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// dblParabetWidth
			// 
			this.dblParabetWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblParabetWidth.CreateMeasureText = true;
			this.dblParabetWidth.decimalPlaces = 0;
			this.dblParabetWidth.dValue = 0;
			resources.ApplyResources(this.dblParabetWidth, "dblParabetWidth");
			this.dblParabetWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dblParabetWidth.Name = "dblParabetWidth";
			this.dblParabetWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// grbRelationSide
			// 
			this.grbRelationSide.BackColor = System.Drawing.Color.Transparent;
			this.grbRelationSide.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbRelationSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grbRelationSide.Controls.Add(this.rdbBack);
			this.grbRelationSide.Controls.Add(this.rdbMiddle);
			this.grbRelationSide.Controls.Add(this.rdbFront);
			resources.ApplyResources(this.grbRelationSide, "grbRelationSide");
			this.grbRelationSide.Name = "grbRelationSide";
			// 
			// 
			// 
			this.grbRelationSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbRelationSide.Style.BackColorGradientAngle = 90;
			this.grbRelationSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbRelationSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbRelationSide.Style.BorderBottomWidth = 1;
			this.grbRelationSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbRelationSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbRelationSide.Style.BorderLeftWidth = 1;
			this.grbRelationSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbRelationSide.Style.BorderRightWidth = 1;
			this.grbRelationSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbRelationSide.Style.BorderTopWidth = 1;
			this.grbRelationSide.Style.CornerDiameter = 4;
			this.grbRelationSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbRelationSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbRelationSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grbRelationSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbRelationSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbBack
			// 
			// 
			// 
			// 
			this.rdbBack.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbBack.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbBack, "rdbBack");
			this.rdbBack.Name = "rdbBack";
			this.rdbBack.TabStop = false;
			this.rdbBack.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbMiddle
			// 
			// 
			// 
			// 
			this.rdbMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbMiddle, "rdbMiddle");
			this.rdbMiddle.Name = "rdbMiddle";
			this.rdbMiddle.TabStop = false;
			this.rdbMiddle.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbFront
			// 
			// 
			// 
			// 
			this.rdbFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbFront.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbFront.Checked = true;
			this.rdbFront.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rdbFront.CheckValue = "Y";
			resources.ApplyResources(this.rdbFront, "rdbFront");
			this.rdbFront.Name = "rdbFront";
			this.rdbFront.TabStop = false;
			this.rdbFront.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// grbAB
			// 
			this.grbAB.BackColor = System.Drawing.Color.Transparent;
			this.grbAB.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbAB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.grbAB.Controls.Add(this.rdbB);
			this.grbAB.Controls.Add(this.rdbA);
			resources.ApplyResources(this.grbAB, "grbAB");
			this.grbAB.Name = "grbAB";
			// 
			// 
			// 
			this.grbAB.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grbAB.Style.BackColorGradientAngle = 90;
			this.grbAB.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grbAB.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbAB.Style.BorderBottomWidth = 1;
			this.grbAB.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grbAB.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbAB.Style.BorderLeftWidth = 1;
			this.grbAB.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbAB.Style.BorderRightWidth = 1;
			this.grbAB.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grbAB.Style.BorderTopWidth = 1;
			this.grbAB.Style.CornerDiameter = 4;
			this.grbAB.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grbAB.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grbAB.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grbAB.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grbAB.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbB
			// 
			// 
			// 
			// 
			this.rdbB.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbB.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbB, "rdbB");
			this.rdbB.Name = "rdbB";
			this.rdbB.TabStop = false;
			this.rdbB.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbA
			// 
			// 
			// 
			// 
			this.rdbA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbA.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbA.Checked = true;
			this.rdbA.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rdbA.CheckValue = "Y";
			resources.ApplyResources(this.rdbA, "rdbA");
			this.rdbA.Name = "rdbA";
			this.rdbA.TabStop = false;
			this.rdbA.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// tiCommon
			// 
			this.tiCommon.AttachedControl = this.tcpCommon;
			this.tiCommon.Name = "tiCommon";
			resources.ApplyResources(this.tiCommon, "tiCommon");
			// 
			// tcpWing
			// 
			this.tcpWing.CanvasColor = System.Drawing.Color.Transparent;
			this.tcpWing.Controls.Add(this.panelPreview);
			this.tcpWing.Controls.Add(this.labelX22);
			this.tcpWing.Controls.Add(this.dbWingHeight);
			this.tcpWing.Controls.Add(this.chbAutoWingHeight);
			this.tcpWing.Controls.Add(this.btnRemoveWingRow);
			this.tcpWing.Controls.Add(this.btnAddWingRow);
			this.tcpWing.Controls.Add(this.chbAutoWingWidth);
			this.tcpWing.Controls.Add(this.btnRemoveWing);
			this.tcpWing.Controls.Add(this.btnAddWing);
			this.tcpWing.Controls.Add(this.advTreeWings);
			this.tcpWing.Controls.Add(this.tbWingValues);
			resources.ApplyResources(this.tcpWing, "tcpWing");
			this.tcpWing.Name = "tcpWing";
			this.tcpWing.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
			this.tcpWing.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
			this.tcpWing.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tcpWing.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
			this.tcpWing.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tcpWing.Style.GradientAngle = 90;
			this.tcpWing.TabItem = this.tiWing;
			// 
			// panelPreview
			// 
			resources.ApplyResources(this.panelPreview, "panelPreview");
			this.panelPreview.Name = "panelPreview";
			this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
			// 
			// labelX22
			// 
			this.labelX22.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX22, "labelX22");
			this.labelX22.Name = "labelX22";
			// 
			// dbWingHeight
			// 
			this.dbWingHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbWingHeight.CreateMeasureText = true;
			this.dbWingHeight.decimalPlaces = 0;
			this.dbWingHeight.dValue = 0;
			resources.ApplyResources(this.dbWingHeight, "dbWingHeight");
			this.dbWingHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbWingHeight.Name = "dbWingHeight";
			this.dbWingHeight.Leave += new System.EventHandler(this.dbWingHeight_Leave);
			// 
			// chbAutoWingHeight
			// 
			this.chbAutoWingHeight.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbAutoWingHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbAutoWingHeight.Checked = true;
			this.chbAutoWingHeight.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbAutoWingHeight.CheckValue = "Y";
			resources.ApplyResources(this.chbAutoWingHeight, "chbAutoWingHeight");
			this.chbAutoWingHeight.Name = "chbAutoWingHeight";
			this.chbAutoWingHeight.TabStop = false;
			this.chbAutoWingHeight.CheckedChanged += new System.EventHandler(this.chbAutoWingHeight_CheckedChanged);
			// 
			// btnRemoveWingRow
			// 
			this.btnRemoveWingRow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRemoveWingRow.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnRemoveWingRow, "btnRemoveWingRow");
			this.btnRemoveWingRow.Name = "btnRemoveWingRow";
			this.btnRemoveWingRow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRemoveWingRow.Click += new System.EventHandler(this.btnRemoveWingRow_Click);
			// 
			// btnAddWingRow
			// 
			this.btnAddWingRow.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAddWingRow.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnAddWingRow, "btnAddWingRow");
			this.btnAddWingRow.Name = "btnAddWingRow";
			this.btnAddWingRow.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAddWingRow.Click += new System.EventHandler(this.btnAddWingRow_Click);
			// 
			// chbAutoWingWidth
			// 
			this.chbAutoWingWidth.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbAutoWingWidth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbAutoWingWidth.Checked = true;
			this.chbAutoWingWidth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbAutoWingWidth.CheckValue = "Y";
			resources.ApplyResources(this.chbAutoWingWidth, "chbAutoWingWidth");
			this.chbAutoWingWidth.Name = "chbAutoWingWidth";
			this.chbAutoWingWidth.TabStop = false;
			this.chbAutoWingWidth.CheckedChanged += new System.EventHandler(this.chbAutoWingWidth_CheckedChanged);
			// 
			// btnRemoveWing
			// 
			this.btnRemoveWing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRemoveWing.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnRemoveWing, "btnRemoveWing");
			this.btnRemoveWing.Name = "btnRemoveWing";
			this.btnRemoveWing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRemoveWing.Click += new System.EventHandler(this.btnRemoveWing_Click);
			// 
			// btnAddWing
			// 
			this.btnAddWing.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAddWing.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnAddWing, "btnAddWing");
			this.btnAddWing.Name = "btnAddWing";
			this.btnAddWing.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnAddWing.Click += new System.EventHandler(this.btnAddWing_Click);
			// 
			// advTreeWings
			// 
			this.advTreeWings.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeWings.AllowDrop = true;
			resources.ApplyResources(this.advTreeWings, "advTreeWings");
			this.advTreeWings.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.advTreeWings.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeWings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.advTreeWings.DragDropNodeCopyEnabled = false;
			this.advTreeWings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.advTreeWings.MultiNodeDragCountVisible = false;
			this.advTreeWings.MultiNodeDragDropAllowed = false;
			this.advTreeWings.Name = "advTreeWings";
			this.advTreeWings.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node2});
			this.advTreeWings.NodesConnector = this.nodeConnector2;
			this.advTreeWings.NodeStyle = this.elementStyle2;
			this.advTreeWings.PathSeparator = ";";
			this.advTreeWings.Styles.Add(this.elementStyle2);
			this.advTreeWings.BeforeNodeSelect += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.advTreeWings_BeforeNodeSelect);
			this.advTreeWings.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.advTreeWings_AfterNodeSelect);
			this.advTreeWings.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTreeWings_BeforeNodeDrop);
			this.advTreeWings.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTreeWings_AfterNodeDrop);
			// 
			// node2
			// 
			this.node2.DragDropEnabled = false;
			this.node2.Editable = false;
			this.node2.Expanded = true;
			this.node2.Name = "node2";
			resources.ApplyResources(this.node2, "node2");
			// 
			// nodeConnector2
			// 
			this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle2
			// 
			this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle2.Name = "elementStyle2";
			this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// tbWingValues
			// 
			resources.ApplyResources(this.tbWingValues, "tbWingValues");
			this.tbWingValues.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
			// 
			// 
			// 
			this.tbWingValues.CanReorderTabs = false;
			this.tbWingValues.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tbWingValues.ColorScheme.TabBackground = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabBackground2 = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemBackground = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemBackground2 = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
			this.tbWingValues.ColorScheme.TabItemBorderDark = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemHotBackground = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemHotBackground2 = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemHotBorder = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemHotBorderDark = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemHotBorderLight = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemSelectedBackground = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemSelectedBackground2 = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
			this.tbWingValues.ColorScheme.TabPanelBackground = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabPanelBackground2 = System.Drawing.SystemColors.Control;
			this.tbWingValues.ColorScheme.TabPanelBorder = System.Drawing.SystemColors.Control;
			this.tbWingValues.Controls.Add(this.tbValues);
			this.tbWingValues.Controls.Add(this.tbSwing);
			this.tbWingValues.Controls.Add(this.tbVisualisation);
			this.tbWingValues.Name = "tbWingValues";
			this.tbWingValues.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tbWingValues.SelectedTabIndex = 0;
			this.tbWingValues.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tbWingValues.Tabs.Add(this.tabItem1);
			this.tbWingValues.Tabs.Add(this.tabItem2);
			this.tbWingValues.Tabs.Add(this.tabItem3);
			// 
			// tbValues
			// 
			this.tbValues.CanvasColor = System.Drawing.Color.Transparent;
			this.tbValues.Controls.Add(this.lbAngle);
			this.tbValues.Controls.Add(this.labelX27);
			this.tbValues.Controls.Add(this.labelX26);
			this.tbValues.Controls.Add(this.dbBeta);
			this.tbValues.Controls.Add(this.dbAlpha);
			this.tbValues.Controls.Add(this.cbBeta);
			this.tbValues.Controls.Add(this.cbAlpha);
			this.tbValues.Controls.Add(this.labelX21);
			this.tbValues.Controls.Add(this.dbFormHeight);
			this.tbValues.Controls.Add(this.labelX17);
			this.tbValues.Controls.Add(this.dbFormWidth);
			this.tbValues.Controls.Add(this.labelX1);
			this.tbValues.Controls.Add(this.dbWingWidth);
			this.tbValues.Controls.Add(this.gpForm);
			resources.ApplyResources(this.tbValues, "tbValues");
			this.tbValues.Name = "tbValues";
			this.tbValues.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
			this.tbValues.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
			this.tbValues.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tbValues.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
			this.tbValues.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tbValues.Style.GradientAngle = 90;
			this.tbValues.TabItem = this.tabItem1;
			// 
			// lbAngle
			// 
			this.lbAngle.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lbAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbAngle, "lbAngle");
			this.lbAngle.Name = "lbAngle";
			// 
			// labelX27
			// 
			// 
			// 
			// 
			this.labelX27.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX27, "labelX27");
			this.labelX27.Name = "labelX27";
			// 
			// labelX26
			// 
			// 
			// 
			// 
			this.labelX26.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX26, "labelX26");
			this.labelX26.Name = "labelX26";
			// 
			// dbBeta
			// 
			this.dbBeta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBeta.CreateMeasureText = true;
			this.dbBeta.decimalPlaces = 0;
			this.dbBeta.dValue = 0;
			resources.ApplyResources(this.dbBeta, "dbBeta");
			this.dbBeta.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
			this.dbBeta.Name = "dbBeta";
			this.dbBeta.Leave += new System.EventHandler(this.dbAngles_Leave);
			// 
			// dbAlpha
			// 
			this.dbAlpha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbAlpha.CreateMeasureText = true;
			this.dbAlpha.decimalPlaces = 0;
			this.dbAlpha.dValue = 0;
			resources.ApplyResources(this.dbAlpha, "dbAlpha");
			this.dbAlpha.MeasureTyp = DoubleEdit.eMeasureTyp.Angle;
			this.dbAlpha.Name = "dbAlpha";
			this.dbAlpha.Leave += new System.EventHandler(this.dbAngles_Leave);
			// 
			// cbBeta
			// 
			// 
			// 
			// 
			this.cbBeta.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbBeta, "cbBeta");
			this.cbBeta.Name = "cbBeta";
			this.cbBeta.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbBeta.CheckedChanged += new System.EventHandler(this.cbBeta_CheckedChanged);
			// 
			// cbAlpha
			// 
			// 
			// 
			// 
			this.cbAlpha.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbAlpha, "cbAlpha");
			this.cbAlpha.Name = "cbAlpha";
			this.cbAlpha.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbAlpha.CheckedChanged += new System.EventHandler(this.cbAlpha_CheckedChanged);
			// 
			// labelX21
			// 
			this.labelX21.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX21, "labelX21");
			this.labelX21.Name = "labelX21";
			// 
			// dbFormHeight
			// 
			this.dbFormHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFormHeight.CreateMeasureText = true;
			this.dbFormHeight.decimalPlaces = 0;
			this.dbFormHeight.dValue = 0;
			resources.ApplyResources(this.dbFormHeight, "dbFormHeight");
			this.dbFormHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFormHeight.Name = "dbFormHeight";
			this.dbFormHeight.Leave += new System.EventHandler(this.dbFormHeight_Leave);
			// 
			// labelX17
			// 
			this.labelX17.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX17, "labelX17");
			this.labelX17.Name = "labelX17";
			// 
			// dbFormWidth
			// 
			this.dbFormWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFormWidth.CreateMeasureText = true;
			this.dbFormWidth.decimalPlaces = 0;
			this.dbFormWidth.dValue = 0;
			resources.ApplyResources(this.dbFormWidth, "dbFormWidth");
			this.dbFormWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFormWidth.Name = "dbFormWidth";
			this.dbFormWidth.Leave += new System.EventHandler(this.dbFormWidth_Leave);
			// 
			// labelX1
			// 
			this.labelX1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX1, "labelX1");
			this.labelX1.Name = "labelX1";
			// 
			// dbWingWidth
			// 
			this.dbWingWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbWingWidth.CreateMeasureText = true;
			this.dbWingWidth.decimalPlaces = 0;
			this.dbWingWidth.dValue = 0;
			resources.ApplyResources(this.dbWingWidth, "dbWingWidth");
			this.dbWingWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbWingWidth.Name = "dbWingWidth";
			this.dbWingWidth.TextChanged += new System.EventHandler(this.changed);
			this.dbWingWidth.Leave += new System.EventHandler(this.dbWingWidth_Leave);
			// 
			// gpForm
			// 
			resources.ApplyResources(this.gpForm, "gpForm");
			this.gpForm.BackColor = System.Drawing.Color.Transparent;
			this.gpForm.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpForm.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpForm.Controls.Add(this.btnTrapezRight);
			this.gpForm.Controls.Add(this.btnTrapezLeft);
			this.gpForm.Controls.Add(this.btnTriangle);
			this.gpForm.Controls.Add(this.btnArcBottom);
			this.gpForm.Controls.Add(this.btnRhomb);
			this.gpForm.Controls.Add(this.btnArc);
			this.gpForm.Controls.Add(this.btnCircle);
			this.gpForm.Controls.Add(this.btnRect);
			this.gpForm.Name = "gpForm";
			// 
			// 
			// 
			this.gpForm.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpForm.Style.BackColorGradientAngle = 90;
			this.gpForm.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpForm.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpForm.Style.BorderBottomWidth = 1;
			this.gpForm.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpForm.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpForm.Style.BorderLeftWidth = 1;
			this.gpForm.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpForm.Style.BorderRightWidth = 1;
			this.gpForm.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpForm.Style.BorderTopWidth = 1;
			this.gpForm.Style.CornerDiameter = 4;
			this.gpForm.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpForm.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpForm.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpForm.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpForm.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnTrapezRight
			// 
			this.btnTrapezRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnTrapezRight, "btnTrapezRight");
			this.btnTrapezRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnTrapezRight.Image = ((System.Drawing.Image)(resources.GetObject("btnTrapezRight.Image")));
			this.btnTrapezRight.Name = "btnTrapezRight";
			this.btnTrapezRight.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnTrapezRight.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnTrapezLeft
			// 
			this.btnTrapezLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnTrapezLeft, "btnTrapezLeft");
			this.btnTrapezLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnTrapezLeft.Image = ((System.Drawing.Image)(resources.GetObject("btnTrapezLeft.Image")));
			this.btnTrapezLeft.Name = "btnTrapezLeft";
			this.btnTrapezLeft.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnTrapezLeft.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnTriangle
			// 
			this.btnTriangle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnTriangle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnTriangle.Image = global::SeldeNia.HrbStrings.Triangle;
			resources.ApplyResources(this.btnTriangle, "btnTriangle");
			this.btnTriangle.Name = "btnTriangle";
			this.btnTriangle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnTriangle.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnArcBottom
			// 
			this.btnArcBottom.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnArcBottom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnArcBottom.Image = global::SeldeNia.HrbStrings.ArcBottom;
			resources.ApplyResources(this.btnArcBottom, "btnArcBottom");
			this.btnArcBottom.Name = "btnArcBottom";
			this.btnArcBottom.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnArcBottom.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnRhomb
			// 
			this.btnRhomb.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRhomb.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnRhomb.Image = global::SeldeNia.HrbStrings.Rhomb;
			resources.ApplyResources(this.btnRhomb, "btnRhomb");
			this.btnRhomb.Name = "btnRhomb";
			this.btnRhomb.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRhomb.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnArc
			// 
			this.btnArc.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnArc.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnArc.Image = global::SeldeNia.HrbStrings.Arc;
			resources.ApplyResources(this.btnArc, "btnArc");
			this.btnArc.Name = "btnArc";
			this.btnArc.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnArc.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnCircle
			// 
			this.btnCircle.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnCircle.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnCircle.Image = global::SeldeNia.HrbStrings.Circle;
			resources.ApplyResources(this.btnCircle, "btnCircle");
			this.btnCircle.Name = "btnCircle";
			this.btnCircle.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnCircle.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// btnRect
			// 
			this.btnRect.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnRect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.btnRect.Image = global::SeldeNia.HrbStrings.rect;
			resources.ApplyResources(this.btnRect, "btnRect");
			this.btnRect.Name = "btnRect";
			this.btnRect.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnRect.Click += new System.EventHandler(this.btnForm_Click);
			// 
			// tabItem1
			// 
			this.tabItem1.AttachedControl = this.tbValues;
			this.tabItem1.Name = "tabItem1";
			resources.ApplyResources(this.tabItem1, "tabItem1");
			// 
			// tbSwing
			// 
			this.tbSwing.CanvasColor = System.Drawing.Color.Transparent;
			this.tbSwing.Controls.Add(this.dbApertureOpenProz);
			this.tbSwing.Controls.Add(this.labelX25);
			this.tbSwing.Controls.Add(this.rdbR_Shot);
			this.tbSwing.Controls.Add(this.rdbL_Shot);
			this.tbSwing.Controls.Add(this.chbSwingWing);
			this.tbSwing.Controls.Add(this.rdb_Fix);
			this.tbSwing.Controls.Add(this.rdbR_outside);
			this.tbSwing.Controls.Add(this.rdbR_inside);
			this.tbSwing.Controls.Add(this.rdbL_inside);
			this.tbSwing.Controls.Add(this.rdbL_outside);
			resources.ApplyResources(this.tbSwing, "tbSwing");
			this.tbSwing.Name = "tbSwing";
			this.tbSwing.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
			this.tbSwing.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
			this.tbSwing.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tbSwing.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
			this.tbSwing.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tbSwing.Style.GradientAngle = 90;
			this.tbSwing.TabItem = this.tabItem2;
			// 
			// dbApertureOpenProz
			// 
			// 
			// 
			// 
			this.dbApertureOpenProz.BackgroundStyle.Class = "DateTimeInputBackground";
			this.dbApertureOpenProz.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.dbApertureOpenProz.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			this.dbApertureOpenProz.DisplayFormat = "##0";
			this.dbApertureOpenProz.Increment = 1;
			resources.ApplyResources(this.dbApertureOpenProz, "dbApertureOpenProz");
			this.dbApertureOpenProz.MaxValue = 200;
			this.dbApertureOpenProz.MinValue = 0;
			this.dbApertureOpenProz.Name = "dbApertureOpenProz";
			this.dbApertureOpenProz.AllowEmptyState = false;
			// 
			// labelX25
			// 
			// 
			// 
			// 
			this.labelX25.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX25, "labelX25");
			this.labelX25.Name = "labelX25";
			// 
			// rdbR_Shot
			// 
			this.rdbR_Shot.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbR_Shot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbR_Shot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbR_Shot, "rdbR_Shot");
			this.rdbR_Shot.Name = "rdbR_Shot";
			this.rdbR_Shot.TabStop = false;
			this.rdbR_Shot.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbL_Shot
			// 
			this.rdbL_Shot.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbL_Shot.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbL_Shot.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbL_Shot, "rdbL_Shot");
			this.rdbL_Shot.Name = "rdbL_Shot";
			this.rdbL_Shot.TabStop = false;
			this.rdbL_Shot.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// chbSwingWing
			// 
			this.chbSwingWing.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbSwingWing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbSwingWing.Checked = true;
			this.chbSwingWing.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbSwingWing.CheckValue = "Y";
			resources.ApplyResources(this.chbSwingWing, "chbSwingWing");
			this.chbSwingWing.Name = "chbSwingWing";
			this.chbSwingWing.TabStop = false;
			this.chbSwingWing.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdb_Fix
			// 
			this.rdb_Fix.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdb_Fix.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdb_Fix.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdb_Fix, "rdb_Fix");
			this.rdb_Fix.Name = "rdb_Fix";
			this.rdb_Fix.TabStop = false;
			this.rdb_Fix.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbR_outside
			// 
			this.rdbR_outside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbR_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbR_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbR_outside, "rdbR_outside");
			this.rdbR_outside.Name = "rdbR_outside";
			this.rdbR_outside.TabStop = false;
			this.rdbR_outside.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbR_inside
			// 
			this.rdbR_inside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbR_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbR_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbR_inside, "rdbR_inside");
			this.rdbR_inside.Name = "rdbR_inside";
			this.rdbR_inside.TabStop = false;
			this.rdbR_inside.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbL_inside
			// 
			this.rdbL_inside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbL_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbL_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rdbL_inside.Checked = true;
			this.rdbL_inside.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rdbL_inside.CheckValue = "Y";
			resources.ApplyResources(this.rdbL_inside, "rdbL_inside");
			this.rdbL_inside.Name = "rdbL_inside";
			this.rdbL_inside.TabStop = false;
			this.rdbL_inside.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// rdbL_outside
			// 
			this.rdbL_outside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.rdbL_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbL_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbL_outside, "rdbL_outside");
			this.rdbL_outside.Name = "rdbL_outside";
			this.rdbL_outside.TabStop = false;
			this.rdbL_outside.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// tabItem2
			// 
			this.tabItem2.AttachedControl = this.tbSwing;
			this.tabItem2.Name = "tabItem2";
			resources.ApplyResources(this.tabItem2, "tabItem2");
			// 
			// tbVisualisation
			// 
			this.tbVisualisation.CanvasColor = System.Drawing.Color.Transparent;
			this.tbVisualisation.Controls.Add(this.gpFrame);
			this.tbVisualisation.Controls.Add(this.labelX4);
			this.tbVisualisation.Controls.Add(this.labelX3);
			this.tbVisualisation.Controls.Add(this.iiHoriBar);
			this.tbVisualisation.Controls.Add(this.iiVertBar);
			resources.ApplyResources(this.tbVisualisation, "tbVisualisation");
			this.tbVisualisation.Name = "tbVisualisation";
			this.tbVisualisation.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
			this.tbVisualisation.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
			this.tbVisualisation.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tbVisualisation.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
			this.tbVisualisation.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tbVisualisation.Style.GradientAngle = 90;
			this.tbVisualisation.TabItem = this.tabItem3;
			// 
			// gpFrame
			// 
			resources.ApplyResources(this.gpFrame, "gpFrame");
			this.gpFrame.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpFrame.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpFrame.Controls.Add(this.cbFrame);
			this.gpFrame.Controls.Add(this.labelX23);
			this.gpFrame.Controls.Add(this.labelX24);
			this.gpFrame.Controls.Add(this.dbOptionFrameWidth);
			this.gpFrame.Controls.Add(this.dbOptionFrameHeight);
			this.gpFrame.Name = "gpFrame";
			// 
			// 
			// 
			this.gpFrame.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpFrame.Style.BackColorGradientAngle = 90;
			this.gpFrame.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpFrame.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFrame.Style.BorderBottomWidth = 1;
			this.gpFrame.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpFrame.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFrame.Style.BorderLeftWidth = 1;
			this.gpFrame.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFrame.Style.BorderRightWidth = 1;
			this.gpFrame.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpFrame.Style.BorderTopWidth = 1;
			this.gpFrame.Style.CornerDiameter = 4;
			this.gpFrame.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpFrame.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpFrame.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpFrame.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpFrame.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// cbFrame
			// 
			this.cbFrame.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbFrame.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.cbFrame.Checked = true;
			this.cbFrame.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbFrame.CheckValue = "Y";
			resources.ApplyResources(this.cbFrame, "cbFrame");
			this.cbFrame.Name = "cbFrame";
			this.cbFrame.TabStop = false;
			this.cbFrame.CheckedChanged += new System.EventHandler(this.cbFrame_CheckedChanged);
			// 
			// labelX23
			// 
			this.labelX23.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX23, "labelX23");
			this.labelX23.Name = "labelX23";
			// 
			// labelX24
			// 
			this.labelX24.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX24, "labelX24");
			this.labelX24.Name = "labelX24";
			// 
			// dbOptionFrameWidth
			// 
			this.dbOptionFrameWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbOptionFrameWidth.CreateMeasureText = true;
			this.dbOptionFrameWidth.decimalPlaces = 0;
			this.dbOptionFrameWidth.dValue = 0;
			resources.ApplyResources(this.dbOptionFrameWidth, "dbOptionFrameWidth");
			this.dbOptionFrameWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbOptionFrameWidth.Name = "dbOptionFrameWidth";
			this.dbOptionFrameWidth.Leave += new System.EventHandler(this.dbOptionFrame_Leave);
			// 
			// dbOptionFrameHeight
			// 
			this.dbOptionFrameHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbOptionFrameHeight.CreateMeasureText = true;
			this.dbOptionFrameHeight.decimalPlaces = 0;
			this.dbOptionFrameHeight.dValue = 0;
			resources.ApplyResources(this.dbOptionFrameHeight, "dbOptionFrameHeight");
			this.dbOptionFrameHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbOptionFrameHeight.Name = "dbOptionFrameHeight";
			this.dbOptionFrameHeight.Leave += new System.EventHandler(this.dbOptionFrame_Leave);
			// 
			// labelX4
			// 
			this.labelX4.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX4, "labelX4");
			this.labelX4.Name = "labelX4";
			// 
			// labelX3
			// 
			this.labelX3.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX3, "labelX3");
			this.labelX3.Name = "labelX3";
			// 
			// iiHoriBar
			// 
			// 
			// 
			// 
			this.iiHoriBar.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiHoriBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiHoriBar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiHoriBar, "iiHoriBar");
			this.iiHoriBar.MaxValue = 10;
			this.iiHoriBar.MinValue = 0;
			this.iiHoriBar.Name = "iiHoriBar";
			this.iiHoriBar.ShowUpDown = true;
			this.iiHoriBar.Value = 1;
			this.iiHoriBar.ValueChanged += new System.EventHandler(this.changed);
			this.iiHoriBar.TextChanged += new System.EventHandler(this.changed);
			// 
			// iiVertBar
			// 
			// 
			// 
			// 
			this.iiVertBar.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiVertBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.iiVertBar.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiVertBar, "iiVertBar");
			this.iiVertBar.MaxValue = 10;
			this.iiVertBar.MinValue = 0;
			this.iiVertBar.Name = "iiVertBar";
			this.iiVertBar.ShowUpDown = true;
			this.iiVertBar.Value = 1;
			this.iiVertBar.ValueChanged += new System.EventHandler(this.changed);
			this.iiVertBar.TextChanged += new System.EventHandler(this.changed);
			// 
			// tabItem3
			// 
			this.tabItem3.AttachedControl = this.tbVisualisation;
			this.tabItem3.Name = "tabItem3";
			resources.ApplyResources(this.tabItem3, "tabItem3");
			// 
			// tiWing
			// 
			this.tiWing.AttachedControl = this.tcpWing;
			this.tiWing.Name = "tiWing";
			resources.ApplyResources(this.tiWing, "tiWing");
			this.tiWing.Click += new System.EventHandler(this.tiWing_Click);
			// 
			// tcpFrame
			// 
			this.tcpFrame.CanvasColor = System.Drawing.Color.Transparent;
			this.tcpFrame.Controls.Add(this.gpBorder);
			this.tcpFrame.Controls.Add(this.chbCreateBorder);
			this.tcpFrame.Controls.Add(this.gpWindowBoard);
			this.tcpFrame.Controls.Add(this.chbCreateWindowBoard);
			this.tcpFrame.Controls.Add(this.gpBar);
			this.tcpFrame.Controls.Add(this.cBoxVisu);
			resources.ApplyResources(this.tcpFrame, "tcpFrame");
			this.tcpFrame.Name = "tcpFrame";
			this.tcpFrame.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
			this.tcpFrame.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
			this.tcpFrame.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tcpFrame.Style.BorderColor.Color = System.Drawing.SystemColors.Control;
			this.tcpFrame.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tcpFrame.Style.GradientAngle = 90;
			this.tcpFrame.TabItem = this.tiFrame;
			// 
			// gpBorder
			// 
			resources.ApplyResources(this.gpBorder, "gpBorder");
			this.gpBorder.BackColor = System.Drawing.Color.Transparent;
			this.gpBorder.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpBorder.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpBorder.Controls.Add(this.chbCreateBorderFrontInside);
			this.gpBorder.Controls.Add(this.chbCreateBorderFrontOutside);
			this.gpBorder.Controls.Add(this.cbBorderIn);
			this.gpBorder.Controls.Add(this.cbBorderOut);
			this.gpBorder.Controls.Add(this.labelX16);
			this.gpBorder.Controls.Add(this.dbBorderFrontWidthTop);
			this.gpBorder.Controls.Add(this.chbCreateBorderFront);
			this.gpBorder.Controls.Add(this.labelX19);
			this.gpBorder.Controls.Add(this.labelX20);
			this.gpBorder.Controls.Add(this.dbBorderFrontThick);
			this.gpBorder.Controls.Add(this.dbBorderFrontWidth);
			this.gpBorder.Controls.Add(this.labelX15);
			this.gpBorder.Controls.Add(this.dbBorderThick);
			this.gpBorder.Controls.Add(this.picBoxMaterialBorder);
			this.gpBorder.Controls.Add(this.lblMaterialBorder);
			this.gpBorder.Controls.Add(this.labelX18);
			this.gpBorder.Name = "gpBorder";
			// 
			// 
			// 
			this.gpBorder.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpBorder.Style.BackColorGradientAngle = 90;
			this.gpBorder.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpBorder.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBorder.Style.BorderBottomWidth = 1;
			this.gpBorder.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpBorder.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBorder.Style.BorderLeftWidth = 1;
			this.gpBorder.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBorder.Style.BorderRightWidth = 1;
			this.gpBorder.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBorder.Style.BorderTopWidth = 1;
			this.gpBorder.Style.CornerDiameter = 4;
			this.gpBorder.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpBorder.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpBorder.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpBorder.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpBorder.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// chbCreateBorderFrontInside
			// 
			this.chbCreateBorderFrontInside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreateBorderFrontInside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateBorderFrontInside, "chbCreateBorderFrontInside");
			this.chbCreateBorderFrontInside.Name = "chbCreateBorderFrontInside";
			this.chbCreateBorderFrontInside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// chbCreateBorderFrontOutside
			// 
			this.chbCreateBorderFrontOutside.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreateBorderFrontOutside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateBorderFrontOutside, "chbCreateBorderFrontOutside");
			this.chbCreateBorderFrontOutside.Name = "chbCreateBorderFrontOutside";
			this.chbCreateBorderFrontOutside.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbBorderIn
			// 
			this.cbBorderIn.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbBorderIn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbBorderIn, "cbBorderIn");
			this.cbBorderIn.Name = "cbBorderIn";
			this.cbBorderIn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// cbBorderOut
			// 
			this.cbBorderOut.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cbBorderOut.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbBorderOut, "cbBorderOut");
			this.cbBorderOut.Name = "cbBorderOut";
			this.cbBorderOut.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// labelX16
			// 
			this.labelX16.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX16, "labelX16");
			this.labelX16.Name = "labelX16";
			// 
			// dbBorderFrontWidthTop
			// 
			this.dbBorderFrontWidthTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBorderFrontWidthTop.CreateMeasureText = true;
			this.dbBorderFrontWidthTop.decimalPlaces = 0;
			this.dbBorderFrontWidthTop.dValue = 0;
			resources.ApplyResources(this.dbBorderFrontWidthTop, "dbBorderFrontWidthTop");
			this.dbBorderFrontWidthTop.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbBorderFrontWidthTop.Name = "dbBorderFrontWidthTop";
			this.dbBorderFrontWidthTop.TextChanged += new System.EventHandler(this.changed);
			// 
			// chbCreateBorderFront
			// 
			this.chbCreateBorderFront.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreateBorderFront.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateBorderFront, "chbCreateBorderFront");
			this.chbCreateBorderFront.Name = "chbCreateBorderFront";
			this.chbCreateBorderFront.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbCreateBorderFront.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// labelX19
			// 
			this.labelX19.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX19, "labelX19");
			this.labelX19.Name = "labelX19";
			// 
			// labelX20
			// 
			this.labelX20.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX20, "labelX20");
			this.labelX20.Name = "labelX20";
			// 
			// dbBorderFrontThick
			// 
			this.dbBorderFrontThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBorderFrontThick.CreateMeasureText = true;
			this.dbBorderFrontThick.decimalPlaces = 0;
			this.dbBorderFrontThick.dValue = 0;
			resources.ApplyResources(this.dbBorderFrontThick, "dbBorderFrontThick");
			this.dbBorderFrontThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbBorderFrontThick.Name = "dbBorderFrontThick";
			this.dbBorderFrontThick.TextChanged += new System.EventHandler(this.changed);
			// 
			// dbBorderFrontWidth
			// 
			this.dbBorderFrontWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBorderFrontWidth.CreateMeasureText = true;
			this.dbBorderFrontWidth.decimalPlaces = 0;
			this.dbBorderFrontWidth.dValue = 0;
			resources.ApplyResources(this.dbBorderFrontWidth, "dbBorderFrontWidth");
			this.dbBorderFrontWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbBorderFrontWidth.Name = "dbBorderFrontWidth";
			this.dbBorderFrontWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// labelX15
			// 
			this.labelX15.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX15, "labelX15");
			this.labelX15.Name = "labelX15";
			// 
			// dbBorderThick
			// 
			this.dbBorderThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBorderThick.CreateMeasureText = true;
			this.dbBorderThick.decimalPlaces = 0;
			this.dbBorderThick.dValue = 0;
			resources.ApplyResources(this.dbBorderThick, "dbBorderThick");
			this.dbBorderThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbBorderThick.Name = "dbBorderThick";
			this.dbBorderThick.TextChanged += new System.EventHandler(this.changed);
			// 
			// picBoxMaterialBorder
			// 
			resources.ApplyResources(this.picBoxMaterialBorder, "picBoxMaterialBorder");
			this.picBoxMaterialBorder.Name = "picBoxMaterialBorder";
			this.picBoxMaterialBorder.TabStop = false;
			this.picBoxMaterialBorder.Click += new System.EventHandler(this.picBoxMaterialBorder_Click);
			// 
			// lblMaterialBorder
			// 
			this.lblMaterialBorder.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblMaterialBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblMaterialBorder, "lblMaterialBorder");
			this.lblMaterialBorder.Name = "lblMaterialBorder";
			// 
			// labelX18
			// 
			this.labelX18.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX18, "labelX18");
			this.labelX18.Name = "labelX18";
			// 
			// chbCreateBorder
			// 
			this.chbCreateBorder.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreateBorder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateBorder, "chbCreateBorder");
			this.chbCreateBorder.Name = "chbCreateBorder";
			this.chbCreateBorder.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbCreateBorder.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// gpWindowBoard
			// 
			this.gpWindowBoard.BackColor = System.Drawing.Color.Transparent;
			this.gpWindowBoard.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpWindowBoard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpWindowBoard.Controls.Add(this.labelX8);
			this.gpWindowBoard.Controls.Add(this.labelX7);
			this.gpWindowBoard.Controls.Add(this.picBoxBoardMat);
			this.gpWindowBoard.Controls.Add(this.lblBoardMat);
			this.gpWindowBoard.Controls.Add(this.labelX6);
			this.gpWindowBoard.Controls.Add(this.dbBoardOverhang);
			this.gpWindowBoard.Controls.Add(this.dbBoardThick);
			resources.ApplyResources(this.gpWindowBoard, "gpWindowBoard");
			this.gpWindowBoard.Name = "gpWindowBoard";
			// 
			// 
			// 
			this.gpWindowBoard.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpWindowBoard.Style.BackColorGradientAngle = 90;
			this.gpWindowBoard.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpWindowBoard.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWindowBoard.Style.BorderBottomWidth = 1;
			this.gpWindowBoard.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpWindowBoard.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWindowBoard.Style.BorderLeftWidth = 1;
			this.gpWindowBoard.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWindowBoard.Style.BorderRightWidth = 1;
			this.gpWindowBoard.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpWindowBoard.Style.BorderTopWidth = 1;
			this.gpWindowBoard.Style.CornerDiameter = 4;
			this.gpWindowBoard.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpWindowBoard.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpWindowBoard.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpWindowBoard.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpWindowBoard.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// labelX8
			// 
			this.labelX8.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX8, "labelX8");
			this.labelX8.Name = "labelX8";
			// 
			// labelX7
			// 
			this.labelX7.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX7, "labelX7");
			this.labelX7.Name = "labelX7";
			// 
			// picBoxBoardMat
			// 
			resources.ApplyResources(this.picBoxBoardMat, "picBoxBoardMat");
			this.picBoxBoardMat.Name = "picBoxBoardMat";
			this.picBoxBoardMat.TabStop = false;
			this.picBoxBoardMat.Click += new System.EventHandler(this.picBoxBoardMat_Click);
			// 
			// lblBoardMat
			// 
			this.lblBoardMat.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblBoardMat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblBoardMat, "lblBoardMat");
			this.lblBoardMat.Name = "lblBoardMat";
			// 
			// labelX6
			// 
			this.labelX6.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX6, "labelX6");
			this.labelX6.Name = "labelX6";
			// 
			// dbBoardOverhang
			// 
			this.dbBoardOverhang.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBoardOverhang.CreateMeasureText = true;
			this.dbBoardOverhang.decimalPlaces = 0;
			this.dbBoardOverhang.dValue = 0;
			resources.ApplyResources(this.dbBoardOverhang, "dbBoardOverhang");
			this.dbBoardOverhang.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbBoardOverhang.Name = "dbBoardOverhang";
			this.dbBoardOverhang.TextChanged += new System.EventHandler(this.changed);
			// 
			// dbBoardThick
			// 
			this.dbBoardThick.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbBoardThick.CreateMeasureText = true;
			this.dbBoardThick.decimalPlaces = 0;
			this.dbBoardThick.dValue = 0;
			resources.ApplyResources(this.dbBoardThick, "dbBoardThick");
			this.dbBoardThick.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbBoardThick.Name = "dbBoardThick";
			this.dbBoardThick.TextChanged += new System.EventHandler(this.changed);
			// 
			// chbCreateWindowBoard
			// 
			this.chbCreateWindowBoard.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreateWindowBoard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbCreateWindowBoard, "chbCreateWindowBoard");
			this.chbCreateWindowBoard.Name = "chbCreateWindowBoard";
			this.chbCreateWindowBoard.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbCreateWindowBoard.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// gpBar
			// 
			this.gpBar.BackColor = System.Drawing.Color.Transparent;
			this.gpBar.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.gpBar.Controls.Add(this.labelX5);
			this.gpBar.Controls.Add(this.labelX14);
			this.gpBar.Controls.Add(this.dbFrameHeight);
			this.gpBar.Controls.Add(this.dbFrameWidth);
			this.gpBar.Controls.Add(this.picBoxFrameMaterial);
			this.gpBar.Controls.Add(this.lblFrameMaterial);
			this.gpBar.Controls.Add(this.labelX2);
			this.gpBar.Controls.Add(this.lbFrameDisplace);
			this.gpBar.Controls.Add(this.chbFrameCenter);
			this.gpBar.Controls.Add(this.dbFrameDisplace);
			resources.ApplyResources(this.gpBar, "gpBar");
			this.gpBar.Name = "gpBar";
			// 
			// 
			// 
			this.gpBar.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpBar.Style.BackColorGradientAngle = 90;
			this.gpBar.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpBar.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderBottomWidth = 1;
			this.gpBar.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpBar.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderLeftWidth = 1;
			this.gpBar.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderRightWidth = 1;
			this.gpBar.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpBar.Style.BorderTopWidth = 1;
			this.gpBar.Style.CornerDiameter = 4;
			this.gpBar.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpBar.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpBar.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.gpBar.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.gpBar.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// labelX5
			// 
			this.labelX5.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX5, "labelX5");
			this.labelX5.Name = "labelX5";
			// 
			// labelX14
			// 
			this.labelX14.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX14, "labelX14");
			this.labelX14.Name = "labelX14";
			// 
			// dbFrameHeight
			// 
			this.dbFrameHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFrameHeight.CreateMeasureText = true;
			this.dbFrameHeight.decimalPlaces = 0;
			this.dbFrameHeight.dValue = 0;
			resources.ApplyResources(this.dbFrameHeight, "dbFrameHeight");
			this.dbFrameHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFrameHeight.Name = "dbFrameHeight";
			this.dbFrameHeight.TextChanged += new System.EventHandler(this.changed);
			// 
			// dbFrameWidth
			// 
			this.dbFrameWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFrameWidth.CreateMeasureText = true;
			this.dbFrameWidth.decimalPlaces = 0;
			this.dbFrameWidth.dValue = 0;
			resources.ApplyResources(this.dbFrameWidth, "dbFrameWidth");
			this.dbFrameWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFrameWidth.Name = "dbFrameWidth";
			this.dbFrameWidth.TextChanged += new System.EventHandler(this.changed);
			// 
			// picBoxFrameMaterial
			// 
			resources.ApplyResources(this.picBoxFrameMaterial, "picBoxFrameMaterial");
			this.picBoxFrameMaterial.Name = "picBoxFrameMaterial";
			this.picBoxFrameMaterial.TabStop = false;
			this.picBoxFrameMaterial.Click += new System.EventHandler(this.picBoxFrameMaterial_Click);
			// 
			// lblFrameMaterial
			// 
			this.lblFrameMaterial.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lblFrameMaterial.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lblFrameMaterial, "lblFrameMaterial");
			this.lblFrameMaterial.Name = "lblFrameMaterial";
			// 
			// labelX2
			// 
			this.labelX2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.labelX2, "labelX2");
			this.labelX2.Name = "labelX2";
			// 
			// lbFrameDisplace
			// 
			this.lbFrameDisplace.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.lbFrameDisplace.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.lbFrameDisplace, "lbFrameDisplace");
			this.lbFrameDisplace.Name = "lbFrameDisplace";
			// 
			// chbFrameCenter
			// 
			this.chbFrameCenter.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbFrameCenter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.chbFrameCenter, "chbFrameCenter");
			this.chbFrameCenter.Name = "chbFrameCenter";
			this.chbFrameCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.chbFrameCenter.CheckedChanged += new System.EventHandler(this.changed);
			// 
			// dbFrameDisplace
			// 
			this.dbFrameDisplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFrameDisplace.CreateMeasureText = true;
			this.dbFrameDisplace.decimalPlaces = 0;
			this.dbFrameDisplace.dValue = 0;
			resources.ApplyResources(this.dbFrameDisplace, "dbFrameDisplace");
			this.dbFrameDisplace.MeasureTyp = DoubleEdit.eMeasureTyp.Length;
			this.dbFrameDisplace.Name = "dbFrameDisplace";
			this.dbFrameDisplace.TextChanged += new System.EventHandler(this.changed);
			// 
			// cBoxVisu
			// 
			this.cBoxVisu.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.cBoxVisu.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cBoxVisu, "cBoxVisu");
			this.cBoxVisu.Name = "cBoxVisu";
			this.cBoxVisu.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cBoxVisu.CheckedChanged += new System.EventHandler(this.cBoxVisu_CheckedChanged);
			// 
			// tiFrame
			// 
			this.tiFrame.AttachedControl = this.tcpFrame;
			this.tiFrame.Name = "tiFrame";
			resources.ApplyResources(this.tiFrame, "tiFrame");
			// 
			// node1
			// 
			this.node1.Expanded = true;
			this.node1.Name = "node1";
			resources.ApplyResources(this.node1, "node1");
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// CreateWindowDlg
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateWindowDlg";
			this.panelVisible = true;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CreateWindowDlg_Load);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tcpCommon.ResumeLayout(false);
			this.gpFreeLintel.ResumeLayout(false);
			this.gpFreeLintel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiFreeLintelCnt)).EndInit();
			this.grpWinMeasure.ResumeLayout(false);
			this.grpWinMeasure.PerformLayout();
			this.grbFiller.ResumeLayout(false);
			this.grbFiller.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiSideStudParabet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiSideStud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiFiller)).EndInit();
			this.grbExchange.ResumeLayout(false);
			this.grbExchange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiParabet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiLintel)).EndInit();
			this.grbRelationSide.ResumeLayout(false);
			this.grbAB.ResumeLayout(false);
			this.tcpWing.ResumeLayout(false);
			this.tcpWing.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.advTreeWings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbWingValues)).EndInit();
			this.tbWingValues.ResumeLayout(false);
			this.tbValues.ResumeLayout(false);
			this.tbValues.PerformLayout();
			this.gpForm.ResumeLayout(false);
			this.tbSwing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dbApertureOpenProz)).EndInit();
			this.tbVisualisation.ResumeLayout(false);
			this.gpFrame.ResumeLayout(false);
			this.gpFrame.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiHoriBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiVertBar)).EndInit();
			this.tcpFrame.ResumeLayout(false);
			this.gpBorder.ResumeLayout(false);
			this.gpBorder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxMaterialBorder)).EndInit();
			this.gpWindowBoard.ResumeLayout(false);
			this.gpWindowBoard.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxBoardMat)).EndInit();
			this.gpBar.ResumeLayout(false);
			this.gpBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxFrameMaterial)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
