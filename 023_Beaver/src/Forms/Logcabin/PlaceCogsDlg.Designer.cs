using VelveRix;
using Beaver.Common;
using System.Windows.Forms;
using System.Drawing;
using System;
using DevComponents.DotNetBar;

namespace Beaver.Forms.Logcabin
{
    partial class PlaceCogsDlg
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlaceCogsDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.labelRabbet = new System.Windows.Forms.Label();
            this.doubleBoxRabbet = new DoubleEdit.DoubleBox();
            this.labelOffsetInDepth = new System.Windows.Forms.Label();
            this.labelOffsetOnSide = new System.Windows.Forms.Label();
            this.doubleBoxOffsetInDepth = new DoubleEdit.DoubleBox();
            this.doubleBoxOffsetOnSide = new DoubleEdit.DoubleBox();
            this.dblLength = new DoubleEdit.DoubleBox();
            this.dbAngleUnder = new DoubleEdit.DoubleBox();
            this.dbAngleAbove = new DoubleEdit.DoubleBox();
            this.lblAngleUnder = new System.Windows.Forms.Label();
            this.lblAngleAbove = new System.Windows.Forms.Label();
            this.lblLength = new System.Windows.Forms.Label();
            this.sketchLogCut = new beaverSketch.SketchCrtl();
            this.doubleBoxSealDepth = new DoubleEdit.DoubleBox();
            this.labelSeamSealDepth = new System.Windows.Forms.Label();
            this.doubleBoxSealWidth = new DoubleEdit.DoubleBox();
            this.labelSeamSealWidth = new System.Windows.Forms.Label();
            this.labelMeterPerSec = new System.Windows.Forms.Label();
            this.doubleBoxTirolerLapPitch = new DoubleEdit.DoubleBox();
            this.label9 = new System.Windows.Forms.Label();
            this.doubleBoxTirolerLapLen = new DoubleEdit.DoubleBox();
            this.label8 = new System.Windows.Forms.Label();
            this.dBoxTirolMachineSpeed = new DoubleEdit.DoubleBox();
            this.labelGS = new System.Windows.Forms.Label();
            this.dBoxTirolMachineTool = new DoubleEdit.DoubleBox();
            this.labelTool = new System.Windows.Forms.Label();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dbChamferHori = new DoubleEdit.DoubleBox();
            this.dbChamferVert = new DoubleEdit.DoubleBox();
            this.groupBoxCogDepth = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuDepth1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuDepth0 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxOffset = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbFormDiagonal = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxInvers = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxCogTyp = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxSeparated = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuDovetail = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuDia = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuTiroler = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuBevor = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuCogMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuCogStandard = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageCog = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.dbTirFrRa = new DoubleEdit.DoubleBox();
            this.dbTirFrTi = new DoubleEdit.DoubleBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dbTirFrBr = new DoubleEdit.DoubleBox();
            this.groupBoxSeamSeal = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.grbLogCut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbAngle = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grBAngles = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabPageMachine = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.groupBoxCogDepth.SuspendLayout();
            this.groupBoxOffset.SuspendLayout();
            this.groupBoxCogTyp.SuspendLayout();
            this.tabControlPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupBoxSeamSeal.SuspendLayout();
            this.grbLogCut.SuspendLayout();
            this.grBAngles.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // labelRabbet
            // 
            this.labelRabbet.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelRabbet, "labelRabbet");
            this.labelRabbet.Name = "labelRabbet";
            // 
            // doubleBoxRabbet
            // 
            this.doubleBoxRabbet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxRabbet.decimalPlaces = 0;
            this.doubleBoxRabbet.dValue = 0;
            resources.ApplyResources(this.doubleBoxRabbet, "doubleBoxRabbet");
            this.doubleBoxRabbet.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.doubleBoxRabbet.Name = "doubleBoxRabbet";
            this.doubleBoxRabbet.Leave += new System.EventHandler(this.doubleBoxRabbet_Leave);
            // 
            // labelOffsetInDepth
            // 
            resources.ApplyResources(this.labelOffsetInDepth, "labelOffsetInDepth");
            this.labelOffsetInDepth.Name = "labelOffsetInDepth";
            // 
            // labelOffsetOnSide
            // 
            resources.ApplyResources(this.labelOffsetOnSide, "labelOffsetOnSide");
            this.labelOffsetOnSide.Name = "labelOffsetOnSide";
            // 
            // doubleBoxOffsetInDepth
            // 
            this.doubleBoxOffsetInDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOffsetInDepth.decimalPlaces = 0;
            this.doubleBoxOffsetInDepth.dValue = 0;
            resources.ApplyResources(this.doubleBoxOffsetInDepth, "doubleBoxOffsetInDepth");
            this.doubleBoxOffsetInDepth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.doubleBoxOffsetInDepth.Name = "doubleBoxOffsetInDepth";
            this.doubleBoxOffsetInDepth.Leave += new System.EventHandler(this.doubleBoxOffsetInDepth_Leave);
            // 
            // doubleBoxOffsetOnSide
            // 
            this.doubleBoxOffsetOnSide.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOffsetOnSide.decimalPlaces = 0;
            this.doubleBoxOffsetOnSide.dValue = 0;
            resources.ApplyResources(this.doubleBoxOffsetOnSide, "doubleBoxOffsetOnSide");
            this.doubleBoxOffsetOnSide.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.doubleBoxOffsetOnSide.Name = "doubleBoxOffsetOnSide";
            this.doubleBoxOffsetOnSide.Leave += new System.EventHandler(this.doubleBoxOffsetOnSide_Leave);
            // 
            // dblLength
            // 
            this.dblLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dblLength.decimalPlaces = 0;
            this.dblLength.dValue = 0;
            resources.ApplyResources(this.dblLength, "dblLength");
            this.dblLength.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dblLength.Name = "dblLength";
            this.dblLength.Leave += new System.EventHandler(this.dblLength_Leave);
            // 
            // dbAngleUnder
            // 
            this.dbAngleUnder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbAngleUnder.decimalPlaces = 0;
            this.dbAngleUnder.dValue = 0;
            resources.ApplyResources(this.dbAngleUnder, "dbAngleUnder");
            this.dbAngleUnder.MeasureTyp = DoubleEdit.eMeasureTyp.ANGLE;
            this.dbAngleUnder.Name = "dbAngleUnder";
            this.dbAngleUnder.Leave += new System.EventHandler(this.dbAngleCuts_Leave);
            // 
            // dbAngleAbove
            // 
            this.dbAngleAbove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbAngleAbove.decimalPlaces = 0;
            this.dbAngleAbove.dValue = 0;
            resources.ApplyResources(this.dbAngleAbove, "dbAngleAbove");
            this.dbAngleAbove.MeasureTyp = DoubleEdit.eMeasureTyp.ANGLE;
            this.dbAngleAbove.Name = "dbAngleAbove";
            this.dbAngleAbove.Leave += new System.EventHandler(this.dbAngleCuts_Leave);
            // 
            // lblAngleUnder
            // 
            resources.ApplyResources(this.lblAngleUnder, "lblAngleUnder");
            this.lblAngleUnder.Name = "lblAngleUnder";
            // 
            // lblAngleAbove
            // 
            resources.ApplyResources(this.lblAngleAbove, "lblAngleAbove");
            this.lblAngleAbove.Name = "lblAngleAbove";
            // 
            // lblLength
            // 
            resources.ApplyResources(this.lblLength, "lblLength");
            this.lblLength.Name = "lblLength";
            // 
            // sketchLogCut
            // 
            this.sketchLogCut.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sketchLogCut, "sketchLogCut");
            this.sketchLogCut.Name = "sketchLogCut";
            // 
            // doubleBoxSealDepth
            // 
            this.doubleBoxSealDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxSealDepth.decimalPlaces = 0;
            this.doubleBoxSealDepth.dValue = 0;
            resources.ApplyResources(this.doubleBoxSealDepth, "doubleBoxSealDepth");
            this.doubleBoxSealDepth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.doubleBoxSealDepth.Name = "doubleBoxSealDepth";
            this.doubleBoxSealDepth.Leave += new System.EventHandler(this.doubleBoxSealDepth_Leave);
            // 
            // labelSeamSealDepth
            // 
            resources.ApplyResources(this.labelSeamSealDepth, "labelSeamSealDepth");
            this.labelSeamSealDepth.Name = "labelSeamSealDepth";
            // 
            // doubleBoxSealWidth
            // 
            this.doubleBoxSealWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxSealWidth.decimalPlaces = 0;
            this.doubleBoxSealWidth.dValue = 0;
            resources.ApplyResources(this.doubleBoxSealWidth, "doubleBoxSealWidth");
            this.doubleBoxSealWidth.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.doubleBoxSealWidth.Name = "doubleBoxSealWidth";
            this.doubleBoxSealWidth.Leave += new System.EventHandler(this.doubleBoxSealWidth_Leave);
            // 
            // labelSeamSealWidth
            // 
            resources.ApplyResources(this.labelSeamSealWidth, "labelSeamSealWidth");
            this.labelSeamSealWidth.Name = "labelSeamSealWidth";
            // 
            // labelMeterPerSec
            // 
            resources.ApplyResources(this.labelMeterPerSec, "labelMeterPerSec");
            this.labelMeterPerSec.Name = "labelMeterPerSec";
            // 
            // doubleBoxTirolerLapPitch
            // 
            this.doubleBoxTirolerLapPitch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTirolerLapPitch.decimalPlaces = 0;
            this.doubleBoxTirolerLapPitch.dValue = 0;
            resources.ApplyResources(this.doubleBoxTirolerLapPitch, "doubleBoxTirolerLapPitch");
            this.doubleBoxTirolerLapPitch.MeasureTyp = DoubleEdit.eMeasureTyp.ANGLE;
            this.doubleBoxTirolerLapPitch.Name = "doubleBoxTirolerLapPitch";
            this.doubleBoxTirolerLapPitch.Leave += new System.EventHandler(this.doubleBoxTirolerLapPitch_Leave);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // doubleBoxTirolerLapLen
            // 
            this.doubleBoxTirolerLapLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxTirolerLapLen.decimalPlaces = 0;
            this.doubleBoxTirolerLapLen.dValue = 0;
            resources.ApplyResources(this.doubleBoxTirolerLapLen, "doubleBoxTirolerLapLen");
            this.doubleBoxTirolerLapLen.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.doubleBoxTirolerLapLen.Name = "doubleBoxTirolerLapLen";
            this.doubleBoxTirolerLapLen.Leave += new System.EventHandler(this.doubleBoxTirolerLapLen_Leave);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // dBoxTirolMachineSpeed
            // 
            this.dBoxTirolMachineSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dBoxTirolMachineSpeed.decimalPlaces = 0;
            this.dBoxTirolMachineSpeed.dValue = 0;
            resources.ApplyResources(this.dBoxTirolMachineSpeed, "dBoxTirolMachineSpeed");
            this.dBoxTirolMachineSpeed.MeasureTyp = DoubleEdit.eMeasureTyp.FLOAT;
            this.dBoxTirolMachineSpeed.Name = "dBoxTirolMachineSpeed";
            this.dBoxTirolMachineSpeed.Leave += new System.EventHandler(this.dBoxTirolMachineSpeed_TextChanged);
            // 
            // labelGS
            // 
            resources.ApplyResources(this.labelGS, "labelGS");
            this.labelGS.Name = "labelGS";
            // 
            // dBoxTirolMachineTool
            // 
            this.dBoxTirolMachineTool.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dBoxTirolMachineTool.decimalPlaces = 0;
            this.dBoxTirolMachineTool.dValue = 0;
            resources.ApplyResources(this.dBoxTirolMachineTool, "dBoxTirolMachineTool");
            this.dBoxTirolMachineTool.MeasureTyp = DoubleEdit.eMeasureTyp.FLOAT;
            this.dBoxTirolMachineTool.Name = "dBoxTirolMachineTool";
            this.dBoxTirolMachineTool.Leave += new System.EventHandler(this.dBoxTirolMachineTool_TextChanged);
            // 
            // labelTool
            // 
            resources.ApplyResources(this.labelTool, "labelTool");
            this.labelTool.Name = "labelTool";
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabControlPanel2);
            this.tabControl1.Controls.Add(this.tabControlPanel1);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 1;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabPageCog);
            this.tabControl1.Tabs.Add(this.tabPageMachine);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.label5);
            this.tabControlPanel1.Controls.Add(this.label1);
            this.tabControlPanel1.Controls.Add(this.labelRabbet);
            this.tabControlPanel1.Controls.Add(this.dbChamferHori);
            this.tabControlPanel1.Controls.Add(this.dbChamferVert);
            this.tabControlPanel1.Controls.Add(this.doubleBoxRabbet);
            this.tabControlPanel1.Controls.Add(this.groupBoxCogDepth);
            this.tabControlPanel1.Controls.Add(this.groupBoxOffset);
            this.tabControlPanel1.Controls.Add(this.groupBoxCogTyp);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabPageCog;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dbChamferHori
            // 
            this.dbChamferHori.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbChamferHori.decimalPlaces = 0;
            this.dbChamferHori.dValue = 0;
            resources.ApplyResources(this.dbChamferHori, "dbChamferHori");
            this.dbChamferHori.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbChamferHori.Name = "dbChamferHori";
            this.dbChamferHori.Leave += new System.EventHandler(this.dbChamferHori_Leave);
            // 
            // dbChamferVert
            // 
            this.dbChamferVert.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbChamferVert.decimalPlaces = 0;
            this.dbChamferVert.dValue = 0;
            resources.ApplyResources(this.dbChamferVert, "dbChamferVert");
            this.dbChamferVert.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbChamferVert.Name = "dbChamferVert";
            this.dbChamferVert.Leave += new System.EventHandler(this.dbChamferVert_Leave);
            // 
            // groupBoxCogDepth
            // 
            this.groupBoxCogDepth.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxCogDepth.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxCogDepth.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxCogDepth.Controls.Add(this.radioBuDepth1);
            this.groupBoxCogDepth.Controls.Add(this.radioBuDepth0);
            resources.ApplyResources(this.groupBoxCogDepth, "groupBoxCogDepth");
            this.groupBoxCogDepth.Name = "groupBoxCogDepth";
            this.groupBoxCogDepth.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxCogDepth.Style.BackColorGradientAngle = 90;
            this.groupBoxCogDepth.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxCogDepth.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogDepth.Style.BorderBottomWidth = 1;
            this.groupBoxCogDepth.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxCogDepth.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogDepth.Style.BorderLeftWidth = 1;
            this.groupBoxCogDepth.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogDepth.Style.BorderRightWidth = 1;
            this.groupBoxCogDepth.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogDepth.Style.BorderTopWidth = 1;
            this.groupBoxCogDepth.Style.CornerDiameter = 4;
            this.groupBoxCogDepth.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxCogDepth.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxCogDepth.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxCogDepth.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxCogDepth.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuDepth1
            // 
            this.radioBuDepth1.BackColor = System.Drawing.Color.Transparent;
            this.radioBuDepth1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuDepth1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuDepth1, "radioBuDepth1");
            this.radioBuDepth1.Name = "radioBuDepth1";
            this.radioBuDepth1.TabStop = false;
            this.radioBuDepth1.CheckedChanged += new System.EventHandler(this.radioBuDepth1_CheckedChanged);
            // 
            // radioBuDepth0
            // 
            this.radioBuDepth0.BackColor = System.Drawing.Color.Transparent;
            this.radioBuDepth0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuDepth0.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuDepth0, "radioBuDepth0");
            this.radioBuDepth0.Name = "radioBuDepth0";
            this.radioBuDepth0.TabStop = false;
            this.radioBuDepth0.CheckedChanged += new System.EventHandler(this.radioBuDepth0_CheckedChanged);
            // 
            // groupBoxOffset
            // 
            this.groupBoxOffset.AntiAlias = false;
            this.groupBoxOffset.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxOffset.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxOffset.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxOffset.Controls.Add(this.labelOffsetInDepth);
            this.groupBoxOffset.Controls.Add(this.labelOffsetOnSide);
            this.groupBoxOffset.Controls.Add(this.chbFormDiagonal);
            this.groupBoxOffset.Controls.Add(this.checkBoxInvers);
            this.groupBoxOffset.Controls.Add(this.doubleBoxOffsetOnSide);
            this.groupBoxOffset.Controls.Add(this.doubleBoxOffsetInDepth);
            resources.ApplyResources(this.groupBoxOffset, "groupBoxOffset");
            this.groupBoxOffset.Name = "groupBoxOffset";
            this.groupBoxOffset.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxOffset.Style.BackColorGradientAngle = 90;
            this.groupBoxOffset.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxOffset.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxOffset.Style.BorderBottomWidth = 1;
            this.groupBoxOffset.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxOffset.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxOffset.Style.BorderLeftWidth = 1;
            this.groupBoxOffset.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxOffset.Style.BorderRightWidth = 1;
            this.groupBoxOffset.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxOffset.Style.BorderTopWidth = 1;
            this.groupBoxOffset.Style.CornerDiameter = 4;
            this.groupBoxOffset.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxOffset.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxOffset.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxOffset.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxOffset.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbFormDiagonal
            // 
            this.chbFormDiagonal.BackColor = System.Drawing.Color.Transparent;
            this.chbFormDiagonal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFormDiagonal, "chbFormDiagonal");
            this.chbFormDiagonal.Name = "chbFormDiagonal";
            this.chbFormDiagonal.TabStop = false;
            this.chbFormDiagonal.CheckedChanged += new System.EventHandler(this.chbFormDiagonal_CheckedChanged);
            // 
            // checkBoxInvers
            // 
            this.checkBoxInvers.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxInvers.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxInvers, "checkBoxInvers");
            this.checkBoxInvers.Name = "checkBoxInvers";
            this.checkBoxInvers.TabStop = false;
            this.checkBoxInvers.CheckedChanged += new System.EventHandler(this.checkBoxInvers_CheckedChanged);
            // 
            // groupBoxCogTyp
            // 
            this.groupBoxCogTyp.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxCogTyp.CanvasColor = System.Drawing.Color.Transparent;
            this.groupBoxCogTyp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxCogTyp.Controls.Add(this.checkBoxSeparated);
            this.groupBoxCogTyp.Controls.Add(this.radioBuDovetail);
            this.groupBoxCogTyp.Controls.Add(this.radioBuDia);
            this.groupBoxCogTyp.Controls.Add(this.radioBuTiroler);
            this.groupBoxCogTyp.Controls.Add(this.radioBuBevor);
            this.groupBoxCogTyp.Controls.Add(this.radioBuCogMiddle);
            this.groupBoxCogTyp.Controls.Add(this.radioBuCogStandard);
            resources.ApplyResources(this.groupBoxCogTyp, "groupBoxCogTyp");
            this.groupBoxCogTyp.Name = "groupBoxCogTyp";
            this.groupBoxCogTyp.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxCogTyp.Style.BackColorGradientAngle = 90;
            this.groupBoxCogTyp.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxCogTyp.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogTyp.Style.BorderBottomWidth = 1;
            this.groupBoxCogTyp.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxCogTyp.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogTyp.Style.BorderLeftWidth = 1;
            this.groupBoxCogTyp.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogTyp.Style.BorderRightWidth = 1;
            this.groupBoxCogTyp.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxCogTyp.Style.BorderTopWidth = 1;
            this.groupBoxCogTyp.Style.CornerDiameter = 4;
            this.groupBoxCogTyp.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxCogTyp.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxCogTyp.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxCogTyp.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxCogTyp.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxSeparated
            // 
            this.checkBoxSeparated.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxSeparated.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxSeparated, "checkBoxSeparated");
            this.checkBoxSeparated.Name = "checkBoxSeparated";
            this.checkBoxSeparated.TabStop = false;
            this.checkBoxSeparated.CheckedChanged += new System.EventHandler(this.checkBoxSeparated_CheckedChanged);
            // 
            // radioBuDovetail
            // 
            this.radioBuDovetail.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioBuDovetail, "radioBuDovetail");
            this.radioBuDovetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuDovetail.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuDovetail.Name = "radioBuDovetail";
            this.radioBuDovetail.TabStop = false;
            this.radioBuDovetail.CheckedChanged += new System.EventHandler(this.radioBuDovetail_CheckedChanged);
            // 
            // radioBuDia
            // 
            this.radioBuDia.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioBuDia, "radioBuDia");
            this.radioBuDia.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuDia.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuDia.Name = "radioBuDia";
            this.radioBuDia.TabStop = false;
            this.radioBuDia.CheckedChanged += new System.EventHandler(this.radioBuDia_CheckedChanged);
            // 
            // radioBuTiroler
            // 
            this.radioBuTiroler.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioBuTiroler, "radioBuTiroler");
            this.radioBuTiroler.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuTiroler.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuTiroler.Name = "radioBuTiroler";
            this.radioBuTiroler.TabStop = false;
            this.radioBuTiroler.CheckedChanged += new System.EventHandler(this.radioBuTiroler_CheckedChanged);
            // 
            // radioBuBevor
            // 
            this.radioBuBevor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioBuBevor, "radioBuBevor");
            this.radioBuBevor.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuBevor.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuBevor.Name = "radioBuBevor";
            this.radioBuBevor.TabStop = false;
            this.radioBuBevor.CheckedChanged += new System.EventHandler(this.radioBuBevor_CheckedChanged);
            // 
            // radioBuCogMiddle
            // 
            this.radioBuCogMiddle.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioBuCogMiddle, "radioBuCogMiddle");
            this.radioBuCogMiddle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuCogMiddle.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuCogMiddle.Name = "radioBuCogMiddle";
            this.radioBuCogMiddle.TabStop = false;
            this.radioBuCogMiddle.CheckedChanged += new System.EventHandler(this.radioBuCogMiddle_CheckedChanged);
            // 
            // radioBuCogStandard
            // 
            this.radioBuCogStandard.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.radioBuCogStandard, "radioBuCogStandard");
            this.radioBuCogStandard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuCogStandard.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuCogStandard.Name = "radioBuCogStandard";
            this.radioBuCogStandard.TabStop = false;
            this.radioBuCogStandard.CheckedChanged += new System.EventHandler(this.radioBuCogStandard_CheckedChanged);
            // 
            // tabPageCog
            // 
            this.tabPageCog.AttachedControl = this.tabControlPanel1;
            this.tabPageCog.Name = "tabPageCog";
            resources.ApplyResources(this.tabPageCog, "tabPageCog");
            // 
            // tabControlPanel2
            // 
            this.tabControlPanel2.Controls.Add(this.groupBox1);
            this.tabControlPanel2.Controls.Add(this.grbLogCut);
            resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
            this.tabControlPanel2.Name = "tabControlPanel2";
            this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel2.Style.GradientAngle = 90;
            this.tabControlPanel2.TabItem = this.tabPageMachine;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBox1.Controls.Add(this.groupPanel1);
            this.groupBox1.Controls.Add(this.groupBoxSeamSeal);
            this.groupBox1.Controls.Add(this.labelMeterPerSec);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.doubleBoxTirolerLapPitch);
            this.groupBox1.Controls.Add(this.labelTool);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.dBoxTirolMachineTool);
            this.groupBox1.Controls.Add(this.doubleBoxTirolerLapLen);
            this.groupBox1.Controls.Add(this.labelGS);
            this.groupBox1.Controls.Add(this.dBoxTirolMachineSpeed);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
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
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.dbTirFrRa);
            this.groupPanel1.Controls.Add(this.dbTirFrTi);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.label4);
            this.groupPanel1.Controls.Add(this.label3);
            this.groupPanel1.Controls.Add(this.dbTirFrBr);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // dbTirFrRa
            // 
            this.dbTirFrRa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbTirFrRa.decimalPlaces = 0;
            this.dbTirFrRa.dValue = 0;
            resources.ApplyResources(this.dbTirFrRa, "dbTirFrRa");
            this.dbTirFrRa.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbTirFrRa.Name = "dbTirFrRa";
            this.dbTirFrRa.Leave += new System.EventHandler(this.dbTirFrRa_Leave);
            // 
            // dbTirFrTi
            // 
            this.dbTirFrTi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbTirFrTi.decimalPlaces = 0;
            this.dbTirFrTi.dValue = 0;
            resources.ApplyResources(this.dbTirFrTi, "dbTirFrTi");
            this.dbTirFrTi.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbTirFrTi.Name = "dbTirFrTi";
            this.dbTirFrTi.Leave += new System.EventHandler(this.dbTirFrTi_Leave);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dbTirFrBr
            // 
            this.dbTirFrBr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbTirFrBr.decimalPlaces = 0;
            this.dbTirFrBr.dValue = 0;
            resources.ApplyResources(this.dbTirFrBr, "dbTirFrBr");
            this.dbTirFrBr.MeasureTyp = DoubleEdit.eMeasureTyp.LENGTH;
            this.dbTirFrBr.Name = "dbTirFrBr";
            this.dbTirFrBr.Leave += new System.EventHandler(this.dbTirFrBr_Leave);
            // 
            // groupBoxSeamSeal
            // 
            this.groupBoxSeamSeal.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxSeamSeal.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupBoxSeamSeal.Controls.Add(this.doubleBoxSealDepth);
            this.groupBoxSeamSeal.Controls.Add(this.labelSeamSealWidth);
            this.groupBoxSeamSeal.Controls.Add(this.labelSeamSealDepth);
            this.groupBoxSeamSeal.Controls.Add(this.doubleBoxSealWidth);
            resources.ApplyResources(this.groupBoxSeamSeal, "groupBoxSeamSeal");
            this.groupBoxSeamSeal.Name = "groupBoxSeamSeal";
            this.groupBoxSeamSeal.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxSeamSeal.Style.BackColorGradientAngle = 90;
            this.groupBoxSeamSeal.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxSeamSeal.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSeamSeal.Style.BorderBottomWidth = 1;
            this.groupBoxSeamSeal.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxSeamSeal.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSeamSeal.Style.BorderLeftWidth = 1;
            this.groupBoxSeamSeal.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSeamSeal.Style.BorderRightWidth = 1;
            this.groupBoxSeamSeal.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxSeamSeal.Style.BorderTopWidth = 1;
            this.groupBoxSeamSeal.Style.CornerDiameter = 4;
            this.groupBoxSeamSeal.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxSeamSeal.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxSeamSeal.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxSeamSeal.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupBoxSeamSeal.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // grbLogCut
            // 
            this.grbLogCut.BackColor = System.Drawing.Color.Transparent;
            this.grbLogCut.CanvasColor = System.Drawing.SystemColors.Control;
            this.grbLogCut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grbLogCut.Controls.Add(this.chbAngle);
            this.grbLogCut.Controls.Add(this.sketchLogCut);
            this.grbLogCut.Controls.Add(this.dblLength);
            this.grbLogCut.Controls.Add(this.grBAngles);
            this.grbLogCut.Controls.Add(this.lblLength);
            resources.ApplyResources(this.grbLogCut, "grbLogCut");
            this.grbLogCut.Name = "grbLogCut";
            this.grbLogCut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grbLogCut.Style.BackColorGradientAngle = 90;
            this.grbLogCut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grbLogCut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbLogCut.Style.BorderBottomWidth = 1;
            this.grbLogCut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grbLogCut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbLogCut.Style.BorderLeftWidth = 1;
            this.grbLogCut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbLogCut.Style.BorderRightWidth = 1;
            this.grbLogCut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grbLogCut.Style.BorderTopWidth = 1;
            this.grbLogCut.Style.CornerDiameter = 4;
            this.grbLogCut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grbLogCut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grbLogCut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grbLogCut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grbLogCut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbAngle
            // 
            this.chbAngle.BackColor = System.Drawing.Color.Transparent;
            this.chbAngle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAngle, "chbAngle");
            this.chbAngle.Name = "chbAngle";
            this.chbAngle.CheckedChanged += new System.EventHandler(this.chbAngle_CheckedChanged);
            // 
            // grBAngles
            // 
            this.grBAngles.BackColor = System.Drawing.Color.Transparent;
            this.grBAngles.CanvasColor = System.Drawing.SystemColors.Control;
            this.grBAngles.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.grBAngles.Controls.Add(this.dbAngleUnder);
            this.grBAngles.Controls.Add(this.lblAngleAbove);
            this.grBAngles.Controls.Add(this.dbAngleAbove);
            this.grBAngles.Controls.Add(this.lblAngleUnder);
            resources.ApplyResources(this.grBAngles, "grBAngles");
            this.grBAngles.Name = "grBAngles";
            this.grBAngles.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grBAngles.Style.BackColorGradientAngle = 90;
            this.grBAngles.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grBAngles.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBAngles.Style.BorderBottomWidth = 1;
            this.grBAngles.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grBAngles.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBAngles.Style.BorderLeftWidth = 1;
            this.grBAngles.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBAngles.Style.BorderRightWidth = 1;
            this.grBAngles.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grBAngles.Style.BorderTopWidth = 1;
            this.grBAngles.Style.CornerDiameter = 4;
            this.grBAngles.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grBAngles.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grBAngles.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grBAngles.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grBAngles.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tabPageMachine
            // 
            this.tabPageMachine.AttachedControl = this.tabControlPanel2;
            this.tabPageMachine.Name = "tabPageMachine";
            resources.ApplyResources(this.tabPageMachine, "tabPageMachine");
            // 
            // PlaceCogsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "PlaceCogsDlg";
            this.Load += new System.EventHandler(this.PlaceCogsDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.groupBoxCogDepth.ResumeLayout(false);
            this.groupBoxOffset.ResumeLayout(false);
            this.groupBoxOffset.PerformLayout();
            this.groupBoxCogTyp.ResumeLayout(false);
            this.tabControlPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupBoxSeamSeal.ResumeLayout(false);
            this.groupBoxSeamSeal.PerformLayout();
            this.grbLogCut.ResumeLayout(false);
            this.grbLogCut.PerformLayout();
            this.grBAngles.ResumeLayout(false);
            this.grBAngles.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Controls
        private System.Windows.Forms.Label labelOffsetInDepth;
        private System.Windows.Forms.Label labelOffsetOnSide;
        private DoubleEdit.DoubleBox doubleBoxOffsetInDepth;
        private DoubleEdit.DoubleBox doubleBoxOffsetOnSide;
        private System.Windows.Forms.Label labelRabbet;
        private DoubleEdit.DoubleBox doubleBoxRabbet;
        private System.Windows.Forms.Label labelMeterPerSec;
        private DoubleEdit.DoubleBox doubleBoxTirolerLapPitch;
        private System.Windows.Forms.Label label9;
        private DoubleEdit.DoubleBox doubleBoxTirolerLapLen;
        private System.Windows.Forms.Label label8;
        private DoubleEdit.DoubleBox dBoxTirolMachineSpeed;
        private System.Windows.Forms.Label labelGS;
        private DoubleEdit.DoubleBox dBoxTirolMachineTool;
        private System.Windows.Forms.Label labelTool;
        private DoubleEdit.DoubleBox doubleBoxSealDepth;
        private System.Windows.Forms.Label labelSeamSealDepth;
        private DoubleEdit.DoubleBox doubleBoxSealWidth;
        private System.Windows.Forms.Label labelSeamSealWidth;
        private beaverSketch.SketchCrtl sketchLogCut;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.Label lblAngleAbove;
        private System.Windows.Forms.Label lblAngleUnder;
        private DoubleEdit.DoubleBox dbAngleAbove;
        private DoubleEdit.DoubleBox dbAngleUnder;
        private DoubleEdit.DoubleBox dblLength;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabPageCog;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
        private DevComponents.DotNetBar.TabItem tabPageMachine;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxCogTyp;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSeparated;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuDovetail;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuDia;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuTiroler;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuBevor;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuCogMiddle;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuCogStandard;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxOffset;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxInvers;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxCogDepth;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuDepth1;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBuDepth0;
        private DevComponents.DotNetBar.Controls.GroupPanel grbLogCut;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAngle;
        private DevComponents.DotNetBar.Controls.GroupPanel grBAngles;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxSeamSeal;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DoubleEdit.DoubleBox dbTirFrRa;
        private DoubleEdit.DoubleBox dbTirFrTi;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private DoubleEdit.DoubleBox dbTirFrBr;
        private System.Windows.Forms.Label label1;
        private DoubleEdit.DoubleBox dbChamferVert;
        private System.Windows.Forms.Label label5;
        private DoubleEdit.DoubleBox dbChamferHori;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbFormDiagonal;
        #endregion
    }
}
