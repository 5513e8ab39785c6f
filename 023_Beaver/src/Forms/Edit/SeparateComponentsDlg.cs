/*
 * Splits selected components at the planes of reference components, shows the result in a scratch
 * NC tree with a 3D preview, and then writes it back into the project tree. Every input change
 * ends in InvalidateBuffer, which rebuilds the scratch buffer and calls DoInBuffer. DoInBuffer
 * picks one of four paths: single plane on beams, single plane on plates, several planes on beams,
 * or several planes on plates. The single-plane beam path can add a lap, peg-and-hole or dovetail
 * joint through the Place helpers, which collect the placed machine unit ids in mJointCNCs. New
 * node ids are collected in mNewComIds for the replace step, and joint values can be stored as and
 * restored from an XML standard file. Load restores those values before the Leave handlers and
 * several CheckedChanged handlers are attached.
 */
using Beaver.Common;
using Beaver.Forms.Defaults;
using Beaver.Properties;
using Beaver.Undo;
using BeaverDll.Common;
using BeaverDll.Sounds;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DoubleEdit;
using MCppLink;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Keeps the offset and joint values in fields that mirror the input boxes. Relies on the base
    /// class for the component ids (mCompoIDs), their planes (mCompoDirs), the scratch tree
    /// (TBuffer), the project tree and the preview. The leading mCntSel1 ids are the components
    /// that get cut, and later ids supply the cutting planes; in the single-plane beam path the
    /// last id is the reference.
    /// </summary>
    public class SeparateComponentsDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Holds the last loaded or saved standard values. Besides feeding FromStandard, its
        /// mLapOffset is read again whenever the hakenblatt variant is chosen, so replacing this
        /// object changes that starting value.
        /// </summary>
        private Beaver.Forms.Defaults.SeparatePartsDlg mDefaults = new Beaver.Forms.Defaults.SeparatePartsDlg();
        /// <summary>
        /// Lap length. It sets the spacing of the two cut planes in the lap path, each plane lying
        /// half of it from the offset plane, and it is written as L on both lap units.
        /// </summary>
        private double mdLapLen = 0;
        /// <summary>
        /// Second lap value. For the plain lap it is the depth of the first unit, and the second
        /// unit gets sizeZ minus it; for hakenblatt it is written as V. Zero means unset for the
        /// plain lap, and DoInBuffer then fills in half the component height.
        /// </summary>
        private double mdHBSDepth = 0;
        /// <summary>
        /// Passed to NODE_TrimPegAndHole and written as Abs on the peg units and on the type 1 hole
        /// unit.
        /// </summary>
        private double mdPegDisplacement = 0;
        /// <summary>
        /// Peg length. The first computation after a reset takes it from the peg's MaxPegLength,
        /// and later computations clamp it to that maximum.
        /// </summary>
        private double mdPegLen = 0;
        private double mdPegWidth = 0;
        private double mdPegDepth = 0;
        /// <summary>
        /// Passed to NODE_TrimPegAndHole and to CheckTenonParams; it is not written as a unit
        /// parameter itself.
        /// </summary>
        private double mdPegCrossM = 0;
        /// <summary>
        /// Passed to NODE_TrimPegAndHole and added to the peg depth when the bevel position is
        /// computed.
        /// </summary>
        private double mdJointWidth = 0;
        /// <summary>
        /// Widening per side: the hole width is mdPegWidth plus twice this value.
        /// </summary>
        private double mdHoleExpanding = 0;
        /// <summary>
        /// Added to the hole length; the type 0 hole is also placed shifted by this amount along X.
        /// </summary>
        private double mdHoleExpandingBegin = 0;
        /// <summary>
        /// Added to the hole length together with mdHoleExpandingBegin.
        /// </summary>
        private double mdHoleExpandingEnd = 0;
        /// <summary>
        /// Added to the peg depth to give the hole depth.
        /// </summary>
        private double mdHoleDeepening = 0;
        /// <summary>
        /// Stored with the standard values. The bevel unit itself reads the bevel box, and places a
        /// unit only when that box holds a value above zero.
        /// </summary>
        private double mdPegBevel = 0;

        /// <summary>
        /// Passed to NODE_TrimDovetailJoint and written as Abs on the dovetail peg and two of the
        /// hole units; with centre crossing it is also subtracted from the page height.
        /// </summary>
        private double mdDoveOffset = 0;
        private double mdDoveWidth = 0;
        /// <summary>
        /// Dovetail depth written as Tie; dbDoveDepth_Leave replaces values of zero or less with
        /// 4.1.
        /// </summary>
        private double mdDoveDepth = 0;
        private double mdDoveCone = 0;
        /// <summary>
        /// Dovetail length written as ZL on the peg and L on one hole type. PlaceHeadDovetail
        /// overwrites it from the box, or with 0 when the unlimited box is checked.
        /// </summary>
        private double mdDoveLen = 0;
        /// <summary>
        /// Cross value given to NODE_TrimDovetailJoint. It is -9999 while the centre box is checked
        /// and the box value otherwise.
        /// </summary>
        private double mdDoveCross = 0;
        /// <summary>
        /// Direction type for NODE_TrimDovetailJoint; it flips between 1 and 0 on each change of
        /// the direction box.
        /// </summary>
        private int mDoveDirTyp = 1;

        /// <summary>
        /// Current cutting plane, scaled by 100. The multi-plane path reassigns it for each plane,
        /// so code running after that sees the plane being processed.
        /// </summary>
        private EqPlane mTrimPlane;
        /// <summary>
        /// Number of leading entries of mCompoIDs that get cut. It stays 1 when the constructor
        /// that does not take it is used.
        /// </summary>
        private int mCntSel1 = 1;
        /// <summary>
        /// Machine unit ids placed for the current joint. It is emptied before each component and
        /// becomes a joint only when it holds at least two ids.
        /// </summary>
        private intCollection mJointCNCs;
        /// <summary>
        /// One list of new node ids per cut component. In the single-plane beam path an entry of -1
        /// marks a failed saw cut, and the replace step skips negative ids.
        /// </summary>
        private List<List<int>> mNewComIds;

        /// <summary>
        /// Joint kind. It is chosen by tab index (0 none, 1 lap or hakenblatt, 2 head peg, 3
        /// dovetail) and is also restored from the standard file.
        /// </summary>
        private eConnectType mConnectionType;
        /// <summary>
        /// Signed offset of the cut from the reference plane; the switch button negates it.
        /// </summary>
        private double mdAdd;
        /// <summary>
        /// Either +1 or -1, taken from the direction of the cut plane normal in the current
        /// component's local frame, so that a positive mdAdd moves the cut the same way relative to
        /// each component. ShowRefPoints uses the value left by the last pass.
        /// </summary>
        private double mdSign;

        private System.ComponentModel.IContainer components;
        private DoubleEdit.DoubleBox doubleBoxAdd;
        private System.Windows.Forms.Label label1;
        private DoubleEdit.DoubleBox doubleBoxCrossM;
        private DoubleEdit.DoubleBox doubleBoxLenght;
        private System.Windows.Forms.Label labelPegDisplacement;
        private System.Windows.Forms.Label labelCrossMasure;
        private System.Windows.Forms.Label labelPegLength;
        private System.Windows.Forms.Label labelPegWidth;
        private System.Windows.Forms.Label labelPegDepth;
        private DoubleEdit.DoubleBox doubleBoxDepth;
        private DoubleEdit.DoubleBox doubleBoxDisplacement;
        private System.Windows.Forms.Label labelJointWidth;
        private DoubleEdit.DoubleBox doubleBoxJointWidth;
        private DoubleEdit.DoubleBox doubleBoxHoleExpanding;
        private System.Windows.Forms.Label labelHoleExpanding;
        private DoubleEdit.DoubleBox doubleBoxHoleExpandingBegin;
        private System.Windows.Forms.Label labelHoleExpandingBegin;
        private DoubleEdit.DoubleBox doubleBoxHoleExpandingEnd;
        private System.Windows.Forms.Label labelHoleExpandingEnd;
        private System.Windows.Forms.Label labelHoleDeepening;
        private System.Windows.Forms.Label labelOffset;
        private DoubleEdit.DoubleBox doubleBoxOffset;
        private System.Windows.Forms.Label labelWidth;
        private DoubleEdit.DoubleBox doubleBoxCone;
        private System.Windows.Forms.Label labelCone;
        private System.Windows.Forms.Label labelLen;
        private DoubleEdit.DoubleBox doubleBoxLen;
        private DoubleEdit.DoubleBox doubleBoxCross;
        private System.Windows.Forms.Label labelCross;
        private DoubleEdit.DoubleBox doubleBoxHoleDeepening;
        private DoubleEdit.DoubleBox doubleBoxWidth;
        private DoubleEdit.DoubleBox doubleBoxWidth2;
        private DoubleEdit.DoubleBox doubleBoxHBSLen;
        private DoubleEdit.DoubleBox doubleBoxHBSDepth;
        private System.Windows.Forms.Label labelHBSLen;
        private System.Windows.Forms.Label labelHBSDepth;
        private System.Windows.Forms.Label labelBevel;
        private DoubleEdit.DoubleBox dbPegBevel;
        private DoubleEdit.DoubleBox dbDoveDepth;
        private System.Windows.Forms.Label lbDoveDepth;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabControlPanel tabPage0;
        private DevComponents.DotNetBar.TabItem tabItem1;
        private DevComponents.DotNetBar.TabControlPanel tabPage1;
        private DevComponents.DotNetBar.TabItem tabItem2;
        private DevComponents.DotNetBar.TabControlPanel tabPage2;
        private DevComponents.DotNetBar.TabItem tabItem3;
        private DevComponents.DotNetBar.ButtonX buttonSwitchSign;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbCompoTrim;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbHakenblatt;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRefSide;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTurnHBS;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnAlong;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnAcross;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxHole;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbAngular;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxExpandings;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxPeg;
        private DevComponents.DotNetBar.TabControlPanel tabPage3;
        private DevComponents.DotNetBar.TabItem tabItem4;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxPegLenUnlimited;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCrossCenter;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBox2;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxChangeCone;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbDirection;

        #region Constructors

        /// <summary>
        /// Constructor used with an MDI parent; cntSel1 sets how many of the leading selected ids
        /// are cut.
        /// </summary>
        internal SeparateComponentsDlg(MDIParent parent, ChildViewBase childView,
            int cntSel1)
            : base(parent, childView)
        {
            InitializeComponent();

            mCntSel1 = cntSel1;
        }

        /// <summary>
        /// Constructor working on a given model and tree; mCntSel1 keeps its initial value of 1.
        /// The replace step checks mMdiParent for null to choose its path.
        /// </summary>
        public SeparateComponentsDlg(BeaverDll.View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree,
           StringManager stringMan)
           : base(model, tree, stringMan)
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Constructors

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeparateComponentsDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.doubleBoxAdd = new DoubleEdit.DoubleBox();
            this.label1 = new System.Windows.Forms.Label();
            this.doubleBoxHBSLen = new DoubleEdit.DoubleBox();
            this.doubleBoxHBSDepth = new DoubleEdit.DoubleBox();
            this.labelHBSLen = new System.Windows.Forms.Label();
            this.labelHBSDepth = new System.Windows.Forms.Label();
            this.doubleBoxHoleExpanding = new DoubleEdit.DoubleBox();
            this.labelHoleExpanding = new System.Windows.Forms.Label();
            this.doubleBoxHoleExpandingBegin = new DoubleEdit.DoubleBox();
            this.labelHoleExpandingBegin = new System.Windows.Forms.Label();
            this.doubleBoxHoleExpandingEnd = new DoubleEdit.DoubleBox();
            this.labelHoleExpandingEnd = new System.Windows.Forms.Label();
            this.labelHoleDeepening = new System.Windows.Forms.Label();
            this.doubleBoxHoleDeepening = new DoubleEdit.DoubleBox();
            this.doubleBoxWidth2 = new DoubleEdit.DoubleBox();
            this.doubleBoxCrossM = new DoubleEdit.DoubleBox();
            this.doubleBoxLenght = new DoubleEdit.DoubleBox();
            this.labelPegDisplacement = new System.Windows.Forms.Label();
            this.labelCrossMasure = new System.Windows.Forms.Label();
            this.labelPegLength = new System.Windows.Forms.Label();
            this.labelPegWidth = new System.Windows.Forms.Label();
            this.labelPegDepth = new System.Windows.Forms.Label();
            this.doubleBoxDepth = new DoubleEdit.DoubleBox();
            this.doubleBoxDisplacement = new DoubleEdit.DoubleBox();
            this.labelJointWidth = new System.Windows.Forms.Label();
            this.doubleBoxJointWidth = new DoubleEdit.DoubleBox();
            this.labelBevel = new System.Windows.Forms.Label();
            this.dbPegBevel = new DoubleEdit.DoubleBox();
            this.labelOffset = new System.Windows.Forms.Label();
            this.doubleBoxOffset = new DoubleEdit.DoubleBox();
            this.doubleBoxWidth = new DoubleEdit.DoubleBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.doubleBoxCone = new DoubleEdit.DoubleBox();
            this.labelCone = new System.Windows.Forms.Label();
            this.labelLen = new System.Windows.Forms.Label();
            this.doubleBoxLen = new DoubleEdit.DoubleBox();
            this.doubleBoxCross = new DoubleEdit.DoubleBox();
            this.labelCross = new System.Windows.Forms.Label();
            this.dbDoveDepth = new DoubleEdit.DoubleBox();
            this.lbDoveDepth = new System.Windows.Forms.Label();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tabPage0 = new DevComponents.DotNetBar.TabControlPanel();
            this.buttonSwitchSign = new DevComponents.DotNetBar.ButtonX();
            this.chbCompoTrim = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPage3 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBox2 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbDirection = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxChangeCone = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxCrossCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxPegLenUnlimited = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItem4 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPage2 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxHole = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbAngular = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxExpandings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBoxPeg = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.tabItem3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPage1 = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxRefSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBoxTurnHBS = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnAlong = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnAcross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbHakenblatt = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage0.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxHole.SuspendLayout();
            this.groupBoxExpandings.SuspendLayout();
            this.groupBoxPeg.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxRefSide.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOk.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // doubleBoxAdd
            // 
            this.doubleBoxAdd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxAdd.CreateMeasureText = true;
            this.doubleBoxAdd.decimalPlaces = 0;
            this.doubleBoxAdd.dValue = 0D;
            resources.ApplyResources(this.doubleBoxAdd, "doubleBoxAdd");
            this.doubleBoxAdd.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxAdd.Name = "doubleBoxAdd";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // doubleBoxHBSLen
            // 
            this.doubleBoxHBSLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHBSLen.CreateMeasureText = true;
            this.doubleBoxHBSLen.decimalPlaces = 0;
            this.doubleBoxHBSLen.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHBSLen, "doubleBoxHBSLen");
            this.doubleBoxHBSLen.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxHBSLen.Name = "doubleBoxHBSLen";
            // 
            // doubleBoxHBSDepth
            // 
            this.doubleBoxHBSDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHBSDepth.CreateMeasureText = true;
            this.doubleBoxHBSDepth.decimalPlaces = 0;
            this.doubleBoxHBSDepth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHBSDepth, "doubleBoxHBSDepth");
            this.doubleBoxHBSDepth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxHBSDepth.Name = "doubleBoxHBSDepth";
            // 
            // labelHBSLen
            // 
            this.labelHBSLen.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHBSLen, "labelHBSLen");
            this.labelHBSLen.Name = "labelHBSLen";
            // 
            // labelHBSDepth
            // 
            this.labelHBSDepth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHBSDepth, "labelHBSDepth");
            this.labelHBSDepth.Name = "labelHBSDepth";
            // 
            // doubleBoxHoleExpanding
            // 
            this.doubleBoxHoleExpanding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHoleExpanding.CreateMeasureText = true;
            this.doubleBoxHoleExpanding.decimalPlaces = 0;
            this.doubleBoxHoleExpanding.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleExpanding, "doubleBoxHoleExpanding");
            this.doubleBoxHoleExpanding.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxHoleExpanding.Name = "doubleBoxHoleExpanding";
            // 
            // labelHoleExpanding
            // 
            this.labelHoleExpanding.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHoleExpanding, "labelHoleExpanding");
            this.labelHoleExpanding.Name = "labelHoleExpanding";
            // 
            // doubleBoxHoleExpandingBegin
            // 
            this.doubleBoxHoleExpandingBegin.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHoleExpandingBegin.CreateMeasureText = true;
            this.doubleBoxHoleExpandingBegin.decimalPlaces = 0;
            this.doubleBoxHoleExpandingBegin.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleExpandingBegin, "doubleBoxHoleExpandingBegin");
            this.doubleBoxHoleExpandingBegin.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxHoleExpandingBegin.Name = "doubleBoxHoleExpandingBegin";
            // 
            // labelHoleExpandingBegin
            // 
            this.labelHoleExpandingBegin.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHoleExpandingBegin, "labelHoleExpandingBegin");
            this.labelHoleExpandingBegin.Name = "labelHoleExpandingBegin";
            // 
            // doubleBoxHoleExpandingEnd
            // 
            this.doubleBoxHoleExpandingEnd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHoleExpandingEnd.CreateMeasureText = true;
            this.doubleBoxHoleExpandingEnd.decimalPlaces = 0;
            this.doubleBoxHoleExpandingEnd.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleExpandingEnd, "doubleBoxHoleExpandingEnd");
            this.doubleBoxHoleExpandingEnd.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxHoleExpandingEnd.Name = "doubleBoxHoleExpandingEnd";
            // 
            // labelHoleExpandingEnd
            // 
            this.labelHoleExpandingEnd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHoleExpandingEnd, "labelHoleExpandingEnd");
            this.labelHoleExpandingEnd.Name = "labelHoleExpandingEnd";
            // 
            // labelHoleDeepening
            // 
            this.labelHoleDeepening.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHoleDeepening, "labelHoleDeepening");
            this.labelHoleDeepening.Name = "labelHoleDeepening";
            // 
            // doubleBoxHoleDeepening
            // 
            this.doubleBoxHoleDeepening.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHoleDeepening.CreateMeasureText = true;
            this.doubleBoxHoleDeepening.decimalPlaces = 0;
            this.doubleBoxHoleDeepening.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleDeepening, "doubleBoxHoleDeepening");
            this.doubleBoxHoleDeepening.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxHoleDeepening.Name = "doubleBoxHoleDeepening";
            // 
            // doubleBoxWidth2
            // 
            this.doubleBoxWidth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxWidth2.CreateMeasureText = true;
            this.doubleBoxWidth2.decimalPlaces = 0;
            this.doubleBoxWidth2.dValue = 0D;
            resources.ApplyResources(this.doubleBoxWidth2, "doubleBoxWidth2");
            this.doubleBoxWidth2.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxWidth2.Name = "doubleBoxWidth2";
            // 
            // doubleBoxCrossM
            // 
            this.doubleBoxCrossM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCrossM.CreateMeasureText = true;
            this.doubleBoxCrossM.decimalPlaces = 0;
            this.doubleBoxCrossM.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCrossM, "doubleBoxCrossM");
            this.doubleBoxCrossM.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxCrossM.Name = "doubleBoxCrossM";
            // 
            // doubleBoxLenght
            // 
            this.doubleBoxLenght.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLenght.CreateMeasureText = true;
            this.doubleBoxLenght.decimalPlaces = 0;
            this.doubleBoxLenght.dValue = 0D;
            resources.ApplyResources(this.doubleBoxLenght, "doubleBoxLenght");
            this.doubleBoxLenght.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxLenght.Name = "doubleBoxLenght";
            // 
            // labelPegDisplacement
            // 
            this.labelPegDisplacement.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPegDisplacement, "labelPegDisplacement");
            this.labelPegDisplacement.Name = "labelPegDisplacement";
            // 
            // labelCrossMasure
            // 
            this.labelCrossMasure.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCrossMasure, "labelCrossMasure");
            this.labelCrossMasure.Name = "labelCrossMasure";
            // 
            // labelPegLength
            // 
            this.labelPegLength.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPegLength, "labelPegLength");
            this.labelPegLength.Name = "labelPegLength";
            // 
            // labelPegWidth
            // 
            this.labelPegWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPegWidth, "labelPegWidth");
            this.labelPegWidth.Name = "labelPegWidth";
            // 
            // labelPegDepth
            // 
            this.labelPegDepth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelPegDepth, "labelPegDepth");
            this.labelPegDepth.Name = "labelPegDepth";
            // 
            // doubleBoxDepth
            // 
            this.doubleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth.CreateMeasureText = true;
            this.doubleBoxDepth.decimalPlaces = 0;
            this.doubleBoxDepth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
            this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxDepth.Name = "doubleBoxDepth";
            // 
            // doubleBoxDisplacement
            // 
            this.doubleBoxDisplacement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDisplacement.CreateMeasureText = true;
            this.doubleBoxDisplacement.decimalPlaces = 0;
            this.doubleBoxDisplacement.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDisplacement, "doubleBoxDisplacement");
            this.doubleBoxDisplacement.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxDisplacement.Name = "doubleBoxDisplacement";
            // 
            // labelJointWidth
            // 
            this.labelJointWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelJointWidth, "labelJointWidth");
            this.labelJointWidth.Name = "labelJointWidth";
            // 
            // doubleBoxJointWidth
            // 
            this.doubleBoxJointWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxJointWidth.CreateMeasureText = true;
            this.doubleBoxJointWidth.decimalPlaces = 0;
            this.doubleBoxJointWidth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxJointWidth, "doubleBoxJointWidth");
            this.doubleBoxJointWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxJointWidth.Name = "doubleBoxJointWidth";
            // 
            // labelBevel
            // 
            this.labelBevel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBevel, "labelBevel");
            this.labelBevel.Name = "labelBevel";
            // 
            // dbPegBevel
            // 
            this.dbPegBevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbPegBevel.CreateMeasureText = true;
            this.dbPegBevel.decimalPlaces = 0;
            this.dbPegBevel.dValue = 0D;
            resources.ApplyResources(this.dbPegBevel, "dbPegBevel");
            this.dbPegBevel.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dbPegBevel.Name = "dbPegBevel";
            // 
            // labelOffset
            // 
            this.labelOffset.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelOffset, "labelOffset");
            this.labelOffset.Name = "labelOffset";
            // 
            // doubleBoxOffset
            // 
            this.doubleBoxOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxOffset.CreateMeasureText = true;
            this.doubleBoxOffset.decimalPlaces = 0;
            this.doubleBoxOffset.dValue = 0D;
            resources.ApplyResources(this.doubleBoxOffset, "doubleBoxOffset");
            this.doubleBoxOffset.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxOffset.Name = "doubleBoxOffset";
            // 
            // doubleBoxWidth
            // 
            this.doubleBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxWidth.CreateMeasureText = true;
            this.doubleBoxWidth.decimalPlaces = 0;
            this.doubleBoxWidth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
            this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxWidth.Name = "doubleBoxWidth";
            // 
            // labelWidth
            // 
            this.labelWidth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelWidth, "labelWidth");
            this.labelWidth.Name = "labelWidth";
            // 
            // doubleBoxCone
            // 
            this.doubleBoxCone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCone.CreateMeasureText = true;
            this.doubleBoxCone.decimalPlaces = 0;
            this.doubleBoxCone.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCone, "doubleBoxCone");
            this.doubleBoxCone.MeasureTyp = DoubleEdit.eMeasureTyp.Degree;
            this.doubleBoxCone.Name = "doubleBoxCone";
            // 
            // labelCone
            // 
            this.labelCone.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCone, "labelCone");
            this.labelCone.Name = "labelCone";
            // 
            // labelLen
            // 
            this.labelLen.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelLen, "labelLen");
            this.labelLen.Name = "labelLen";
            // 
            // doubleBoxLen
            // 
            this.doubleBoxLen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLen.CreateMeasureText = true;
            this.doubleBoxLen.decimalPlaces = 0;
            this.doubleBoxLen.dValue = 0D;
            resources.ApplyResources(this.doubleBoxLen, "doubleBoxLen");
            this.doubleBoxLen.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxLen.Name = "doubleBoxLen";
            // 
            // doubleBoxCross
            // 
            this.doubleBoxCross.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCross.CreateMeasureText = true;
            this.doubleBoxCross.decimalPlaces = 0;
            this.doubleBoxCross.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCross, "doubleBoxCross");
            this.doubleBoxCross.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.doubleBoxCross.Name = "doubleBoxCross";
            // 
            // labelCross
            // 
            this.labelCross.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelCross, "labelCross");
            this.labelCross.Name = "labelCross";
            // 
            // dbDoveDepth
            // 
            this.dbDoveDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDoveDepth.CreateMeasureText = true;
            this.dbDoveDepth.decimalPlaces = 0;
            this.dbDoveDepth.dValue = 0D;
            resources.ApplyResources(this.dbDoveDepth, "dbDoveDepth");
            this.dbDoveDepth.MeasureTyp = DoubleEdit.eMeasureTyp.MM;
            this.dbDoveDepth.Name = "dbDoveDepth";
            // 
            // lbDoveDepth
            // 
            this.lbDoveDepth.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbDoveDepth, "lbDoveDepth");
            this.lbDoveDepth.Name = "lbDoveDepth";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.ColorScheme.TabBackground = System.Drawing.SystemColors.Control;
            this.tabControl1.ColorScheme.TabBackground2 = System.Drawing.SystemColors.Control;
            this.tabControl1.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl1.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage0);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 3;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2010Backstage;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabItem1);
            this.tabControl1.Tabs.Add(this.tabItem2);
            this.tabControl1.Tabs.Add(this.tabItem3);
            this.tabControl1.Tabs.Add(this.tabItem4);
            // 
            // tabPage0
            // 
            this.tabPage0.Controls.Add(this.buttonSwitchSign);
            this.tabPage0.Controls.Add(this.chbCompoTrim);
            this.tabPage0.Controls.Add(this.label1);
            this.tabPage0.Controls.Add(this.doubleBoxAdd);
            resources.ApplyResources(this.tabPage0, "tabPage0");
            this.tabPage0.Name = "tabPage0";
            this.tabPage0.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabPage0.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabPage0.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPage0.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabPage0.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPage0.Style.GradientAngle = 90;
            this.tabPage0.TabItem = this.tabItem1;
            // 
            // buttonSwitchSign
            // 
            this.buttonSwitchSign.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonSwitchSign.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.buttonSwitchSign, "buttonSwitchSign");
            this.buttonSwitchSign.Name = "buttonSwitchSign";
            this.buttonSwitchSign.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // chbCompoTrim
            // 
            this.chbCompoTrim.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCompoTrim.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCompoTrim, "chbCompoTrim");
            this.chbCompoTrim.Name = "chbCompoTrim";
            this.chbCompoTrim.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // tabItem1
            // 
            this.tabItem1.AttachedControl = this.tabPage0;
            this.tabItem1.Name = "tabItem1";
            resources.ApplyResources(this.tabItem1, "tabItem1");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabPage3.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabPage3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPage3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabPage3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPage3.Style.GradientAngle = 90;
            this.tabPage3.TabItem = this.tabItem4;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox2.Controls.Add(this.chbDirection);
            this.groupBox2.Controls.Add(this.checkBoxChangeCone);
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
            this.groupBox2.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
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
            // chbDirection
            // 
            this.chbDirection.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbDirection.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbDirection, "chbDirection");
            this.chbDirection.Name = "chbDirection";
            this.chbDirection.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.chbDirection.CheckedChanged += new System.EventHandler(this.radioButtonDirection_CheckedChanged);
            // 
            // checkBoxChangeCone
            // 
            this.checkBoxChangeCone.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxChangeCone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxChangeCone, "checkBoxChangeCone");
            this.checkBoxChangeCone.Name = "checkBoxChangeCone";
            this.checkBoxChangeCone.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBox1.Controls.Add(this.doubleBoxCross);
            this.groupBox1.Controls.Add(this.labelLen);
            this.groupBox1.Controls.Add(this.labelCross);
            this.groupBox1.Controls.Add(this.doubleBoxLen);
            this.groupBox1.Controls.Add(this.checkBoxCrossCenter);
            this.groupBox1.Controls.Add(this.checkBoxPegLenUnlimited);
            this.groupBox1.Controls.Add(this.labelOffset);
            this.groupBox1.Controls.Add(this.lbDoveDepth);
            this.groupBox1.Controls.Add(this.doubleBoxOffset);
            this.groupBox1.Controls.Add(this.dbDoveDepth);
            this.groupBox1.Controls.Add(this.doubleBoxWidth);
            this.groupBox1.Controls.Add(this.labelCone);
            this.groupBox1.Controls.Add(this.labelWidth);
            this.groupBox1.Controls.Add(this.doubleBoxCone);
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
            this.groupBox1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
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
            // checkBoxCrossCenter
            // 
            this.checkBoxCrossCenter.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxCrossCenter.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxCrossCenter, "checkBoxCrossCenter");
            this.checkBoxCrossCenter.Name = "checkBoxCrossCenter";
            this.checkBoxCrossCenter.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxCrossCenter.CheckedChanged += new System.EventHandler(this.checkBoxCrossCenter_CheckedChanged);
            // 
            // checkBoxPegLenUnlimited
            // 
            this.checkBoxPegLenUnlimited.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxPegLenUnlimited.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxPegLenUnlimited, "checkBoxPegLenUnlimited");
            this.checkBoxPegLenUnlimited.Name = "checkBoxPegLenUnlimited";
            this.checkBoxPegLenUnlimited.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxPegLenUnlimited.CheckedChanged += new System.EventHandler(this.checkBoxPegLenUnlimited_CheckedChanged);
            // 
            // tabItem4
            // 
            this.tabItem4.AttachedControl = this.tabPage3;
            this.tabItem4.Name = "tabItem4";
            resources.ApplyResources(this.tabItem4, "tabItem4");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBoxHole);
            this.tabPage2.Controls.Add(this.groupBoxPeg);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabPage2.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabPage2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPage2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabPage2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPage2.Style.GradientAngle = 90;
            this.tabPage2.TabItem = this.tabItem3;
            // 
            // groupBoxHole
            // 
            this.groupBoxHole.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxHole.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxHole.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxHole.Controls.Add(this.chbAngular);
            this.groupBoxHole.Controls.Add(this.groupBoxExpandings);
            this.groupBoxHole.Controls.Add(this.labelHoleDeepening);
            this.groupBoxHole.Controls.Add(this.doubleBoxHoleDeepening);
            resources.ApplyResources(this.groupBoxHole, "groupBoxHole");
            this.groupBoxHole.Name = "groupBoxHole";
            // 
            // 
            // 
            this.groupBoxHole.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxHole.Style.BackColorGradientAngle = 90;
            this.groupBoxHole.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxHole.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxHole.Style.BorderBottomWidth = 1;
            this.groupBoxHole.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxHole.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxHole.Style.BorderLeftWidth = 1;
            this.groupBoxHole.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxHole.Style.BorderRightWidth = 1;
            this.groupBoxHole.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxHole.Style.BorderTopWidth = 1;
            this.groupBoxHole.Style.CornerDiameter = 4;
            this.groupBoxHole.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxHole.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxHole.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxHole.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxHole.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxHole.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbAngular
            // 
            this.chbAngular.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbAngular.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbAngular, "chbAngular");
            this.chbAngular.Name = "chbAngular";
            this.chbAngular.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            // 
            // groupBoxExpandings
            // 
            this.groupBoxExpandings.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxExpandings.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxExpandings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxExpandings.Controls.Add(this.doubleBoxHoleExpanding);
            this.groupBoxExpandings.Controls.Add(this.labelHoleExpanding);
            this.groupBoxExpandings.Controls.Add(this.labelHoleExpandingEnd);
            this.groupBoxExpandings.Controls.Add(this.doubleBoxHoleExpandingBegin);
            this.groupBoxExpandings.Controls.Add(this.doubleBoxHoleExpandingEnd);
            this.groupBoxExpandings.Controls.Add(this.labelHoleExpandingBegin);
            resources.ApplyResources(this.groupBoxExpandings, "groupBoxExpandings");
            this.groupBoxExpandings.Name = "groupBoxExpandings";
            // 
            // 
            // 
            this.groupBoxExpandings.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxExpandings.Style.BackColorGradientAngle = 90;
            this.groupBoxExpandings.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxExpandings.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxExpandings.Style.BorderBottomWidth = 1;
            this.groupBoxExpandings.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxExpandings.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxExpandings.Style.BorderLeftWidth = 1;
            this.groupBoxExpandings.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxExpandings.Style.BorderRightWidth = 1;
            this.groupBoxExpandings.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxExpandings.Style.BorderTopWidth = 1;
            this.groupBoxExpandings.Style.CornerDiameter = 4;
            this.groupBoxExpandings.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxExpandings.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxExpandings.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxExpandings.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxExpandings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxExpandings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupBoxPeg
            // 
            this.groupBoxPeg.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxPeg.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxPeg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxPeg.Controls.Add(this.doubleBoxWidth2);
            this.groupBoxPeg.Controls.Add(this.labelPegWidth);
            this.groupBoxPeg.Controls.Add(this.doubleBoxCrossM);
            this.groupBoxPeg.Controls.Add(this.dbPegBevel);
            this.groupBoxPeg.Controls.Add(this.doubleBoxLenght);
            this.groupBoxPeg.Controls.Add(this.labelBevel);
            this.groupBoxPeg.Controls.Add(this.labelPegDisplacement);
            this.groupBoxPeg.Controls.Add(this.doubleBoxJointWidth);
            this.groupBoxPeg.Controls.Add(this.labelCrossMasure);
            this.groupBoxPeg.Controls.Add(this.labelJointWidth);
            this.groupBoxPeg.Controls.Add(this.labelPegLength);
            this.groupBoxPeg.Controls.Add(this.doubleBoxDisplacement);
            this.groupBoxPeg.Controls.Add(this.doubleBoxDepth);
            this.groupBoxPeg.Controls.Add(this.labelPegDepth);
            resources.ApplyResources(this.groupBoxPeg, "groupBoxPeg");
            this.groupBoxPeg.Name = "groupBoxPeg";
            // 
            // 
            // 
            this.groupBoxPeg.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxPeg.Style.BackColorGradientAngle = 90;
            this.groupBoxPeg.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxPeg.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPeg.Style.BorderBottomWidth = 1;
            this.groupBoxPeg.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxPeg.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPeg.Style.BorderLeftWidth = 1;
            this.groupBoxPeg.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPeg.Style.BorderRightWidth = 1;
            this.groupBoxPeg.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxPeg.Style.BorderTopWidth = 1;
            this.groupBoxPeg.Style.CornerDiameter = 4;
            this.groupBoxPeg.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxPeg.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxPeg.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxPeg.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxPeg.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxPeg.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // tabItem3
            // 
            this.tabItem3.AttachedControl = this.tabPage2;
            this.tabItem3.Name = "tabItem3";
            resources.ApplyResources(this.tabItem3, "tabItem3");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelHBSLen);
            this.tabPage1.Controls.Add(this.doubleBoxHBSLen);
            this.tabPage1.Controls.Add(this.groupBoxRefSide);
            this.tabPage1.Controls.Add(this.labelHBSDepth);
            this.tabPage1.Controls.Add(this.doubleBoxHBSDepth);
            this.tabPage1.Controls.Add(this.rdbHakenblatt);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Style.BackColor1.Color = System.Drawing.SystemColors.Control;
            this.tabPage1.Style.BackColor2.Color = System.Drawing.SystemColors.Control;
            this.tabPage1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPage1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.tabPage1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPage1.Style.GradientAngle = 90;
            this.tabPage1.TabItem = this.tabItem2;
            // 
            // groupBoxRefSide
            // 
            this.groupBoxRefSide.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxRefSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRefSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxRefSide.Controls.Add(this.checkBoxTurnHBS);
            this.groupBoxRefSide.Controls.Add(this.radioBtnAlong);
            this.groupBoxRefSide.Controls.Add(this.radioBtnAcross);
            resources.ApplyResources(this.groupBoxRefSide, "groupBoxRefSide");
            this.groupBoxRefSide.Name = "groupBoxRefSide";
            // 
            // 
            // 
            this.groupBoxRefSide.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRefSide.Style.BackColorGradientAngle = 90;
            this.groupBoxRefSide.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRefSide.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderBottomWidth = 1;
            this.groupBoxRefSide.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRefSide.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderLeftWidth = 1;
            this.groupBoxRefSide.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderRightWidth = 1;
            this.groupBoxRefSide.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRefSide.Style.BorderTopWidth = 1;
            this.groupBoxRefSide.Style.CornerDiameter = 4;
            this.groupBoxRefSide.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRefSide.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxRefSide.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRefSide.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // checkBoxTurnHBS
            // 
            this.checkBoxTurnHBS.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxTurnHBS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxTurnHBS, "checkBoxTurnHBS");
            this.checkBoxTurnHBS.Name = "checkBoxTurnHBS";
            this.checkBoxTurnHBS.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxTurnHBS.TabStop = false;
            // 
            // radioBtnAlong
            // 
            this.radioBtnAlong.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnAlong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnAlong.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBtnAlong, "radioBtnAlong");
            this.radioBtnAlong.Name = "radioBtnAlong";
            this.radioBtnAlong.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.radioBtnAlong.TabStop = false;
            // 
            // radioBtnAcross
            // 
            this.radioBtnAcross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnAcross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnAcross.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBtnAcross.Checked = true;
            this.radioBtnAcross.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioBtnAcross.CheckValue = "Y";
            resources.ApplyResources(this.radioBtnAcross, "radioBtnAcross");
            this.radioBtnAcross.Name = "radioBtnAcross";
            this.radioBtnAcross.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.radioBtnAcross.TabStop = false;
            // 
            // rdbHakenblatt
            // 
            this.rdbHakenblatt.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.rdbHakenblatt.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.rdbHakenblatt, "rdbHakenblatt");
            this.rdbHakenblatt.Name = "rdbHakenblatt";
            this.rdbHakenblatt.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbHakenblatt.TabStop = false;
            // 
            // tabItem2
            // 
            this.tabItem2.AttachedControl = this.tabPage1;
            this.tabItem2.Name = "tabItem2";
            resources.ApplyResources(this.tabItem2, "tabItem2");
            // 
            // SeparateComponentsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Name = "SeparateComponentsDlg";
            this.Load += new System.EventHandler(this.SeparatePartsDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage0.ResumeLayout(false);
            this.tabPage0.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBoxHole.ResumeLayout(false);
            this.groupBoxHole.PerformLayout();
            this.groupBoxExpandings.ResumeLayout(false);
            this.groupBoxExpandings.PerformLayout();
            this.groupBoxPeg.ResumeLayout(false);
            this.groupBoxPeg.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBoxRefSide.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #region OnEvent-handlers

        /// <summary>
        /// Attached from Load after FromStandard, so filling the boxes with standard values does
        /// not start a rebuild per field. Each Leave handler copies its box into the field only
        /// when the value differs, then rebuilds.
        /// </summary>
        private void InitializeDialogEvents()
        {
            this.doubleBoxAdd.Leave += new System.EventHandler(this.doubleBoxAdd_Leave);
            this.doubleBoxHBSLen.Leave += new System.EventHandler(this.doubleBoxHBSLen_Leave);
            this.doubleBoxHBSDepth.Leave += new System.EventHandler(this.doubleBoxHBSDepth_Leave);
            this.doubleBoxHoleExpanding.Leave += new System.EventHandler(this.doubleBoxHoleExpanding_Leave);
            this.doubleBoxHoleExpandingBegin.Leave += new System.EventHandler(this.doubleBoxHoleExpandingBegin_Leave);
            this.doubleBoxHoleExpandingEnd.Leave += new System.EventHandler(this.doubleBoxHoleExpandingEnd_Leave);
            this.doubleBoxHoleDeepening.Leave += new System.EventHandler(this.doubleBoxHoleDeepening_Leave);
            this.doubleBoxWidth2.Leave += new System.EventHandler(this.doubleBoxWidth2_Leave);
            this.doubleBoxCrossM.Leave += new System.EventHandler(this.doubleBoxCrossM_Leave);
            this.doubleBoxLenght.Leave += new System.EventHandler(this.doubleBoxLenght_Leave);
            this.doubleBoxDepth.Leave += new System.EventHandler(this.doubleBoxDepth_Leave);
            this.doubleBoxDisplacement.Leave += new System.EventHandler(this.doubleBoxDisplacement_Leave);
            this.doubleBoxJointWidth.Leave += new System.EventHandler(this.doubleBoxJointWidth_Leave);
            this.dbPegBevel.Leave += new System.EventHandler(this.dbPegBevel_Leave);
            this.doubleBoxOffset.Leave += new System.EventHandler(this.doubleBoxOffset_Leave);
            this.doubleBoxWidth.Leave += new System.EventHandler(this.doubleBoxWidth_Leave);
            this.doubleBoxCone.Leave += new System.EventHandler(this.doubleBoxCone_Leave);
            this.doubleBoxLen.Leave += new System.EventHandler(this.doubleBoxLen_Leave);
            this.doubleBoxCross.Leave += new System.EventHandler(this.doubleBoxCross_Leave);
            this.dbDoveDepth.Leave += new System.EventHandler(this.dbDoveDepth_Leave);

            // Tab switching decides the joint kind through tabControl1_SelectedIndexChanged.
            tabControl1.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabControl1_SelectedIndexChanged);

            this.buttonSwitchSign.Click += new System.EventHandler(this.buttonSwitchSign_Click);
            // The trim, reference side, angular and cone boxes are read directly while the buffer
            // is rebuilt, so a plain rebuild is all their handler does.
            this.chbCompoTrim.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            this.checkBoxTurnHBS.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            this.radioBtnAlong.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            this.radioBtnAcross.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            // Hakenblatt has its own handler because it also switches the connection type, the
            // depth label and the depth value.
            this.rdbHakenblatt.CheckedChanged += new System.EventHandler(this.rdbHakenBlatt_CheckedChanged);
            this.chbAngular.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
            this.checkBoxChangeCone.CheckedChanged += new System.EventHandler(this.Checkbox_CheckedChanged);
        }

        #endregion OnEvent-handlers

        #region Help-Functions

        /// <summary>
        /// Selects the tab for mConnectionType; the default branch leaves the tab unchanged. For
        /// the two lap variants it also sets the hakenblatt box and mdHBSDepth: zero for the plain
        /// lap, so DoInBuffer later fills in half the height, and mDefaults.mLapOffset for
        /// hakenblatt.
        /// </summary>
        private void InitConnectionType()
        {
            switch (mConnectionType)
            {
                default:
                    break;

                case eConnectType.nothing:
                    tabControl1.SelectedTabIndex = 0;
                    break;

                case eConnectType.blatt:
                    mdHBSDepth = 0;
                    tabControl1.SelectedTabIndex = 1;
                    rdbHakenblatt.Checked = false;
                    break;

                case eConnectType.hakenblatt:
                    doubleBoxHBSDepth.dValue = mdHBSDepth = mDefaults.mLapOffset;
                    tabControl1.SelectedTabIndex = 1;
                    rdbHakenblatt.Checked = true;
                    break;

                case eConnectType.headPeg:
                    tabControl1.SelectedTabIndex = 2;
                    break;

                case eConnectType.dovetail:
                    tabControl1.SelectedTabIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// Turns the reference side, kept in the range 1 to 4: one step for the along option and
        /// two for the turn option, wrapping above 4. Example: 4 with along becomes 5, wrapped to
        /// 1; with turn also checked, 1 plus 2 gives 3.
        /// </summary>
        private void GetRefSide(ref int refSide)
        {
            try
            {
                if (radioBtnAlong.Checked)
                {
                    refSide++;
                    if (refSide > 4)
                        refSide -= 4;
                }

                if (checkBoxTurnHBS.Checked)
                {
                    refSide += 2;
                    if (refSide > 4)
                        refSide -= 4;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Draws markers for each component except the last whose id is not negative. A green point
        /// marks where the axis at half width meets the reference plane, and a red arrow runs to
        /// where the axis meets that plane after it is shifted by mdSign * mdAdd * 0.01. The arrow
        /// therefore shows the direction and size of the offset.
        /// </summary>
        private void ShowRefPoints()
        {
            try
            {
                // Removes the markers of the previous rebuild before new ones are added.
                beaverView3DControl1.ClearRunningObjs();
                D3DSolidModel model = beaverView3DControl1.D3DModelCache;

                for (int i = 0; i < mCntCompo - 1; i++)
                {
                    if (mCompoIDs[i] >= 0)
                    {
                        FormularCut compo = new FormularCut(TBuffer(), mCompoIDs[i], ePageTypes.Page2);
                        // The axis is scaled by 0.01, while the plane is taken from mCompoDirs
                        // unscaled; DoInBuffer instead uses that plane multiplied by 100.
                        EqRay ray = compo.GetAxis(0.5 * compo.sizeY) * 0.01;

                        EqPlane cutPlane = new EqPlane(mCompoDirs[mCntCompo - 1]);
                        VecXYZ p0 = ray.InterSection(cutPlane);

                        // Example: mdAdd 20 with mdSign -1 moves the plane by -0.2 in this scale.
                        cutPlane.InParallelDisplace(mdSign * mdAdd * 0.01);
                        VecXYZ p1 = ray.InterSection(cutPlane);

                        PointObj po = new PointObj(p0);
                        if (po != null)
                        {
                            po.color = System.Drawing.Color.Green;
                            po.sizeInPixel = 3;
                            model.runningCollection.Add(po);
                        }

                        ArrowObj ao = new ArrowObj(p0, p1);
                        if (ao != null)
                        {
                            ao.color = System.Drawing.Color.Red;
                            ao.arrowLengthInPixel = 8;
                            ao.arrowWidthInPixel = 4;
                            model.runningCollection.Add(ao);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
        /// <summary>
        /// Places a peg on one part and the matching hole on another; NODE_TrimPegAndHole computes
        /// both placements into peg and hole. With Plane1 null, ID1 and ID2 are the two halves of
        /// one cut: the cut point is where the axis meets the reference plane, and Plane2 comes
        /// from the part's nearest reference page. With planes given, the peg part is cut at
        /// Plane2. When trim is on, a second pass puts a peg on ID3 at Plane1 into the same hole
        /// part. Every unit id above 0 is appended to mJointCNCs.
        /// </summary>
        private void PlaceHeadPeg(int ID1, int ID2, int ID3, VecXYZ PointOnBorderCM, EqPlane Plane1, EqPlane Plane2)
        {
            FormularCut part1 = new FormularCut(TBuffer(), ID1, ePageTypes.Page0);
            EqRay ray1 = part1.GetAxis();
            FormularCut part2 = new FormularCut(TBuffer(), ID2, ePageTypes.Page0);
            EqRay ray2 = part2.GetAxis();

            bool switched = false;

            int uID1 = ID1;
            int uID2 = ID2;
            EqRay uRay = EqRay.Clone(ray1);
            VecXYZ outPoint;

            if (Plane1 == null)
            {
                // Decides which half carries the peg. When GetLambdaSounder for ID2's axis and the
                // border point is above 0.001, the roles swap: ID2 gets the peg, its axis becomes
                // the cutting ray, and switched is passed on when cutting units are cleared.
                double f_sound = EqRay.GetLambdaSounder(ray2, PointOnBorderCM);
                if (f_sound > 0.001)
                {
                    uID1 = ID2;
                    uID2 = ID1;
                    uRay = EqRay.Clone(ray2);

                    switched = true;
                }

                // Reference plane taken from the last component direction and scaled by 100, like
                // mTrimPlane.
                outPoint = uRay.InterSection(mCompoDirs[mCntCompo - 1] * 100.0);
                TreeCNC.GetNearestRefPage(TBuffer(), uID1, PointOnBorderCM, 0.1, ref Plane2);
                TBuffer().NODE_SetAsCurrent(uID2);
            }
            else
            {
                outPoint = uRay.InterSection(Plane2);
            }

            // Cutting units on the peg part are cleared before new units are placed.
            TBuffer().NODE_SetAsCurrent(uID1);
            TBuffer().NODE_CNC_DeleteCuttingUnits(switched);

            EqRayW cutRayW = new EqRayW(outPoint.X, outPoint.Y, outPoint.Z, uRay.Dir.X, uRay.Dir.Y, uRay.Dir.Z);

            PegAndHoleParamW peg = new PegAndHoleParamW();
            PegAndHoleParamW hole = new PegAndHoleParamW();

            // Trim gives two passes: pass 0 for the part at Plane2 and pass 1 for ID3 at Plane1.
            int step = 1;
            if (chbCompoTrim.Checked)
            {
                step = 2;
            }

            for (int k = 0; k != step; k++)
            {
                // Second pass: the cut point is where the ray meets Plane1, the ray direction is
                // reversed, and ID3's cutting units are cleared with true.
                if (k == 1)
                {
                    uID1 = ID3;
                    Plane2 = Plane1;

                    outPoint = uRay.InterSection(Plane2);

                    uRay.Dir *= -1;

                    cutRayW = new EqRayW(outPoint.X, outPoint.Y, outPoint.Z, uRay.Dir.X, uRay.Dir.Y, uRay.Dir.Z);
                    TBuffer().NODE_SetAsCurrent(uID1);
                    TBuffer().NODE_CNC_DeleteCuttingUnits(true);
                }

                // When this returns false the pass places nothing and adds no ids.
                if (TBuffer().NODE_TrimPegAndHole(uID1, cutRayW, 2, 0, mdPegDisplacement, mdPegLen, mdPegWidth, mdPegDepth, mdPegCrossM, mdJointWidth, uID2, EqPlane.Convert(Plane2), peg, hole))
                {
                    int CNC1 = -1;
                    int CNC2 = -1;

                    // Eck flag for the peg and holes: 1 when the angular box is checked, otherwise
                    // 0.
                    int tmpInt = 0;
                    if (chbAngular.Checked)
                        tmpInt = 1;

                    // Only peg type 0 is placed; any other type leaves the pass without units.
                    if (peg.lTyp == 0)
                    {
                        // First pass only. The first computation after a reset (mbDoNotCompute
                        // false) takes the largest possible peg length and shows it in the box;
                        // later computations keep the user value but never exceed the maximum.
                        // Example: a user length of 120 with a maximum of 90 gives 90.
                        if (k == 0)
                        {
                            if (mbDoNotCompute)
                            {
                                mdPegLen = Math.Min(mdPegLen, peg.MaxPegLength);
                            }
                            else
                            {
                                doubleBoxLenght.dValue = mdPegLen = peg.MaxPegLength;
                                mbDoNotCompute = true;
                            }

                        }
                        // A peg at 90 degrees with zero pitch and zero X rotation, each within
                        // 0.0001, uses the transversal unit; any other orientation uses the
                        // longitudinal one.
                        if (Math.Abs(peg.dAngle - 90) < 0.0001 && Math.Abs(peg.dPitch) < 0.0001 && Math.Abs(peg.dAngleX) < 0.0001)
                        {
                            // It is a transversal peg
                            if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfen_quer"))
                            {
                                TreeCNCKerfs.CheckTenonParams(peg, part1.sizeY, mdPegCrossM, mdPegLen, mdPegWidth, mdPegDisplacement, true);
                                TBuffer().CNC_UnitSetParameter("Wi", peg.dPitch + 90);//Convert from "Schnitt" to "Versatz"
                                TBuffer().CNC_UnitSetParameter("B", mdPegWidth);
                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth);
                                TBuffer().CNC_UnitSetParameter("Abs", mdPegDisplacement);
                                TBuffer().CNC_UnitSetParameter("Eck", tmpInt);
                                TBuffer().CNC_UnitSetParameter("L", mdPegLen);
                                TBuffer().CNC_UnitSetParameter("RL", peg.lLeft);
                                TBuffer().CNC_SetReferencePage(peg.lPage);
                                TBuffer().NODE_SetAsCurrent(uID1);
                                CNC1 = TBuffer().CNC_PlaceMachineUnit(new XYZW(peg.dX, peg.dY, 0.0));
                            }

                            // The bevel unit is placed only for a bevel box value above zero, and
                            // only when that machine unit can be selected.
                            if (dbPegBevel.dValue > 0 && TBuffer().CNC_SelectMachineUnit("CNC_Hexenschnitt"))
                            {
                                VecXYZ xyz = new VecXYZ(peg.dX, peg.dY, 0);
                                // Bevel position: from the peg point, the distance len + width is
                                // split by the angle. Example: pitch 0 gives ang 90; depth 40,
                                // joint width 0, peg width 60 and bevel 10 give len 40 and width
                                // 20, so dx is 60 and dy is near 0. X grows by 60 for lLeft 0 and
                                // shrinks by 60 otherwise.
                                double ang = peg.dPitch + 90;
                                double len = mdPegDepth + mdJointWidth;
                                double width = mdPegWidth / 2 - dbPegBevel.dValue;

                                double dx = (len + width) * Math.Sin((ang / 180.0 * Math.PI));
                                double dy = (len + width) * Math.Cos((ang / 180.0 * Math.PI));

                                xyz.Y += dy;

                                if (peg.lLeft == 0)
                                    xyz.X += dx;
                                else
                                    xyz.X -= dx;

                                TBuffer().CNC_UnitSetParameter("Hoe", 0);
                                TBuffer().CNC_UnitSetParameter("WR", 90);
                                // With ang 90 both side angles are 135: 180 - 90 + 45, and 45 +
                                // 90.
                                TBuffer().CNC_UnitSetParameter("NR", 180 - ang + 45);
                                TBuffer().CNC_UnitSetParameter("WL", 90);
                                TBuffer().CNC_UnitSetParameter("NL", 45 + ang);
                                TBuffer().CNC_UnitSetParameter("RL", peg.lLeft);
                                TBuffer().CNC_SetReferencePage(peg.lPage);
                                TBuffer().NODE_SetAsCurrent(uID1);
                                TBuffer().CNC_PlaceMachineUnit(new XYZW(xyz.X, xyz.Y, xyz.Z));
                            }
                        }
                        else
                        {
                            if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfen_laengs"))
                            {
                                TreeCNCKerfs.CheckTenonParams(peg, part1.sizeY, mdPegCrossM, mdPegLen, mdPegWidth, mdPegDisplacement, false);
                                TBuffer().CNC_UnitSetParameter("Wi", peg.dAngle);
                                TBuffer().CNC_UnitSetParameter("Nei", peg.dPitch);
                                TBuffer().CNC_UnitSetParameter("Dreh", peg.dAngleX);
                                TBuffer().CNC_UnitSetParameter("B", mdPegWidth);
                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth);
                                TBuffer().CNC_UnitSetParameter("Abs", mdPegDisplacement);
                                TBuffer().CNC_UnitSetParameter("Eck", tmpInt);
                                TBuffer().CNC_UnitSetParameter("L", mdPegLen);
                                TBuffer().CNC_UnitSetParameter("RL", peg.lLeft);
                                TBuffer().CNC_SetReferencePage(peg.lPage);
                                TBuffer().NODE_SetAsCurrent(uID1);
                                CNC1 = TBuffer().CNC_PlaceMachineUnit(new XYZW(peg.dX, peg.dY, 0.0));
                            }

                            if (dbPegBevel.dValue > 0 && TBuffer().CNC_SelectMachineUnit("CNC_Hexenschnitt"))
                            {
                                VecXYZ xyz = new VecXYZ(peg.dX, peg.dY, 0);
                                double ang = peg.dAngle;
                                double len = mdPegDepth + mdJointWidth;
                                double width = mdPegWidth / 2 - dbPegBevel.dValue;

                                // For the longitudinal peg the offset runs along X only. Example:
                                // ang 90 makes the first term near 0 and the sine 1, so dx is
                                // -(len + width), for instance -60, and X grows by 60 for lLeft 0.
                                double dx = part1.sizeY / Math.Tan(ang / 180.0 * Math.PI) - (len + width) / Math.Sin(ang / 180.0 * Math.PI);

                                if (peg.lLeft == 0)
                                    xyz.X -= dx;
                                else
                                    xyz.X += dx;

                                TBuffer().CNC_UnitSetParameter("Hoe", 0);
                                TBuffer().CNC_UnitSetParameter("WR", 180 - ang);
                                TBuffer().CNC_UnitSetParameter("NR", 135.0);
                                TBuffer().CNC_UnitSetParameter("WL", 180 - ang);
                                TBuffer().CNC_UnitSetParameter("NL", 135.0);
                                TBuffer().CNC_UnitSetParameter("RL", peg.lLeft);
                                TBuffer().CNC_SetReferencePage(peg.lPage);
                                TBuffer().NODE_SetAsCurrent(uID1);
                                TBuffer().CNC_PlaceMachineUnit(new XYZW(xyz.X, xyz.Y, xyz.Z));
                            }
                        }

                        // The hole type selects one of three machine units. Each enlarges the peg
                        // size by the expansion and deepening values. Example: peg 80 long, 60
                        // wide and 40 deep, with begin 5, end 5, expanding 2 and deepening 10,
                        // gives a hole 90 long, 64 wide and 50 deep.
                        if (hole.lTyp == 0)
                        {
                            if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfenloch_laengs"))
                            {
                                TBuffer().CNC_UnitSetParameter("L", mdPegLen + mdHoleExpandingBegin + mdHoleExpandingEnd);
                                TBuffer().CNC_UnitSetParameter("B", mdPegWidth + mdHoleExpanding * 2);
                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
                                TBuffer().CNC_UnitSetParameter("RL", hole.lLeft);
                                TBuffer().CNC_UnitSetParameter("Eck", tmpInt);
                                TBuffer().NODE_SetAsCurrent(uID2);
                                TBuffer().CNC_SetReferencePage(hole.lPage);
                                CNC2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(hole.dX + mdHoleExpandingBegin, hole.dY, 0.0));
                            }
                        }
                        else if (hole.lTyp == 1)
                        {
                            if (TBuffer().CNC_SelectMachineUnit("CNC_ZL_stirn_laengs"))
                            {
                                TBuffer().CNC_UnitSetParameter("Wi", hole.dAngle);
                                TBuffer().CNC_UnitSetParameter("L", mdPegLen + mdHoleExpandingBegin + mdHoleExpandingEnd);
                                TBuffer().CNC_UnitSetParameter("B", mdPegWidth + mdHoleExpanding * 2);
                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
                                TBuffer().CNC_UnitSetParameter("RL", hole.lLeft);
                                TBuffer().CNC_UnitSetParameter("Abs", mdPegDisplacement);
                                TBuffer().NODE_SetAsCurrent(uID2);
                                TBuffer().CNC_SetReferencePage(hole.lPage);
                                CNC2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(hole.dX, hole.dY, 0.0));
                            }
                        }
                        else if (hole.lTyp == 2)
                        {
                            if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfenloch_quer"))
                            {
                                TBuffer().CNC_UnitSetParameter("Wi", hole.dAngle);
                                // In this hole unit length and width change places: B takes the
                                // length sum and L the width sum.
                                TBuffer().CNC_UnitSetParameter("B", mdPegLen + mdHoleExpandingBegin + mdHoleExpandingEnd);
                                TBuffer().CNC_UnitSetParameter("L", mdPegWidth + mdHoleExpanding * 2);
                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
                                TBuffer().CNC_UnitSetParameter("Eck", tmpInt);
                                TBuffer().NODE_SetAsCurrent(uID2);
                                TBuffer().CNC_SetReferencePage(hole.lPage);
                                CNC2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(hole.dX, hole.dY, 0.0));
                            }
                        }

                        // Ids of 0 or below are not kept, so a unit that could not be placed does
                        // not join the joint.
                        if (CNC1 > 0)
                            mJointCNCs.Add(CNC1);
                        if (CNC2 > 0)
                            mJointCNCs.Add(CNC2);
                    }
                }
            }
        }
        /// <summary>
        /// Chooses the parts and cut point the same way as PlaceHeadPeg, but places a dovetail peg
        /// and its hole; NODE_TrimDovetailJoint computes them into lB0 (peg side) and lB1 (hole
        /// side). turnType starts at -2 when the cone box is checked and 0 otherwise. After each
        /// successful computation it takes lB0.lPage, so a second pass starts from the page the
        /// first pass used.
        /// </summary>
        private void PlaceHeadDovetail(int ID1, int ID2, int ID3, VecXYZ PointOnBorderCM, EqPlane Plane1, EqPlane Plane2)
        {
            FormularCut part1 = new FormularCut(TBuffer(), ID1, ePageTypes.Page0);
            EqRay ray1 = part1.GetAxis();
            FormularCut part2 = new FormularCut(TBuffer(), ID2, ePageTypes.Page0);
            EqRay ray2 = part2.GetAxis();

            bool switched = false;

            int uID1 = ID1;
            int uID2 = ID2;
            EqRay uRay = EqRay.Clone(ray1);
            VecXYZ outPoint;

            if (Plane1 == null)
            {
                double f_sound = EqRay.GetLambdaSounder(ray2, PointOnBorderCM);
                if (f_sound > 0.001)
                {
                    uID1 = ID2;
                    uID2 = ID1;
                    uRay = EqRay.Clone(ray2);

                    switched = true;
                }

                outPoint = uRay.InterSection(mCompoDirs[mCntCompo - 1] * 100.0);
                TreeCNC.GetNearestRefPage(TBuffer(), uID1, PointOnBorderCM, 0.1, ref Plane2);
                TBuffer().NODE_SetAsCurrent(uID2);
            }
            else
            {
                outPoint = uRay.InterSection(Plane2);
            }

            TBuffer().NODE_SetAsCurrent(uID1);
            TBuffer().NODE_CNC_DeleteCuttingUnits(switched);

            EqRayW cutRayW = new EqRayW(outPoint.X, outPoint.Y, outPoint.Z, uRay.Dir.X, uRay.Dir.Y, uRay.Dir.Z);

            PlaceParamW lB0;
            PlaceParamW lB1;

            int turnType = 0;
            if (checkBoxChangeCone.Checked)
            {
                turnType = -2;
            }

            int step = 1;
            if (chbCompoTrim.Checked)
            {
                step = 2;
            }

            for (int k = 0; k != step; k++)
            {
                lB0 = new PlaceParamW();
                lB1 = new PlaceParamW();

                // Without trim, the hole-side type is preset before the trim call.
                if (!chbCompoTrim.Checked)
                {
                    lB1.lTyp = 2;
                }

                // Second pass with trim: ID3 becomes the peg part and Plane1 the hole-side plane,
                // and cutRayW from the first pass is used again.
                if (k == 1)
                {
                    uID1 = ID3;
                    Plane2 = Plane1;
                    TBuffer().NODE_SetAsCurrent(uID1);
                    TBuffer().NODE_CNC_DeleteCuttingUnits(true);
                }

                if (TBuffer().NODE_TrimDovetailJoint(uID1, cutRayW, turnType, mDoveDirTyp, mdDoveOffset, mdDoveCross, uID2, EqPlane.Convert(Plane2), lB0, lB1))
                {
                    int tmpC1 = -1;
                    int tmpC2 = -1;

                    // Peg length is 0 with the unlimited box checked and the box value otherwise.
                    if (checkBoxPegLenUnlimited.Checked)
                        mdDoveLen = 0;
                    else
                        mdDoveLen = doubleBoxLen.dValue;

                    turnType = lB0.lPage;

                    // The peg unit is placed only for peg type 0; otherwise tmpC1 stays -1.
                    if (lB0.lTyp == 0 && TBuffer().CNC_SelectMachineUnit("CNC_SW_Zapfen_laengs_geneigt"))
                    {
                        TBuffer().CNC_UnitSetParameter("RL", lB0.lLeft);
                        TBuffer().CNC_UnitSetParameter("Wi", lB0.dAngle);
                        TBuffer().CNC_UnitSetParameter("Nei", lB0.dPitch);
                        TBuffer().CNC_UnitSetParameter("Abs", mdDoveOffset);
                        TBuffer().CNC_UnitSetParameter("B", mdDoveWidth);
                        TBuffer().CNC_UnitSetParameter("Kon", mdDoveCone);
                        TBuffer().CNC_UnitSetParameter("ZL", mdDoveLen);
                        TBuffer().CNC_UnitSetParameter("Tie", mdDoveDepth);
                        TBuffer().CNC_SetReferencePage(lB0.lPage);
                        tmpC1 = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB0.dX, lB0.dY, 0.0));
                    }

                    // Hole units go on the second part, so it is made current first.
                    TBuffer().NODE_SetAsCurrent(uID2);

                    if (lB1.lTyp == 0)
                    {
                        // Unlimited length on the hole side: with centre crossing the hole runs
                        // from the offset to the page height, otherwise the length is 0. Example:
                        // page height 200 and offset 30 give 170.
                        if (checkBoxPegLenUnlimited.Checked)
                        {
                            if (checkBoxCrossCenter.Checked)
                                mdDoveLen = lB0.dPageHeight - mdDoveOffset;
                            else
                                mdDoveLen = 0;
                        }
                        else
                        {
                            mdDoveLen = doubleBoxLen.dValue;
                        }

                        if (TBuffer().CNC_SelectMachineUnit("CNC_SW_Zapfenloch_geneigt"))
                        {
                            TBuffer().CNC_UnitSetParameter("Lage", lB1.lLeft);
                            TBuffer().CNC_UnitSetParameter("QM", lB1.dPageWidth);
                            TBuffer().CNC_UnitSetParameter("B", mdDoveWidth);
                            TBuffer().CNC_UnitSetParameter("Kon", mdDoveCone);
                            TBuffer().CNC_UnitSetParameter("L", mdDoveLen);
                            TBuffer().CNC_UnitSetParameter("Wi", lB1.dAngle);
                            TBuffer().CNC_UnitSetParameter("Ver", lB1.dZ);
                            TBuffer().CNC_UnitSetParameter("Tie", mdDoveDepth);
                            TBuffer().CNC_SetReferencePage(lB1.lPage);
                            // This hole unit is placed at lB1.dX only; its shift is written as Ver
                            // from lB1.dZ.
                            tmpC2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB1.dX, 0.0, 0.0));
                        }
                    }
                    else if (lB1.lTyp == 1)
                    {
                        if (TBuffer().CNC_SelectMachineUnit("CNC_SW_ZL_stirn_laengs"))
                        {
                            TBuffer().CNC_UnitSetParameter("RL", lB1.lLeft);
                            TBuffer().CNC_UnitSetParameter("Wi", lB1.dAngle);
                            TBuffer().CNC_UnitSetParameter("B", mdDoveWidth);
                            TBuffer().CNC_UnitSetParameter("Abs", mdDoveOffset);
                            TBuffer().CNC_UnitSetParameter("Kon", mdDoveCone);
                            TBuffer().CNC_UnitSetParameter("Ver", 0.0);
                            TBuffer().CNC_UnitSetParameter("Tie", mdDoveDepth);
                            TBuffer().CNC_SetReferencePage(lB1.lPage);
                            tmpC2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB1.dX, lB1.dY, 0.0));
                        }
                    }
                    else
                    {
                        if (TBuffer().CNC_SelectMachineUnit("CNC_SW_ZL_stirn_quer"))
                        {
                            TBuffer().CNC_UnitSetParameter("RL", lB1.lLeft);
                            TBuffer().CNC_UnitSetParameter("Wi", lB1.dAngle);
                            TBuffer().CNC_UnitSetParameter("B", mdDoveWidth);
                            TBuffer().CNC_UnitSetParameter("Abs", mdDoveOffset);
                            TBuffer().CNC_UnitSetParameter("Kon", mdDoveCone);
                            TBuffer().CNC_UnitSetParameter("Tie", mdDoveDepth);
                            TBuffer().CNC_SetReferencePage(lB1.lPage);
                            tmpC2 = TBuffer().CNC_PlaceMachineUnit(new XYZW(lB1.dX, lB1.dY, 0.0));
                        }
                    }

                    // Only ids above 0 enter the joint list.
                    if (tmpC1 > 0)
                        mJointCNCs.Add(tmpC1);
                    if (tmpC2 > 0)
                        mJointCNCs.Add(tmpC2);
                }
            }
        }
        /// <summary>
        /// Cuts a lap into both halves of a split beam. One unit goes on ID1 where its axis meets
        /// Plane1, and one on ID2 where its axis meets Plane2, on opposite reference sides.
        /// Hakenblatt uses the same unit with V and N set on both parts. The plain lap uses depth
        /// mdHBSDepth on ID1 and sizeZ minus that on ID2, so the two depths add up to the component
        /// height.
        /// </summary>
        private void PlaceLapJoint(int ID1, int ID2, int refSide, EqPlane Plane1, EqPlane Plane2)
        {
            // Applies the along and turn options to the incoming side; DoInBuffer passes 4.
            GetRefSide(ref refSide);

            FormularCut compo1 = new FormularCut(TBuffer(), ID1, FormularCut.Page(refSide));
            VecXYZ p0 = compo1.GetAxis().InterSection(Plane1);
            // The crossing point is taken into the component's local frame, and only its X is used
            // as the unit position.
            VecXYZ pCompo1 = compo1.matrixInvers.MultPoint(p0);

            // Opposite side, wrapped into 1 to 4. Example: side 4 gives 6, wrapped to 2; side 1
            // gives 3.
            int refSide2 = refSide + 2;
            if (refSide2 > 4)
                refSide2 -= 4;

            FormularCut compo2 = new FormularCut(TBuffer(), ID2, FormularCut.Page(refSide2));
            VecXYZ p1 = compo2.GetAxis().InterSection(Plane2);
            VecXYZ pCompo2 = compo2.matrixInvers.MultPoint(p1);

            int joint = -1;

            if (mConnectionType == eConnectType.hakenblatt)
            {
                if (TBuffer().CNC_SelectMachineUnit("MAC_Harzer_Hakenblatt"))
                {
                    TBuffer().CNC_UnitSetParameter("L", mdLapLen);
                    TBuffer().CNC_UnitSetParameter("V", mdHBSDepth);
                    TBuffer().CNC_UnitSetParameter("N", 30);
                    // RL is 1 on ID1 and 0 on ID2.
                    TBuffer().CNC_UnitSetParameter("RL", 1);
                    TBuffer().CNC_SetReferencePage(refSide);
                    TBuffer().NODE_SetAsCurrent(ID1);
                    joint = TBuffer().CNC_PlaceMachineUnit(new XYZW(pCompo1.X, 0, 0));
                }
            }
            else
            {
                if (TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                {
                    TBuffer().CNC_UnitSetParameter("L", mdLapLen);
                    TBuffer().CNC_UnitSetParameter("B", 0);
                    TBuffer().CNC_UnitSetParameter("T", mdHBSDepth);
                    TBuffer().CNC_UnitSetParameter("RL", 1);
                    TBuffer().CNC_SetReferencePage(refSide);
                    TBuffer().NODE_SetAsCurrent(ID1);
                    joint = TBuffer().CNC_PlaceMachineUnit(new XYZW(pCompo1.X, 0, 0));
                }
            }

            if (joint > 0)
                mJointCNCs.Add(joint);

            if (mConnectionType == eConnectType.hakenblatt)
            {
                if (TBuffer().CNC_SelectMachineUnit("MAC_Harzer_Hakenblatt"))
                {
                    TBuffer().CNC_UnitSetParameter("L", mdLapLen);
                    TBuffer().CNC_UnitSetParameter("V", mdHBSDepth);
                    TBuffer().CNC_UnitSetParameter("N", 30);
                    TBuffer().CNC_UnitSetParameter("RL", 0);
                    TBuffer().CNC_SetReferencePage(refSide2);
                    TBuffer().NODE_SetAsCurrent(ID2);
                    joint = TBuffer().CNC_PlaceMachineUnit(new XYZW(pCompo2.X, 0, 0));
                }
            }
            else
            {
                if (TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                {
                    TBuffer().CNC_UnitSetParameter("L", mdLapLen);
                    TBuffer().CNC_UnitSetParameter("B", 0);
                    // Example: sizeZ 200 with depth 100 gives 100 here; depth 60 gives 140.
                    TBuffer().CNC_UnitSetParameter("T", compo1.sizeZ - mdHBSDepth);
                    TBuffer().CNC_UnitSetParameter("RL", 0);
                    TBuffer().CNC_SetReferencePage(refSide2);
                    TBuffer().NODE_SetAsCurrent(ID2);
                    joint = TBuffer().CNC_PlaceMachineUnit(new XYZW(pCompo2.X, 0, 0));
                }
            }

            if (joint > 0)
                mJointCNCs.Add(joint);
        }

        /// <summary>
        /// Full rebuild after any input change: a new scratch buffer, then DoInBuffer, then the
        /// preview, with mbFirstCall marking the first rebuild. Errors are logged through
        /// Globals.AddError and not rethrown.
        /// </summary>
        protected override void InvalidateBuffer()
        {
            try
            {
                CreateNcTreeBuffer();
                DoInBuffer();
                GeneratePreview(mbFirstCall);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Chooses the path. More than one cutting id beyond the cut ones goes to
        /// DoInBufferMoreCutPlanes, and a plate polygon on the first component goes to
        /// DoInBufferPolygon. Otherwise each component before the last is sawn at the last one's
        /// plane: a copy is inserted, the original is sawn with a ray from the axis origin and the
        /// copy with a ray from the axis end point, and an optional joint follows.
        /// </summary>
        protected override void DoInBuffer()
        {
            try
            {
                // Example: with mCntSel1 at 1, three ids give 2 and take the multi-plane path; two
                // ids give 1 and stay here.
                if ((mCompoIDs.Length - mCntSel1) > 1)
                {
                    DoInBufferMoreCutPlanes();
                    return;
                }

                // Index of the reference component; every id before it is cut. Example: two ids
                // give 1, so only the first is cut.
                int cntC = mCompoIDs.Length - 1;
                mTrimPlane = mCompoDirs[cntC] * 100.0;
                mNewComIds = new List<List<int>>(cntC);
                mJointCNCs = new intCollection();

                int ID1;
                int m1ID;
                int destID;
                EqPlane pl2;

                // The first component, seen from its top page, decides on the first rebuild
                // whether joints are offered.
                FormularCut compo0 = new FormularCut(TBuffer(), mCompoIDs[0], FormularCut.Page(NcCollisionCollectionW.GetTopPage(TBuffer(), mCompoIDs[0])));
                PolygonW TpolyRef = TBuffer().PLATE_GetPolygon(mCompoIDs[0]);
                EqRay axis0 = compo0.GetAxis(compo0.sizeY / 2.0);

                if (mbFirstCall)
                {
                    // Joints are switched off and their tabs hidden when the first component is a
                    // plate, or when the product of its axis direction with the end point of a ray
                    // from the axis origin along the trim normal has a length above 0.01.
                    if ((axis0.Dir * new EqRay(true, axis0.Org, mTrimPlane.N).NewP2).Length() > 0.01 || TpolyRef != null)
                    {
                        tabControl1.Tabs[1].Visible = false;
                        tabControl1.Tabs[2].Visible = false;
                        tabControl1.Tabs[3].Visible = false;
                        mConnectionType = eConnectType.nothing;
                    }
                    InitConnectionType();
                }

                if (TpolyRef != null)
                {
                    DoInBufferPolygon();
                    return;
                }

                destID = mCompoIDs[cntC];

                for (int i = 0; i != cntC; i++)
                {
                    // Cleared per component, so each joint only collects the units of that
                    // component.
                    mJointCNCs.Clear();
                    mNewComIds.Add(new List<int>());

                    ID1 = mCompoIDs[i];
                    EqPlane currentPlane = new EqPlane(mTrimPlane);
                    FormularCut compo1 = new FormularCut(TBuffer(), ID1, ePageTypes.Page0);
                    EqRay ray1 = compo1.GetAxis();

                    // Example: a trim normal pointing along -X in the component's frame gives -1,
                    // so a positive mdAdd moves the cut the same way relative to each component.
                    if (compo1.matrixInvers.MultNormal(currentPlane.N).X < 0.0)
                        mdSign = -1.0;
                    else
                        mdSign = 1.0;

                    // Lap: two planes mdLapLen apart, centred on the offset. Example: mdAdd 0,
                    // mdLapLen 100 and sign 1 shift the planes by -50 and +50.
                    if (mConnectionType == eConnectType.blatt || mConnectionType == eConnectType.hakenblatt)
                    {
                        pl2 = new EqPlane(currentPlane);
                        currentPlane.InParallelDisplace(mdSign * (mdAdd - mdLapLen / 2.0));
                        pl2.InParallelDisplace(mdSign * (mdAdd + mdLapLen / 2.0));
                    }
                    else if (chbCompoTrim.Checked)
                    {
                        pl2 = new EqPlane(currentPlane);
                        FormularCut compoDest = new FormularCut(TBuffer(), destID, ePageTypes.Page4);
                        if (Math.Abs(VecXYZ.Dot(compoDest.GetPlaneXY(0.0).N, mTrimPlane.N)) > 0.01)
                        {
                            compoDest = new FormularCut(TBuffer(), destID, ePageTypes.Page1);
                        }

                        if (VecXYZ.Dot(currentPlane.N, ray1.Dir) > 0.0)
                        {
                            currentPlane.InParallelDisplace(mdAdd);
                            pl2.InParallelDisplace(-mdAdd - compoDest.sizeY);
                            pl2.N *= -1.0;
                        }
                        else
                        {
                            currentPlane.InParallelDisplace(-mdAdd - compoDest.sizeY);
                            pl2.InParallelDisplace(mdAdd);
                            currentPlane.N *= -1;
                        }
                    }
                    else
                    {
                        // No lap and no trim: one plane, shifted by mdSign * mdAdd, cuts both
                        // halves.
                        currentPlane.InParallelDisplace(mdSign * mdAdd);
                        pl2 = currentPlane;
                    }

                    // The copy is inserted under ID1's parent and becomes the second half.
                    m1ID = TBuffer().BOUGH_InsertNode(TBuffer().NODE_GetParentID(ID1, 1), true, TBuffer(), ID1);

                    // A saw result below 0 marks the component -1 and records -1 in mNewComIds,
                    // and the replace step skips both.
                    if (TBuffer().CNC_PlaceSaw(ID1, new EqRayW(ray1.Org.X, ray1.Org.Y, ray1.Org.Z, 0, 0, 0, 1), EqPlane.Convert(currentPlane), new EqPlaneW(), 0.0, false) < 0)
                    {
                        mCompoIDs[i] = -1;
                        mNewComIds[i].Add(-1);
                    }
                    else
                    {
                        VecXYZ p2 = ray1.NewP2;
                        if (TBuffer().CNC_PlaceSaw(m1ID, new EqRayW(p2.X, p2.Y, p2.Z, 0, 0, 0, 1), EqPlane.Convert(pl2), new EqPlaneW(), 0.0, false) < 0)
                        {
                            mCompoIDs[i] = -1;
                            mNewComIds[i].Add(-1);
                        }
                        else
                        {
                            mNewComIds[i].Add(m1ID);
                            TBuffer().SOLID_Compute(ID1);
                            TBuffer().SOLID_Compute(m1ID);

                            // For joints the new half m1ID carries the peg; the hole goes into the
                            // reference component with trim and into the original half without it.
                            if (mConnectionType == eConnectType.headPeg || mConnectionType == eConnectType.dovetail)
                            {
                                if (mConnectionType == eConnectType.headPeg)
                                {
                                    if (chbCompoTrim.Checked)
                                        PlaceHeadPeg(m1ID, destID, ID1, mCompoDirs[i].P * 100.0, currentPlane, pl2);
                                    else
                                        PlaceHeadPeg(m1ID, ID1, 0, mCompoDirs[i].P * 100.0, null, null);
                                }
                                else
                                {
                                    if (chbCompoTrim.Checked)
                                        PlaceHeadDovetail(m1ID, destID, ID1, mCompoDirs[i].P * 100.0, currentPlane, pl2);
                                    else
                                        PlaceHeadDovetail(m1ID, ID1, 0, mCompoDirs[i].P * 100.0, null, null);
                                }

                                // Units become one joint only when at least two were placed, for
                                // example a peg and its hole.
                                if (mJointCNCs.Count > 1)
                                {
                                    TBuffer().JOINT_Create("Zapfen und Zapfenloch", 50003);
                                    foreach (intObj obj in mJointCNCs)
                                    {
                                        TBuffer().JOINT_Add(obj.mVal);
                                    }
                                }
                            }

                            if (mConnectionType == eConnectType.blatt || mConnectionType == eConnectType.hakenblatt)
                            {
                                // A plain lap with no depth set gets half the component height.
                                // Example: sizeZ 160 gives 80 for both units.
                                if (mConnectionType == eConnectType.blatt && mdHBSDepth == 0)
                                {
                                    doubleBoxHBSDepth.dValue = mdHBSDepth = compo1.sizeZ * 0.5;
                                }

                                PlaceLapJoint(ID1, m1ID, 4, currentPlane, pl2);

                                if (mJointCNCs.Count > 1)
                                {
                                    if (mConnectionType == eConnectType.hakenblatt)
                                        TBuffer().JOINT_Create("Harzer Hakenblatt", 50014);
                                    else
                                        TBuffer().JOINT_Create(this.mStringMan.FindStringByKey("Laengsblatt"), 50002);

                                    foreach (intObj obj in mJointCNCs)
                                    {
                                        TBuffer().JOINT_Add(obj.mVal);
                                    }
                                }
                            }
                        }
                    }
                }

                // Markers use the sign and offset of this rebuild.
                ShowRefPoints();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds one ray per polygon edge in point order, including the closing edge from the last
        /// point back to the first, so n points give n rays. Callers use this order as the edge
        /// index.
        /// </summary>
        private List<EqRay> GetEdgeRaysFromPolygon(PolygonW poly)
        {
            List<EqRay> edgeRays = new List<EqRay>();
            for (int j = 1; j < poly.Count; j++)
            {
                EqRay r = new EqRay(true, poly.Item(j - 1), poly.Item(j), null);
                edgeRays.Add(r);
            }
            edgeRays.Add(new EqRay(true, poly.Item(poly.Count - 1), poly.Item(0), null));
            return edgeRays;
        }

        /// <summary>
        /// Splits plates. Each cut plate's outline is moved into world coordinates and its edges
        /// are intersected with the reference plane. A large rectangle on one side of the cut line,
        /// or the band between two planes with trim, is then subtracted in the plate's own
        /// coordinates. The first remaining piece stays in the original node; further pieces, and
        /// without trim the part inside the rectangle, get new nodes under the same parent.
        /// </summary>
        private void DoInBufferPolygon()
        {
            try
            {
                for (int i = 0; i < mCntSel1; i++)
                {
                    int compoID = mCompoIDs[i];
                    PolygonW poly = TBuffer().PLATE_GetPolygon(compoID);
                    if (poly != null)
                    {
                        // The untransformed copy keeps plate coordinates for the boolean
                        // operations and for MovePlateLocal.
                        PolygonW oriPoly = poly.Clone();
                        Matrix43W polyMat = TBuffer().PLATE_GetMatrix(mCompoIDs[i]);
                        poly.Trans(polyMat);
                        List<EqRay> edgeRays = GetEdgeRaysFromPolygon(poly);

                        // The reference plane comes from index mCntSel1, the first id after the
                        // cut plates.
                        EqPlane cutPlane = mCompoDirs[mCntSel1] * 100.0;
                        EqPlane cutPlane2 = null;

                        if (chbCompoTrim.Checked)
                        {
                            FormularCut part0 = new FormularCut(TBuffer(), compoID, ePageTypes.Page0);
                            EqRay ray1 = part0.GetAxis();
                            cutPlane2 = new EqPlane(cutPlane);
                            FormularCut cRef = new FormularCut(TBuffer(), mCompoIDs[mCntSel1], ePageTypes.Page4);
                            // Same gap-size rule as for beams, tested against mTrimPlane's normal
                            // as DoInBuffer set it.
                            if (Math.Abs(VecXYZ.Dot(cRef.GetPlaneXY(0.0).N, mTrimPlane.N)) > 0.01)
                            {
                                cRef = new FormularCut(TBuffer(), mCompoIDs[mCntSel1], ePageTypes.Page1);
                            }

                            if (VecXYZ.Dot(cutPlane.N, ray1.Dir) > 0.0)
                            {
                                cutPlane.InParallelDisplace(mdAdd);
                                cutPlane2.InParallelDisplace(-mdAdd - cRef.sizeY);
                                cutPlane2.N *= -1.0;
                            }
                            else
                            {
                                cutPlane.InParallelDisplace(-mdAdd - cRef.sizeY);
                                cutPlane2.InParallelDisplace(mdAdd);
                                cutPlane.N *= -1;
                            }
                        }
                        else
                        {
                            cutPlane.InParallelDisplace(mdAdd);
                        }

                        List<KeyValue<int, VecXYZ>> cutPoints = new List<KeyValue<int, VecXYZ>>();
                        // Only the first two crossings count, and a crossing counts only when it
                        // lies on its edge within 0.001. With fewer than two the plate is left as
                        // it is.
                        for (int j = 0; j < edgeRays.Count; j++)
                        {
                            VecXYZ ip = edgeRays[j].InterSection(cutPlane);
                            if (ip != null && edgeRays[j].IsPointOn(ip, 0.001))
                            {
                                cutPoints.Add(new KeyValue<int, VecXYZ>(j, ip));
                                if (cutPoints.Count == 2)
                                    break;
                            }
                        }

                        if (cutPoints.Count >= 2)
                        {
                            double sx = oriPoly.Get_Xmax() - oriPoly.Get_Xmin();
                            double sy = oriPoly.Get_Ymax() - oriPoly.Get_Ymin();
                            // The rectangle uses the larger plate extent. Example: a 2400 by 1200
                            // plate gives 2400, so the cut line is extended 2400 past both
                            // crossings and the rectangle is 2400 deep.
                            double sizeForCutRectangle = Math.Max(sx, sy);

                            Matrix43 invPolyMat = Matrix43.Invert(polyMat);
                            VecXYZ p0 = invPolyMat.MultPoint(cutPoints[0].mValue);
                            VecXYZ p1 = invPolyMat.MultPoint(cutPoints[1].mValue);
                            VecXYZ dir = p1 - p0;
                            double len = dir.Length();
                            dir.Normalize();
                            // dir2 is dir turned by 90 degrees in the plate plane and gives the
                            // rectangle its depth.
                            VecXYZ dir2 = new VecXYZ(-dir.Y, dir.X, 0);
                            dir *= sizeForCutRectangle;
                            dir2 *= sizeForCutRectangle;

                            PolygonW cutRectangle = new PolygonW();
                            // With trim, the far side of the band lies at the projections of the
                            // two crossings onto the second plane, so the rectangle spans the band
                            // between the planes.
                            if (cutPlane2 != null)
                            {
                                cutRectangle.Add((p1 + dir).convertPolyPoint());
                                cutRectangle.Add((p0 - dir).convertPolyPoint());
                                cutRectangle.Add((invPolyMat.MultPoint(EqPlane.GetPointProjection(cutPlane2, cutPoints[0].mValue)) - dir).convertPolyPoint());
                                cutRectangle.Add((invPolyMat.MultPoint(EqPlane.GetPointProjection(cutPlane2, cutPoints[1].mValue)) + dir).convertPolyPoint());
                            }
                            else
                            {
                                cutRectangle.Add((p1 + dir).convertPolyPoint());
                                cutRectangle.Add((p0 - dir).convertPolyPoint());
                                cutRectangle.Add((p0 - dir + dir2).convertPolyPoint());
                                cutRectangle.Add((p1 + dir + dir2).convertPolyPoint());
                            }

                            PolygonArrayW cutP = new PolygonArrayW();
                            cutP.Add(cutRectangle);
                            // The difference keeps the pieces outside the rectangle.
                            PolygonArrayW resPolg = PolygonW.BoolDifference(oriPoly, cutP, false, 1);

                            if (resPolg != null && resPolg.Count != 0)
                            {
                                PolygonArrayW resPolg2 = null;
                                // Without trim the part inside the rectangle is the other half. If
                                // that part is empty, this plate is skipped entirely.
                                if (cutPlane2 == null)
                                {
                                    resPolg2 = PolygonW.BoolIntersection(oriPoly, cutRectangle, 1);
                                    if (resPolg2 == null || resPolg2.Count == 0)
                                        continue;
                                }

                                int tmpMachNr = TBuffer().NODE_GetMachineNumber(compoID);
                                List<int> newIDs = new List<int>();
                                PolygonW pp;

                                // Pieces from index 1 on go to new nodes, which are inserted from
                                // compoID before its own polygon is replaced at the end with piece
                                // 0.
                                for (int j = 1; j < resPolg.Count; j++)
                                {
                                    int newID = TBuffer().BOUGH_InsertNode(TBuffer().NODE_GetParentID(compoID, 1), false, TBuffer(), compoID);
                                    pp = resPolg.Item(j);
                                    TBuffer().PLATE_SetPolygon(newID, pp);
                                    newIDs.Add(newID);
                                    // Plates with machine number 83010 keep their placement; all
                                    // others are moved and resized to fit the new outline.
                                    if (tmpMachNr != 83010)
                                        MovePlateLocal(newID, oriPoly, pp);
                                }

                                if (resPolg2 != null)
                                {
                                    for (int j = 0; j < resPolg2.Count; j++)
                                    {
                                        int newID = TBuffer().BOUGH_InsertNode(TBuffer().NODE_GetParentID(compoID, 1), false, TBuffer(), compoID);
                                        pp = resPolg2.Item(j);
                                        TBuffer().PLATE_SetPolygon(newID, pp);
                                        newIDs.Add(newID);
                                        if (tmpMachNr != 83010)
                                            MovePlateLocal(newID, oriPoly, pp);
                                    }
                                }

                                // One list per plate that was split.
                                mNewComIds.Add(newIDs);

                                pp = resPolg.Item(0);
                                TBuffer().PLATE_SetPolygon(compoID, pp);
                                if (tmpMachNr != 83010)
                                    MovePlateLocal(compoID, oriPoly, pp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Writes the new outline's size into the node parameters and moves the node by the offset
        /// of the outline's lower corner from the original's. Machine number 10506 stores the Y
        /// size in parameter 2 instead of 1 and passes the Y shift as the third move value.
        /// Example: original minimum (0,0) and new minimum (1200,0), size 1200 by 2500, give
        /// parameters 1200 and 2500 and a move of 1200 in X.
        /// </summary>
        private void MovePlateLocal(int id, PolygonW ori, PolygonW newPoly)
        {
            try
            {
                TBuffer().NODE_SetAsCurrent(id);
                bool wandplatte = TBuffer().NODE_GetMachineNumber() == 10506;
                TBuffer().NODE_ParameterSet(-1, 0, newPoly.Get_Xmax() - newPoly.Get_Xmin());
                TBuffer().NODE_ParameterSet(-1, wandplatte ? 2 : 1, newPoly.Get_Ymax() - newPoly.Get_Ymin());
                double distancey = newPoly.Get_Ymin() - ori.Get_Ymin();
                double distancez = 0;
                TBuffer().NODE_LocalMoveBough(-1, true, newPoly.Get_Xmin() - ori.Get_Xmin(), wandplatte ? distancez : distancey, wandplatte ? distancey : distancez);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Plate variant of the multi-plane split. Each cut plate outline is cut by every plane
        /// from index mCntSel1 up to mCntCompo - 1 in turn, each pass splitting all pieces produced
        /// so far, and the pieces are then brought back to plate coordinates. The first piece stays
        /// in the original node and the rest become new nodes; joints are switched off on the first
        /// rebuild.
        /// </summary>
        private void DoInBufferMoreCutPlanesPolygons()
        {
            try
            {
                mNewComIds = new List<List<int>>(mCntSel1);
                mJointCNCs = new intCollection();

                if (mbFirstCall)
                {
                    tabControl1.Tabs[1].Visible = false;
                    tabControl1.Tabs[2].Visible = false;
                    tabControl1.Tabs[3].Visible = false;
                    mConnectionType = eConnectType.nothing;
                    InitConnectionType();
                }

                NCTreeStructW tmpTree = new NCTreeStructW();

                for (int i = 0; i < mCntSel1; i++)
                {
                    int compoID = mCompoIDs[i];
                    PolygonW poly = TBuffer().PLATE_GetPolygon(compoID);
                    if (poly != null)
                    {
                        PolygonW oriPoly = poly.Clone();
                        Matrix43W polyMat = TBuffer().PLATE_GetMatrix(mCompoIDs[i]);
                        poly.Trans(polyMat);
                        Matrix43 polyMatInv = Matrix43.Invert(polyMat);

                        List<PolygonW> polys = new List<PolygonW>();
                        polys.Add(poly);

                        for (int q = mCntSel1; q < mCntCompo; q++)
                        {
                            // Example: two planes on one plate give 2 pieces after the first pass,
                            // and 3 after the second if it crosses only one of them.
                            polys = GetCuttedPolygons(compoID, polyMatInv, polyMat, polys, q);
                        }

                        Matrix43W invMatW = polyMatInv.ConvertW();
                        // GetCuttedPolygons returns world coordinates, so the pieces are
                        // transformed back here.
                        polys.ForEach((PolygonW po) => { po.Trans(invMatW); });

                        int tmpMachNr = TBuffer().NODE_GetMachineNumber(compoID);
                        List<int> newIDs = new List<int>();
                        PolygonW pp;

                        for (int j = 1; j < polys.Count; j++)
                        {
                            int newID = TBuffer().BOUGH_InsertNode(TBuffer().NODE_GetParentID(compoID, 1), false, TBuffer(), compoID);
                            pp = polys[j];
                            TBuffer().PLATE_SetPolygon(newID, pp);
                            newIDs.Add(newID);
                            if (tmpMachNr != 83010)
                                MovePlateLocal(newID, oriPoly, pp);
                        }

                        mNewComIds.Add(newIDs);

                        pp = polys[0];
                        TBuffer().PLATE_SetPolygon(compoID, pp);
                        if (tmpMachNr != 83010)
                            MovePlateLocal(compoID, oriPoly, pp);
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Cuts each polygon in polys (world coordinates) at the plane of entry selCutPlane with
        /// the same rectangle method as DoInBufferPolygon, and returns all pieces in world
        /// coordinates. A polygon that the plane does not cross twice is passed through unchanged.
        /// After an exception the input list is returned.
        /// </summary>
        private List<PolygonW> GetCuttedPolygons(int compoID, Matrix43 polyMatInv, Matrix43W polyMat, List<PolygonW> polys, int selCutPlane)
        {
            try
            {
                List<PolygonW> res = new List<PolygonW>();
                FormularCut part0;
                EqRay ray1;
                EqPlane cutPlane = mCompoDirs[selCutPlane] * 100.0;
                EqPlane cutPlane2 = null;

                if (chbCompoTrim.Checked)
                {
                    part0 = new FormularCut(TBuffer(), compoID, ePageTypes.Page0);
                    ray1 = part0.GetAxis();
                    cutPlane2 = new EqPlane(cutPlane);
                    FormularCut cRef = new FormularCut(TBuffer(), mCompoIDs[selCutPlane], ePageTypes.Page4);
                    if (Math.Abs(VecXYZ.Dot(cRef.GetPlaneXY(0.0).N, cutPlane.N)) > 0.01)
                    {
                        cRef = new FormularCut(TBuffer(), mCompoIDs[selCutPlane], ePageTypes.Page1);
                    }

                    if (VecXYZ.Dot(cutPlane.N, ray1.Dir) > 0.0)
                    {
                        cutPlane.InParallelDisplace(mdAdd);
                        cutPlane2.InParallelDisplace(-mdAdd - cRef.sizeY);
                        cutPlane2.N *= -1.0;
                    }
                    else
                    {
                        cutPlane.InParallelDisplace(-mdAdd - cRef.sizeY);
                        cutPlane2.InParallelDisplace(mdAdd);
                        cutPlane.N *= -1;
                    }
                }
                else
                {
                    cutPlane.InParallelDisplace(mdAdd);
                }

                foreach (PolygonW polyO in polys)
                {
                    PolygonW poly = polyO.Clone();
                    poly.Trans(polyMatInv.ConvertW());
                    List<EqRay> edgeRays = GetEdgeRaysFromPolygon(polyO);

                    List<KeyValue<int, VecXYZ>> cutPoints = new List<KeyValue<int, VecXYZ>>();
                    for (int j = 0; j < edgeRays.Count; j++)
                    {
                        VecXYZ ip = edgeRays[j].InterSection(cutPlane);
                        if (ip != null && edgeRays[j].IsPointOn(ip, 0.001))
                        {
                            cutPoints.Add(new KeyValue<int, VecXYZ>(j, ip));
                            if (cutPoints.Count == 2)
                                break;
                        }
                    }

                    // An uncrossed polygon is moved to plate coordinates here, so the single
                    // transform at the end restores it like the new pieces.
                    if (cutPoints.Count < 2)
                    {
                        polyO.Trans(polyMatInv.ConvertW());
                        res.Add(polyO);
                        continue;
                    }

                    double sx = poly.Get_Xmax() - poly.Get_Xmin();
                    double sy = poly.Get_Ymax() - poly.Get_Ymin();
                    double sizeForCutRectangle = Math.Max(sx, sy);

                    VecXYZ p0 = polyMatInv.MultPoint(cutPoints[0].mValue);
                    VecXYZ p1 = polyMatInv.MultPoint(cutPoints[1].mValue);
                    VecXYZ dir = p1 - p0;
                    double len = dir.Length();
                    dir.Normalize();
                    VecXYZ dir2 = new VecXYZ(-dir.Y, dir.X, 0);
                    dir *= sizeForCutRectangle;
                    dir2 *= sizeForCutRectangle;

                    PolygonW cutRectangle = new PolygonW();
                    if (cutPlane2 != null)
                    {
                        cutRectangle.Add((p1 + dir).convertPolyPoint());
                        cutRectangle.Add((p0 - dir).convertPolyPoint());
                        cutRectangle.Add((polyMatInv.MultPoint(EqPlane.GetPointProjection(cutPlane2, cutPoints[0].mValue)) - dir).convertPolyPoint());
                        cutRectangle.Add((polyMatInv.MultPoint(EqPlane.GetPointProjection(cutPlane2, cutPoints[1].mValue)) + dir).convertPolyPoint());
                    }
                    else
                    {
                        cutRectangle.Add((p1 + dir).convertPolyPoint());
                        cutRectangle.Add((p0 - dir).convertPolyPoint());
                        cutRectangle.Add((p0 - dir + dir2).convertPolyPoint());
                        cutRectangle.Add((p1 + dir + dir2).convertPolyPoint());
                    }

                    PolygonArrayW cutP = new PolygonArrayW();
                    cutP.Add(cutRectangle);
                    PolygonArrayW resPolg = PolygonW.BoolDifference(poly, cutP, false, 1);
                    // An empty difference leaves this polygon out of the result.
                    if (resPolg == null || resPolg.Count == 0)
                        continue;

                    PolygonArrayW resPolg2 = null;
                    if (cutPlane2 == null)
                    {
                        resPolg2 = PolygonW.BoolIntersection(poly, cutRectangle, 1);
                        if (resPolg2 == null || resPolg2.Count == 0)
                            continue;
                    }

                    for (int j = 0; j < resPolg.Count; j++)
                    {
                        res.Add(resPolg.Item(j));
                    }

                    if (resPolg2 != null)
                    {
                        for (int j = 0; j < resPolg2.Count; j++)
                        {
                            res.Add(resPolg2.Item(j));
                        }
                    }
                }

                // At this point every piece, new or passed through, is in plate coordinates, so
                // one transform returns them all to world coordinates.
                res.ForEach((PolygonW p) => { p.Trans(polyMat); });
                return res;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return polys;
        }

        /// <summary>
        /// Beam variant of the multi-plane split. Each cut component is split by every reference
        /// plane its axis crosses, in order along the axis. Each cut saws the current piece and a
        /// fresh copy, and the copy is what the next plane cuts, so one component becomes a chain;
        /// the copies' ids go to mNewComIds.
        /// </summary>
        private void DoInBufferMoreCutPlanes()
        {
            try
            {
                // Plates go to the polygon variant.
                if (TBuffer().PLATE_GetPolygon(mCompoIDs[0]) != null)
                {
                    DoInBufferMoreCutPlanesPolygons();
                    return;
                }

                mNewComIds = new List<List<int>>(mCntSel1);
                mJointCNCs = new intCollection();

                if (mbFirstCall)
                {
                    tabControl1.Tabs[1].Visible = false;
                    tabControl1.Tabs[2].Visible = false;
                    tabControl1.Tabs[3].Visible = false;
                    mConnectionType = eConnectType.nothing;
                    InitConnectionType();
                }

                NCTreeStructW tmpTree = new NCTreeStructW();

                for (int i = 0; i < mCntSel1; i++)
                {
                    List<int> newIDs = new List<int>();
                    FormularCut part0 = new FormularCut(TBuffer(), mCompoIDs[i], ePageTypes.Page0);
                    EqRay ray1 = part0.GetAxis();
                    // Local frame with X along the axis, so a point's X is its distance along the
                    // beam.
                    Matrix43 mInv = Matrix43.FromTwoPoints(ray1.Org, ray1.NewP2);
                    mInv = mInv.Invert();

                    List<EqPlane> cPls = new List<EqPlane>();
                    List<double> cDistance = new List<double>();

                    for (int q = mCntSel1; q < mCompoIDs.Length; q++)
                    {
                        EqPlane cutPlane = mCompoDirs[q] * 100.0;
                        cutPlane.Tag = mCompoIDs[q];
                        VecXYZ ip = ray1.InterSection(cutPlane);
                        // Planes the axis does not cross within 0.01 are ignored.
                        if (ray1.IsPointOn(ip, 0.01))
                        {
                            cPls.Add(cutPlane);
                            ip = mInv.MultPoint(ip);
                            cDistance.Add(ip.X);
                        }
                    }

                    // Sorts planes by that distance. Example: crossings at 300, 100 and 200 are
                    // cut in the order 100, 200, 300.
                    BubbleSort.Sort(cDistance, cPls);

                    int destID = mCompoIDs[i];
                    for (int q = 0; q < cPls.Count; q++)
                    {
                        // Tag holds the id of the reference component that gave this plane; trim
                        // needs it for the gap size.
                        int nextCutID = (int)cPls[q].Tag;
                        mTrimPlane = cPls[q];
                        EqPlane currentPlane = new EqPlane(cPls[q]);
                        FormularCut part1 = new FormularCut(TBuffer(), destID, ePageTypes.Page0);
                        EqRay ray1b = part1.GetAxis();

                        if (part1.matrixInvers.MultNormal(currentPlane.N).X < 0.0)
                            mdSign = -1.0;
                        else
                            mdSign = 1.0;

                        EqPlane pl2;
                        if (chbCompoTrim.Checked)
                        {
                            pl2 = new EqPlane(currentPlane);
                            FormularCut part2 = new FormularCut(TBuffer(), nextCutID, ePageTypes.Page4);
                            if (Math.Abs(VecXYZ.Dot(part2.GetPlaneXY(0.0).N, mTrimPlane.N)) > 0.01)
                            {
                                part2 = new FormularCut(TBuffer(), nextCutID, ePageTypes.Page1);
                            }

                            if (VecXYZ.Dot(currentPlane.N, ray1b.Dir) > 0.0)
                            {
                                currentPlane.InParallelDisplace(mdAdd);
                                pl2.InParallelDisplace(-mdAdd - part2.sizeY);
                                pl2.N *= -1.0;
                            }
                            else
                            {
                                currentPlane.InParallelDisplace(-mdAdd - part2.sizeY);
                                pl2.InParallelDisplace(mdAdd);
                                currentPlane.N *= -1;
                            }

                            // With trim, both shifted planes must still cross the original axis,
                            // otherwise this plane is skipped.
                            VecXYZ tmps = ray1.InterSection(currentPlane);
                            if (!ray1.IsPointOn(tmps, 0.01))
                                continue;

                            tmps = ray1.InterSection(pl2);
                            if (!ray1.IsPointOn(tmps, 0.01))
                                continue;
                        }
                        else
                        {
                            currentPlane.InParallelDisplace(mdSign * mdAdd);
                            pl2 = currentPlane;

                            VecXYZ tmps = ray1.InterSection(currentPlane);
                            if (!ray1.IsPointOn(tmps, 0.01))
                                continue;
                        }

                        int m1ID = TBuffer().BOUGH_InsertNode(TBuffer().NODE_GetParentID(destID, 1), false, TBuffer(), destID);

                        if (TBuffer().CNC_PlaceSaw(destID, new EqRayW(ray1b.Org.X, ray1b.Org.Y, ray1b.Org.Z, 0, 0, 0), EqPlane.Convert(currentPlane), new EqPlaneW(), 0.0, false) < 0)
                        {
                            // A failed saw marks the component -1, while copies added for earlier
                            // planes stay in newIDs.
                            mCompoIDs[i] = -1;
                        }
                        else
                        {
                            VecXYZ pNew = ray1b.NewP2;
                            if (TBuffer().CNC_PlaceSaw(m1ID, new EqRayW(pNew.X, pNew.Y, pNew.Z, 0, 0, 0), EqPlane.Convert(pl2), new EqPlaneW(), 0.0, false) < 0)
                            {
                                mCompoIDs[i] = -1;
                            }
                            else
                            {
                                newIDs.Add(m1ID);
                                TBuffer().SOLID_Compute(destID);
                                TBuffer().SOLID_Compute(m1ID);
                                // The copy is the piece that the next plane cuts.
                                destID = m1ID;
                            }
                        }
                    }

                    mNewComIds.Add(newIDs);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #endregion Help-Functions

        #region ReplaceCompo

        /// <summary>
        /// Writes the result into the project tree as one undo step. First the new pieces are
        /// inserted next to their originals and drawn, then each original is replaced by its cut
        /// version from the buffer, and then roof numbers are updated for every new and replaced
        /// node. Without an MDI parent the parentless replace method runs instead.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                if (mMdiParent == null)
                {
                    this.ReplaceComponentsForAllplan();
                    return;
                }

                NCTreeStructW tmpTree;
                int tmpCount;

                UndoBaseObj ub = new UndoBaseObj();
                ub.text = this.Text;
                UndoNcTreeObj undoOne = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
                UndoNcTreeObj undoTwo = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Place);

                // Without trim the reference component is not sawn, so its id is set to -1 and it
                // is left out of the replacement.
                if (!chbCompoTrim.Checked)
                {
                    mCompoIDs[mCompoIDs.Length - 1] = -1;
                }

                for (int i = 0; i < mCntSel1; i++)
                {
                    foreach (int destID in mNewComIds[i])
                    {
                        // Negative ids mark failed cuts and are skipped.
                        if (destID >= 0)
                        {
                            TBuffer().CNC_DeleteOuterCNCUnits(destID, 0.01);
                            ProjectTree().BOUGH_InsertNode(ProjectTree().NODE_GetParentID(mCompoIDs[i], 1), TBuffer(), destID);
                            tmpTree = new NCTreeStructW(false);
                            // A separate tree keeps a copy of the inserted node for the Place undo
                            // entry.
                            tmpTree.BOUGH_InsertNode(0, true, ProjectTree(), destID);
                            ProjectTree().SOLID_Compute(destID);
                            tmpCount = ProjectTree().SOLID_CollectionCreate(destID);
                            for (int j = 0; j != tmpCount; j++)
                            {
                                mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), j));
                            }
                            undoTwo.AddPartialTree(tmpTree, destID, destID);
                        }
                    }
                }

                // deleted keeps an original from being replaced twice when its id appears more
                // than once, and later lists the originals for roof numbering.
                List<int> deleted = new List<int>();
                foreach (int i in this.mCompoIDs)
                {
                    if (i >= 0 && !deleted.Contains(i))
                    {
                        deleted.Add(i);
                        mMdiParent.view.DeleteBoughObjects(i);
                        TBuffer().CNC_DeleteOuterCNCUnits(i, 0.01);
                        tmpTree = new NCTreeStructW(false);
                        tmpTree.BOUGH_InsertNode(0, true, ProjectTree(), i);
                        if (ProjectTree().BOUGH_Replace(i, TBuffer(), i))
                        {
                            ProjectTree().SOLID_Compute(i);
                            tmpCount = ProjectTree().SOLID_CollectionCreate(i);
                            for (int j = 0; j != tmpCount; j++)
                            {
                                mMdiParent.view.AddTesselObj(MBaseObj.CreateFromSolid(ProjectTree(), j));
                            }
                            undoOne.AddPartialTree(tmpTree, i, i);
                        }
                    }
                }

                foreach (List<int> l in this.mNewComIds)
                {
                    foreach (int v in l)
                    {
                        mMdiParent.project.RoofNumbersAutoCut(v);
                    }
                }

                foreach (int i in deleted)
                {
                    mMdiParent.project.RoofNumbersAutoCut(i);
                }

                // The Place entry is added before the Replace entry. Entries reported as disposed
                // are left out, and the undo step is registered only when it is not disposed
                // itself.
                if (!undoTwo.disposed)
                    ub.AddPartial(undoTwo);
                if (!undoOne.disposed)
                    ub.AddPartial(undoOne);
                if (!ub.disposed)
                    mMdiParent.AddUndo(ub);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Parentless replace: each original is replaced from the buffer, and for each cut
        /// component only its first new piece, mNewComIds[i][0], is inserted next to it. The
        /// reference id is replaced only with trim, and the loop stops after it.
        /// </summary>
        protected override void ReplaceComponentsForAllplan()
        {
            try
            {
                int cnt = mCompoIDs.Length - 1;
                int oriID;
                int newID;

                if (!chbCompoTrim.Checked)
                {
                    mCompoIDs[cnt] = -1;
                }

                for (int i = 0; i != mCompoIDs.Length; i++)
                {
                    oriID = mCompoIDs[i];
                    if (oriID >= 0)
                    {
                        TBuffer().CNC_DeleteOuterCNCUnits(oriID, 0.01);
                        if (ProjectTree().BOUGH_Replace(oriID, TBuffer(), oriID))
                        {
                            ProjectTree().SOLID_Compute(oriID);
                            int tmpCount = ProjectTree().SOLID_CollectionCreate(oriID);

                            // The reference has no new pieces, so nothing is inserted for it.
                            if (i == cnt)
                                break;

                            ProjectTree().NODE_SetAsCurrent(oriID);
                            newID = ProjectTree().BOUGH_InsertNode(ProjectTree().NODE_GetParentID(), false, TBuffer(), mNewComIds[i][0]);
                            if (newID >= 0)
                            {
                                ProjectTree().SOLID_Compute(newID);
                                tmpCount = ProjectTree().SOLID_CollectionCreate(newID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Copies the current values into mDefaults and serializes them to
        /// XmlFiles\SeparatePartsDlg.xml under the standard path, overwriting the file. Errors are
        /// logged and the writer is closed in every case. Returns false in every case.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            StreamWriter xmlWriter = null;
            try
            {
                mDefaults.mdAdd = mdAdd;
                mDefaults.mdHoleDeepening = mdHoleDeepening;
                mDefaults.mdHoleExpanding = mdHoleExpanding;
                mDefaults.mdHoleExpandingBegin = mdHoleExpandingBegin;
                mDefaults.mdHoleExpandingEnd = mdHoleExpandingEnd;
                mDefaults.mdPegCrossM = mdPegCrossM;
                mDefaults.mdPegDisplacement = mdPegDisplacement;
                mDefaults.mdPegLen = mdPegLen;
                mDefaults.mdPegDepth = mdPegDepth;
                mDefaults.mdPegWidth = mdPegWidth;
                mDefaults.mdJointWidth = mdJointWidth;
                mDefaults.mdPegBevel = mdPegBevel;
                mDefaults.mbAngular = chbAngular.Checked;
                mDefaults.mdPegLenUnlimited = checkBoxPegLenUnlimited.Checked;
                mDefaults.mdPegCrossCenter = checkBoxCrossCenter.Checked;
                mDefaults.mdDoveOffset = mdDoveOffset;
                mDefaults.mdDoveWidth = mdDoveWidth;
                mDefaults.mdDoveCone = mdDoveCone;
                // Dove length and cross are taken from their boxes, so the -9999 set for centre
                // crossing is not stored.
                mDefaults.mdDoveLen = doubleBoxLen.dValue;
                mDefaults.mdDoveCross = doubleBoxCross.dValue;
                mDefaults.mdDoveDepth = mdDoveDepth;
                mDefaults.mLapLength = mdLapLen;
                // The lap depth or displacement is stored as mLapOffset, the value hakenblatt
                // later starts from.
                mDefaults.mLapOffset = mdHBSDepth;
                mDefaults.mConType = mConnectionType;
                mDefaults.mCompoTrim = chbCompoTrim.Checked;

                var xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.SeparatePartsDlg));
                xmlWriter = new StreamWriter(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\SeparatePartsDlg.xml", false);
                xmlSerializer.Serialize(xmlWriter, mDefaults);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (xmlWriter != null)
                    xmlWriter.Close();
            }
            return false;
        }

        /// <summary>
        /// Loads the XML standard file and writes each value into both its field and its box.
        /// mdHBSDepth is not set here; it comes from mLapOffset when hakenblatt is chosen. A file
        /// that cannot be opened or read is logged, and the current values stay. Finally the tab
        /// for the stored type is selected and the tab handler runs with mbDoNotCompute cleared, so
        /// the next peg computation starts again from the maximum length.
        /// </summary>
        protected override void FromStandard()
        {
            FileStream fileR = null;
            int index = tabControl1.SelectedTabIndex;
            try
            {
                var xmlSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.SeparatePartsDlg));
                fileR = new FileStream(BeaverDll.Common.Globals.mStandardPath + "XmlFiles\\SeparatePartsDlg.xml", FileMode.Open);
                mDefaults = (Beaver.Forms.Defaults.SeparatePartsDlg)xmlSerializer.Deserialize(fileR);

                doubleBoxAdd.dValue = mdAdd = mDefaults.mdAdd;
                doubleBoxWidth2.dValue = mdPegWidth = mDefaults.mdPegWidth;
                doubleBoxLenght.dValue = mdPegLen = mDefaults.mdPegLen;
                doubleBoxDepth.dValue = mdPegDepth = mDefaults.mdPegDepth;
                doubleBoxJointWidth.dValue = mdJointWidth = mDefaults.mdJointWidth;
                doubleBoxCrossM.dValue = mdPegCrossM = mDefaults.mdPegCrossM;
                doubleBoxHoleDeepening.dValue = mdHoleDeepening = mDefaults.mdHoleDeepening;
                doubleBoxHoleExpanding.dValue = mdHoleExpanding = mDefaults.mdHoleExpanding;
                doubleBoxHoleExpandingBegin.dValue = mdHoleExpandingBegin = mDefaults.mdHoleExpandingBegin;
                doubleBoxHoleExpandingEnd.dValue = mdHoleExpandingEnd = mDefaults.mdHoleExpandingEnd;
                doubleBoxDisplacement.dValue = mdPegDisplacement = mDefaults.mdPegDisplacement;
                dbPegBevel.dValue = mdPegBevel = mDefaults.mdPegBevel;
                chbAngular.Checked = mDefaults.mbAngular;

                doubleBoxCone.dValue = mdDoveCone = mDefaults.mdDoveCone;
                doubleBoxCross.dValue = mdDoveCross = mDefaults.mdDoveCross;
                doubleBoxLen.dValue = mdDoveLen = mDefaults.mdDoveLen;
                doubleBoxOffset.dValue = mdDoveOffset = mDefaults.mdDoveOffset;
                doubleBoxWidth.dValue = mdDoveWidth = mDefaults.mdDoveWidth;
                dbDoveDepth.dValue = mdDoveDepth = mDefaults.mdDoveDepth;
                checkBoxPegLenUnlimited.Checked = mDefaults.mdPegLenUnlimited;
                checkBoxCrossCenter.Checked = mDefaults.mdPegCrossCenter;

                doubleBoxHBSLen.dValue = mdLapLen = mDefaults.mLapLength;
                chbCompoTrim.Checked = mDefaults.mCompoTrim;

                mConnectionType = mDefaults.mConType;
                switch (mConnectionType)
                {
                    case eConnectType.nothing:
                        tabControl1.SelectedTabIndex = 0;
                        break;

                    case eConnectType.blatt:
                        tabControl1.SelectedTabIndex = 1;
                        break;

                    case eConnectType.hakenblatt:
                        tabControl1.SelectedTabIndex = 1;
                        break;

                    case eConnectType.headPeg:
                        tabControl1.SelectedTabIndex = 2;
                        break;

                    case eConnectType.dovetail:
                        tabControl1.SelectedTabIndex = 3;
                        break;
                }

                mbDoNotCompute = false;
                // The handler reads SelectedTabIndex from sender, so tabControl1 is passed; it
                // does not use the event arguments.
                tabControl1_SelectedIndexChanged(tabControl1, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                if (fileR != null)
                    fileR.Close();
            }
        }

        #endregion ReplaceCompo

        #region EventHandler

        /// <summary>
        /// Order matters: standard values first, then tab visibility, the wall-layer filter and the
        /// handlers, then one full rebuild while mbFirstCall is still set. Clearing mbFirstCall
        /// afterwards enables the handlers that test it.
        /// </summary>
        private void SeparatePartsDlg_Load(object sender, EventArgs e)
        {
            try
            {
                this.FromStandard();

                // tabItem2 is hidden when the check for 7002 returns true. tabItem3 and tabItem4
                // are shown when any of their listed checks returns true.
                if (SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7002))
                    tabItem2.Visible = false;
                else
                    tabItem2.Visible = true;

                if (!SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7000) &&
                    !SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7001) &&
                    !SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7020) &&
                    !SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7004))
                    tabItem3.Visible = false;
                else
                    tabItem3.Visible = true;

                if (!SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7000) &&
                    !SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7020) &&
                    !SoundControl.s_IsSoundAvailable(this.mMdiParent != null, 7001))
                    tabItem4.Visible = false;
                else
                    tabItem4.Visible = true;

                CheckForWallLayer();
                InitializeDialogEvents();
                InvalidateBuffer();
                mbFirstCall = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Removes from the parent's box collection each visited entry with filter number 40008
        /// whose parent node has machine number 41010. i steps back after a removal so the entry
        /// that moved into its place is visited too. Does nothing without an MDI parent.
        /// </summary>
        private void CheckForWallLayer()
        {
            try
            {
                if (mMdiParent == null)
                    return;

                for (int i = 0; i < ((List<MBaseObj>)mMdiParent.D3DModelCache.boxCollection).Count - 1; i++)
                {
                    if (((List<MBaseObj>)mMdiParent.D3DModelCache.boxCollection)[i].mFilterNumber == 40008 &&
                        mMdiParent.NcTree.NODE_GetMachineNumber(mMdiParent.NcTree.NODE_GetParentID(((List<MBaseObj>)mMdiParent.D3DModelCache.boxCollection)[i].mTreeID, 1)) == 41010)
                    {
                        ((List<MBaseObj>)mMdiParent.D3DModelCache.boxCollection).RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Maps the selected tab to mConnectionType and rebuilds; does nothing while mbFirstCall is
        /// set. The peg tab rebuilds at once with mbDoNotCompute cleared, so the peg length is
        /// recomputed from its maximum, and allows the angular option only with trim.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
            try
            {
                if (mbFirstCall)
                    return;

                switch (((DevComponents.DotNetBar.TabControl)sender).SelectedTabIndex)
                {
                    case 0:
                        this.mConnectionType = eConnectType.nothing;
                        break;

                    case 1:
                        if (!rdbHakenblatt.Checked)
                            this.mConnectionType = eConnectType.blatt;
                        else
                            this.mConnectionType = eConnectType.hakenblatt;
                        break;

                    case 2:
                        this.mConnectionType = eConnectType.headPeg;
                        if (!chbCompoTrim.Checked)
                        {
                            chbAngular.Checked = false;
                            chbAngular.Enabled = false;
                        }
                        else
                        {
                            chbAngular.Enabled = true;
                        }
                        mbDoNotCompute = false;
                        this.CreateNcTreeBuffer();
                        DoInBuffer();
                        GeneratePreview(false);
                        // Temporary flag: the check below sees it, skips the second rebuild and
                        // clears it again.
                        mbFirstCall = true;
                        break;

                    case 3:
                        this.mConnectionType = eConnectType.dovetail;
                        break;
                }

                if (!mbFirstCall)
                    this.InvalidateBuffer();
                else
                    mbFirstCall = false;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Shared by options that the rebuild reads directly, so a rebuild is all that is needed.
        /// </summary>
        private void Checkbox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Rebuilds only when the value changed, so leaving a box without editing does not rebuild.
        /// </summary>
        private void doubleBoxAdd_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Math.Abs(mdAdd - doubleBoxAdd.dValue) > 0)
                {
                    mdAdd = doubleBoxAdd.dValue;
                    InvalidateBuffer();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Example: 25 becomes -25; the field follows the box, and the preview is rebuilt even when
        /// the value is 0.
        /// </summary>
        private void buttonSwitchSign_Click(object sender, EventArgs e)
        {
            try
            {
                doubleBoxAdd.dValue *= -1;
                mdAdd = doubleBoxAdd.dValue;
                InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Switches between plain lap and hakenblatt. The plain lap resets the depth to 0 so that
        /// DoInBuffer fills in half the height, and hakenblatt loads the stored displacement into
        /// field and box.
        /// </summary>
        private void rdbHakenBlatt_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (!rdbHakenblatt.Checked)
                {
                    this.labelHBSDepth.Text = this.mStringMan.FindStringByKey("Depth");
                    mConnectionType = eConnectType.blatt;
                    mdHBSDepth = 0;
                }
                else
                {
                    this.labelHBSDepth.Text = this.mStringMan.FindStringByKey("Displacement");
                    mConnectionType = eConnectType.hakenblatt;
                    mdHBSDepth = mDefaults.mLapOffset;
                    doubleBoxHBSDepth.dValue = mdHBSDepth;
                }
                this.InvalidateBuffer();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Lap length change; the new value moves both cut planes and the L parameter of both
        /// units.
        /// </summary>
        private void doubleBoxHBSLen_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Math.Abs(mdLapLen - doubleBoxHBSLen.dValue) > 0)
                {
                    mdLapLen = doubleBoxHBSLen.dValue;
                    InvalidateBuffer();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Depth or displacement, depending on the hakenblatt box.
        /// </summary>
        private void doubleBoxHBSDepth_Leave(object sender, EventArgs e)
        {
            try
            {
                if (Math.Abs(mdHBSDepth - doubleBoxHBSDepth.dValue) > 0)
                {
                    mdHBSDepth = doubleBoxHBSDepth.dValue;
                    InvalidateBuffer();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        private void doubleBoxWidth2_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdPegWidth - doubleBoxWidth2.dValue) > 0)
            {
                mdPegWidth = doubleBoxWidth2.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// A user length is still clamped to the peg's maximum during the next computation.
        /// </summary>
        private void doubleBoxLenght_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdPegLen - doubleBoxLenght.dValue) > 0)
            {
                mdPegLen = doubleBoxLenght.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxCrossM_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdPegCrossM - doubleBoxCrossM.dValue) > 0)
            {
                mdPegCrossM = doubleBoxCrossM.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxDisplacement_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdPegDisplacement - doubleBoxDisplacement.dValue) > 0)
            {
                mdPegDisplacement = doubleBoxDisplacement.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxDepth_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdPegDepth - doubleBoxDepth.dValue) > 0)
            {
                mdPegDepth = doubleBoxDepth.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxJointWidth_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdJointWidth - doubleBoxJointWidth.dValue) > 0)
            {
                mdJointWidth = doubleBoxJointWidth.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxHoleDeepening_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdHoleDeepening - doubleBoxHoleDeepening.dValue) > 0)
            {
                mdHoleDeepening = doubleBoxHoleDeepening.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxHoleExpanding_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdHoleExpanding - doubleBoxHoleExpanding.dValue) > 0)
            {
                mdHoleExpanding = doubleBoxHoleExpanding.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxHoleExpandingBegin_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdHoleExpandingBegin - doubleBoxHoleExpandingBegin.dValue) > 0)
            {
                mdHoleExpandingBegin = doubleBoxHoleExpandingBegin.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxHoleExpandingEnd_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdHoleExpandingEnd - doubleBoxHoleExpandingEnd.dValue) > 0)
            {
                mdHoleExpandingEnd = doubleBoxHoleExpandingEnd.dValue;
                this.InvalidateBuffer();
            }
        }

        private void dbPegBevel_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdPegBevel - dbPegBevel.dValue) > 0)
            {
                mdPegBevel = dbPegBevel.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Changes only the enabled state of the length controls, since the dovetail computation
        /// reads the box and this box directly. The handler is attached in InitializeComponent, so
        /// it also runs when FromStandard sets the box; while mbFirstCall is set it only updates
        /// the controls.
        /// </summary>
        private void checkBoxPegLenUnlimited_CheckedChanged(object sender, EventArgs e)
        {
            labelLen.Enabled = !checkBoxPegLenUnlimited.Checked;
            doubleBoxLen.Enabled = !checkBoxPegLenUnlimited.Checked;
            if (!mbFirstCall)
                InvalidateBuffer();
        }

        /// <summary>
        /// -9999 replaces the cross value while centre crossing is checked, and unchecking takes
        /// the box value again.
        /// </summary>
        private void checkBoxCrossCenter_CheckedChanged(object sender, EventArgs e)
        {
            labelCross.Enabled = !checkBoxCrossCenter.Checked;
            doubleBoxCross.Enabled = !checkBoxCrossCenter.Checked;
            if (checkBoxCrossCenter.Checked)
                mdDoveCross = -9999;
            else
                mdDoveCross = doubleBoxCross.dValue;

            if (!mbFirstCall)
                InvalidateBuffer();
        }

        /// <summary>
        /// Flips on every change of the box rather than reading its state. Example: starting at 1,
        /// one change gives 0 and two give 1.
        /// </summary>
        private void radioButtonDirection_CheckedChanged(object sender, EventArgs e)
        {
            mDoveDirTyp = 1 - mDoveDirTyp;
            InvalidateBuffer();
        }

        /// <summary>
        /// The comparison with mdDoveLen decides whether to rebuild; PlaceHeadDovetail reads the
        /// box again when it places units.
        /// </summary>
        private void doubleBoxLen_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdDoveLen - doubleBoxLen.dValue) > 0)
            {
                mdDoveLen = doubleBoxLen.dValue;
                InvalidateBuffer();
            }
        }

        private void doubleBoxCross_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdDoveCross - doubleBoxCross.dValue) > 0)
            {
                mdDoveCross = doubleBoxCross.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxOffset_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdDoveOffset - doubleBoxOffset.dValue) > 0)
            {
                mdDoveOffset = doubleBoxOffset.dValue;
                this.InvalidateBuffer();
            }
        }

        private void doubleBoxWidth_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdDoveWidth - doubleBoxWidth.dValue) > 0)
            {
                mdDoveWidth = doubleBoxWidth.dValue;
                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Values of zero or less become 4.1. The rebuild runs whenever the box differs from the
        /// field, so entering 0 again after the fallback rebuilds again.
        /// </summary>
        private void dbDoveDepth_Leave(object sender, EventArgs e)
        {
            if (dbDoveDepth.dValue != mdDoveDepth)
            {
                if (dbDoveDepth.dValue > 0)
                    mdDoveDepth = dbDoveDepth.dValue;
                else
                    mdDoveDepth = 4.1;

                this.InvalidateBuffer();
            }
        }

        /// <summary>
        /// Cone angle, the one box in this dialog measured in degrees, written as Kon on every
        /// dovetail unit.
        /// </summary>
        private void doubleBoxCone_Leave(object sender, EventArgs e)
        {
            if (Math.Abs(mdDoveCone - doubleBoxCone.dValue) > 0)
            {
                mdDoveCone = doubleBoxCone.dValue;
                this.InvalidateBuffer();
            }
        }

        #endregion EventHandler
    }
}
