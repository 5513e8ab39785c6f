/*
 * Builds cross lap joints between every component of a first selection group and every component
 * of a second group, and previews the result in a 3D view with a marker for one component's
 * reference point. The dialog's fields hold the current depths and options, and each control
 * handler updates its field and calls InvalidateBuffer. DoInBuffer loops over the pairs, asks
 * NODE_LapJoints for placement parameters, and places diagonal laps, side laps, oblique steps,
 * dovetails and optional borings as units of one joint. It calls CreateCrossStepJoint and
 * CreateDovetailJoint for the special shapes. Default values are read from an XML file when the
 * form loads and can be saved back with SaveAsStandard.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeaverDll.Common;
using Beaver.Forms.Defaults;
using BeaverDll.View3D;

namespace Beaver.Forms
{
	/// <summary>
	/// Zusammenfassung für LapJointCrossDlg.
	/// </summary>
	public class LapJointCrossDlg : Beaver.Forms.ComponentPreviewBaseDlg
	{
        #region Members
		/// <summary>
		/// Frame of the first component in the current pair, used for boring placement and for the
		/// reference point marker. When borings are on it is rebuilt for every pair; otherwise it
		/// is created only once while null, and chbSwapLap_CheckedChanged sets it back to null.
		/// </summary>
		private FormularCut mF1           = null;
		/// <summary>
		/// Frame of the second component, handled exactly like mF1.
		/// </summary>
		private FormularCut mF2           = null;
        /// <summary>
        /// World position of component 1's placement point for the first pair, computed through
        /// mF1's matrix and drawn by ShowRefPoints.
        /// </summary>
        private VecXYZ mPlacePoint1 = null;
        /// <summary>
        /// World position of component 2's placement point for the first pair, drawn by
        /// ShowRefPoints when mComponentNumber is 2.
        /// </summary>
        private VecXYZ mPlacePoint2 = null;
        /// <summary>
        /// When true, the value in doubleBoxDepth1 is imposed as the lap depth of component 1. When
        /// false, -1.0 is passed to NODE_LapJoints, and the depth it returns is shown in the box.
        /// </summary>
        private bool mbFix1               = false;
        /// <summary>
        /// Same as mbFix1, for component 2 and doubleBoxDepth2.
        /// </summary>
        private bool mbFix2 = false;
        /// <summary>
        /// Last accepted depth of side lap 3. dbDepth3_Leave compares the box against it, and the
        /// side lap check box handlers only rebuild when it is above zero.
        /// </summary>
        private double mDepth3 = 0.0;
        /// <summary>
        /// Last accepted depth of side lap 4, used in the same way as mDepth3.
        /// </summary>
        private double mDepth4 = 0.0;
		/// <summary>
		/// Serializable defaults object. Besides being saved and loaded, it stores the last
		/// accepted step, cone, cut length and enlargement values, which their Leave handlers
		/// compare against.
		/// </summary>
		private Beaver.Forms.Defaults.LapJointCrossDlg mDefaults = new Beaver.Forms.Defaults.LapJointCrossDlg();
		private System.Windows.Forms.Label labelDepth1;
		private System.Windows.Forms.Label labelDepth2;
		private DoubleEdit.DoubleBox doubleBoxDepth2;
		private DoubleEdit.DoubleBox doubleBoxDepth1;
        private DoubleEdit.DoubleBox doubleBoxBoreDiameter;
        private Label label1;
        private Label labelBoreDiameter;
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbDepth3;
        private System.Windows.Forms.Label lbDepth4;
        private DoubleEdit.DoubleBox dbDepth3;
        private DoubleEdit.DoubleBox dbDepth4;
        private DevComponents.DotNetBar.TabControl tabControl;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelLaps;
        private DevComponents.DotNetBar.TabItem tabPageLaps;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbTrimComplete3;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbTrimComplete4;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbLapJoint4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFix2;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbLapJoint3;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFix1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxARF;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanelBorings;
        private DevComponents.DotNetBar.TabItem tabPageBorings;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWithBoring;
        private DevComponents.DotNetBar.Controls.CheckBoxX chbSwapLap;
        private DevComponents.DotNetBar.TabControlPanel tabPanelSideLaps;
        private DevComponents.DotNetBar.TabItem tabSideLaps;
        private DevComponents.DotNetBar.TabControlPanel tabPanelCrossStep;
        private DevComponents.DotNetBar.TabItem tabCrossStep;
        private DevComponents.DotNetBar.TabControlPanel tabPanelDovetail;
        private DevComponents.DotNetBar.TabItem tabDovetail;
        private System.Windows.Forms.Label label2;
        private DoubleEdit.DoubleBox dbDepthStep;
        private System.Windows.Forms.Label label3;
        private DoubleEdit.DoubleBox dbDepthCone;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbDoubleNotch;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbRightNotch;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbLeftNotch;
        private System.Windows.Forms.Label label4;
        private DoubleEdit.DoubleBox dbCutLength;
        private DoubleEdit.DoubleBox dbEnlargement;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Chooses whose reference point ShowRefPoints draws: 1 or 2. The side lap handlers set 0,
        /// which draws nothing.
        /// </summary>
        private int mComponentNumber      = 1;
        /// <summary>
        /// Depth of component 1. It starts at -1.0 and is updated from the box when fixed, or from
        /// NODE_LapJoints when free.
        /// </summary>
        private double mdDepth1           = -1.0;
        private double mdDepth2           = -1.0;
        /// <summary>
        /// Static, so these values are shared by all instances of this dialog and carry over from
        /// one opening to the next.
        /// </summary>
        private static bool mbWithBoring  = false;
        /// <summary>
        /// Bore diameter passed to PlaceBoringsCenter, with a starting value of 1.6.
        /// </summary>
        private static double mdBoreDiameter = 1.6;
        /// <summary>
        /// Count of the first group. Buffer IDs 0 to this count minus 1 belong to group one, and
        /// the rest up to mCntCompo belong to group two.
        /// </summary>
        private int mCntSelected1         = 0;
        /// <summary>
        /// ARF flag as 0 or 1, written as the ARF parameter of every unit placed here. It is static
        /// like the boring settings.
        /// </summary>
        private static int miARF            = 0;
        #endregion

        #region C'tors
		/// <summary>
		/// Constructor for use inside the main window. InitializeComponent must run first, because
		/// the controls it fills are created there.
		/// </summary>
		public LapJointCrossDlg(MDIParent parent, ChildViewBase ChildView, int cntSelected1) : 
            base(parent, ChildView)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			InitializeComponent();
            // Vorgaben in Dialog schreiben
            checkBoxFix1.Checked = mbFix1;
            // Setting Checked can raise CheckedChanged, but the handler compares against the field
            // just read, so nothing is rebuilt here.
            checkBoxFix2.Checked = mbFix2;
            checkBoxWithBoring.Checked = mbWithBoring;

            // The selection split must be known before DoInBuffer runs, because it decides which
            // buffer IDs pair with which.
            mCntSelected1             = cntSelected1;
            doubleBoxDepth1.dValue    = mdDepth1;
            doubleBoxDepth2.dValue    = mdDepth2;
            doubleBoxBoreDiameter.dValue = mdBoreDiameter;
		}

        /// <summary>
        /// Constructor for use with a given solid model and NC tree. It fills the depth and
        /// diameter boxes but leaves the check boxes in their designer state.
        /// </summary>
        public LapJointCrossDlg(BeaverDll.View3D.D3DSolidModel model, MCppLink.NCTreeStructW tree, BeaverRes.StringManager stringMan, int cntSelected1) : 
            base(model, tree, stringMan)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung.
			//
			InitializeComponent();

            mCntSelected1             = cntSelected1;
            doubleBoxDepth1.dValue    = mdDepth1;
            doubleBoxDepth2.dValue    = mdDepth2;
            doubleBoxBoreDiameter.dValue = mdBoreDiameter;
		}
        #endregion

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base class handles the rest.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LapJointCrossDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.labelDepth1 = new System.Windows.Forms.Label();
            this.labelDepth2 = new System.Windows.Forms.Label();
            this.doubleBoxDepth2 = new DoubleEdit.DoubleBox();
            this.doubleBoxDepth1 = new DoubleEdit.DoubleBox();
            this.lbDepth3 = new System.Windows.Forms.Label();
            this.lbDepth4 = new System.Windows.Forms.Label();
            this.dbDepth3 = new DoubleEdit.DoubleBox();
            this.dbDepth4 = new DoubleEdit.DoubleBox();
            this.labelBoreDiameter = new System.Windows.Forms.Label();
            this.doubleBoxBoreDiameter = new DoubleEdit.DoubleBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelLaps = new DevComponents.DotNetBar.TabControlPanel();
            this.chbSwapLap = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxFix2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxFix1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.dbEnlargement = new DoubleEdit.DoubleBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageLaps = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPanelDovetail = new DevComponents.DotNetBar.TabControlPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dbCutLength = new DoubleEdit.DoubleBox();
            this.dbDepthCone = new DoubleEdit.DoubleBox();
            this.tabDovetail = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPanelCrossStep = new DevComponents.DotNetBar.TabControlPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.dbDepthStep = new DoubleEdit.DoubleBox();
            this.tabCrossStep = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelBorings = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBoxWithBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageBorings = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabPanelSideLaps = new DevComponents.DotNetBar.TabControlPanel();
            this.chbTrimComplete3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLapJoint3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbLapJoint4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbTrimComplete4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabSideLaps = new DevComponents.DotNetBar.TabItem(this.components);
            this.rdbLeftNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbRightNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rdbDoubleNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabControlPanelLaps.SuspendLayout();
            this.tabPanelDovetail.SuspendLayout();
            this.tabPanelCrossStep.SuspendLayout();
            this.tabControlPanelBorings.SuspendLayout();
            this.tabPanelSideLaps.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // labelDepth1
            // 
            this.labelDepth1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDepth1, "labelDepth1");
            this.labelDepth1.Name = "labelDepth1";
            // 
            // labelDepth2
            // 
            this.labelDepth2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelDepth2, "labelDepth2");
            this.labelDepth2.Name = "labelDepth2";
            // 
            // doubleBoxDepth2
            // 
            this.doubleBoxDepth2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth2.decimalPlaces = 0;
            this.doubleBoxDepth2.dValue = 0;
            resources.ApplyResources(this.doubleBoxDepth2, "doubleBoxDepth2");
            this.doubleBoxDepth2.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.doubleBoxDepth2.Name = "doubleBoxDepth2";
            this.doubleBoxDepth2.Enter += new System.EventHandler(this.doubleBoxDepth2_Enter);
            this.doubleBoxDepth2.Leave += new System.EventHandler(this.doubleBoxDepth2_Leave);
            // 
            // doubleBoxDepth1
            // 
            this.doubleBoxDepth1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDepth1.decimalPlaces = 0;
            this.doubleBoxDepth1.dValue = 0;
            resources.ApplyResources(this.doubleBoxDepth1, "doubleBoxDepth1");
            this.doubleBoxDepth1.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.doubleBoxDepth1.Name = "doubleBoxDepth1";
            this.doubleBoxDepth1.Enter += new System.EventHandler(this.doubleBoxDepth1_Enter);
            this.doubleBoxDepth1.Leave += new System.EventHandler(this.doubleBoxDepth1_Leave);
            // 
            // lbDepth3
            // 
            this.lbDepth3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbDepth3, "lbDepth3");
            this.lbDepth3.Name = "lbDepth3";
            // 
            // lbDepth4
            // 
            this.lbDepth4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lbDepth4, "lbDepth4");
            this.lbDepth4.Name = "lbDepth4";
            // 
            // dbDepth3
            // 
            this.dbDepth3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth3.decimalPlaces = 0;
            this.dbDepth3.dValue = 0;
            resources.ApplyResources(this.dbDepth3, "dbDepth3");
            this.dbDepth3.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.dbDepth3.Name = "dbDepth3";
            this.dbDepth3.Leave += new System.EventHandler(this.dbDepth3_Leave);
            // 
            // dbDepth4
            // 
            this.dbDepth4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepth4.decimalPlaces = 0;
            this.dbDepth4.dValue = 0;
            resources.ApplyResources(this.dbDepth4, "dbDepth4");
            this.dbDepth4.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.dbDepth4.Name = "dbDepth4";
            this.dbDepth4.Leave += new System.EventHandler(this.dbDepth4_Leave);
            // 
            // labelBoreDiameter
            // 
            this.labelBoreDiameter.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBoreDiameter, "labelBoreDiameter");
            this.labelBoreDiameter.Name = "labelBoreDiameter";
            // 
            // doubleBoxBoreDiameter
            // 
            this.doubleBoxBoreDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBoreDiameter.decimalPlaces = 0;
            this.doubleBoxBoreDiameter.dValue = 0;
            resources.ApplyResources(this.doubleBoxBoreDiameter, "doubleBoxBoreDiameter");
            this.doubleBoxBoreDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.doubleBoxBoreDiameter.Name = "doubleBoxBoreDiameter";
            this.doubleBoxBoreDiameter.Leave += new System.EventHandler(this.doubleBoxBoreDiameter_Leave);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl.CanReorderTabs = false;
            this.tabControl.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            this.tabControl.ColorScheme.TabItemHotBorder = System.Drawing.Color.Black;
            this.tabControl.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl.Controls.Add(this.tabControlPanelLaps);
            this.tabControl.Controls.Add(this.tabPanelDovetail);
            this.tabControl.Controls.Add(this.tabPanelCrossStep);
            this.tabControl.Controls.Add(this.tabControlPanelBorings);
            this.tabControl.Controls.Add(this.tabPanelSideLaps);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Style = DevComponents.DotNetBar.eTabStripStyle.SimulatedTheme;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl.Tabs.Add(this.tabPageLaps);
            this.tabControl.Tabs.Add(this.tabSideLaps);
            this.tabControl.Tabs.Add(this.tabPageBorings);
            this.tabControl.Tabs.Add(this.tabDovetail);
            this.tabControl.Tabs.Add(this.tabCrossStep);
            // 
            // tabControlPanelLaps
            // 
            this.tabControlPanelLaps.Controls.Add(this.chbSwapLap);
            this.tabControlPanelLaps.Controls.Add(this.checkBoxARF);
            this.tabControlPanelLaps.Controls.Add(this.checkBoxFix2);
            this.tabControlPanelLaps.Controls.Add(this.checkBoxFix1);
            this.tabControlPanelLaps.Controls.Add(this.labelDepth1);
            this.tabControlPanelLaps.Controls.Add(this.doubleBoxDepth1);
            this.tabControlPanelLaps.Controls.Add(this.dbEnlargement);
            this.tabControlPanelLaps.Controls.Add(this.doubleBoxDepth2);
            this.tabControlPanelLaps.Controls.Add(this.label5);
            this.tabControlPanelLaps.Controls.Add(this.labelDepth2);
            resources.ApplyResources(this.tabControlPanelLaps, "tabControlPanelLaps");
            this.tabControlPanelLaps.Name = "tabControlPanelLaps";
            this.tabControlPanelLaps.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanelLaps.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanelLaps.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelLaps.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelLaps.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelLaps.Style.GradientAngle = 90;
            this.tabControlPanelLaps.TabItem = this.tabPageLaps;
            // 
            // chbSwapLap
            // 
            this.chbSwapLap.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbSwapLap.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbSwapLap, "chbSwapLap");
            this.chbSwapLap.Name = "chbSwapLap";
            this.chbSwapLap.CheckedChanged += new System.EventHandler(this.chbSwapLap_CheckedChanged);
            // 
            // checkBoxARF
            // 
            this.checkBoxARF.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxARF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxARF, "checkBoxARF");
            this.checkBoxARF.Name = "checkBoxARF";
            this.checkBoxARF.CheckedChanged += new System.EventHandler(this.checkBoxARF_CheckedChanged);
            // 
            // checkBoxFix2
            // 
            this.checkBoxFix2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxFix2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFix2, "checkBoxFix2");
            this.checkBoxFix2.Name = "checkBoxFix2";
            this.checkBoxFix2.CheckedChanged += new System.EventHandler(this.checkBoxFix2_CheckedChanged);
            // 
            // checkBoxFix1
            // 
            this.checkBoxFix1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxFix1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxFix1, "checkBoxFix1");
            this.checkBoxFix1.Name = "checkBoxFix1";
            this.checkBoxFix1.CheckedChanged += new System.EventHandler(this.checkBoxFix1_CheckedChanged);
            // 
            // dbEnlargement
            // 
            this.dbEnlargement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbEnlargement.decimalPlaces = 0;
            this.dbEnlargement.dValue = 0;
            resources.ApplyResources(this.dbEnlargement, "dbEnlargement");
            this.dbEnlargement.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.dbEnlargement.Name = "dbEnlargement";
            this.dbEnlargement.Leave += new System.EventHandler(this.dbEnlargement_Leave);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tabPageLaps
            // 
            this.tabPageLaps.AttachedControl = this.tabControlPanelLaps;
            this.tabPageLaps.Name = "tabPageLaps";
            resources.ApplyResources(this.tabPageLaps, "tabPageLaps");
            // 
            // tabPanelDovetail
            // 
            this.tabPanelDovetail.Controls.Add(this.label4);
            this.tabPanelDovetail.Controls.Add(this.label3);
            this.tabPanelDovetail.Controls.Add(this.dbCutLength);
            this.tabPanelDovetail.Controls.Add(this.dbDepthCone);
            resources.ApplyResources(this.tabPanelDovetail, "tabPanelDovetail");
            this.tabPanelDovetail.Name = "tabPanelDovetail";
            this.tabPanelDovetail.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabPanelDovetail.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabPanelDovetail.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPanelDovetail.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabPanelDovetail.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPanelDovetail.Style.GradientAngle = 90;
            this.tabPanelDovetail.TabItem = this.tabDovetail;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dbCutLength
            // 
            this.dbCutLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbCutLength.decimalPlaces = 0;
            this.dbCutLength.dValue = 0;
            resources.ApplyResources(this.dbCutLength, "dbCutLength");
            this.dbCutLength.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.dbCutLength.Name = "dbCutLength";
            this.dbCutLength.Leave += new System.EventHandler(this.dbCutLength_Leave);
            // 
            // dbDepthCone
            // 
            this.dbDepthCone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepthCone.decimalPlaces = 0;
            this.dbDepthCone.dValue = 0;
            resources.ApplyResources(this.dbDepthCone, "dbDepthCone");
            this.dbDepthCone.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.dbDepthCone.Name = "dbDepthCone";
            this.dbDepthCone.Leave += new System.EventHandler(this.dbDepthCone_Leave);
            // 
            // tabDovetail
            // 
            this.tabDovetail.AttachedControl = this.tabPanelDovetail;
            this.tabDovetail.Name = "tabDovetail";
            resources.ApplyResources(this.tabDovetail, "tabDovetail");
            // 
            // tabPanelCrossStep
            // 
            this.tabPanelCrossStep.Controls.Add(this.label2);
            this.tabPanelCrossStep.Controls.Add(this.dbDepthStep);
            resources.ApplyResources(this.tabPanelCrossStep, "tabPanelCrossStep");
            this.tabPanelCrossStep.Name = "tabPanelCrossStep";
            this.tabPanelCrossStep.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabPanelCrossStep.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabPanelCrossStep.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPanelCrossStep.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabPanelCrossStep.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPanelCrossStep.Style.GradientAngle = 90;
            this.tabPanelCrossStep.TabItem = this.tabCrossStep;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dbDepthStep
            // 
            this.dbDepthStep.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepthStep.decimalPlaces = 0;
            this.dbDepthStep.dValue = 0;
            resources.ApplyResources(this.dbDepthStep, "dbDepthStep");
            this.dbDepthStep.MeasureTyp = DoubleEdit.eMeasureTyp.RealLength;
            this.dbDepthStep.Name = "dbDepthStep";
            this.dbDepthStep.Leave += new System.EventHandler(this.dbDepthStep_Leave);
            // 
            // tabCrossStep
            // 
            this.tabCrossStep.AttachedControl = this.tabPanelCrossStep;
            this.tabCrossStep.Name = "tabCrossStep";
            resources.ApplyResources(this.tabCrossStep, "tabCrossStep");
            // 
            // tabControlPanelBorings
            // 
            this.tabControlPanelBorings.Controls.Add(this.checkBoxWithBoring);
            this.tabControlPanelBorings.Controls.Add(this.labelBoreDiameter);
            this.tabControlPanelBorings.Controls.Add(this.doubleBoxBoreDiameter);
            resources.ApplyResources(this.tabControlPanelBorings, "tabControlPanelBorings");
            this.tabControlPanelBorings.Name = "tabControlPanelBorings";
            this.tabControlPanelBorings.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanelBorings.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanelBorings.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelBorings.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelBorings.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelBorings.Style.GradientAngle = 90;
            this.tabControlPanelBorings.TabItem = this.tabPageBorings;
            // 
            // checkBoxWithBoring
            // 
            this.checkBoxWithBoring.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxWithBoring.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxWithBoring, "checkBoxWithBoring");
            this.checkBoxWithBoring.Name = "checkBoxWithBoring";
            this.checkBoxWithBoring.CheckedChanged += new System.EventHandler(this.checkBoxWithBoring_CheckedChanged);
            // 
            // tabPageBorings
            // 
            this.tabPageBorings.AttachedControl = this.tabControlPanelBorings;
            this.tabPageBorings.Name = "tabPageBorings";
            resources.ApplyResources(this.tabPageBorings, "tabPageBorings");
            // 
            // tabPanelSideLaps
            // 
            this.tabPanelSideLaps.Controls.Add(this.lbDepth3);
            this.tabPanelSideLaps.Controls.Add(this.chbTrimComplete3);
            this.tabPanelSideLaps.Controls.Add(this.chbLapJoint3);
            this.tabPanelSideLaps.Controls.Add(this.lbDepth4);
            this.tabPanelSideLaps.Controls.Add(this.chbLapJoint4);
            this.tabPanelSideLaps.Controls.Add(this.dbDepth3);
            this.tabPanelSideLaps.Controls.Add(this.dbDepth4);
            this.tabPanelSideLaps.Controls.Add(this.chbTrimComplete4);
            resources.ApplyResources(this.tabPanelSideLaps, "tabPanelSideLaps");
            this.tabPanelSideLaps.Name = "tabPanelSideLaps";
            this.tabPanelSideLaps.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabPanelSideLaps.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabPanelSideLaps.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabPanelSideLaps.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabPanelSideLaps.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabPanelSideLaps.Style.GradientAngle = 90;
            this.tabPanelSideLaps.TabItem = this.tabSideLaps;
            // 
            // chbTrimComplete3
            // 
            this.chbTrimComplete3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTrimComplete3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTrimComplete3, "chbTrimComplete3");
            this.chbTrimComplete3.Name = "chbTrimComplete3";
            this.chbTrimComplete3.CheckedChanged += new System.EventHandler(this.chbTrimComplete3_CheckedChanged);
            // 
            // chbLapJoint3
            // 
            this.chbLapJoint3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLapJoint3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLapJoint3, "chbLapJoint3");
            this.chbLapJoint3.Name = "chbLapJoint3";
            this.chbLapJoint3.CheckedChanged += new System.EventHandler(this.chbLapJoint3_CheckedChanged);
            // 
            // chbLapJoint4
            // 
            this.chbLapJoint4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbLapJoint4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbLapJoint4, "chbLapJoint4");
            this.chbLapJoint4.Name = "chbLapJoint4";
            this.chbLapJoint4.CheckedChanged += new System.EventHandler(this.chbLapJoint4_CheckedChanged);
            // 
            // chbTrimComplete4
            // 
            this.chbTrimComplete4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbTrimComplete4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbTrimComplete4, "chbTrimComplete4");
            this.chbTrimComplete4.Name = "chbTrimComplete4";
            this.chbTrimComplete4.CheckedChanged += new System.EventHandler(this.chbTrimComplete4_CheckedChanged);
            // 
            // tabSideLaps
            // 
            this.tabSideLaps.AttachedControl = this.tabPanelSideLaps;
            this.tabSideLaps.Name = "tabSideLaps";
            resources.ApplyResources(this.tabSideLaps, "tabSideLaps");
            // 
            // rdbLeftNotch
            // 
            // 
            // 
            // 
            this.rdbLeftNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbLeftNotch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbLeftNotch, "rdbLeftNotch");
            this.rdbLeftNotch.Name = "rdbLeftNotch";
            this.rdbLeftNotch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbLeftNotch.TabStop = false;
            // 
            // rdbRightNotch
            // 
            // 
            // 
            // 
            this.rdbRightNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbRightNotch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbRightNotch, "rdbRightNotch");
            this.rdbRightNotch.Name = "rdbRightNotch";
            this.rdbRightNotch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbRightNotch.TabStop = false;
            // 
            // rdbDoubleNotch
            // 
            // 
            // 
            // 
            this.rdbDoubleNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rdbDoubleNotch.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.rdbDoubleNotch, "rdbDoubleNotch");
            this.rdbDoubleNotch.Name = "rdbDoubleNotch";
            this.rdbDoubleNotch.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rdbDoubleNotch.TabStop = false;
            // 
            // LapJointCrossDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl);
            this.Name = "LapJointCrossDlg";
            this.Load += new System.EventHandler(this.LapJointCrossDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabControlPanelLaps.ResumeLayout(false);
            this.tabControlPanelLaps.PerformLayout();
            this.tabPanelDovetail.ResumeLayout(false);
            this.tabPanelDovetail.PerformLayout();
            this.tabPanelCrossStep.ResumeLayout(false);
            this.tabPanelCrossStep.PerformLayout();
            this.tabControlPanelBorings.ResumeLayout(false);
            this.tabControlPanelBorings.PerformLayout();
            this.tabPanelSideLaps.ResumeLayout(false);
            this.tabPanelSideLaps.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

        #region Buffer
        /// <summary>
        /// Dose entprechend der Dialogs Parameter
        /// </summary>
        protected override void DoInBuffer()
		{
            // Any exception thrown inside the pair loop stops the rebuild and is logged, and units
            // placed before it stay in the buffer.
            try
            {
                // A pair needs at least two components, so with fewer there is nothing to join.
                if (mCntCompo < 2) return;
                int id1, id2;
                double enlargement;

                // Helper wrapper over the buffer, used to remove old lap joints between a pair and
                // to place borings.
                Beaver.Common.TreeCNC tr = new Beaver.Common.TreeCNC(TBuffer());
                // The same two parameter objects are passed for every pair, and NODE_LapJoints
                // fills them. Only dZ is reset before each call, and later steps change dX, dY,
                // lPage2, angles and lengths on these objects.
                MCppLink.PlaceParamW par1 = new MCppLink.PlaceParamW();
                MCppLink.PlaceParamW par2 = new MCppLink.PlaceParamW();
                // A fixed depth becomes both the stored depth and the depth imposed on every pair.
                if (mbFix1)
                    par1.dZ = mdDepth1 = doubleBoxDepth1.dValue;
                if (mbFix2)
                    par2.dZ = mdDepth2 = doubleBoxDepth2.dValue;

                // Each component of group one is paired with each of group two. For example, 2
                // selected in group one and 5 in total gives the pairs (0,2), (0,3), (0,4), (1,2),
                // (1,3) and (1,4).
                for (int k1 = 0; k1 != mCntSelected1; k1++)
                {
                    id1 = mBufferIDs[k1];
                    for (int k2 = mCntSelected1; k2 != mCntCompo; k2++)
                    {
                        // A depth of -1.0 leaves it to NODE_LapJoints to work out the depth.
                        if (mbFix1 == false) par1.dZ = -1.0;
                        if (mbFix2 == false) par2.dZ = -1.0;
                        id2 = mBufferIDs[k2];

                        // Any lap joint already recorded between this pair is removed before the
                        // new units are placed.
                        tr.DeleteLapJoint(id1, id2);
                        // When NODE_LapJoints returns false, the pair gets no units, no borings
                        // and no reference point update. The swap check box is passed in to
                        // exchange the roles of the two components.
                        if (TBuffer().NODE_LapJoints(id1, id2, par1, par2, chbSwapLap.Checked))
                        {
                            // Überstand
                            if (par1.dPageWidth == 0 && par2.dPageWidth == 0)
                                enlargement = dbEnlargement.dValue;
                            else
                                enlargement = 0.0;

                            // A pair counts as a right-angled cross when the angle is within 0.01
                            // degrees of 90. So 90.005 is a cross and 89.98 is not.
                            bool bCross = Math.Abs(par1.dAngle - 90.0) < 0.01;
                            // Starts the joint that the following JOINT_Add calls attach their
                            // placed units to.
                            TBuffer().JOINT_Create("Kreuzblatt", 50001);

                            // All lap machining for both components depends on component 1 having
                            // a depth above 0.01. Borings below are still placed when it does not.
                            if (par1.dZ > 0.01)
                            {
                                // The plain diagonal lap is used for a cross, for a zero page
                                // width, or when the dovetail cone depth is zero. Every other case
                                // is left to CreateDovetailJoint.
                                if (bCross || par1.dPageWidth == 0 || dbDepthCone.dValue == 0)
                                {
                                    if (bCross)
                                    {
                                        // In a right-angled cross the first lap is shifted along X
                                        // by the depth of the checked side lap that lies on its side.
                                        // Reference pages 1 and 2 take depth 3, pages 3 and 4 take
                                        // depth 4.
                                        if (par2.lPage < 3)
                                            par1.dX -= chbLapJoint3.Checked ? dbDepth3.dValue : 0.0;
                                        else
                                            par1.dX -= chbLapJoint4.Checked ? dbDepth4.dValue : 0.0;
                                    }

                                    // Schräges Überblatten
                                    if (!bCross && par1.dPageWidth == 0 && par2.dPageWidth == 0 && dbDepthStep.dValue != 0)
                                        CreateCrossStepJoint(par1, par2, id1);

                                    // dZ is checked again because the cross step above can only
                                    // change par2. If the unit cannot be selected, component 1
                                    // gets no lap.
                                    if (par1.dZ > 0.01 && TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                                    {
                                        // A negative page width is clamped to 0 before it is
                                        // written as B.
                                        if (par1.dPageWidth < 0)
                                            par1.dPageWidth = 0;

                                        // In a cross, L is shortened by each checked side lap
                                        // depth and then lengthened by the enlargement. For
                                        // example, a length of 120 with depth 3 at 20, depth 4 at
                                        // 15 and enlargement 10 gives 120 - 20 - 15 + 10 = 95.
                                        TBuffer().CNC_UnitSetParameter("L", par1.dLapJointLen - (bCross && chbLapJoint3.Checked ? dbDepth3.dValue : 0.0) - (bCross && chbLapJoint4.Checked ? dbDepth4.dValue : 0.0) + enlargement);
                                        TBuffer().CNC_UnitSetParameter("B", par1.dPageWidth);
                                        TBuffer().CNC_UnitSetParameter("T", par1.dZ);
                                        TBuffer().CNC_UnitSetParameter("Wi", par1.dAngle);
                                        TBuffer().CNC_UnitSetParameter("Nei", par1.dPitch);
                                        TBuffer().CNC_UnitSetParameter("ARF", miARF);
                                        TBuffer().CNC_UnitSetParameter("RL", par1.lLeft);
                                        // The reference page and the current node must be set
                                        // before CNC_PlaceMachineUnit, which places the unit at
                                        // (dX, dY) and returns the ID added to the joint.
                                        TBuffer().CNC_SetReferencePage(par1.lPage);
                                        TBuffer().NODE_SetAsCurrent(id1);
                                        TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(par1.dX, par1.dY, 0.0)));
                                    }
                                }

                                // Component 2's lap uses the same selection rule as component 1's.
                                // Its par2 values may already have been changed by
                                // CreateCrossStepJoint.
                                if (bCross || par2.dPageWidth == 0 || dbDepthCone.dValue == 0)
                                {
                                    if (par2.dZ > 0.01 && TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt"))
                                    {
                                        if (par2.dPageWidth < 0)
                                            par2.dPageWidth = 0;

                                        // Unlike component 1, this length is not reduced by the
                                        // side lap depths.
                                        TBuffer().CNC_UnitSetParameter("L", par2.dLapJointLen + enlargement);
                                        TBuffer().CNC_UnitSetParameter("B", par2.dPageWidth);
                                        TBuffer().CNC_UnitSetParameter("T", par2.dZ);

                                        // In a cross, component 2's lap is forced to 90 degrees
                                        // with no pitch. Otherwise its own angle and pitch are
                                        // used.
                                        if (bCross)
                                        {
                                            TBuffer().CNC_UnitSetParameter("Wi", 90);
                                            TBuffer().CNC_UnitSetParameter("Nei", 0);
                                        }
                                        else
                                        {
                                            TBuffer().CNC_UnitSetParameter("Wi", par2.dAngle);
                                            TBuffer().CNC_UnitSetParameter("Nei", par2.dPitch);
                                        }
                                        TBuffer().CNC_UnitSetParameter("ARF", miARF);
                                        TBuffer().CNC_UnitSetParameter("RL", par2.lLeft);
                                        TBuffer().CNC_SetReferencePage(par2.lPage);
                                        TBuffer().NODE_SetAsCurrent(id2);
                                        TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(par2.dX, par2.dY, 0.0)));
                                    }
                                }

                                // Spezielle Blattungen für Schwalbenschwanz-Blattung
                                if (!bCross)
                                {
                                    // The dovetail goes on the first component of the pair with a
                                    // nonzero page width. When that is component 2, the arguments
                                    // are passed in swapped order.
                                    if (par1.dPageWidth != 0 && dbDepthCone.dValue != 0)
                                        // Schwalbenschwanz erzeugen.
                                        CreateDovetailJoint(par1, par2, id1, id2);
                                    else
                                        if (par2.dPageWidth != 0 && dbDepthCone.dValue != 0)
                                            // Schwalbenschwanz erzeugen.
                                            CreateDovetailJoint(par2, par1, id2, id1);
                                }

                                // Schraegstirnblattungen zusätzlich berücksichtigen.
                                if (bCross == true)
                                {
                                    // Side laps are only made for a right-angled cross, and only
                                    // on component 2.
                                    if (chbLapJoint3.Checked == true || chbLapJoint4.Checked == true)
                                    {
                                        // B is shared by both side laps. Lap 3 leaves it at 0 when
                                        // trimmed completely, and lap 4 sets it explicitly either
                                        // way.
                                        double B = 0.0;
                                        TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt");
                                        if (chbLapJoint3.Checked == true && dbDepth3.dValue > 0.01)
                                        {
                                            // When not trimmed completely, par2.dAngle2 becomes
                                            // the width B, and half of it also positions the unit
                                            // in Y below.
                                            if (chbTrimComplete3.Checked == false)
                                                B = par2.dAngle2;
                                            // The side lap takes component 2's full lap length at
                                            // 90 degrees with no pitch, and its depth comes
                                            // straight from dbDepth3.
                                            TBuffer().CNC_UnitSetParameter("L", par2.dLapJointLen);
                                            TBuffer().CNC_UnitSetParameter("B", B);
                                            TBuffer().CNC_UnitSetParameter("T", dbDepth3.dValue);
                                            TBuffer().CNC_UnitSetParameter("Wi", 90);
                                            TBuffer().CNC_UnitSetParameter("Nei", 0);
                                            TBuffer().CNC_UnitSetParameter("ARF", miARF);
                                            TBuffer().CNC_UnitSetParameter("RL", par2.lLeft);

                                            // Side lap 3 goes on the neighbouring page. With lLeft
                                            // 0 and page 1 or 2, it goes on the next page at dY =
                                            // height - dAngle2/2. With page 3 or 4, page + 3 wraps
                                            // to the previous page at dY = dAngle2/2. With lLeft
                                            // 1, the two choices swap.
                                            if (par2.lLeft == 0)
                                            {
                                                if (par2.lPage < 3)
                                                {
                                                    par2.lPage2 = par2.lPage + 1;
                                                    par2.dY = par2.dPageHeight - par2.dAngle2 / 2.0;
                                                }
                                                else
                                                {
                                                    par2.lPage2 = par2.lPage + 3;
                                                    par2.dY = par2.dAngle2 / 2.0;
                                                }
                                            }
                                            else
                                            {
                                                if (par2.lPage < 3)
                                                {
                                                    par2.lPage2 = par2.lPage + 3;
                                                    par2.dY = par2.dAngle2 / 2.0;
                                                }
                                                else
                                                {
                                                    par2.lPage2 = par2.lPage + 1;
                                                    par2.dY = par2.dPageHeight - par2.dAngle2 / 2.0;
                                                }
                                            }

                                            // Wrapping pages above 4 makes +3 act as -1. Page 4 +
                                            // 3 = 7 becomes 3, and page 2 + 3 = 5 becomes 1.
                                            if (par2.lPage2 > 4)
                                                par2.lPage2 -= 4;

                                            // par2.dY is overwritten here, so for the first pair
                                            // the component 2 reference point computed below uses
                                            // this side lap position.
                                            TBuffer().CNC_SetReferencePage(par2.lPage2);
                                            TBuffer().NODE_SetAsCurrent(id2);
                                            TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(par2.dX, par2.dY, 0.0)));
                                        }

                                        // Side lap 4 mirrors lap 3 and lands on the opposite
                                        // neighbouring page for the same lPage and lLeft.
                                        if (chbLapJoint4.Checked == true && dbDepth4.dValue > 0.01)
                                        {
                                            // B is reset explicitly here, because it may still
                                            // hold the value set for lap 3.
                                            if (chbTrimComplete4.Checked == false)
                                                B = par2.dAngle2;
                                            else
                                                B = 0.0;

                                            TBuffer().CNC_UnitSetParameter("L", par2.dLapJointLen);
                                            TBuffer().CNC_UnitSetParameter("B", B);
                                            TBuffer().CNC_UnitSetParameter("T", dbDepth4.dValue);
                                            TBuffer().CNC_UnitSetParameter("Wi", 90);
                                            TBuffer().CNC_UnitSetParameter("Nei", 0);
                                            TBuffer().CNC_UnitSetParameter("ARF", miARF);
                                            TBuffer().CNC_UnitSetParameter("RL", par2.lLeft);

                                            if (par2.lLeft == 0)
                                            {
                                                if (par2.lPage < 3)
                                                {
                                                    par2.lPage2 = par2.lPage + 3;
                                                    par2.dY = par2.dAngle2 / 2.0;
                                                }
                                                else
                                                {
                                                    par2.lPage2 = par2.lPage + 1;
                                                    par2.dY = par2.dPageHeight - par2.dAngle2 / 2.0;
                                                }
                                            }
                                            else
                                            {
                                                if (par2.lPage < 3)
                                                {
                                                    par2.lPage2 = par2.lPage + 1;
                                                    par2.dY = par2.dPageHeight - par2.dAngle2 / 2.0;
                                                }
                                                else
                                                {
                                                    par2.lPage2 = par2.lPage + 3;
                                                    par2.dY = par2.dAngle2 / 2.0;
                                                }
                                            }

                                            // Same page wrap as for lap 3, so the result stays in
                                            // the range 1 to 4.
                                            if (par2.lPage2 > 4)
                                                par2.lPage2 -= 4;

                                            TBuffer().CNC_SetReferencePage(par2.lPage2);
                                            TBuffer().NODE_SetAsCurrent(id2);
                                            TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(par2.dX, par2.dY, 0.0)));
                                        }
                                    }
                                }
                            }

                            // With borings on, both frames are rebuilt from this pair's reference
                            // pages so the borings match this pair.
                            if (mbWithBoring == true)
                            {
                                mF1 = new FormularCut(TBuffer(), id1, FormularCut.Page(par1.lPage));
                                mF2 = new FormularCut(TBuffer(), id2, FormularCut.Page(par2.lPage));
                            }

                            // 1. Hoelzer mitgeben.
                            if (k1 == 0 && k2 == mCntSelected1)
                            {
                                // Without borings, existing frames are kept, so the marker stays
                                // based on the frames built earlier until
                                // chbSwapLap_CheckedChanged clears them.
                                if (mF1 == null)
                                    mF1 = new FormularCut(TBuffer(), id1, FormularCut.Page(par1.lPage));
                                if (mF2 == null)
                                    mF2 = new FormularCut(TBuffer(), id2, FormularCut.Page(par2.lPage));

                                // The placement points, including their depth, are taken into
                                // world coordinates through each frame's matrix so ShowRefPoints
                                // can draw them.
                                mPlacePoint1 = mF1.matrix.MultPoint(new VecXYZ(par1.dX, par1.dY, par1.dZ));
                                mPlacePoint2 = mF2.matrix.MultPoint(new VecXYZ(par2.dX, par2.dY, par2.dZ));

                                // When not fixed, the computed depth of the first pair is shown
                                // and stored, so the next Leave compares against it.
                                if (mbFix1 == false)
                                    doubleBoxDepth1.dValue = mdDepth1 = par1.dZ;

                                if (mbFix2 == false)
                                    doubleBoxDepth2.dValue = mdDepth2 = par2.dZ;
                            }

                            if (mbWithBoring == true)
                            {

                                // -1 marks each boring ID as not yet set until PlaceBoringsCenter
                                // fills it.
                                int cID = -1, mID = -1, dID = -1;

                                // Both type fields are cleared before boring placement.
                                // CreateDovetailJoint may have set par1.lTyp to -1 or 1.
                                par1.lTyp = par2.lTyp = 0;
                                tr.PlaceBoringsCenter(false, mF1, mF2, par1, par2, mbWithBoring, mdBoreDiameter, ref cID, ref mID, ref dID);
                                TBuffer().JOINT_Add(cID);
                                TBuffer().JOINT_Add(mID);
                                TBuffer().JOINT_Add(dID);
                            }
                        }
                    }
                }
                // After all pairs are done, the marker of the component chosen in mComponentNumber
                // is redrawn.
                ShowRefPoints(mComponentNumber);
            }
            catch (System.Exception ee)
            {
                Globals.AddError(ee);
            }
		}
        #endregion

        #region Standard Files
        /// <summary>
        /// Copies the current fields and the step, cone, cut length and enlargement box values into
        /// mDefaults, then overwrites the XML defaults file. The side lap depths and their check
        /// boxes are not among the saved values. It returns false on every path, including success.
        /// </summary>
        protected override bool SaveAsStandard()
        {
			System.IO.StreamWriter fstream = null;
			try
			{
				// Vorgaben übernehmen
                mDefaults.mbFix1                = mbFix1;
				mDefaults.mbFix2                = mbFix2;
                mDefaults.mbWithBoring          = mbWithBoring;
                mDefaults.mdBoreDiameter        = mdBoreDiameter;
                mDefaults.mdDepth1              = mdDepth1;
                mDefaults.mdDepth2              = mdDepth2;
                mDefaults.mdDepthStep           = dbDepthStep.dValue;
                mDefaults.mdDepthCone           = dbDepthCone.dValue;
                mDefaults.mdCutLength           = dbCutLength.dValue;
                mDefaults.mdEnlargement         = dbEnlargement.dValue;
                mDefaults.miARF                 = miARF;

				// mit dem XmlSerializer die Formularvorgaben in eine XML-Datei schreiben
				XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.LapJointCrossDlg));
				fstream = new StreamWriter(Globals.mStandardPath + @"XmlFiles\LapJointCrossDlg.xml", false);
				serializer.Serialize(fstream, mDefaults); 
			}
			catch( System.Exception e)
			{
				Globals.AddError(e);
			}

			finally
			{
				// The writer is closed even when serialization throws.
				if (fstream != null) fstream.Close();
			}

            return false;
        }
        /// <summary>
        /// Reads the XML defaults and applies them to the fields and boxes. If the file is missing,
        /// opening it throws, the error is logged, and the controls keep their values.
        /// </summary>
        protected override void FromStandard()
        {
			FileStream fstream = null;
			try
			{
				// Aus einer XML-Datei die Formularvorgaben mittels XmlSerializer lesen
				XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.LapJointCrossDlg));
				fstream = new FileStream(Globals.mStandardPath + @"XmlFiles\LapJointCrossDlg.xml", FileMode.Open);
				mDefaults = (Beaver.Forms.Defaults.LapJointCrossDlg)serializer.Deserialize(fstream);

				// Vorgaben übernehmen
                doubleBoxDepth1.dValue            = mdDepth1 = mDefaults.mdDepth1;
                doubleBoxDepth2.dValue            = mdDepth2 = mDefaults.mdDepth2;
                dbDepthStep.dValue                = mDefaults.mdDepthStep;
                dbDepthCone.dValue                = mDefaults.mdDepthCone;
                dbCutLength.dValue                = mDefaults.mdCutLength;
                dbEnlargement.dValue              = mDefaults.mdEnlargement;
                doubleBoxBoreDiameter.dValue      = mdBoreDiameter = mDefaults.mdBoreDiameter;


				// The assignment chain runs right to left, so mbFix1 is updated before Checked
				// changes. The CheckedChanged handler then sees no difference and does not
				// rebuild. The depth box is only editable while its depth is fixed.
				checkBoxFix1.Checked              = doubleBoxDepth1.Enabled = mbFix1 = mDefaults.mbFix1;
                checkBoxFix2.Checked              = doubleBoxDepth2.Enabled = mbFix2 = mDefaults.mbFix2;
                checkBoxWithBoring.Checked        = mbWithBoring = mDefaults.mbWithBoring;
                // miARF is set before the check box, so checkBoxARF_CheckedChanged finds both
                // equal.
                miARF                             = mDefaults.miARF;
                checkBoxARF.Checked               = IntToBool(miARF);

				// On the first call, LapJointCrossDlg_Load rebuilds right afterwards, so
				// rebuilding here is skipped.
				if (mbFirstCall == false ) InvalidateBuffer();
			}
			catch( System.Exception e)
			{
				Globals.AddError(e);
			}
			finally
			{
				if (fstream != null) fstream.Close();
			}
		}
		#endregion

        #region Aktivierung / Deaktivierung
        // Bezugspunkt des gewählten Werkstücks anzeigen
        private void ShowRefPoints(int number)
        {
            // Draws the reference point of component 1 or 2. The point is projected onto its
            // frame's XY plane at height 0 along the frame's vertical ray, then a green dot is
            // drawn at the projection and a red arrow from it to the point.
            try
            {
                FormularCut f      = null;
                VecXYZ ptReference = null;

                switch (number)
                {
                    case 1:
                        f               = mF1;
                        ptReference     = mPlacePoint1;
                        break;
                    case 2:
                        f               = mF2;
                        ptReference     = mPlacePoint2;
                        break;
                    // Any number other than 1 or 2, such as the 0 set by the side lap handlers,
                    // leaves the view unchanged.
                    default:
                        return;
                }
                EqRay vertRay   = f.GetVertialRay();
                // The plane is intersected with the line from the reference point along the
                // vertical direction, which gives the point's foot on that plane.
                VecXYZ ptVert   = f.GetPlaneXY(0.0).Intersection(ptReference, ptReference + vertRay.Dir);

                // Previous markers are removed so only the current component's marker is shown.
                this.beaverView3DControl1.ClearRunningObjs();
                D3DSolidModel m = this.beaverView3DControl1.D3DModelCache;
                // Coordinates are scaled by 0.01 before they go to the view model.
                BeaverDll.View3D.XModel.PointObj objPoint = new BeaverDll.View3D.XModel.PointObj(ptVert * 0.01);
                if (objPoint != null)
                {
                    objPoint.color = System.Drawing.Color.Green;
                    objPoint.sizeInPixel = 3;
                    m.runningCollection.Add(objPoint);
                }
                BeaverDll.View3D.XModel.ArrowObj objRay = new BeaverDll.View3D.XModel.ArrowObj(ptVert * 0.01, ptReference * 0.01);
                if (objRay != null)
                {
                    objRay.color = System.Drawing.Color.Red;
                    objRay.arrowLengthInPixel = 8;
                    objRay.arrowWidthInPixel = 4;
                    m.runningCollection.Add(objRay);
                }
            }
            catch (System.Exception ee)
            {
                Globals.AddError(ee);
            }
        }
        #endregion

        #region Überblattung
        /// <summary>
        /// Adds the oblique step for a non-right-angled lap. Two triangle cuts go on component 1's
        /// neighbouring pages, and then par2's angle, X position and lap length are adjusted. par2
        /// is the same object DoInBuffer later uses for component 2's diagonal lap, so these
        /// changes reshape that lap.
        /// </summary>
        public void CreateCrossStepJoint(MCppLink.PlaceParamW par1, MCppLink.PlaceParamW par2, int comID)
        {
            try
            {
                double dXRef, dXOffset, dAngle2, alpha, d;
                // lLeft 0 becomes -1 so lDir can be used as a sign of ±1.
                int lDir = par1.lLeft;
                double depth = dbDepthStep.dValue;

                // Angles above 180 are reduced by 180, so the following trigonometry works with 0
                // to 180 degrees.
                if (par1.dAngle > 180)
                    par1.dAngle -= 180.0;

                if (lDir == 0)
                    lDir = -1;

                alpha = par1.dAngle * Math.PI / 180.0;
                // d is the length along the beam covered by a lap of width dLapJointLen at angle
                // alpha. For a width of 100 at 60 degrees, d = 100 / 0.866 ≈ 115.47.
                d     = par1.dLapJointLen / Math.Sin(alpha);

                // For an acute angle, dXRef = dX + lDir·(dY/tan + d). With dX 500, dY 0, lDir -1
                // and d 115.47, dXRef ≈ 384.53. A second width of 80 gives 80/tan60 ≈ 46.19, so
                // dXOffset = 384.53 + 161.66 = 546.19.
                if (par1.dAngle < 90)
                {
                    dXRef = par1.dX + lDir * (par1.dY / Math.Tan(alpha) + d);
                    dXOffset = dXRef - lDir * (par2.dLapJointLen / Math.Tan(alpha) + d);
                    dAngle2 = par1.dAngle;
                    lDir    = 1 - par1.lLeft;
                }
                else
                {
                    // For an obtuse angle, d is not added to the reference and is subtracted in
                    // the offset instead. The cut angle is then measured from the other side (180
                    // - angle).
                    dXRef = par1.dX + lDir * par1.dY / Math.Tan(alpha);
                    dXOffset = dXRef - lDir * (par2.dLapJointLen / Math.Tan(alpha) - d);
                    dAngle2 = 180 - par1.dAngle;
                    lDir    = par1.lLeft;
                }
                // The node must be current before the unit is selected and placed on component 1.
                TBuffer().NODE_SetAsCurrent(comID);
                if (TBuffer().CNC_SelectMachineUnit("CNC_Dreieckschnitt"))
                {
                    // The first cut goes on the next page, wrapping 4 to 1.
                    par1.lSide = par1.lPage + 1;
                    if (par1.lSide > 4)
                        par1.lSide = 1;

                    // alpha is reused to hold the second cut angle in degrees. With depth 20 at 60
                    // degrees and d 115.47, this is atan(20 / (115.47 - 11.55)) ≈ 10.9 degrees.
                    alpha = Math.Atan(depth / (d - depth / Math.Abs(Math.Tan(alpha)))) / Math.PI * 180.0;
                    TBuffer().CNC_UnitSetParameter("W1", dAngle2);
                    TBuffer().CNC_UnitSetParameter("W2", alpha);
                    TBuffer().CNC_UnitSetParameter("T", depth);
                    TBuffer().CNC_UnitSetParameter("RL", lDir);
                    TBuffer().CNC_UnitSetParameter("ARF", miARF);
                    TBuffer().CNC_SetReferencePage(par1.lSide);
                    TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(dXRef, 0.0, 0.0)));

                    // The second cut goes on the previous page, wrapping 1 to 4, with the opposite
                    // side flag and the offset X position.
                    par1.lSide = par1.lPage - 1;
                    if (par1.lSide < 1)
                        par1.lSide = 4;

                    TBuffer().CNC_UnitSetParameter("RL", 1 - lDir);
                    TBuffer().CNC_SetReferencePage(par1.lSide);
                    TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(dXOffset, 0.0, 0.0)));
                }
                // Nun den anderen Block korigieren
                lDir    = par2.lLeft;
                // Same mapping of lLeft 0 to -1 as for component 1, now for the second component.
                if (lDir == 0)
                    lDir = -1;
                
                if (par2.dAngle > 180)
                    par2.dAngle -= 180.0;

                alpha = par2.dAngle * Math.PI / 180.0;
                // d from component 1 is reused here. An acute angle is widened by the step angle,
                // while an obtuse one is narrowed. dX shifts by depth/sin only for the dY case
                // chosen in each branch.
                if (par2.dAngle < 90)
                {
                    par2.dAngle += Math.Atan(depth / (d - depth / Math.Tan(alpha))) / Math.PI * 180.0;
                    if (par2.dY != 0)
                        par2.dX     += lDir * depth / Math.Sin(alpha);
                }
                else
                {
                    par2.dAngle -= Math.Atan(depth / (d + depth / Math.Tan(alpha))) / Math.PI * 180.0;
                    if (par2.dY == 0)
                        par2.dX     += lDir * depth / Math.Sin(alpha);
                }

                // The remaining width (len - depth) is rescaled to the new angle. For 80 with
                // depth 20 going from 60 to about 70.9 degrees, this gives 60/0.866·0.945 ≈ 65.5.
                par2.dLapJointLen   = (par2.dLapJointLen - depth) / Math.Sin(alpha) * Math.Sin(par2.dAngle * Math.PI / 180.0);

            }
            catch (System.Exception ee)
            {
                // A failure is logged and DoInBuffer carries on with par2 as far as it was
                // changed.
                Globals.AddError(ee);
            }
        }
        #endregion

        #region Schwalbenschwanzblatt
        /// <summary>
        /// Makes a dovetail. A triangle cut tapers component 2 on a neighbouring page, and a
        /// polygonal pocket of depth par1.dZ is cut into component 1. When a cut length is set,
        /// component 2 is also trimmed along a plane through a pocket corner.
        /// </summary>
        private void CreateDovetailJoint(MCppLink.PlaceParamW par1, MCppLink.PlaceParamW par2, int comID1, int comID2)
        {
            try
            {
                // The triangle cut belongs to component 2, so that node is made current first.
                TBuffer().NODE_SetAsCurrent(comID2);
                double angle, X, depth, alpha;
                if (TBuffer().CNC_SelectMachineUnit("CNC_Dreieckschnitt"))
                {
                    // Above 90 degrees, the acute angle 180 - angle is used on the next page.
                    // Otherwise the angle itself is used on the previous page, wrapping 1 to 4.
                    if (par2.dAngle > 90)
                    {
                        X = 180 - par2.dAngle;
                        par2.lPage2 = par2.lPage + 1;
                        if (par2.lPage2 > 4)
                            par2.lPage2 = 1;
                    }
                    else
                    {
                        X = par2.dAngle;
                        par2.lPage2 = par2.lPage -1;
                        if (par2.lPage2 < 1)
                            par2.lPage2 = 4;
                    }

                    alpha = X * Math.PI / 180.0;
                    // The taper angle is atan(cone / (len/sin - cone/tan)), the same form as the
                    // step angle in CreateCrossStepJoint.
                    angle = Math.Atan(dbDepthCone.dValue / (par2.dLapJointLen / Math.Sin(alpha) - dbDepthCone.dValue / Math.Tan(alpha))) / Math.PI * 180.0;
                    TBuffer().CNC_UnitSetParameter("W1", X);
                    TBuffer().CNC_UnitSetParameter("W2", angle);
                    TBuffer().CNC_UnitSetParameter("T", dbDepthCone.dValue);
                    TBuffer().CNC_UnitSetParameter("RL", par2.lLeft);
                    TBuffer().CNC_UnitSetParameter("ARF", miARF);
                    TBuffer().CNC_SetReferencePage(par2.lPage2);
                    TBuffer().JOINT_Add(TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(par2.dX, 0.0, 0.0)));
                }
                // Nun die Verjüngung für die Ausklinkung erzeugen
                if (par1.lLeft == 0)
                    par1.lTyp = -1;
                else
                    par1.lTyp = 1;

                if (par1.dAngle > 180)
                    par1.dAngle -= 180.0;

                alpha = par1.dAngle * Math.PI / 180.0;
                depth = par1.dPageWidth * 0.5;
                // Half the page width sets the polygon's Y extent, and X is its skew. With width
                // 100 at 60 degrees and lTyp -1, X ≈ -28.87. The variable named angle is reused as
                // the lap length along the beam, so 120 / 0.866 ≈ 138.56.
                X     = depth / Math.Tan(alpha) * par1.lTyp;
                angle = par1.dLapJointLen / Math.Sin(alpha);

                MCppLink.PolygonW poly = new MCppLink.PolygonW();
                MCppLink.PolyPointW pt = null;

                // The four points form a parallelogram: (X,-h), (L+X,-h), (L-X,h), (-X,h). The
                // example above gives (-28.87,-50), (109.69,-50), (167.43,50) and (28.87,50).
                poly.Add(new MCppLink.PolyPointW(X, -depth, 0.0));
                poly.Add(new MCppLink.PolyPointW(angle + X, -depth, 0.0));
                poly.Add(new MCppLink.PolyPointW(angle - X, depth, 0.0));
                poly.Add(new MCppLink.PolyPointW(-X, depth, 0.0));

                // depth now holds the cut length, and a value of 0 means no extra point and no
                // trim.
                depth = dbCutLength.dValue;
                // These two cases mirror each other. dAngle2's sign chooses which corner is cut
                // back by the cone depth and where the cut-length point is inserted. Typ values
                // mark the edges for CNC_Loch_Polygonal.
                if (par1.dAngle > 90 && par1.lLeft == 1 || par1.dAngle < 90 && par1.lLeft == 0)
                {
                    if (par1.dAngle2 < 0)
                    {
                        // One corner is pulled in by the cone depth measured along the beam
                        // (cone/sin).
                        poly.Item(0).X += dbDepthCone.dValue / Math.Sin(alpha);
                        poly.Item(0).Typ = 2.0;
                        poly.Item(1).Typ = 3.0;
                        if (depth != 0)
                        {
                            // pt keeps the corner that gets moved, which later becomes the trim
                            // point. X and depth are reused as the trim direction (±cos·lTyp,
                            // ±sin).
                            pt = poly.Item(2);
                            poly.Insert(2, new MCppLink.PolyPointW(pt.X - depth * Math.Cos(alpha) / Math.Tan(alpha), pt.Y + depth * par1.lTyp * Math.Cos(alpha), 0.0));
                            pt.X -= depth / Math.Sin(alpha);
                            X    = -Math.Cos(alpha) * par1.lTyp;
                            depth = Math.Sin(alpha);
                        }
                    }
                    else
                    {
                        // Mirror case: the opposite corner is pulled in, and the extra point is
                        // appended after corner 0.
                        poly.Item(2).X -= dbDepthCone.dValue / Math.Sin(alpha);
                        poly.Item(0).Typ = 0.0;
                        poly.Item(1).Typ = 5.0;

                        if (depth != 0)
                        {
                            pt   = poly.Item(0);
                            poly.Add(new MCppLink.PolyPointW(pt.X + depth * Math.Cos(alpha) / Math.Tan(alpha), pt.Y - depth * par1.lTyp * Math.Cos(alpha), 0.0));
                            pt.X += depth / Math.Sin(alpha);
                            X     = Math.Cos(alpha) * par1.lTyp;
                            depth = -Math.Sin(alpha);
                        }
                    }
                }
                else
                {
                    if (par1.dAngle2 < 0)
                    {
                        // Case for the other angle and side combination. The cone cut moves corner
                        // 1, and corner 3 becomes the trim point.
                        poly.Item(1).X -= dbDepthCone.dValue / Math.Sin(alpha);
                        poly.Item(0).Typ = 2.0;
                        poly.Item(1).Typ = 5.0;
                        if (depth != 0)
                        {
                            pt = poly.Item(3);
                            poly.Add(new MCppLink.PolyPointW(pt.X + depth * Math.Cos(alpha) / Math.Tan(alpha), pt.Y - depth * par1.lTyp * Math.Cos(alpha), 0.0));
                            pt.X += depth / Math.Sin(alpha);
                            X = -Math.Cos(alpha) * par1.lTyp;
                            depth = Math.Sin(alpha);
                        }
                    }
                    else
                    {
                        // Mirror case: corner 3 takes the cone cut, and corner 1 becomes the trim
                        // point.
                        poly.Item(3).X += dbDepthCone.dValue / Math.Sin(alpha);
                        poly.Item(0).Typ = 0.0;
                        poly.Item(1).Typ = 3.0;
                        if (depth != 0)
                        {
                            pt = poly.Item(1);
                            poly.Insert(2, new MCppLink.PolyPointW(pt.X - depth * Math.Cos(alpha) / Math.Tan(alpha), pt.Y + depth * par1.lTyp * Math.Cos(alpha), 0.0));
                            pt.X -= depth / Math.Sin(alpha);
                            X    = Math.Cos(alpha) * par1.lTyp;
                            depth = -Math.Sin(alpha);
                        }
                    }
                }

				if (TBuffer().CNC_SelectMachineUnit("CNC_Loch_Polygonal"))
				{
					// The pocket depth equals component 1's lap depth on its reference page.
					TBuffer().CNC_UnitSetParameter("D", par1.dZ);
					TBuffer().CNC_SetReferencePage(par1.lPage);

					TBuffer().NODE_SetAsCurrent(comID1);
					// alpha is reused as half of component 1's NUM_C (pages 1 and 3) or NUM_B
					// (pages 2 and 4) parameter, and it offsets the trim point in Y.
					if (par1.lPage == 1 || par1.lPage == 3)
						alpha = TBuffer().NODE_ParameterGet(-1, Components.eNCParam.NUM_C) * 0.5;
					else
						alpha = TBuffer().NODE_ParameterGet(-1, Components.eNCParam.NUM_B) * 0.5;

					// Hier nur verhafteter Schwalbenschwanz
					comID1 = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(par1.dX - (1 - par1.lLeft) * angle, par1.dY, 0.0), poly);
					// comID1 now holds the placed pocket's ID, whose matrix positions the trim
					// plane below.
					TBuffer().NODE_SetMachineNumber(comID1, 4020);
					TBuffer().JOINT_Add(comID1);
				}
				// Die Ausklinkung abschneiden
				if (pt != null)
				{
					// The pocket's matrix takes the trim point and direction from pocket
					// coordinates to world coordinates.
					MCppLink.Matrix43W matrix = TBuffer().NODE_GetMatrix(comID1);

					// The trim point gets the same placement offset the pocket received, and Y is
					// shifted by alpha.
					pt.X += par1.dX - (1 - par1.lLeft) * angle;
					pt.Y += par1.dY - alpha;
					pt = matrix.MultPoint(pt);

					MCppLink.EqRayW ray = matrix.MultRay(new MCppLink.EqRayW(0.0, 0.0, X, depth));

					Beaver.Common.TreeCNC tr = new Beaver.Common.TreeCNC(TBuffer());
					// Component 2 is trimmed with a plane through pt along the transformed
					// direction, and the resulting ID is added to the joint.
					tr.TrimComponent(comID2, new EqPlane(pt.X, pt.Y, pt.Z, 0.0, 0.0, 0.0), new EqPlane(pt.X, pt.Y, pt.Z, ray.DirX, ray.DirY, ray.DirZ), null, true, 0.0, out comID1);

					TBuffer().JOINT_Add(comID1);
				}
            }
            catch (System.Exception ee)
            {
                Globals.AddError(ee);
            }
        }
        #endregion

        #region Events
        // Blatttiefe Werkstück 1
        private void doubleBoxDepth1_Leave(object sender, System.EventArgs e)
		{
            // A rebuild only happens for a valid value that differs by more than 0.01. For
            // example, 20.005 after 20 is ignored.
            if (doubleBoxDepth1.bValueOK == true && Math.Abs(doubleBoxDepth1.dValue - mdDepth1) > 0.01)
            {
                // The marker switches to component 1 so the rebuild shows its reference point.
                mComponentNumber = 1;
                mdDepth1         = doubleBoxDepth1.dValue;
                InvalidateBuffer();
            }
        }
        // Blatttiefe Werkstück 2
        private void doubleBoxDepth2_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxDepth2.bValueOK == true && Math.Abs(doubleBoxDepth2.dValue - mdDepth2) > 0.01)
            {
                mComponentNumber = 2;
                mdDepth2         = doubleBoxDepth2.dValue;
                InvalidateBuffer();
            }
        }
        // Tiefe seitliche Blattung 3
        private void dbDepth3_Leave(object sender, System.EventArgs e)
        {
            // There is no validity check here, and mComponentNumber 0 hides the marker after the
            // rebuild.
            if (Math.Abs(dbDepth3.dValue - mDepth3) > 0.01)
            {
                mDepth3          = dbDepth3.dValue;
                mComponentNumber = 0;
                InvalidateBuffer();
            }
        }
        // Tiefe seitliche Blattung 4
        private void dbDepth4_Leave(object sender, System.EventArgs e)
        {
            if (Math.Abs(dbDepth4.dValue - mDepth4) > 0.01)
            {
                mDepth4          = dbDepth4.dValue;
                mComponentNumber = 0;
                InvalidateBuffer();
            }
        }
        // Tiefe schräges Überblatten
        private void dbDepthStep_Leave(object sender, System.EventArgs e)
        {
            // The last value is kept in mDefaults rather than in a separate field.
            if (Math.Abs(dbDepthStep.dValue - mDefaults.mdDepthStep) > 0.01)
            {
                mDefaults.mdDepthStep = dbDepthStep.dValue;
                InvalidateBuffer();
            }
        }
        // Tiefe Schwalbenschwanz
        private void dbDepthCone_Leave(object sender, System.EventArgs e)
        {
            if (Math.Abs(dbDepthCone.dValue - mDefaults.mdDepthCone) > 0.01)
            {
                mDefaults.mdDepthCone = dbDepthCone.dValue;
                InvalidateBuffer();
            }
        }
        // Abschnittlänge Schwalbenschwanz
        private void dbCutLength_Leave(object sender, System.EventArgs e)
        {
            if (Math.Abs(dbCutLength.dValue - mDefaults.mdCutLength) > 0.01)
            {
                mDefaults.mdCutLength = dbCutLength.dValue;
                InvalidateBuffer();
            }
        }

        // Tiefe Werkstück 1 fixieren
        private void checkBoxFix1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The guard keeps settings made in code that already match the field from triggering a
            // rebuild.
            if (checkBoxFix1.Checked != mbFix1)
            {
                mComponentNumber  = 1;
                // The depth box is only editable while the depth is fixed.
                doubleBoxDepth1.Enabled = mbFix1 = checkBoxFix1.Checked;
                InvalidateBuffer();
            }
        }

        // Tiefe Werkstück 2 fixieren
        private void checkBoxFix2_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxFix2.Checked != mbFix2)
            {
                mComponentNumber  = 2;
                doubleBoxDepth2.Enabled = mbFix2 = checkBoxFix2.Checked;
                InvalidateBuffer();
            }
        }

        // Tauschen
        private void chbSwapLap_CheckedChanged(object sender, System.EventArgs e)
        {
            // The frames are cleared so DoInBuffer builds them again with the components swapped.
            // This rebuild happens unconditionally.
            mF1 = mF2 = null;
            InvalidateBuffer();
        }

        // Seitliche Blattung an Werkstück 3
        private void chbLapJoint3_CheckedChanged(object sender, System.EventArgs e)
        {
            // With a depth of 0 the side lap adds nothing, so toggling it causes no rebuild.
            if (mDepth3 > 0.0)
            {
                mComponentNumber = 0;
                InvalidateBuffer();
            }
        }
        // Seitliche Blattung an Werkstück 4
        private void chbLapJoint4_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mDepth4 > 0.0)
            {
                mComponentNumber = 0;
                InvalidateBuffer();
            }
        }
        // Zuschnitt Werkstück 3
        private void chbTrimComplete3_CheckedChanged(object sender, System.EventArgs e)
        {
            // Trimming only affects a side lap that is checked and has a depth.
            if (chbLapJoint3.Checked && mDepth3 > 0.0)
            {
                mComponentNumber = 0;
                InvalidateBuffer();
            }
        }
        // Zuscnitt Werkstück 4
        private void chbTrimComplete4_CheckedChanged(object sender, System.EventArgs e)
        {
            if (chbLapJoint4.Checked && mDepth4 > 0.0)
            {
                mComponentNumber = 0;
                InvalidateBuffer();
            }
        }
        // Textbox wurde angeklickt --> Anzeige umschalten
        private void doubleBoxDepth1_Enter(object sender, System.EventArgs e)
        {
            // Switches the marker without rebuilding the buffer, then refreshes the view.
            mComponentNumber = 1;
            ShowRefPoints(mComponentNumber);
            beaverView3DControl1.RefreshBoxes();
        }
        // Textbox wurde angeklickt --> Anzeige umschalten
        private void doubleBoxDepth2_Enter(object sender, System.EventArgs e)
        {
            mComponentNumber = 2;
            ShowRefPoints(mComponentNumber);
            beaverView3DControl1.RefreshBoxes();
        }
        // Textbox wurde angeklickt --> Anzeige umschalten
        private void dbDepth3_Enter(object sender, System.EventArgs e)
        {
            // The side laps sit on component 2, so its marker is shown.
            mComponentNumber = 2;
            ShowRefPoints(mComponentNumber);
            beaverView3DControl1.RefreshBoxes();
        }
        // Textbox wurde angeklickt --> Anzeige umschalten
        private void dbDepth4_Enter(object sender, System.EventArgs e)
        {
            mComponentNumber = 2;
            ShowRefPoints(mComponentNumber);
            beaverView3DControl1.RefreshBoxes();
        }
        // Zeigt die gewünschte Strecke vom Drehpunkt zur entsprechend Kontur an.
        private void checkBoxFix1_MouseEnter(object sender, System.EventArgs e)
        {
            // Only redraws when the component actually changes.
            if (mComponentNumber != 1)
            {
                mComponentNumber = 1;
                ShowRefPoints(mComponentNumber);
                ShowNcTree(false);
            }
        }
        // Zeigt die gewünschte Strecke vom Drehpunkt zur entsprechend Kontur an.
        private void checkBoxFix2_MouseEnter(object sender, System.EventArgs e)
        {
            if (mComponentNumber != 2)
            {
                mComponentNumber = 2;
                ShowRefPoints(mComponentNumber);
                ShowNcTree(false);
            }
        }
        // Bohrung
        private void checkBoxWithBoring_CheckedChanged(object sender, System.EventArgs e)
        {
            // Stored in the static field, so the next dialog opens with the same choice.
            if (checkBoxWithBoring.Checked != mbWithBoring)
            {
                mbWithBoring = checkBoxWithBoring.Checked;
                InvalidateBuffer();
            }
        }
        // Bohrungsdurchmesser
        private void doubleBoxBoreDiameter_Leave(object sender, System.EventArgs e)
        {
            if (doubleBoxBoreDiameter.bValueOK == true
                && Math.Abs(doubleBoxBoreDiameter.dValue - mdBoreDiameter) > 0.01)
            {
                // The new diameter is stored in the static field and is used by the next rebuild.
                mdBoreDiameter  = doubleBoxBoreDiameter.dValue;
                InvalidateBuffer();
            }
        }
        // First Call
        private void LapJointCrossDlg_Load(object sender, System.EventArgs e)
        {
            // Defaults are applied first, then the initial rebuild runs. Only after that do later
            // FromStandard calls rebuild on their own.
            FromStandard();
            InvalidateBuffer();
            mbFirstCall = false;
        }
        // ARF analog NC88 berücksichtigen
        private void checkBoxARF_CheckedChanged(object sender, System.EventArgs e)
        {
            // The check box is mapped to 0 or 1 before it is compared with miARF.
            if (miARF != BoolToInt(checkBoxARF.Checked))
            {
                miARF = BoolToInt(checkBoxARF.Checked);
                InvalidateBuffer();
            }
        }
        // Helper
        private int BoolToInt(bool b)
        {
            // true maps to 1 and false to 0.
            int i = 0;

            if (true == b)
                i++;

            return i;
        }
        private bool IntToBool(int Num)
        {
            // Only positive values count as true, so 0 and negative values give false.
            if (Num > 0)
            {
                return true;
            }

            return false;
        }
        // Überstand
        private void dbEnlargement_Leave(object sender, System.EventArgs e)
        {
            // This handler uses a threshold of 0.001, finer than the 0.01 used by the other Leave
            // handlers.
            if (Math.Abs(mDefaults.mdEnlargement - dbEnlargement.dValue) > 0.001)
            {
                mDefaults.mdEnlargement = dbEnlargement.dValue;
                InvalidateBuffer();
            }
        }
        #endregion
    }
}
