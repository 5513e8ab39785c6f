/*
 * Edits the flags that control a 2D roof section drawing through a tabbed dialog of check boxes,
 * and loads or saves a standard set of those flags as an XML file. The constructor picks the
 * settings object: the active drawing child's own object, one read from the standard file, or a
 * new default one. It also keeps a clone so a cancelled dialog can be rolled back. SaveObjToDlg
 * pushes object values into the check boxes and SaveToObject pulls them back, one field per
 * control. EndOK marks the dialog as confirmed and writes the values; the FormClosed handler then
 * either restores the clone or, outside a drawing, writes the standard file.
 */
namespace Beaver.Forms.Roof
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.IO;
    using BeaverDll.Common;
    using Beaver.Forms.Defaults;
    using Beaver.SectionDrawing2D;

    /// <summary>
    /// dialogue for the roof section drawing settings
    /// </summary>
    public class RoofSectionDrawingSettingDlg : BeaverBaseForm
    {
        /// <summary>
        /// Live settings being edited. When the active MDI child is a ChildRoofSectionDrawing2D,
        /// this is that child's own setting object, so writes here change the drawing's settings
        /// directly.
        /// </summary>
        private Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg mSettings;

        /// <summary>
        /// Clone taken in the constructor before any editing. On cancel its values are copied back
        /// into mSettings, undoing SaveToObject calls and standard loads made while the dialog was
        /// open.
        /// </summary>
        private Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg mBufferSettings;

        /// <summary>
        /// Designer container for the tab items; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.TabControl tabControl;
        private DevComponents.DotNetBar.TabControlPanel tabControlMeasureLines;
        private DevComponents.DotNetBar.TabItem tabPageMeasureLines;
        private DevComponents.DotNetBar.TabControlPanel tabControlRafter;
        private DevComponents.DotNetBar.TabItem tabPageRafter;
        private DevComponents.DotNetBar.TabControlPanel tabControlPurlin;
        private DevComponents.DotNetBar.TabItem tabPagePurlin;
        private DevComponents.DotNetBar.TabControlPanel tabControlCollars;
        private DevComponents.DotNetBar.TabItem tabPageCollars;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox5;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGroundNullOnRidge;
        /// <summary>
        /// Stored as mShowLeftMeasure in SaveToObject and SaveObjToDlg, not under a field of its
        /// own name.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxOnlyOneMeasureLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCollarMeasureLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGroundMeasureLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxVerticalMeasureLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterMeasureLine;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxBattenInfos;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxGroundMeasureLineDotted;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxVerticalMeasureLineDotted;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterMeasureLineDotted;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowBattens;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBattenInfos;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        /// <summary>
        /// Both rafter options are CheckBoxX controls given the RadioButton style in
        /// InitializeComponent and placed in groupBox1; each maps to its own flag.
        /// </summary>
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonRafterOR;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonRafterOS;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterBorToCollar;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterShowArc;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterShowDim;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterNullOnRidge;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPurlinInnerEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPurlinOuterEdge;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPurlinLowerEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPurlinTopEdge;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCollarShowDim;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMeasureRafterTrimmer;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMeasureCollarTrimmer;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowCrossValuesTrimmer;
        private DevComponents.DotNetBar.TabItem tabPageOther;
        private DevComponents.DotNetBar.Controls.GroupPanel grpShowCrossSection;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowCrossValuesChimney;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowCrossValuesRoofLight;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowCrossValuesBeam;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMeasureExtraPurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowCrossValuesExPurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbMeasureChimney;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbShowRightMeasure;
        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBSightRafterOnHoriLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBSightRafterOnVertiLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBSightRafterMeasureLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBRafterDistance;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBSichtRafterShowDim;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAngleRafter;
        private DevComponents.DotNetBar.Controls.CheckBoxX cboShowNiveau;
        private DevComponents.DotNetBar.Controls.GroupPanel gpRoofLayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBShowRoofLayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX chBMeasureRoofLayer;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBatten;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbBattenMeasureLineDotted;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbInterOutWall;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbRidgePoint;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbEavesHeight;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbTensionMeasure;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbAsBund;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbContiDimLine;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbShowPurlin;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPurlinShowDim;

        private bool mbTempDoNotDisableSomeSettings = true;

        /// <summary>
        /// Stays true unless EndOK runs, so closing by any other route counts as cancel in the
        /// FormClosed handler.
        /// </summary>
        private bool mEndsWithCancel = true;

        /// <summary>
        /// Builds the dialog for an MDI parent. With no parent it returns right after creating the
        /// controls, so no settings object is chosen and the check boxes keep their designer state.
        /// </summary>
        internal RoofSectionDrawingSettingDlg(MDIParent parent)
            : base(parent)
        {
            this.InitializeComponent();

            if (this.mMdiParent == null)
            {
                return;
            }

            // When a section drawing is the active child, the dialog edits that drawing's setting
            // object itself rather than a copy.
            if (this.mMdiParent.ActiveChild is ChildRoofSectionDrawing2D)
            {
                ChildRoofSectionDrawing2D childForm = (ChildRoofSectionDrawing2D)this.mMdiParent.ActiveChild;

                this.mSettings = childForm.setting;
            }
            else
            {
                // Outside a drawing the values come from the standard file and the Standard button
                // is hidden; on OK the FormClosed handler writes the standard file for this case.
                FromStandard();
                buttonStandardVisible = false;
            }

            // Set the Setting
            if (this.mSettings == null)
            {
                // Covers a null setting on the child and a failed load, which leaves mSettings
                // null; defaults then come from the settings type's constructor.
                this.mSettings = new Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg();
            }

            // make a Copy of the Settings
            this.mBufferSettings = this.mSettings.Clone();

            // Data to Dialog
            this.SaveObjToDlg(this.mSettings);

            // Opens on the first tab, the measure lines page, overriding the designer's selection
            // of index 3.
            this.tabControl.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Builds the dialog without looking at an MDI child; values always start from the standard
        /// file. When the flag passed to the base is set, both standard buttons are hidden.
        /// </summary>
        public RoofSectionDrawingSettingDlg(bool isCalledFromNemetschek)
            :base(isCalledFromNemetschek)
        {
            this.InitializeComponent();

            FromStandard();

            if (this.mSettings == null)
            {
                this.mSettings = new Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg();
            }

            // make a Copy of the Settings
            this.mBufferSettings = this.mSettings.Clone();

            if (mIsCalledFromNemetschek)
            {
                buttonStandardVisible = false;
                buttonFromStandardVisible = false;
            }

            // Data TO Dialog
            this.SaveObjToDlg(this.mSettings);

            this.tabControl.SelectedTabIndex = 0;
        }        

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer code that builds five tabs: measure lines, rafter, purlin, collars and other.
        /// Their order comes from the Tabs.Add calls, not from the order the panels are added to
        /// Controls. Text, position and size of every control come from the form's resources
        /// through ApplyResources, and the FormClosed handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoofSectionDrawingSettingDlg));
            this.tabControl = new DevComponents.DotNetBar.TabControl();
            this.tabControlPurlin = new DevComponents.DotNetBar.TabControlPanel();
            this.cbTensionMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox3 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbAsBund = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxPurlinInnerEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbContiDimLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxPurlinOuterEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbShowPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbRidgePoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbInterOutWall = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMeasureExtraPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxPurlinLowerEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbEavesHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxPurlinTopEdge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxPurlinShowDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPagePurlin = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlMeasureLines = new DevComponents.DotNetBar.TabControlPanel();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBSightRafterOnHoriLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBSightRafterOnVertiLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxBattenInfos = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbShowBattens = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxBattenInfos = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox4 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbBattenMeasureLineDotted = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGroundMeasureLineDotted = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxVerticalMeasureLineDotted = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRafterMeasureLineDotted = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox5 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbBatten = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cboShowNiveau = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBSightRafterMeasureLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGroundNullOnRidge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowRightMeasure = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxOnlyOneMeasureLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxCollarMeasureLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxGroundMeasureLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxVerticalMeasureLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRafterMeasureLine = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageMeasureLines = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlCollars = new DevComponents.DotNetBar.TabControlPanel();
            this.chbMeasureCollarTrimmer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxCollarShowDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageCollars = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.gpRoofLayer = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chBShowRoofLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBMeasureRoofLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMeasureChimney = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.grpShowCrossSection = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbShowCrossValuesExPurlin = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowCrossValuesBeam = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowCrossValuesChimney = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowCrossValuesRoofLight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbShowCrossValuesTrimmer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageOther = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlRafter = new DevComponents.DotNetBar.TabControlPanel();
            this.cbAngleRafter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBRafterDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chBSichtRafterShowDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbMeasureRafterTrimmer = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRafterBorToCollar = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRafterShowArc = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRafterShowDim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRafterNullOnRidge = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioButtonRafterOR = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioButtonRafterOS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageRafter = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabControlPurlin.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabControlMeasureLines.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.groupBoxBattenInfos.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabControlCollars.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.gpRoofLayer.SuspendLayout();
            this.grpShowCrossSection.SuspendLayout();
            this.tabControlRafter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl.CanReorderTabs = false;
            this.tabControl.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl.Controls.Add(this.tabControlPurlin);
            this.tabControl.Controls.Add(this.tabControlCollars);
            this.tabControl.Controls.Add(this.tabControlPanel1);
            this.tabControl.Controls.Add(this.tabControlMeasureLines);
            this.tabControl.Controls.Add(this.tabControlRafter);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 3;
            this.tabControl.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl.Tabs.Add(this.tabPageMeasureLines);
            this.tabControl.Tabs.Add(this.tabPageRafter);
            this.tabControl.Tabs.Add(this.tabPagePurlin);
            this.tabControl.Tabs.Add(this.tabPageCollars);
            this.tabControl.Tabs.Add(this.tabPageOther);
            // 
            // tabControlPurlin
            // 
            this.tabControlPurlin.Controls.Add(this.cbTensionMeasure);
            this.tabControlPurlin.Controls.Add(this.groupBox3);
            this.tabControlPurlin.Controls.Add(this.groupBox2);
            this.tabControlPurlin.Controls.Add(this.checkBoxPurlinShowDim);
            resources.ApplyResources(this.tabControlPurlin, "tabControlPurlin");
            this.tabControlPurlin.Name = "tabControlPurlin";
            this.tabControlPurlin.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPurlin.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPurlin.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPurlin.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPurlin.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPurlin.Style.GradientAngle = 90;
            this.tabControlPurlin.TabItem = this.tabPagePurlin;
            // 
            // cbTensionMeasure
            // 
            this.cbTensionMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbTensionMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbTensionMeasure, "cbTensionMeasure");
            this.cbTensionMeasure.Name = "cbTensionMeasure";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox3.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox3.Controls.Add(this.cbAsBund);
            this.groupBox3.Controls.Add(this.checkBoxPurlinInnerEdge);
            this.groupBox3.Controls.Add(this.cbContiDimLine);
            this.groupBox3.Controls.Add(this.checkBoxPurlinOuterEdge);
            this.groupBox3.Controls.Add(this.cbShowPurlin);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            // 
            // 
            // 
            this.groupBox3.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox3.Style.BackColorGradientAngle = 90;
            this.groupBox3.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox3.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderBottomWidth = 1;
            this.groupBox3.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox3.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderLeftWidth = 1;
            this.groupBox3.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderRightWidth = 1;
            this.groupBox3.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox3.Style.BorderTopWidth = 1;
            this.groupBox3.Style.CornerDiameter = 4;
            this.groupBox3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox3.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox3.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox3.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox3.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbAsBund
            // 
            this.cbAsBund.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAsBund.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAsBund, "cbAsBund");
            this.cbAsBund.Name = "cbAsBund";
            // 
            // checkBoxPurlinInnerEdge
            // 
            this.checkBoxPurlinInnerEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPurlinInnerEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPurlinInnerEdge, "checkBoxPurlinInnerEdge");
            this.checkBoxPurlinInnerEdge.Name = "checkBoxPurlinInnerEdge";
            // 
            // cbContiDimLine
            // 
            this.cbContiDimLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbContiDimLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbContiDimLine, "cbContiDimLine");
            this.cbContiDimLine.Name = "cbContiDimLine";
            // 
            // checkBoxPurlinOuterEdge
            // 
            this.checkBoxPurlinOuterEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPurlinOuterEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPurlinOuterEdge, "checkBoxPurlinOuterEdge");
            this.checkBoxPurlinOuterEdge.Name = "checkBoxPurlinOuterEdge";
            // 
            // cbShowPurlin
            // 
            this.cbShowPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbShowPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbShowPurlin, "cbShowPurlin");
            this.cbShowPurlin.Name = "cbShowPurlin";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox2.Controls.Add(this.cbRidgePoint);
            this.groupBox2.Controls.Add(this.cbInterOutWall);
            this.groupBox2.Controls.Add(this.chbMeasureExtraPurlin);
            this.groupBox2.Controls.Add(this.checkBoxPurlinLowerEdge);
            this.groupBox2.Controls.Add(this.cbEavesHeight);
            this.groupBox2.Controls.Add(this.checkBoxPurlinTopEdge);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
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
            this.groupBox2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbRidgePoint
            // 
            this.cbRidgePoint.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbRidgePoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbRidgePoint, "cbRidgePoint");
            this.cbRidgePoint.Name = "cbRidgePoint";
            // 
            // cbInterOutWall
            // 
            this.cbInterOutWall.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbInterOutWall.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbInterOutWall, "cbInterOutWall");
            this.cbInterOutWall.Name = "cbInterOutWall";
            // 
            // chbMeasureExtraPurlin
            // 
            this.chbMeasureExtraPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMeasureExtraPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMeasureExtraPurlin, "chbMeasureExtraPurlin");
            this.chbMeasureExtraPurlin.Name = "chbMeasureExtraPurlin";
            // 
            // checkBoxPurlinLowerEdge
            // 
            this.checkBoxPurlinLowerEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPurlinLowerEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPurlinLowerEdge, "checkBoxPurlinLowerEdge");
            this.checkBoxPurlinLowerEdge.Name = "checkBoxPurlinLowerEdge";
            // 
            // cbEavesHeight
            // 
            this.cbEavesHeight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbEavesHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbEavesHeight, "cbEavesHeight");
            this.cbEavesHeight.Name = "cbEavesHeight";
            // 
            // checkBoxPurlinTopEdge
            // 
            this.checkBoxPurlinTopEdge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPurlinTopEdge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPurlinTopEdge, "checkBoxPurlinTopEdge");
            this.checkBoxPurlinTopEdge.Name = "checkBoxPurlinTopEdge";
            // 
            // checkBoxPurlinShowDim
            // 
            this.checkBoxPurlinShowDim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPurlinShowDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPurlinShowDim, "checkBoxPurlinShowDim");
            this.checkBoxPurlinShowDim.Name = "checkBoxPurlinShowDim";
            // 
            // tabPagePurlin
            // 
            this.tabPagePurlin.AttachedControl = this.tabControlPurlin;
            this.tabPagePurlin.Name = "tabPagePurlin";
            resources.ApplyResources(this.tabPagePurlin, "tabPagePurlin");
            // 
            // tabControlMeasureLines
            // 
            this.tabControlMeasureLines.Controls.Add(this.groupPanel1);
            this.tabControlMeasureLines.Controls.Add(this.groupBoxBattenInfos);
            this.tabControlMeasureLines.Controls.Add(this.groupBox4);
            this.tabControlMeasureLines.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.tabControlMeasureLines, "tabControlMeasureLines");
            this.tabControlMeasureLines.Name = "tabControlMeasureLines";
            this.tabControlMeasureLines.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlMeasureLines.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlMeasureLines.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlMeasureLines.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlMeasureLines.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlMeasureLines.Style.GradientAngle = 90;
            this.tabControlMeasureLines.TabItem = this.tabPageMeasureLines;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.chBSightRafterOnHoriLine);
            this.groupPanel1.Controls.Add(this.chBSightRafterOnVertiLine);
            resources.ApplyResources(this.groupPanel1, "groupPanel1");
            this.groupPanel1.Name = "groupPanel1";
            // 
            // 
            // 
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
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chBSightRafterOnHoriLine
            // 
            this.chBSightRafterOnHoriLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSightRafterOnHoriLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSightRafterOnHoriLine, "chBSightRafterOnHoriLine");
            this.chBSightRafterOnHoriLine.Name = "chBSightRafterOnHoriLine";
            // 
            // chBSightRafterOnVertiLine
            // 
            this.chBSightRafterOnVertiLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSightRafterOnVertiLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSightRafterOnVertiLine, "chBSightRafterOnVertiLine");
            this.chBSightRafterOnVertiLine.Name = "chBSightRafterOnVertiLine";
            // 
            // groupBoxBattenInfos
            // 
            this.groupBoxBattenInfos.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBoxBattenInfos.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxBattenInfos.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxBattenInfos.Controls.Add(this.chbShowBattens);
            this.groupBoxBattenInfos.Controls.Add(this.checkBoxBattenInfos);
            resources.ApplyResources(this.groupBoxBattenInfos, "groupBoxBattenInfos");
            this.groupBoxBattenInfos.Name = "groupBoxBattenInfos";
            // 
            // 
            // 
            this.groupBoxBattenInfos.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxBattenInfos.Style.BackColorGradientAngle = 90;
            this.groupBoxBattenInfos.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxBattenInfos.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenInfos.Style.BorderBottomWidth = 1;
            this.groupBoxBattenInfos.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxBattenInfos.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenInfos.Style.BorderLeftWidth = 1;
            this.groupBoxBattenInfos.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenInfos.Style.BorderRightWidth = 1;
            this.groupBoxBattenInfos.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxBattenInfos.Style.BorderTopWidth = 1;
            this.groupBoxBattenInfos.Style.CornerDiameter = 4;
            this.groupBoxBattenInfos.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxBattenInfos.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxBattenInfos.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxBattenInfos.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxBattenInfos.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbShowBattens
            // 
            this.chbShowBattens.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowBattens.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowBattens, "chbShowBattens");
            this.chbShowBattens.Name = "chbShowBattens";
            // 
            // checkBoxBattenInfos
            // 
            this.checkBoxBattenInfos.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxBattenInfos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxBattenInfos, "checkBoxBattenInfos");
            this.checkBoxBattenInfos.Name = "checkBoxBattenInfos";
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox4.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox4.Controls.Add(this.cbBattenMeasureLineDotted);
            this.groupBox4.Controls.Add(this.checkBoxGroundMeasureLineDotted);
            this.groupBox4.Controls.Add(this.checkBoxVerticalMeasureLineDotted);
            this.groupBox4.Controls.Add(this.checkBoxRafterMeasureLineDotted);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            // 
            // 
            // 
            this.groupBox4.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox4.Style.BackColorGradientAngle = 90;
            this.groupBox4.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox4.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderBottomWidth = 1;
            this.groupBox4.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox4.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderLeftWidth = 1;
            this.groupBox4.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderRightWidth = 1;
            this.groupBox4.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox4.Style.BorderTopWidth = 1;
            this.groupBox4.Style.CornerDiameter = 4;
            this.groupBox4.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox4.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox4.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox4.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox4.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbBattenMeasureLineDotted
            // 
            // 
            // 
            // 
            this.cbBattenMeasureLineDotted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbBattenMeasureLineDotted, "cbBattenMeasureLineDotted");
            this.cbBattenMeasureLineDotted.Name = "cbBattenMeasureLineDotted";
            this.cbBattenMeasureLineDotted.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // checkBoxGroundMeasureLineDotted
            // 
            this.checkBoxGroundMeasureLineDotted.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxGroundMeasureLineDotted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxGroundMeasureLineDotted, "checkBoxGroundMeasureLineDotted");
            this.checkBoxGroundMeasureLineDotted.Name = "checkBoxGroundMeasureLineDotted";
            // 
            // checkBoxVerticalMeasureLineDotted
            // 
            this.checkBoxVerticalMeasureLineDotted.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxVerticalMeasureLineDotted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxVerticalMeasureLineDotted, "checkBoxVerticalMeasureLineDotted");
            this.checkBoxVerticalMeasureLineDotted.Name = "checkBoxVerticalMeasureLineDotted";
            // 
            // checkBoxRafterMeasureLineDotted
            // 
            this.checkBoxRafterMeasureLineDotted.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterMeasureLineDotted.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRafterMeasureLineDotted, "checkBoxRafterMeasureLineDotted");
            this.checkBoxRafterMeasureLineDotted.Name = "checkBoxRafterMeasureLineDotted";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox5.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox5.Controls.Add(this.cbBatten);
            this.groupBox5.Controls.Add(this.cboShowNiveau);
            this.groupBox5.Controls.Add(this.chBSightRafterMeasureLine);
            this.groupBox5.Controls.Add(this.checkBoxGroundNullOnRidge);
            this.groupBox5.Controls.Add(this.chbShowRightMeasure);
            this.groupBox5.Controls.Add(this.checkBoxOnlyOneMeasureLine);
            this.groupBox5.Controls.Add(this.checkBoxCollarMeasureLine);
            this.groupBox5.Controls.Add(this.checkBoxGroundMeasureLine);
            this.groupBox5.Controls.Add(this.checkBoxVerticalMeasureLine);
            this.groupBox5.Controls.Add(this.checkBoxRafterMeasureLine);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            // 
            // 
            // 
            this.groupBox5.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBox5.Style.BackColorGradientAngle = 90;
            this.groupBox5.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBox5.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderBottomWidth = 1;
            this.groupBox5.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBox5.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderLeftWidth = 1;
            this.groupBox5.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderRightWidth = 1;
            this.groupBox5.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBox5.Style.BorderTopWidth = 1;
            this.groupBox5.Style.CornerDiameter = 4;
            this.groupBox5.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBox5.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBox5.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBox5.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox5.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbBatten
            // 
            this.cbBatten.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbBatten.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbBatten, "cbBatten");
            this.cbBatten.Name = "cbBatten";
            // 
            // cboShowNiveau
            // 
            this.cboShowNiveau.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cboShowNiveau.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cboShowNiveau, "cboShowNiveau");
            this.cboShowNiveau.Name = "cboShowNiveau";
            // 
            // chBSightRafterMeasureLine
            // 
            this.chBSightRafterMeasureLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSightRafterMeasureLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSightRafterMeasureLine, "chBSightRafterMeasureLine");
            this.chBSightRafterMeasureLine.Name = "chBSightRafterMeasureLine";
            // 
            // checkBoxGroundNullOnRidge
            // 
            this.checkBoxGroundNullOnRidge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxGroundNullOnRidge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxGroundNullOnRidge, "checkBoxGroundNullOnRidge");
            this.checkBoxGroundNullOnRidge.Name = "checkBoxGroundNullOnRidge";
            // 
            // chbShowRightMeasure
            // 
            this.chbShowRightMeasure.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowRightMeasure.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowRightMeasure, "chbShowRightMeasure");
            this.chbShowRightMeasure.Name = "chbShowRightMeasure";
            // 
            // checkBoxOnlyOneMeasureLine
            // 
            this.checkBoxOnlyOneMeasureLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxOnlyOneMeasureLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxOnlyOneMeasureLine, "checkBoxOnlyOneMeasureLine");
            this.checkBoxOnlyOneMeasureLine.Name = "checkBoxOnlyOneMeasureLine";
            // 
            // checkBoxCollarMeasureLine
            // 
            this.checkBoxCollarMeasureLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxCollarMeasureLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxCollarMeasureLine, "checkBoxCollarMeasureLine");
            this.checkBoxCollarMeasureLine.Name = "checkBoxCollarMeasureLine";
            // 
            // checkBoxGroundMeasureLine
            // 
            this.checkBoxGroundMeasureLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxGroundMeasureLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxGroundMeasureLine, "checkBoxGroundMeasureLine");
            this.checkBoxGroundMeasureLine.Name = "checkBoxGroundMeasureLine";
            // 
            // checkBoxVerticalMeasureLine
            // 
            this.checkBoxVerticalMeasureLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxVerticalMeasureLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxVerticalMeasureLine, "checkBoxVerticalMeasureLine");
            this.checkBoxVerticalMeasureLine.Name = "checkBoxVerticalMeasureLine";
            // 
            // checkBoxRafterMeasureLine
            // 
            this.checkBoxRafterMeasureLine.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterMeasureLine.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRafterMeasureLine, "checkBoxRafterMeasureLine");
            this.checkBoxRafterMeasureLine.Name = "checkBoxRafterMeasureLine";
            // 
            // tabPageMeasureLines
            // 
            this.tabPageMeasureLines.AttachedControl = this.tabControlMeasureLines;
            this.tabPageMeasureLines.Name = "tabPageMeasureLines";
            resources.ApplyResources(this.tabPageMeasureLines, "tabPageMeasureLines");
            // 
            // tabControlCollars
            // 
            this.tabControlCollars.Controls.Add(this.chbMeasureCollarTrimmer);
            this.tabControlCollars.Controls.Add(this.checkBoxCollarShowDim);
            resources.ApplyResources(this.tabControlCollars, "tabControlCollars");
            this.tabControlCollars.Name = "tabControlCollars";
            this.tabControlCollars.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlCollars.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlCollars.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlCollars.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlCollars.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlCollars.Style.GradientAngle = 90;
            this.tabControlCollars.TabItem = this.tabPageCollars;
            // 
            // chbMeasureCollarTrimmer
            // 
            this.chbMeasureCollarTrimmer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMeasureCollarTrimmer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMeasureCollarTrimmer, "chbMeasureCollarTrimmer");
            this.chbMeasureCollarTrimmer.Name = "chbMeasureCollarTrimmer";
            // 
            // checkBoxCollarShowDim
            // 
            this.checkBoxCollarShowDim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxCollarShowDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxCollarShowDim, "checkBoxCollarShowDim");
            this.checkBoxCollarShowDim.Name = "checkBoxCollarShowDim";
            // 
            // tabPageCollars
            // 
            this.tabPageCollars.AttachedControl = this.tabControlCollars;
            this.tabPageCollars.Name = "tabPageCollars";
            resources.ApplyResources(this.tabPageCollars, "tabPageCollars");
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Controls.Add(this.gpRoofLayer);
            this.tabControlPanel1.Controls.Add(this.chbMeasureChimney);
            this.tabControlPanel1.Controls.Add(this.grpShowCrossSection);
            resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabItem = this.tabPageOther;
            // 
            // gpRoofLayer
            // 
            this.gpRoofLayer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.gpRoofLayer.CanvasColor = System.Drawing.SystemColors.Control;
            this.gpRoofLayer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gpRoofLayer.Controls.Add(this.chBShowRoofLayer);
            this.gpRoofLayer.Controls.Add(this.chBMeasureRoofLayer);
            resources.ApplyResources(this.gpRoofLayer, "gpRoofLayer");
            this.gpRoofLayer.Name = "gpRoofLayer";
            // 
            // 
            // 
            this.gpRoofLayer.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpRoofLayer.Style.BackColorGradientAngle = 90;
            this.gpRoofLayer.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpRoofLayer.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofLayer.Style.BorderBottomWidth = 1;
            this.gpRoofLayer.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpRoofLayer.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofLayer.Style.BorderLeftWidth = 1;
            this.gpRoofLayer.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofLayer.Style.BorderRightWidth = 1;
            this.gpRoofLayer.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpRoofLayer.Style.BorderTopWidth = 1;
            this.gpRoofLayer.Style.CornerDiameter = 4;
            this.gpRoofLayer.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpRoofLayer.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpRoofLayer.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpRoofLayer.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.gpRoofLayer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.gpRoofLayer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chBShowRoofLayer
            // 
            this.chBShowRoofLayer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBShowRoofLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBShowRoofLayer, "chBShowRoofLayer");
            this.chBShowRoofLayer.Name = "chBShowRoofLayer";
            // 
            // chBMeasureRoofLayer
            // 
            this.chBMeasureRoofLayer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBMeasureRoofLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBMeasureRoofLayer, "chBMeasureRoofLayer");
            this.chBMeasureRoofLayer.Name = "chBMeasureRoofLayer";
            // 
            // chbMeasureChimney
            // 
            this.chbMeasureChimney.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMeasureChimney.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMeasureChimney, "chbMeasureChimney");
            this.chbMeasureChimney.Name = "chbMeasureChimney";
            // 
            // grpShowCrossSection
            // 
            this.grpShowCrossSection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.grpShowCrossSection.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpShowCrossSection.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpShowCrossSection.Controls.Add(this.chbShowCrossValuesExPurlin);
            this.grpShowCrossSection.Controls.Add(this.chbShowCrossValuesBeam);
            this.grpShowCrossSection.Controls.Add(this.chbShowCrossValuesChimney);
            this.grpShowCrossSection.Controls.Add(this.chbShowCrossValuesRoofLight);
            this.grpShowCrossSection.Controls.Add(this.chbShowCrossValuesTrimmer);
            resources.ApplyResources(this.grpShowCrossSection, "grpShowCrossSection");
            this.grpShowCrossSection.Name = "grpShowCrossSection";
            // 
            // 
            // 
            this.grpShowCrossSection.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpShowCrossSection.Style.BackColorGradientAngle = 90;
            this.grpShowCrossSection.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpShowCrossSection.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowCrossSection.Style.BorderBottomWidth = 1;
            this.grpShowCrossSection.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpShowCrossSection.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowCrossSection.Style.BorderLeftWidth = 1;
            this.grpShowCrossSection.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowCrossSection.Style.BorderRightWidth = 1;
            this.grpShowCrossSection.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpShowCrossSection.Style.BorderTopWidth = 1;
            this.grpShowCrossSection.Style.CornerDiameter = 4;
            this.grpShowCrossSection.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpShowCrossSection.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpShowCrossSection.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.grpShowCrossSection.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.grpShowCrossSection.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.grpShowCrossSection.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbShowCrossValuesExPurlin
            // 
            this.chbShowCrossValuesExPurlin.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowCrossValuesExPurlin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowCrossValuesExPurlin, "chbShowCrossValuesExPurlin");
            this.chbShowCrossValuesExPurlin.Name = "chbShowCrossValuesExPurlin";
            // 
            // chbShowCrossValuesBeam
            // 
            this.chbShowCrossValuesBeam.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowCrossValuesBeam.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowCrossValuesBeam, "chbShowCrossValuesBeam");
            this.chbShowCrossValuesBeam.Name = "chbShowCrossValuesBeam";
            // 
            // chbShowCrossValuesChimney
            // 
            this.chbShowCrossValuesChimney.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowCrossValuesChimney.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowCrossValuesChimney, "chbShowCrossValuesChimney");
            this.chbShowCrossValuesChimney.Name = "chbShowCrossValuesChimney";
            // 
            // chbShowCrossValuesRoofLight
            // 
            this.chbShowCrossValuesRoofLight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowCrossValuesRoofLight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowCrossValuesRoofLight, "chbShowCrossValuesRoofLight");
            this.chbShowCrossValuesRoofLight.Name = "chbShowCrossValuesRoofLight";
            // 
            // chbShowCrossValuesTrimmer
            // 
            this.chbShowCrossValuesTrimmer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbShowCrossValuesTrimmer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbShowCrossValuesTrimmer, "chbShowCrossValuesTrimmer");
            this.chbShowCrossValuesTrimmer.Name = "chbShowCrossValuesTrimmer";
            // 
            // tabPageOther
            // 
            this.tabPageOther.AttachedControl = this.tabControlPanel1;
            this.tabPageOther.Name = "tabPageOther";
            resources.ApplyResources(this.tabPageOther, "tabPageOther");
            // 
            // tabControlRafter
            // 
            this.tabControlRafter.Controls.Add(this.cbAngleRafter);
            this.tabControlRafter.Controls.Add(this.chBRafterDistance);
            this.tabControlRafter.Controls.Add(this.chBSichtRafterShowDim);
            this.tabControlRafter.Controls.Add(this.chbMeasureRafterTrimmer);
            this.tabControlRafter.Controls.Add(this.checkBoxRafterBorToCollar);
            this.tabControlRafter.Controls.Add(this.checkBoxRafterShowArc);
            this.tabControlRafter.Controls.Add(this.checkBoxRafterShowDim);
            this.tabControlRafter.Controls.Add(this.checkBoxRafterNullOnRidge);
            this.tabControlRafter.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabControlRafter, "tabControlRafter");
            this.tabControlRafter.Name = "tabControlRafter";
            this.tabControlRafter.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlRafter.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlRafter.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlRafter.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlRafter.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.tabControlRafter.Style.GradientAngle = 90;
            this.tabControlRafter.TabItem = this.tabPageRafter;
            // 
            // cbAngleRafter
            // 
            this.cbAngleRafter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.cbAngleRafter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.cbAngleRafter, "cbAngleRafter");
            this.cbAngleRafter.Name = "cbAngleRafter";
            // 
            // chBRafterDistance
            // 
            this.chBRafterDistance.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBRafterDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBRafterDistance, "chBRafterDistance");
            this.chBRafterDistance.Name = "chBRafterDistance";
            // 
            // chBSichtRafterShowDim
            // 
            this.chBSichtRafterShowDim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chBSichtRafterShowDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chBSichtRafterShowDim, "chBSichtRafterShowDim");
            this.chBSichtRafterShowDim.Name = "chBSichtRafterShowDim";
            // 
            // chbMeasureRafterTrimmer
            // 
            this.chbMeasureRafterTrimmer.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMeasureRafterTrimmer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMeasureRafterTrimmer, "chbMeasureRafterTrimmer");
            this.chbMeasureRafterTrimmer.Name = "chbMeasureRafterTrimmer";
            // 
            // checkBoxRafterBorToCollar
            // 
            this.checkBoxRafterBorToCollar.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterBorToCollar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRafterBorToCollar, "checkBoxRafterBorToCollar");
            this.checkBoxRafterBorToCollar.Name = "checkBoxRafterBorToCollar";
            // 
            // checkBoxRafterShowArc
            // 
            this.checkBoxRafterShowArc.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterShowArc.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRafterShowArc, "checkBoxRafterShowArc");
            this.checkBoxRafterShowArc.Name = "checkBoxRafterShowArc";
            // 
            // checkBoxRafterShowDim
            // 
            this.checkBoxRafterShowDim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterShowDim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRafterShowDim, "checkBoxRafterShowDim");
            this.checkBoxRafterShowDim.Name = "checkBoxRafterShowDim";
            // 
            // checkBoxRafterNullOnRidge
            // 
            this.checkBoxRafterNullOnRidge.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRafterNullOnRidge.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRafterNullOnRidge, "checkBoxRafterNullOnRidge");
            this.checkBoxRafterNullOnRidge.Name = "checkBoxRafterNullOnRidge";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox1.Controls.Add(this.radioButtonRafterOR);
            this.groupBox1.Controls.Add(this.radioButtonRafterOS);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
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
            this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioButtonRafterOR
            // 
            this.radioButtonRafterOR.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonRafterOR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonRafterOR.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonRafterOR, "radioButtonRafterOR");
            this.radioButtonRafterOR.Name = "radioButtonRafterOR";
            // 
            // radioButtonRafterOS
            // 
            this.radioButtonRafterOS.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioButtonRafterOS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioButtonRafterOS.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioButtonRafterOS, "radioButtonRafterOS");
            this.radioButtonRafterOS.Name = "radioButtonRafterOS";
            // 
            // tabPageRafter
            // 
            this.tabPageRafter.AttachedControl = this.tabControlRafter;
            this.tabPageRafter.Name = "tabPageRafter";
            resources.ApplyResources(this.tabPageRafter, "tabPageRafter");
            // 
            // RoofSectionDrawingSettingDlg
            // 
            this.buttonCancelVisible = true;
            this.buttonFromStandardVisible = true;
            this.buttonStandardVisible = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl);
            this.DoubleBuffered = true;
            this.Name = "RoofSectionDrawingSettingDlg";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RoofSectionDrawingSettingDlg_FormClosed);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabControlPurlin.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.tabControlMeasureLines.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.groupBoxBattenInfos.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.tabControlCollars.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.gpRoofLayer.ResumeLayout(false);
            this.grpShowCrossSection.ResumeLayout(false);
            this.tabControlRafter.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Called when the dialog is confirmed. The cancel flag is cleared before the values are
        /// written so the FormClosed handler treats the close as OK. The values go into mSettings,
        /// which for a drawing is the drawing's own object.
        /// </summary>
        protected override bool EndOK()
        {
            this.mEndsWithCancel = false;

            this.SaveToObject(this.mSettings);

            return base.EndOK();
        }

        /// <summary>
        /// Reloads the standard values into both the settings object and the check boxes.
        /// </summary>
        protected override void FromStandard()
        {
            try
            {
                // This copies the values read from the file into mSettings, or takes the loaded
                // object when there is none yet. When loading fails the result is null, and the
                // exception from filling the dialog is logged by the catch below.
                Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg loaded = RoofSectionDrawingSettingDlg.LoadStandardValues();

                // With no object yet, the loaded one is adopted as is, which may be null.
                if (this.mSettings == null)
                {
                    this.mSettings = loaded;
                }
                else if (loaded != null)
                {
                    // Copying in place keeps mSettings the same object, so a drawing that holds it
                    // sees the new values; the buffer clone lets cancel undo this.
                    this.mSettings.CopyParamObjectSettings(loaded);
                }

                // Shows the loaded object, not mSettings. A null load fails on the first
                // assignment, so the check boxes keep what they showed.
                this.SaveObjToDlg(loaded);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// <summary>
        /// Saves the dialog's values as the standard. The check boxes are first written into
        /// mSettings, so this changes the live object too; on cancel the buffer restores it.
        /// Failures are logged, not thrown.
        /// </summary>
        protected override void SaveStandard()
        {
            StreamWriter sWriter = null;

            try
            {
                // Write
                this.SaveToObject(this.mSettings);

                XmlSerializer xmlSer = new XmlSerializer(typeof(Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg));

                // The false argument overwrites any existing file. mStandardPath is joined by
                // plain concatenation, so it has to end with a path separator.
                sWriter = new StreamWriter(Globals.mStandardPath + @"XmlFiles\RoofSectionDrawingSettingDlg.xml", false);

                xmlSer.Serialize(sWriter, this.mSettings);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                if (sWriter != null)
                {
                    // Closing flushes the XML to disk; it also runs after a failed serialize.
                    sWriter.Close();
                }
            }
        }

        /// <summary>
        /// Lading the Standard Values
        /// </summary>
        public static Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg LoadStandardValues()
        {
            // FileMode.Open requires the file to exist. A missing file, a read error or XML that
            // does not match the type is logged and yields null.
            FileStream file = null;

            try
            {
                XmlSerializer xmlSer = new XmlSerializer(typeof(Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg));

                file = new FileStream(Globals.mStandardPath + @"XmlFiles\RoofSectionDrawingSettingDlg.xml", FileMode.Open);

                return (Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg)xmlSer.Deserialize(file);
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                if (file != null)
                {
                    // Also runs on success, after deserializing, so the stream is closed before
                    // the caller gets the result.
                    file.Close();
                }
            }

            return null;
        }

        /// <summary>
        /// Pulls each control's Checked state into the matching field of the given object. It is
        /// the reverse of SaveObjToDlg, so a control added to the form needs a line in both.
        /// </summary>
        private void SaveToObject(Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg setting)
        {
            setting.mRafterNullOnRidge = this.checkBoxRafterNullOnRidge.Checked;
            setting.mRafterShowDim = this.checkBoxRafterShowDim.Checked;
            setting.mRafterShowArc = this.checkBoxRafterShowArc.Checked;
            setting.mRafterShowBorToCollar = this.checkBoxRafterBorToCollar.Checked;
            setting.mRafterShowOR = this.radioButtonRafterOR.Checked;
            setting.mRafterShowOS = this.radioButtonRafterOS.Checked;
            setting.mPurlinShowDim = this.checkBoxPurlinShowDim.Checked;
            setting.mPurlinShowTopEdge = this.checkBoxPurlinTopEdge.Checked;
            setting.mPurlinShowLowerEdge = this.checkBoxPurlinLowerEdge.Checked;
            setting.mPurlinShowOuterEdge = this.checkBoxPurlinOuterEdge.Checked;
            setting.mPurlinShowInnerEdge = this.checkBoxPurlinInnerEdge.Checked;
            setting.mBatten = this.cbBatten.Checked;
            setting.mRafterMeasureLineDotted = this.checkBoxRafterMeasureLineDotted.Checked;
            setting.mGroundMeasureLineDotted = this.checkBoxGroundMeasureLineDotted.Checked;
            setting.mVerticalMeasureLineDotted = this.checkBoxVerticalMeasureLineDotted.Checked;
            setting.mBattenMeasureLineDotted = this.cbBattenMeasureLineDotted.Checked;
            setting.mGroundNullOnRidge = this.checkBoxGroundNullOnRidge.Checked;
            setting.mShowNiveau = this.cboShowNiveau.Checked;
            setting.mRafterMeasureLine = this.checkBoxRafterMeasureLine.Checked;
            setting.mVerticalMeasureLine = this.checkBoxVerticalMeasureLine.Checked;
            setting.mGroundMeasureLine = this.checkBoxGroundMeasureLine.Checked;
            setting.mCollarMeasureLine = this.checkBoxCollarMeasureLine.Checked;
            // The only-one-measure-line box drives the left measure flag.
            setting.mShowLeftMeasure = this.checkBoxOnlyOneMeasureLine.Checked;
            setting.mShowRightMeasure = this.chbShowRightMeasure.Checked;
            setting.mBattenInfos = this.checkBoxBattenInfos.Checked;
            setting.mCollarShowDim = this.checkBoxCollarShowDim.Checked;
            setting.mShowBattens = this.chbShowBattens.Checked;
            setting.mMeasureRafterTrimmer = this.chbMeasureRafterTrimmer.Checked;
            setting.mMeasureCollarTrimmer = this.chbMeasureCollarTrimmer.Checked;
            setting.mShowCrossValuesTrimmer = this.chbShowCrossValuesTrimmer.Checked;
            setting.mShowCrossValuesRoofLight = this.chbShowCrossValuesRoofLight.Checked;
            setting.mShowCrossValuesChimney = this.chbShowCrossValuesChimney.Checked;
            setting.mShowCrossValuesBeam = this.chbShowCrossValuesBeam.Checked;
            setting.mMeasureExtraPurlin = this.chbMeasureExtraPurlin.Checked;
            setting.mShowCrossValuesExPurlin = this.chbShowCrossValuesExPurlin.Checked;
            setting.mMeasureChimney = this.chbMeasureChimney.Checked;
            setting.mSightRafterShowDim = this.chBSichtRafterShowDim.Checked;
            setting.mSightRafterMeasureLine = this.chBSightRafterMeasureLine.Checked;
            setting.mRafterDistance = this.chBRafterDistance.Checked;
            setting.mSightRafterVertMeasureLine = this.chBSightRafterOnVertiLine.Checked;
            setting.mSightRafterHoriMeasureLine = this.chBSightRafterOnHoriLine.Checked;
            setting.mAngleRafterShow = this.cbAngleRafter.Checked;
            setting.mShowRoofLayer = this.chBShowRoofLayer.Checked;
            setting.mMeasureRoofLayer = this.chBMeasureRoofLayer.Checked;
            setting.mEavesHeight = this.cbEavesHeight.Checked;
            setting.mInterOutWall = this.cbInterOutWall.Checked;
            setting.mRidgePoint = this.cbRidgePoint.Checked;
            setting.mShowPurlin = this.cbShowPurlin.Checked;
            setting.mAsBund = this.cbAsBund.Checked;
            setting.mContiDimLine = this.cbContiDimLine.Checked;
            setting.mTensionMeasure = this.cbTensionMeasure.Checked;
        }

        /// <summary>
        /// Pushes every flag of the given object into its control. A null object throws on the
        /// first assignment, and FromStandard relies on its catch to log that.
        /// </summary>
        private void SaveObjToDlg(Beaver.Forms.Defaults.RoofSectionDrawingSettingDlg setting)
        {
            this.checkBoxRafterNullOnRidge.Checked = setting.mRafterNullOnRidge;
            this.checkBoxRafterShowDim.Checked = setting.mRafterShowDim;
            this.checkBoxRafterShowArc.Checked = setting.mRafterShowArc;
            this.checkBoxRafterBorToCollar.Checked = setting.mRafterShowBorToCollar;
            this.radioButtonRafterOR.Checked = setting.mRafterShowOR;
            this.radioButtonRafterOS.Checked = setting.mRafterShowOS;
            this.checkBoxBattenInfos.Checked = setting.mBattenInfos;
            this.checkBoxPurlinShowDim.Checked = setting.mPurlinShowDim;
            this.checkBoxPurlinTopEdge.Checked = setting.mPurlinShowTopEdge;
            this.checkBoxPurlinLowerEdge.Checked = setting.mPurlinShowLowerEdge;
            this.checkBoxPurlinOuterEdge.Checked = setting.mPurlinShowOuterEdge;
            this.checkBoxPurlinInnerEdge.Checked = setting.mPurlinShowInnerEdge;
            this.cbBatten.Checked = setting.mBatten;
            this.checkBoxRafterMeasureLineDotted.Checked = setting.mRafterMeasureLineDotted;
            this.checkBoxGroundMeasureLineDotted.Checked = setting.mGroundMeasureLineDotted;
            this.checkBoxVerticalMeasureLineDotted.Checked = setting.mVerticalMeasureLineDotted;
            this.cbBattenMeasureLineDotted.Checked = setting.mBattenMeasureLineDotted;
            this.checkBoxGroundNullOnRidge.Checked = setting.mGroundNullOnRidge;
            this.cboShowNiveau.Checked = setting.mShowNiveau;
            this.checkBoxRafterMeasureLine.Checked = setting.mRafterMeasureLine;
            this.checkBoxCollarMeasureLine.Checked = setting.mCollarMeasureLine;
            this.checkBoxVerticalMeasureLine.Checked = setting.mVerticalMeasureLine;
            this.checkBoxGroundMeasureLine.Checked = setting.mGroundMeasureLine;
            this.checkBoxOnlyOneMeasureLine.Checked = setting.mShowLeftMeasure;
            this.chbShowRightMeasure.Checked = setting.mShowRightMeasure;
            this.checkBoxCollarShowDim.Checked = setting.mCollarShowDim;
            this.chbShowBattens.Checked = setting.mShowBattens;
            this.chbMeasureRafterTrimmer.Checked = setting.mMeasureRafterTrimmer;
            this.chbMeasureCollarTrimmer.Checked = setting.mMeasureCollarTrimmer;
            this.chbShowCrossValuesTrimmer.Checked = setting.mShowCrossValuesTrimmer;
            this.chbShowCrossValuesRoofLight.Checked = setting.mShowCrossValuesRoofLight;
            this.chbShowCrossValuesChimney.Checked = setting.mShowCrossValuesChimney;
            this.chbShowCrossValuesBeam.Checked = setting.mShowCrossValuesBeam;
            this.chbMeasureExtraPurlin.Checked = setting.mMeasureExtraPurlin;
            this.chbShowCrossValuesExPurlin.Checked = setting.mShowCrossValuesExPurlin;
            this.chbMeasureChimney.Checked = setting.mMeasureChimney;
            this.chBSichtRafterShowDim.Checked = setting.mSightRafterShowDim;
            this.chBSightRafterMeasureLine.Checked = setting.mSightRafterMeasureLine;
            this.chBRafterDistance.Checked = setting.mRafterDistance;
            this.chBSightRafterOnVertiLine.Checked = setting.mSightRafterVertMeasureLine;
            this.chBSightRafterOnHoriLine.Checked = setting.mSightRafterHoriMeasureLine;
            this.cbAngleRafter.Checked = setting.mAngleRafterShow;
            this.chBShowRoofLayer.Checked = setting.mShowRoofLayer;
            this.chBMeasureRoofLayer.Checked = setting.mMeasureRoofLayer;
            this.cbEavesHeight.Checked = setting.mEavesHeight;
            this.cbInterOutWall.Checked = setting.mInterOutWall;
            this.cbRidgePoint.Checked = setting.mRidgePoint;
            this.cbShowPurlin.Checked = setting.mShowPurlin;
            this.cbAsBund.Checked = setting.mAsBund;
            this.cbContiDimLine.Checked = setting.mContiDimLine;
            this.cbTensionMeasure.Checked = setting.mTensionMeasure;
        }

        /// <summary>
        /// Runs after every close. Cancel copies the buffer clone back into mSettings; OK outside a
        /// drawing also stores the values as the standard file.
        /// </summary>
        private void RoofSectionDrawingSettingDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.mEndsWithCancel)
            {
                // Values are copied into the existing object rather than replacing the reference,
                // so a drawing that holds mSettings gets its earlier values back.
                this.mSettings.CopyParamObjectSettings(this.mBufferSettings);
            }
            else if (this.mIsCalledFromNemetschek || !(base.mMdiParent.ActiveChild is ChildRoofSectionDrawing2D))
            {
                // Reached on OK when the flag from the base is set or the active child is not a
                // section drawing. The flag is tested first, so the MDI parent is not read when it
                // is set. With a drawing active, the values stay only in the drawing's object.
                this.SaveStandard();
            }
        }
    }
}
