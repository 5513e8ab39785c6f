using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Net.Http.Headers;
using System.Windows.Forms;
using BeaverDll.Common;
using MCppLink;
using Beaver.Common;
using System.Text;
using BeaverDll.View3D.XModel;
using Beaver.Forms.Defaults;
using System.Xml.Serialization;
using System.IO;

namespace Beaver.Forms
{
	/// <summary>
	/// Zusammenfassung für PlacePegAndHoleDlg.
	/// </summary>
	public class PlacePegAndHoleDlg : ComponentPreviewBaseDlg
	{
		Beaver.Forms.Defaults.PlacePegAndHoleDlg mDefaults = new Beaver.Forms.Defaults.PlacePegAndHoleDlg();
		// the target
		private int mTargetID = -1;
		// the target's plane
		EqPlane mTargetPlane;
		
		private double mdPegWidth;
		private double mdPegLen;
		private double mdPegCrossM;
		private double mdPegDisplacement;
		private int miPegRefSide;
		private double mdPegDepth;
		private double mdJointWidth;
		private double mdHoleDeepening;
		private double mdHoleExpanding;
		private double mdHoleExpandingBegin;
		private double mdHoleExpandingEnd;
		private int miAngular;
		private bool mbAddCut;
		private double mdMaxPegLen;
		private bool mbWithBoring;
		private double mdBoringDiameter;
		private double mdBoringBorderDistance;
		private double mdBoreAttractOffset;
		private double mdBoreAlongOffset;
		private double mdPegBevel;
		private VecXYZ mPlacePoint;

		private DoubleEdit.DoubleBox doubleBoxCrossM;
		private DoubleEdit.DoubleBox doubleBoxLenght;
		private Label labelCrossMasure;
		private Label labelPegLength;
		private Label labelPegWidth;
		private DoubleEdit.DoubleBox doubleBoxWidth;
		private Label labelPegDepth;
		private DoubleEdit.DoubleBox doubleBoxDepth;
		private DoubleEdit.DoubleBox doubleBoxDisplacement;
		private DoubleEdit.DoubleBox doubleBoxHoleExpanding;
		private Label labelHoleExpanding;
		private DoubleEdit.DoubleBox doubleBoxHoleExpandingBegin;
		private Label labelHoleExpandingBegin;
		private DoubleEdit.DoubleBox doubleBoxHoleExpandingEnd;
		private Label labelHoleExpandingEnd;
		private Label labelHoleDeepening;
		private DoubleEdit.DoubleBox doubleBoxHoleDeepening;
		private Label labelBoreDiameter;
		private DoubleEdit.DoubleBox doubleBoxBoringDiameter;
		private Label labelBoringBorderDistance;
		private DoubleEdit.DoubleBox doubleBoxBoringBorderDistance;
		private DoubleEdit.DoubleBox doubleBoxBoreAttractOffset;
		private Label labeBorelAttractOffset;
		private DoubleEdit.DoubleBox doubleBoxBoreAlongOffset;
		private Label labelBoreAlongOffset;
		private Label labelJointWidth;
		private DoubleEdit.DoubleBox doubleBoxJointWidth;
		private DoubleEdit.DoubleBox doubleBoxBevel;
		private Label label1;
		private DevComponents.DotNetBar.TabControl tabControl;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelPeg;
		private DevComponents.DotNetBar.TabItem tabPagePeg;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxPeg;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRefSide;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateNotch;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxHole;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxExpandings;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef4;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef3;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef2;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBuRef1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelBoring;
		private DevComponents.DotNetBar.TabItem tabPageBoring;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxWithBoring;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbFixPegLen;
		private DoubleEdit.DoubleBox dbDepthNotch;
		private System.Windows.Forms.Label label2;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbRounding;
		private DevComponents.Editors.ComboItem comboItem1;
		private DevComponents.Editors.ComboItem comboItem2;
		private DevComponents.Editors.ComboItem comboItem3;
		private DevComponents.Editors.ComboItem comboItem4;
		private DevComponents.Editors.ComboItem comboItem5;
		private System.Windows.Forms.Label label3;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanelRounding;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DoubleEdit.DoubleBox dbRadius;
		private DevComponents.DotNetBar.TabItem tabPageRounding;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbMortiseAcross;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCentrallyPeg;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private Label label4;
        private DevComponents.DotNetBar.ButtonX btnAttribGroup;
        private DevComponents.DotNetBar.ButtonX btnAttrib;
        private Panel panel1;

        private System.ComponentModel.IContainer components;

		public PlacePegAndHoleDlg(MDIParent parent, ChildViewBase ChildView) : base(parent, ChildView)
		{
			InitializeComponent();
		}
		public PlacePegAndHoleDlg(BeaverDll.View3D.D3DSolidModel model, NCTreeStructW tree, BeaverRes.StringManager stringMan)
			: base(model, tree, stringMan)
		{
			InitializeComponent();
		}
        private void PlacePegAndHoleDlg_Load(object sender, EventArgs e)
        {
            try
            {
                // The attribute buttons stay enabled only outside the host call and when at least
                // one of the two sound IDs is available.
                if(beaverView3DControl1.IsCalledFromDormebex || !mMdiParent.mSounder.IsSoundAvailable(7000) && !mMdiParent.mSounder.IsSoundAvailable(7001))
                {
                    btnAttrib.Enabled = false;
                    btnAttribGroup.Enabled = false;
                }
				FromStandard();

				CreateNcTreeBuffer();
				mTargetID = mCompoIDs[mCntCompo - 1];
				mTargetPlane = mCompoDirs[mCntCompo - 1];
				DoInBuffer();
				GeneratePreview(true);
				// Clearing mbFirstCall only after the first preview lets DoInBuffer87 derive the
				// peg length, displacement and cross measure from the geometry exactly once. Later
				// rebuilds keep what the user typed.
				mbFirstCall = false;
			}
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        /// Die verwendeten Ressourcen nach Verwendung bereinigen.
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generierter Code

		/// <summary>
		/// Copies the current field and control values into mDefaults and overwrites the XML file.
		/// It always returns false, even when the file was written. Errors are logged and not
		/// thrown.
		/// </summary>
		protected override bool SaveAsStandard()
		{
			StreamWriter file = null;
			try
			{
				mDefaults.miAngular = miAngular;
				mDefaults.mbWithBoring = mbWithBoring;
				mDefaults.mbMortiseAcross = chbMortiseAcross.Checked;
				mDefaults.mdBoreAlongOffset = mdBoreAlongOffset;
				mDefaults.mdBoreAttractOffset = mdBoreAttractOffset;
				mDefaults.mdBoringBorderDistance = mdBoringBorderDistance;
				mDefaults.mdBoringDiameter = mdBoringDiameter;
				mDefaults.mdHoleDeepening = mdHoleDeepening;
				mDefaults.mdHoleExpanding = mdHoleExpanding;
				mDefaults.mdHoleExpandingBegin = mdHoleExpandingBegin;
				mDefaults.mdHoleExpandingEnd = mdHoleExpandingEnd;
				mDefaults.mdPegCrossM = mdPegCrossM;
				mDefaults.mdPegDepth = mdPegDepth;
				mDefaults.mdPegDisplacement = mdPegDisplacement;
				mDefaults.mdPegLen = mdPegLen;
				mDefaults.mdPegWidth = mdPegWidth;
				mDefaults.mdPegBevel = mdPegBevel;
				mDefaults.mdJointWidth = mdJointWidth;
				mDefaults.mbFixPegLen = chbFixPegLen.Checked;
				mDefaults.mbCreateNotch = chbCreateNotch.Checked;
				mDefaults.mdDepthNotch = dbDepthNotch.dValue;
				mDefaults.mdRadius = dbRadius.dValue;

				XmlSerializer xSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.PlacePegAndHoleDlg));
				// The path is built by plain concatenation, so mStandardPath must end with a
				// separator.
				file = new StreamWriter(Globals.mStandardPath + @"XmlFiles\PlacePegAndHoleDlg.xml", false);
				xSerializer.Serialize(file, mDefaults);
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
			}
			finally
			{
				if (file != null) file.Close();
			}
			return false;
		}
		/// <summary>
		/// Loads the defaults XML and pushes each value into both the field and its edit box, so
		/// they start in sync. If the file is missing or unreadable, the error is logged and the
		/// fields keep their earlier values. In that case mDefaults keeps the built-in defaults.
		/// </summary>
		protected override void FromStandard()
		{
			FileStream file = null;
			try
			{
				XmlSerializer xSerializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.PlacePegAndHoleDlg));
				file = new FileStream(Globals.mStandardPath + @"XmlFiles\PlacePegAndHoleDlg.xml", FileMode.Open);
				mDefaults = (Beaver.Forms.Defaults.PlacePegAndHoleDlg)xSerializer.Deserialize(file);
				// The combo index and miAngular share one value. Index 4 is the radius mode, which
				// is the only one that enables dbRadius.
				cbRounding.SelectedIndex = miAngular = mDefaults.miAngular;
				checkBoxWithBoring.Checked = mbWithBoring = mDefaults.mbWithBoring;
				chbMortiseAcross.Checked = mDefaults.mbMortiseAcross;
				doubleBoxBoreAlongOffset.dValue = mdBoreAlongOffset = mDefaults.mdBoreAlongOffset;
				doubleBoxBoreAttractOffset.dValue = mdBoreAttractOffset = mDefaults.mdBoreAttractOffset;
				doubleBoxBoringBorderDistance.dValue = mdBoringBorderDistance = mDefaults.mdBoringBorderDistance;
				doubleBoxBoringDiameter.dValue = mdBoringDiameter = mDefaults.mdBoringDiameter;
				doubleBoxHoleDeepening.dValue = mdHoleDeepening = mDefaults.mdHoleDeepening;
				doubleBoxHoleExpanding.dValue = mdHoleExpanding = mDefaults.mdHoleExpanding;
				doubleBoxHoleExpandingBegin.dValue = mdHoleExpandingBegin = mDefaults.mdHoleExpandingBegin;
				doubleBoxHoleExpandingEnd.dValue = mdHoleExpandingEnd = mDefaults.mdHoleExpandingEnd;
				doubleBoxCrossM.dValue = mdPegCrossM = mDefaults.mdPegCrossM;
				doubleBoxDepth.dValue = mdPegDepth = mDefaults.mdPegDepth;
				doubleBoxDisplacement.dValue = mdPegDisplacement = mDefaults.mdPegDisplacement;
				doubleBoxWidth.dValue = mdPegWidth = mDefaults.mdPegWidth;
				doubleBoxBevel.dValue = mdPegBevel = mDefaults.mdPegBevel;
				doubleBoxJointWidth.dValue = mdJointWidth = mDefaults.mdJointWidth;
				dbDepthNotch.dValue = mDefaults.mdDepthNotch;
				dbRadius.dValue = mDefaults.mdRadius;
				chbFixPegLen.Checked = mDefaults.mbFixPegLen; 
				chbCentrallyPeg.Checked = mDefaults.mbCentrally;
				// The saved peg length is applied only when the length is fixed. Otherwise
				// DoInBuffer87 derives it from the maximum length on the first call.
				if(chbFixPegLen.Checked)
				{
					doubleBoxLenght.dValue = mdPegLen = mDefaults.mdPegLen;
				}
				chbCreateNotch.Checked = mDefaults.mbCreateNotch;
				dbRadius.Enabled = (miAngular == 4);
				// On the first call, Load builds the buffer itself right after this, so
				// invalidating here would only add a redundant rebuild.
				if(!mbFirstCall) { InvalidateBuffer(); }
			}
			catch(Exception exc)
			{
				Globals.AddError(exc);
			}
			finally
			{
				if (file != null) file.Close();
			}
		}
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung - Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlacePegAndHoleDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.label1 = new System.Windows.Forms.Label();
            this.doubleBoxBevel = new DoubleEdit.DoubleBox();
            this.doubleBoxCrossM = new DoubleEdit.DoubleBox();
            this.doubleBoxLenght = new DoubleEdit.DoubleBox();
            this.labelCrossMasure = new System.Windows.Forms.Label();
            this.labelPegLength = new System.Windows.Forms.Label();
            this.labelPegWidth = new System.Windows.Forms.Label();
            this.doubleBoxWidth = new DoubleEdit.DoubleBox();
            this.labelPegDepth = new System.Windows.Forms.Label();
            this.doubleBoxDepth = new DoubleEdit.DoubleBox();
            this.doubleBoxDisplacement = new DoubleEdit.DoubleBox();
            this.labelJointWidth = new System.Windows.Forms.Label();
            this.doubleBoxJointWidth = new DoubleEdit.DoubleBox();
            this.doubleBoxHoleExpanding = new DoubleEdit.DoubleBox();
            this.labelHoleExpanding = new System.Windows.Forms.Label();
            this.doubleBoxHoleExpandingBegin = new DoubleEdit.DoubleBox();
            this.labelHoleExpandingBegin = new System.Windows.Forms.Label();
            this.doubleBoxHoleExpandingEnd = new DoubleEdit.DoubleBox();
            this.labelHoleExpandingEnd = new System.Windows.Forms.Label();
            this.labelHoleDeepening = new System.Windows.Forms.Label();
            this.doubleBoxHoleDeepening = new DoubleEdit.DoubleBox();
            this.doubleBoxBoringDiameter = new DoubleEdit.DoubleBox();
            this.labelBoreDiameter = new System.Windows.Forms.Label();
            this.labelBoringBorderDistance = new System.Windows.Forms.Label();
            this.doubleBoxBoringBorderDistance = new DoubleEdit.DoubleBox();
            this.doubleBoxBoreAttractOffset = new DoubleEdit.DoubleBox();
            this.labeBorelAttractOffset = new System.Windows.Forms.Label();
            this.doubleBoxBoreAlongOffset = new DoubleEdit.DoubleBox();
            this.labelBoreAlongOffset = new System.Windows.Forms.Label();
            this.tabControl = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanelPeg = new DevComponents.DotNetBar.TabControlPanel();
            this.groupBoxHole = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBoxExpandings = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbMortiseAcross = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxPeg = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chbCentrallyPeg = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbCreateNotch = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxRefSide = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.radioBuRef1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBuRef4 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chbFixPegLen = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dbDepthNotch = new DoubleEdit.DoubleBox();
            this.tabPagePeg = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelRounding = new DevComponents.DotNetBar.TabControlPanel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cbRounding = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.dbRadius = new DoubleEdit.DoubleBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageRounding = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanelBoring = new DevComponents.DotNetBar.TabControlPanel();
            this.checkBoxWithBoring = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabPageBoring = new DevComponents.DotNetBar.TabItem(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.btnAttribGroup = new DevComponents.DotNetBar.ButtonX();
            this.btnAttrib = new DevComponents.DotNetBar.ButtonX();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabControlPanelPeg.SuspendLayout();
            this.groupBoxHole.SuspendLayout();
            this.groupBoxExpandings.SuspendLayout();
            this.groupBoxPeg.SuspendLayout();
            this.groupBoxRefSide.SuspendLayout();
            this.tabControlPanelRounding.SuspendLayout();
            this.tabControlPanelBoring.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // doubleBoxBevel
            // 
            this.doubleBoxBevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBevel.decimalPlaces = 0;
            this.doubleBoxBevel.dValue = 0D;
            resources.ApplyResources(this.doubleBoxBevel, "doubleBoxBevel");
            this.doubleBoxBevel.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxBevel.Name = "doubleBoxBevel";
            this.doubleBoxBevel.Leave += new System.EventHandler(this.doubleBoxBevel_Leave);
            // 
            // doubleBoxCrossM
            // 
            this.doubleBoxCrossM.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxCrossM.decimalPlaces = 0;
            this.doubleBoxCrossM.dValue = 0D;
            resources.ApplyResources(this.doubleBoxCrossM, "doubleBoxCrossM");
            this.doubleBoxCrossM.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxCrossM.Name = "doubleBoxCrossM";
            this.doubleBoxCrossM.Leave += new System.EventHandler(this.doubleBoxCrossM_Leave);
            // 
            // doubleBoxLenght
            // 
            this.doubleBoxLenght.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxLenght.decimalPlaces = 0;
            this.doubleBoxLenght.dValue = 0D;
            resources.ApplyResources(this.doubleBoxLenght, "doubleBoxLenght");
            this.doubleBoxLenght.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxLenght.Name = "doubleBoxLenght";
            this.doubleBoxLenght.Leave += new System.EventHandler(this.doubleBoxLenght_Leave);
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
            // doubleBoxWidth
            // 
            this.doubleBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxWidth.decimalPlaces = 0;
            this.doubleBoxWidth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
            this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxWidth.Name = "doubleBoxWidth";
            this.doubleBoxWidth.Leave += new System.EventHandler(this.doubleBoxWidth_Leave);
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
            this.doubleBoxDepth.decimalPlaces = 0;
            this.doubleBoxDepth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDepth, "doubleBoxDepth");
            this.doubleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxDepth.Name = "doubleBoxDepth";
            this.doubleBoxDepth.Leave += new System.EventHandler(this.doubleBoxDepth_Leave);
            // 
            // doubleBoxDisplacement
            // 
            this.doubleBoxDisplacement.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxDisplacement.decimalPlaces = 0;
            this.doubleBoxDisplacement.dValue = 0D;
            resources.ApplyResources(this.doubleBoxDisplacement, "doubleBoxDisplacement");
            this.doubleBoxDisplacement.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxDisplacement.Name = "doubleBoxDisplacement";
            this.doubleBoxDisplacement.Leave += new System.EventHandler(this.doubleBoxDisplacement_Leave);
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
            this.doubleBoxJointWidth.decimalPlaces = 0;
            this.doubleBoxJointWidth.dValue = 0D;
            resources.ApplyResources(this.doubleBoxJointWidth, "doubleBoxJointWidth");
            this.doubleBoxJointWidth.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxJointWidth.Name = "doubleBoxJointWidth";
            this.doubleBoxJointWidth.Leave += new System.EventHandler(this.doubleBoxJointWidth_Leave);
            // 
            // doubleBoxHoleExpanding
            // 
            this.doubleBoxHoleExpanding.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxHoleExpanding.decimalPlaces = 0;
            this.doubleBoxHoleExpanding.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleExpanding, "doubleBoxHoleExpanding");
            this.doubleBoxHoleExpanding.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxHoleExpanding.Name = "doubleBoxHoleExpanding";
            this.doubleBoxHoleExpanding.Leave += new System.EventHandler(this.doubleBoxHoleExpanding_Leave);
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
            this.doubleBoxHoleExpandingBegin.decimalPlaces = 0;
            this.doubleBoxHoleExpandingBegin.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleExpandingBegin, "doubleBoxHoleExpandingBegin");
            this.doubleBoxHoleExpandingBegin.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxHoleExpandingBegin.Name = "doubleBoxHoleExpandingBegin";
            this.doubleBoxHoleExpandingBegin.Leave += new System.EventHandler(this.doubleBoxHoleExpandingBegin_Leave);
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
            this.doubleBoxHoleExpandingEnd.decimalPlaces = 0;
            this.doubleBoxHoleExpandingEnd.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleExpandingEnd, "doubleBoxHoleExpandingEnd");
            this.doubleBoxHoleExpandingEnd.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxHoleExpandingEnd.Name = "doubleBoxHoleExpandingEnd";
            this.doubleBoxHoleExpandingEnd.Leave += new System.EventHandler(this.doubleBoxHoleExpandingEnd_Leave);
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
            this.doubleBoxHoleDeepening.decimalPlaces = 0;
            this.doubleBoxHoleDeepening.dValue = 0D;
            resources.ApplyResources(this.doubleBoxHoleDeepening, "doubleBoxHoleDeepening");
            this.doubleBoxHoleDeepening.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxHoleDeepening.Name = "doubleBoxHoleDeepening";
            this.doubleBoxHoleDeepening.Leave += new System.EventHandler(this.doubleBoxHoleDeepening_Leave);
            // 
            // doubleBoxBoringDiameter
            // 
            this.doubleBoxBoringDiameter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBoringDiameter.decimalPlaces = 0;
            this.doubleBoxBoringDiameter.dValue = 0D;
            resources.ApplyResources(this.doubleBoxBoringDiameter, "doubleBoxBoringDiameter");
            this.doubleBoxBoringDiameter.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxBoringDiameter.Name = "doubleBoxBoringDiameter";
            this.doubleBoxBoringDiameter.Leave += new System.EventHandler(this.doubleBoxBoringDiameter_Leave);
            // 
            // labelBoreDiameter
            // 
            this.labelBoreDiameter.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBoreDiameter, "labelBoreDiameter");
            this.labelBoreDiameter.Name = "labelBoreDiameter";
            // 
            // labelBoringBorderDistance
            // 
            this.labelBoringBorderDistance.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBoringBorderDistance, "labelBoringBorderDistance");
            this.labelBoringBorderDistance.Name = "labelBoringBorderDistance";
            // 
            // doubleBoxBoringBorderDistance
            // 
            this.doubleBoxBoringBorderDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBoringBorderDistance.decimalPlaces = 0;
            this.doubleBoxBoringBorderDistance.dValue = 0D;
            resources.ApplyResources(this.doubleBoxBoringBorderDistance, "doubleBoxBoringBorderDistance");
            this.doubleBoxBoringBorderDistance.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxBoringBorderDistance.Name = "doubleBoxBoringBorderDistance";
            this.doubleBoxBoringBorderDistance.Leave += new System.EventHandler(this.doubleBoxBoringBorderDistance_Leave);
            // 
            // doubleBoxBoreAttractOffset
            // 
            this.doubleBoxBoreAttractOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBoreAttractOffset.decimalPlaces = 0;
            this.doubleBoxBoreAttractOffset.dValue = 0D;
            resources.ApplyResources(this.doubleBoxBoreAttractOffset, "doubleBoxBoreAttractOffset");
            this.doubleBoxBoreAttractOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxBoreAttractOffset.Name = "doubleBoxBoreAttractOffset";
            this.doubleBoxBoreAttractOffset.Leave += new System.EventHandler(this.doubleBoxBoreAttractOffset_Leave);
            // 
            // labeBorelAttractOffset
            // 
            this.labeBorelAttractOffset.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labeBorelAttractOffset, "labeBorelAttractOffset");
            this.labeBorelAttractOffset.Name = "labeBorelAttractOffset";
            // 
            // doubleBoxBoreAlongOffset
            // 
            this.doubleBoxBoreAlongOffset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.doubleBoxBoreAlongOffset.decimalPlaces = 0;
            this.doubleBoxBoreAlongOffset.dValue = 0D;
            resources.ApplyResources(this.doubleBoxBoreAlongOffset, "doubleBoxBoreAlongOffset");
            this.doubleBoxBoreAlongOffset.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.doubleBoxBoreAlongOffset.Name = "doubleBoxBoreAlongOffset";
            this.doubleBoxBoreAlongOffset.Leave += new System.EventHandler(this.doubleBoxBoreAlongOffset_Leave);
            // 
            // labelBoreAlongOffset
            // 
            this.labelBoreAlongOffset.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelBoreAlongOffset, "labelBoreAlongOffset");
            this.labelBoreAlongOffset.Name = "labelBoreAlongOffset";
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tabControl.CanReorderTabs = false;
            // 
            // 
            // 
            this.tabControl.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabControl.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
            // 
            // 
            // 
            this.tabControl.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            // 
            // 
            // 
            this.tabControl.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.White, 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254))))), 1F)});
            this.tabControl.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
            this.tabControl.Controls.Add(this.tabControlPanelPeg);
            this.tabControl.Controls.Add(this.tabControlPanelRounding);
            this.tabControl.Controls.Add(this.tabControlPanelBoring);
            this.tabControl.ControlTabNavigationEnabled = false;
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Style = DevComponents.DotNetBar.eTabStripStyle.Metro;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl.Tabs.Add(this.tabPagePeg);
            this.tabControl.Tabs.Add(this.tabPageBoring);
            this.tabControl.Tabs.Add(this.tabPageRounding);
            // 
            // tabControlPanelPeg
            // 
            this.tabControlPanelPeg.Controls.Add(this.groupBoxHole);
            this.tabControlPanelPeg.Controls.Add(this.groupBoxPeg);
            resources.ApplyResources(this.tabControlPanelPeg, "tabControlPanelPeg");
            this.tabControlPanelPeg.Name = "tabControlPanelPeg";
            this.tabControlPanelPeg.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanelPeg.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanelPeg.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelPeg.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelPeg.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelPeg.Style.GradientAngle = 90;
            this.tabControlPanelPeg.TabItem = this.tabPagePeg;
            // 
            // groupBoxHole
            // 
            this.groupBoxHole.BackColor = System.Drawing.Color.Transparent;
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
            this.groupBoxHole.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxHole.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxHole.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxHole.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupBoxHole.Controls.Add(this.groupBoxExpandings);
            this.groupBoxHole.Controls.Add(this.labelHoleDeepening);
            this.groupBoxHole.Controls.Add(this.chbMortiseAcross);
            this.groupBoxHole.Controls.Add(this.doubleBoxHoleDeepening);
            resources.ApplyResources(this.groupBoxHole, "groupBoxHole");
            this.groupBoxHole.Name = "groupBoxHole";
            // 
            // 
            // 
            this.groupBoxHole.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxHole.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // groupBoxExpandings
            // 
            this.groupBoxExpandings.BackColor = System.Drawing.Color.Transparent;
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
            this.groupBoxExpandings.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxExpandings.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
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
            this.groupBoxExpandings.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxExpandings.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbMortiseAcross
            // 
            this.chbMortiseAcross.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbMortiseAcross.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbMortiseAcross, "chbMortiseAcross");
            this.chbMortiseAcross.Name = "chbMortiseAcross";
            this.chbMortiseAcross.TabStop = false;
            this.chbMortiseAcross.CheckedChanged += new System.EventHandler(this.chbMortiseAcross_CheckedChanged);
            // 
            // groupBoxPeg
            // 
            this.groupBoxPeg.BackColor = System.Drawing.Color.Transparent;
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
            this.groupBoxPeg.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxPeg.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupBoxPeg.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxPeg.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupBoxPeg.Controls.Add(this.chbCentrallyPeg);
            this.groupBoxPeg.Controls.Add(this.chbCreateNotch);
            this.groupBoxPeg.Controls.Add(this.groupBoxRefSide);
            this.groupBoxPeg.Controls.Add(this.chbFixPegLen);
            this.groupBoxPeg.Controls.Add(this.label1);
            this.groupBoxPeg.Controls.Add(this.labelPegWidth);
            this.groupBoxPeg.Controls.Add(this.doubleBoxBevel);
            this.groupBoxPeg.Controls.Add(this.doubleBoxJointWidth);
            this.groupBoxPeg.Controls.Add(this.labelJointWidth);
            this.groupBoxPeg.Controls.Add(this.doubleBoxCrossM);
            this.groupBoxPeg.Controls.Add(this.doubleBoxDisplacement);
            this.groupBoxPeg.Controls.Add(this.doubleBoxLenght);
            this.groupBoxPeg.Controls.Add(this.doubleBoxDepth);
            this.groupBoxPeg.Controls.Add(this.labelPegDepth);
            this.groupBoxPeg.Controls.Add(this.label4);
            this.groupBoxPeg.Controls.Add(this.labelCrossMasure);
            this.groupBoxPeg.Controls.Add(this.label2);
            this.groupBoxPeg.Controls.Add(this.doubleBoxWidth);
            this.groupBoxPeg.Controls.Add(this.labelPegLength);
            this.groupBoxPeg.Controls.Add(this.dbDepthNotch);
            resources.ApplyResources(this.groupBoxPeg, "groupBoxPeg");
            this.groupBoxPeg.Name = "groupBoxPeg";
            // 
            // 
            // 
            this.groupBoxPeg.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxPeg.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // chbCentrallyPeg
            // 
            this.chbCentrallyPeg.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCentrallyPeg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCentrallyPeg, "chbCentrallyPeg");
            this.chbCentrallyPeg.Name = "chbCentrallyPeg";
            this.superTooltip1.SetSuperTooltip(this.chbCentrallyPeg, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("chbCentrallyPeg.SuperTooltip"), resources.GetString("chbCentrallyPeg.SuperTooltip1"), resources.GetString("chbCentrallyPeg.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("chbCentrallyPeg.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("chbCentrallyPeg.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("chbCentrallyPeg.SuperTooltip5"))), ((bool)(resources.GetObject("chbCentrallyPeg.SuperTooltip6"))), ((bool)(resources.GetObject("chbCentrallyPeg.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("chbCentrallyPeg.SuperTooltip8")))));
            this.chbCentrallyPeg.TabStop = false;
            this.chbCentrallyPeg.CheckedChanged += new System.EventHandler(this.chbCentrallyPeg_CheckedChanged);
            // 
            // chbCreateNotch
            // 
            this.chbCreateNotch.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbCreateNotch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbCreateNotch, "chbCreateNotch");
            this.chbCreateNotch.Name = "chbCreateNotch";
            this.chbCreateNotch.TabStop = false;
            this.chbCreateNotch.CheckedChanged += new System.EventHandler(this.chbCreateNotch_CheckedChanged);
            // 
            // groupBoxRefSide
            // 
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
            this.groupBoxRefSide.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRefSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.groupBoxRefSide.Controls.Add(this.radioBuRef1);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef2);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef3);
            this.groupBoxRefSide.Controls.Add(this.radioBuRef4);
            resources.ApplyResources(this.groupBoxRefSide, "groupBoxRefSide");
            this.groupBoxRefSide.Name = "groupBoxRefSide";
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxRefSide.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // radioBuRef1
            // 
            this.radioBuRef1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.radioBuRef1.Checked = true;
            this.radioBuRef1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.radioBuRef1.CheckValue = "Y";
            resources.ApplyResources(this.radioBuRef1, "radioBuRef1");
            this.radioBuRef1.Name = "radioBuRef1";
            this.radioBuRef1.TabStop = false;
            this.radioBuRef1.Click += new System.EventHandler(this.RefSideRadioButton_Click);
            // 
            // radioBuRef2
            // 
            this.radioBuRef2.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef2, "radioBuRef2");
            this.radioBuRef2.Name = "radioBuRef2";
            this.radioBuRef2.TabStop = false;
            this.radioBuRef2.Click += new System.EventHandler(this.RefSideRadioButton_Click);
            // 
            // radioBuRef3
            // 
            this.radioBuRef3.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef3, "radioBuRef3");
            this.radioBuRef3.Name = "radioBuRef3";
            this.radioBuRef3.TabStop = false;
            this.radioBuRef3.Click += new System.EventHandler(this.RefSideRadioButton_Click);
            // 
            // radioBuRef4
            // 
            this.radioBuRef4.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBuRef4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBuRef4.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBuRef4, "radioBuRef4");
            this.radioBuRef4.Name = "radioBuRef4";
            this.radioBuRef4.TabStop = false;
            this.radioBuRef4.Click += new System.EventHandler(this.RefSideRadioButton_Click);
            // 
            // chbFixPegLen
            // 
            this.chbFixPegLen.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.chbFixPegLen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.chbFixPegLen, "chbFixPegLen");
            this.chbFixPegLen.Name = "chbFixPegLen";
            this.chbFixPegLen.TabStop = false;
            this.chbFixPegLen.CheckedChanged += new System.EventHandler(this.chbFixPegLen_CheckedChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dbDepthNotch
            // 
            this.dbDepthNotch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbDepthNotch.decimalPlaces = 0;
            this.dbDepthNotch.dValue = 0D;
            resources.ApplyResources(this.dbDepthNotch, "dbDepthNotch");
            this.dbDepthNotch.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.dbDepthNotch.Name = "dbDepthNotch";
            this.dbDepthNotch.Leave += new System.EventHandler(this.dbDepthNotch_Leave);
            // 
            // tabPagePeg
            // 
            this.tabPagePeg.AttachedControl = this.tabControlPanelPeg;
            this.tabPagePeg.Name = "tabPagePeg";
            resources.ApplyResources(this.tabPagePeg, "tabPagePeg");
            // 
            // tabControlPanelRounding
            // 
            this.tabControlPanelRounding.Controls.Add(this.labelX1);
            this.tabControlPanelRounding.Controls.Add(this.cbRounding);
            this.tabControlPanelRounding.Controls.Add(this.dbRadius);
            this.tabControlPanelRounding.Controls.Add(this.label3);
            resources.ApplyResources(this.tabControlPanelRounding, "tabControlPanelRounding");
            this.tabControlPanelRounding.Name = "tabControlPanelRounding";
            this.tabControlPanelRounding.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanelRounding.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanelRounding.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelRounding.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelRounding.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelRounding.Style.GradientAngle = 90;
            this.tabControlPanelRounding.TabItem = this.tabPageRounding;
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
            // cbRounding
            // 
            this.cbRounding.DisplayMember = "Text";
            this.cbRounding.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbRounding.FormattingEnabled = true;
            resources.ApplyResources(this.cbRounding, "cbRounding");
            this.cbRounding.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4,
            this.comboItem5});
            this.cbRounding.Name = "cbRounding";
            this.cbRounding.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cbRounding.TabStop = false;
            this.cbRounding.SelectedIndexChanged += new System.EventHandler(this.cbRounding_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            resources.ApplyResources(this.comboItem1, "comboItem1");
            // 
            // comboItem2
            // 
            resources.ApplyResources(this.comboItem2, "comboItem2");
            // 
            // comboItem3
            // 
            resources.ApplyResources(this.comboItem3, "comboItem3");
            // 
            // comboItem4
            // 
            resources.ApplyResources(this.comboItem4, "comboItem4");
            // 
            // comboItem5
            // 
            resources.ApplyResources(this.comboItem5, "comboItem5");
            // 
            // dbRadius
            // 
            this.dbRadius.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbRadius.decimalPlaces = 0;
            this.dbRadius.dValue = 0D;
            resources.ApplyResources(this.dbRadius, "dbRadius");
            this.dbRadius.MeasureTyp = DoubleEdit.eMeasureTyp.Automatic;
            this.dbRadius.Name = "dbRadius";
            this.dbRadius.Leave += new System.EventHandler(this.dbRadius_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabPageRounding
            // 
            this.tabPageRounding.AttachedControl = this.tabControlPanelRounding;
            this.tabPageRounding.Name = "tabPageRounding";
            resources.ApplyResources(this.tabPageRounding, "tabPageRounding");
            // 
            // tabControlPanelBoring
            // 
            this.tabControlPanelBoring.Controls.Add(this.checkBoxWithBoring);
            this.tabControlPanelBoring.Controls.Add(this.doubleBoxBoringDiameter);
            this.tabControlPanelBoring.Controls.Add(this.labelBoreDiameter);
            this.tabControlPanelBoring.Controls.Add(this.labelBoreAlongOffset);
            this.tabControlPanelBoring.Controls.Add(this.doubleBoxBoreAlongOffset);
            this.tabControlPanelBoring.Controls.Add(this.labelBoringBorderDistance);
            this.tabControlPanelBoring.Controls.Add(this.labeBorelAttractOffset);
            this.tabControlPanelBoring.Controls.Add(this.doubleBoxBoringBorderDistance);
            this.tabControlPanelBoring.Controls.Add(this.doubleBoxBoreAttractOffset);
            resources.ApplyResources(this.tabControlPanelBoring, "tabControlPanelBoring");
            this.tabControlPanelBoring.Name = "tabControlPanelBoring";
            this.tabControlPanelBoring.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
            this.tabControlPanelBoring.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.tabControlPanelBoring.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanelBoring.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanelBoring.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanelBoring.Style.GradientAngle = 90;
            this.tabControlPanelBoring.TabItem = this.tabPageBoring;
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
            this.checkBoxWithBoring.TabStop = false;
            this.checkBoxWithBoring.CheckedChanged += new System.EventHandler(this.checkBoxWithBoring_CheckedChanged);
            // 
            // tabPageBoring
            // 
            this.tabPageBoring.AttachedControl = this.tabControlPanelBoring;
            this.tabPageBoring.Name = "tabPageBoring";
            resources.ApplyResources(this.tabPageBoring, "tabPageBoring");
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "00000000-0000-0000-0000-000000000000";
            // 
            // btnAttribGroup
            // 
            this.btnAttribGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAttribGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnAttribGroup, "btnAttribGroup");
            this.btnAttribGroup.Name = "btnAttribGroup";
            this.btnAttribGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnAttribGroup.Click += new System.EventHandler(this.btnAttribGroup_Click);
            // 
            // btnAttrib
            // 
            this.btnAttrib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAttrib.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnAttrib, "btnAttrib");
            this.btnAttrib.Name = "btnAttrib";
            this.btnAttrib.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btnAttrib.Click += new System.EventHandler(this.btnAttrib_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAttrib);
            this.panel1.Controls.Add(this.btnAttribGroup);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // PlacePegAndHoleDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl);
            this.Name = "PlacePegAndHoleDlg";
            this.Load += new System.EventHandler(this.PlacePegAndHoleDlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
			this.tabControlPanelPeg.ResumeLayout(false);
			this.groupBoxHole.ResumeLayout(false);
			this.groupBoxHole.PerformLayout();
			this.groupBoxExpandings.ResumeLayout(false);
			this.groupBoxExpandings.PerformLayout();
			this.groupBoxPeg.ResumeLayout(false);
			this.groupBoxPeg.PerformLayout();
			this.groupBoxRefSide.ResumeLayout(false);
			this.tabControlPanelRounding.ResumeLayout(false);
			this.tabControlPanelRounding.PerformLayout();
			this.tabControlPanelBoring.ResumeLayout(false);
			this.tabControlPanelBoring.PerformLayout();
			this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

		#region Dialog Funktions
		/// <summary>
		/// After the components are replaced, the boring bodies collected in mBufferIDs get the
		/// chosen attribute macro and attributes. This only happens when borings are on.
		/// </summary>
		protected override void ReplaceComponents()
		{
			RePlaceComponentsNew();
			if (mbWithBoring)
			{
				List<int> ids = new List<int>();
				// The last buffer slot belongs to the target entry, so it is marked -1 before the
				// list is handed on.
				mBufferIDs[mBufferIDs.Length - 1] = -1;
				foreach (int id in mBufferIDs)
				{
					ids.Add(id);
				}
				mMdiParent.SetAttributeMarco(ids, mAttribGroup);
				mMdiParent.SetAttributes(ids, mAttrib);
			}
		}
		// show the choosen ref. side page
		private void ShowRefPage(int iPage)
		{
			// Sides 1 and 3 lie opposite each other, and so do 2 and 4. Only the pair that
			// contains the chosen side stays selectable. Any other value leaves the enabled state
			// and the check marks unchanged, but it is still stored in miPegRefSide.
			switch (iPage)
			{
				case 2:
				case 4:
					radioBuRef2.Enabled = true;
					radioBuRef4.Enabled = true;
					radioBuRef1.Enabled = false;
					radioBuRef3.Enabled = false;
					break;
				case 1:
				case 3:
					radioBuRef2.Enabled = false;
					radioBuRef4.Enabled = false;
					radioBuRef1.Enabled = true;
					radioBuRef3.Enabled = true;
					break;
				default:
					break;
			}
			switch (iPage)
			{
				case 1:
					radioBuRef1.Checked = true;
					break;
				case 2:
					radioBuRef2.Checked = true;
					break;
				case 3:
					radioBuRef3.Checked = true;
					break;
				case 4:
					radioBuRef4.Checked = true;
					break;
				default:
					break;
			}
			miPegRefSide = iPage;
		}
		// Zeigt den Referenzpunkt im CAD-Fenster an
        private void ShowRefPoint()
        {
            try
            {
                if(mPlacePoint != null)
                {
                    beaverView3DControl1.ClearRunningObjs();
                    BeaverDll.View3D.D3DSolidModel model = beaverView3DControl1.D3DModelCache;
                    PointObj pt = new PointObj(mPlacePoint);
                    if(pt != null)
                    {
                        pt.color = Color.Red;
                        pt.sizeInPixel = 3;
                        model.runningCollection.Add(pt);
                    }
                }
            }
            catch(System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }

		/// <summary>
		/// Places one boring through the tenon and one through the mortise, plus a boring body in
		/// the target. Each boring is set on the page before the one the joint was placed on.
		/// Returned IDs stay -1 for a side whose lTyp is not 0. BohringBodyID is left untouched in
		/// that case.
		/// </summary>
		private void PlaceBorings(int nodePegID, int nodeHoleID, MCppLink.PegAndHoleParamW ParamPeg, MCppLink.PegAndHoleParamW ParamHole,
			ref int cncBoringPegID, ref int cncBoringHoleID, ref int BohringBodyID)
		{
			cncBoringPegID = -1;
			cncBoringHoleID = -1;
			
			FormularCut Fpeg = new BeaverDll.Common.FormularCut(TBuffer(), nodePegID, BeaverDll.Common.FormularCut.Page(ParamPeg.lPage));
			FormularCut Fhole = new BeaverDll.Common.FormularCut(TBuffer(), nodeHoleID, BeaverDll.Common.FormularCut.Page(ParamHole.lPage));
			// The hole never runs longer than the geometric maximum, even if the user typed more.
			double PegLen = Math.Min(mdPegLen, ParamPeg.MaxPegLength);
			double dmul = 1.0;
			// When lLeft is 1 the X direction is mirrored, so the half-length step flips sign.
			if (ParamHole.lLeft == 1) dmul = -1.0;
			// The X value is the middle of the peg plus the along offset. Z is the border distance
			// plus the radius. For example, dX = 200, PegLen = 100, lLeft = 0 and along = 0 give X
			// = 150. Border 30 and diameter 20 give Z = 40.
			VecXYZ PlacePoint = new VecXYZ(
				ParamHole.dX - 0.5 * PegLen * dmul+ mdBoreAlongOffset,
				0,
				mdBoringBorderDistance + 0.5 * mdBoringDiameter);
			if (ParamPeg.lTyp == 0)
			{
				// The previous page wraps around, so page 1 becomes 4.
				int pageNo = ParamPeg.lPage - 1;
				if (pageNo < 1) pageNo = 4;
				FormularCut Fnew = new FormularCut(TBuffer(), nodePegID, FormularCut.Page(pageNo));

				VecXYZ borePointPegAccrossFormular = new VecXYZ(PlacePoint);
				// Only the tenon boring is shifted by the attract offset, so its hole is offset
				// from the mortise hole by that amount.
				borePointPegAccrossFormular.Z -= mdBoreAttractOffset;
				// The point is defined in the hole page's frame. It is taken to world coordinates,
				// then back into the frame of the page being bored.
				VecXYZ borePointInside = Fhole.matrix.MultPoint(borePointPegAccrossFormular);
				VecXYZ borePointPegNewFormular = Fnew.matrixInvers.MultPoint(borePointInside);
				cncBoringPegID = Beaver.Common.TreeCNC.PlaceBoring(TBuffer(), nodePegID, borePointPegNewFormular,
					mdBoringDiameter, 0, 0, pageNo);
			}
			if (ParamHole.lTyp == 0)
			{
				int pageNo = ParamHole.lPage - 1;
				if (pageNo < 1) pageNo = 4;
				FormularCut Fnew = new FormularCut(TBuffer(), nodeHoleID, FormularCut.Page(pageNo));
				VecXYZ boreHolePointBefor = Fhole.matrix.MultPoint(PlacePoint);
				VecXYZ boreHolePointAfter = Fnew.matrixInvers.MultPoint(boreHolePointBefor);
				cncBoringHoleID = Beaver.Common.TreeCNC.PlaceBoring(TBuffer(), nodeHoleID, boreHolePointAfter,
					mdBoringDiameter, 0, 0, pageNo);
				BohringBodyID = Beaver.Common.TreeCNC.PlaceBoringBody(TBuffer(), Fnew, boreHolePointAfter,
					mdBoringDiameter, 0);
			}
		}

        /// <summary>
        /// Builds the whole joint in the tree buffer. It trims each tenon component against the
        /// target plane, places the tenon, notch and bevel units, then the mortise and optional
        /// borings in the target, and finally groups all created units into one joint. Errors are
        /// logged and the rest of the pass is dropped.
        /// </summary>
        private void DoInBuffer87()
        {
            try
            {
                // Nothing is built before a target with a plane is known.
                if (mTargetPlane == null || mTargetID < 0) return;
                if (!chbCreateNotch.Checked)
                {
                    // Without a notch, a zero width or depth gives no tenon, so nothing is placed.
                    if (mdPegWidth == 0 || mdPegDepth == 0) return;
                }
                // The planes are kept at 1/100 of buffer units. Every plane and ray passed to the
                // buffer is scaled by 100, and mPlacePoint is scaled back by 0.01.
                double sc = 100;

                EqPlaneW eqTarget = new MCppLink.EqPlaneW(
                    mTargetPlane.P.X * sc,
                    mTargetPlane.P.Y * sc,
                    mTargetPlane.P.Z * sc,
                    mTargetPlane.N.X,
                    mTargetPlane.N.Y,
                    mTargetPlane.N.Z);
                FormularCut F;

                // The loop stops before the last entry, because that entry is the target.
                for (int i = 0; i < mCntCompo - 1; i++)
                {
                    // we want set a peg in this component
                    if (mCompoIDs[i] >= 0 && mCompoDirs[i] != null)
                    {
                        // parameters for the peg
                        PegAndHoleParamW ParamP = new PegAndHoleParamW();
                        // parameters for the hole
                        PegAndHoleParamW ParamH = new PegAndHoleParamW();

                        EqPlane ep = mCompoDirs[i];
                        EqRayW eqKomponente = new MCppLink.EqRayW(
                            ep.P.X * sc,
                            ep.P.Y * sc,
                            ep.P.Z * sc,
                            ep.N.X,
                            ep.N.Y,
                            ep.N.Z);
                        int nodePegID = TBuffer().NODE_ComponentIsPointOnBegin(mCompoIDs[i], eqKomponente);
                        // The component must be current before the buffer edits below are applied
                        // to it.
                        if (nodePegID >= 0 && TBuffer().NODE_SetAsCurrent(mCompoIDs[i]))
                        {
                            // delete the pick points on the peg edges
                            TBuffer().NODE_CNC_DeleteCuttingUnits(nodePegID == 0);
                            if (TBuffer().NODE_TrimPegAndHole(mCompoIDs[i], eqKomponente, miPegRefSide, 0, mdPegDisplacement, mdPegLen,
                                                             mdPegWidth, mdPegDepth, mdPegCrossM, mdJointWidth,
                                                             mTargetID, eqTarget, ParamP, ParamH))
                            {
								bool withoutNotch = false;
								F = new FormularCut(TBuffer(), mCompoIDs[i], (ePageTypes)ParamP.lPage);
								// On the first pass the dialog fields are fitted to the beam. If
								// the length is fixed and centred, the displacement becomes half
								// the spare length: max 200 with length 120 gives 40. If the
								// length is not fixed, it becomes the maximum, less twice the
								// displacement when centred: 200 − 2·20 = 160.
								if (mbFirstCall) // first call
								{
									mdMaxPegLen = ParamP.MaxPegLength;
									if (chbFixPegLen.Checked)
									{
										if (chbCentrallyPeg.Checked)
										{
											doubleBoxDisplacement.dValue = mdPegDisplacement = 0.5 * (mdMaxPegLen - mdPegLen);
										}
									}
									else
									{
										if (chbCentrallyPeg.Checked)
										{
											doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen - mdPegDisplacement * 2.0;
										}
										else
										{
											doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen;
										}
									}
									// The default cross measure puts the tenon in the middle of
									// the beam section.
									doubleBoxCrossM.dValue = mdPegCrossM = F.sizeY / 2.0;
									// For angles over 90° the reference side moves to the opposite
									// face, with wraparound: page 3 + 2 = 5 becomes 1.
									if (ParamP.dAngle > 90.1)
									{
										miPegRefSide = ParamP.lPage + 2;
										if (miPegRefSide > 4)
											miPegRefSide -= 4;
									}
									// Trims again with the fitted values so that ParamP and ParamH
									// match what the dialog now shows.
									TBuffer().NODE_TrimPegAndHole(mCompoIDs[i], eqKomponente, miPegRefSide, 0, mdPegDisplacement, mdPegLen,
                                                             mdPegWidth, mdPegDepth, mdPegCrossM, mdJointWidth,
                                                             mTargetID, eqTarget, ParamP, ParamH);
								}
								// The rounding mode is passed as Eck. Hole type 1 gets no
								// rounding. Mode 4 passes the radius negated, which marks it as a
								// radius rather than a mode.
								double dAngleEcke = miAngular;
								if (ParamH.lTyp == 1)
								{
									dAngleEcke = 0.0;
								}
								else if (dAngleEcke == 4)
								{
									dAngleEcke = -dbRadius.dValue; // load radius is allways positif
								}
                                // now we have a valid peg so we can
                                // fix the bodies
                                int cncPegID = -1;
								int cncBoringPegID = -1;
								int cncInfectPegID = -1;
								int cncInfectPegID2 = -1;
								int cncBoringHoleTempID = -1;
                                int cncHoleID = -1;
								int cncBoringHoleID = -1;
								int cncBodyBoringHoleID = -1;
								// we create a component for the peg
                                if (ParamP.lTyp == 0)
                                {
                                    ShowRefPage(ParamP.lPage);
                                    if (!TBuffer().NODE_SetAsCurrent(mCompoIDs[i])) continue;
									// For a mortise across the beam, the tenon's rotation is moved
									// to the hole and the tenon is made straight. On the first
									// pass, the maximum length is then taken from the component's
									// Z size.
									if (chbMortiseAcross.Checked && !chbCreateNotch.Checked) // checked and not if don't show fertig zapfen
									{
										if (ParamP.dAngleX != 0.0)
										{
											ParamH.dAngle = ParamP.dAngleX;
											ParamH.lTyp = -1;
											ParamP.dAngleX = 0;
											// the max peg length calc from length of cross masure
											if (mbFirstCall) // first call
											{
												mdMaxPegLen = ParamP.MaxPegLength = F.sizeZ;
												if (chbFixPegLen.Checked)
												{
													if (chbCentrallyPeg.Checked)
													{
														doubleBoxDisplacement.dValue = mdPegDisplacement = 0.5 * (mdMaxPegLen - mdPegLen);
													}
												}
												else
												{
													if (chbCentrallyPeg.Checked)
													{
														doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen - mdPegDisplacement * 2.0;
													}
													else
													{
														doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen;
													}
												}
											}
										}
									}
									// A notch is only possible when a notch depth is set and the
									// joint is exactly square, with a 90° angle, no pitch and no
									// rotation.
									if (dbDepthNotch.dValue > 0 && Math.Abs(ParamP.dAngle - 90) < 0.01 &&
									    Math.Abs(ParamP.dPitch) < 0.001 && Math.Abs(ParamP.dAngleX) < 0.01)
									{
										if (chbCreateNotch.Checked)
										{
											// With a zero length, width or depth there is no
											// tenon. The beam end is cut by a plane sloped by the
											// notch depth over the maximum length: depth 20 over
											// 200 gives about 5.71°. The hole is then suppressed
											// with lTyp -1.
											if (mdPegLen == 0 || mdPegWidth == 0 || mdPegDepth == 0)
											{
												double alpha = Math.Atan(dbDepthNotch.dValue / ParamP.MaxPegLength);
												VecXYZ planeDir;
												if (ParamP.lLeft == 1)
													planeDir = new VecXYZ(-Math.Cos(alpha), 0, Math.Sin(alpha));
												else
													planeDir = new VecXYZ(Math.Cos(alpha), 0, Math.Sin(alpha));
												EqPlane planeTrim = new EqPlane(F.GetAxis().InterSection(mTargetPlane * 100.0), 
													F.matrix.MultNormal(planeDir));
												new Beaver.Common.TreeCNC(this.TBuffer()).TrimComponent(F.id, mCompoDirs[i]*100.0, planeTrim, null, true, dbDepthNotch.dValue * Math.Cos(alpha), out cncPegID);
												ParamH.lTyp = -1;
											}
											else
											{
												new Beaver.Common.TreeCNC(this.TBuffer()).TrimComponent(mCompoIDs[i], mCompoDirs[i]*100.0, mTargetPlane*100.0,
													null, true, mdPegDepth, out cncPegID);
												CreateNotchForTenon(ParamP, new FormularCut(TBuffer(), F.id, (ePageTypes)ParamP.lPage), ref cncInfectPegID, ref cncInfectPegID2);
											}
										}
										else
										{
											// A notch depth on a square joint without notch
											// creation means the tenon is moved by the notch depth
											// and the target gets a lap cut instead.
											withoutNotch = true;
										}
									}
									// This is the square case. If CheckTenonParams accepts it, a
									// cross tenon driven by pitch is used. Otherwise the
									// longitudinal tenon is used with the plain angle.
									if (withoutNotch || (!chbCreateNotch.Checked && Math.Abs(ParamP.dAngle - 90) < 0.0001 && Math.Abs(ParamP.dAngleX) < 0.0001)) // shure 90 degres 
                                    {
										if (Beaver.Common.TreeCNCKerfs.CheckTenonParams(ParamP, F.sizeY, mdPegCrossM, mdPegLen, mdPegWidth, 
											mdPegDisplacement, (Math.Abs(ParamP.dPitch) < 0.0001)))
										{
											TBuffer().CNC_SelectMachineUnit("CNC_Zapfen_quer");
											TBuffer().CNC_UnitSetParameter("Wi", ParamP.dPitch + 90);
											if (chbMortiseAcross.Checked && ParamP.dAngleX < 0.0)
											{
												if (ParamP.lLeft == 1)
													ParamH.dAngle += 90;
												else
													ParamH.dAngle -= 90;
											}
										}
										else
										{
											TBuffer().CNC_SelectMachineUnit("CNC_Zapfen_laengs");
											TBuffer().CNC_UnitSetParameter("Wi", ParamP.dAngle);
										}
                                        TBuffer().CNC_UnitSetParameter("B", ParamP.PegWidth);
										// The tenon depth includes the joint gap.
										TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdJointWidth);
                                        TBuffer().CNC_UnitSetParameter("Abs", ParamP.PegDisplacement);
										TBuffer().CNC_UnitSetParameter("Eck", dAngleEcke);
                                        TBuffer().CNC_UnitSetParameter("L", ParamP.MaxPegLength);
                                        TBuffer().CNC_UnitSetParameter("RL", (double)ParamP.lLeft);
                                        TBuffer().CNC_SetReferencePage(ParamP.lPage);
										if (withoutNotch) 
										{
											// The factor 1 − 2·lLeft is +1 for lLeft 0 and −1 for
											// lLeft 1, so the tenon moves toward the beam end by
											// the notch depth.
											ParamP.dX += dbDepthNotch.dValue * (1 - 2 * ParamP.lLeft);
										}
										cncPegID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(ParamP.dX, ParamP.dY, 0.0));
										// The bevel is only placed when it is positive and the
										// bevel unit exists. Its point is offset along the tenon's
										// direction by the depth plus half the width, less the
										// bevel.
										if (mdPegBevel > 0.0 && TBuffer().CNC_SelectMachineUnit("CNC_Hexenschnitt"))
										{
											double dAng = ParamP.dPitch + 90;
											VecXYZ ptBevel = new VecXYZ(ParamP.dX, ParamP.dY, 0);
											double dP = mdPegDepth + mdJointWidth;
											double dW = mdPegWidth / 2 - mdPegBevel;
											double dh = (dP + dW) * Math.Sin(dAng / 180 * Math.PI);
											double dd = (dP + dW) * Math.Cos(dAng / 180 * Math.PI);
											ptBevel.Y += dd;
											if (ParamP.lLeft == 0)
												ptBevel.X += dh;
											else
												ptBevel.X -= dh;
											TBuffer().CNC_UnitSetParameter("Hoe", 0);
											TBuffer().CNC_UnitSetParameter("WR", 90);
											TBuffer().CNC_UnitSetParameter("NR", 180 - dAng + 45);
											TBuffer().CNC_UnitSetParameter("WL", 90);
											TBuffer().CNC_UnitSetParameter("NL", 45 + dAng);
											TBuffer().CNC_UnitSetParameter("RL", (double)ParamP.lLeft);
											TBuffer().CNC_SetReferencePage(ParamP.lPage);
											TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(ptBevel.X, ptBevel.Y, ptBevel.Z));
										}
                                    }
                                    else if (!chbCreateNotch.Checked)
                                    {
                                        if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfen_laengs"))
                                        {
											Beaver.Common.TreeCNCKerfs.CheckTenonParams(ParamP, F.sizeY, mdPegCrossM, mdPegLen, mdPegWidth, 
												mdPegDisplacement, false);
                                            TBuffer().CNC_UnitSetParameter("Wi", ParamP.dAngle);
                                            TBuffer().CNC_UnitSetParameter("Nei", ParamP.dPitch);
                                            TBuffer().CNC_UnitSetParameter("Dreh", ParamP.dAngleX);
                                            TBuffer().CNC_UnitSetParameter("B", ParamP.PegWidth);
											TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdJointWidth);
                                            TBuffer().CNC_UnitSetParameter("Abs", ParamP.PegDisplacement);
											TBuffer().CNC_UnitSetParameter("Eck", dAngleEcke);
                                            TBuffer().CNC_UnitSetParameter("L", ParamP.MaxPegLength);
                                            TBuffer().CNC_UnitSetParameter("RL", (double)ParamP.lLeft);
                                            TBuffer().CNC_SetReferencePage(ParamP.lPage);
                                            cncPegID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(ParamP.dX, ParamP.dY, 0.0));
                                        }
                                        if (mdPegBevel > 0.0 && TBuffer().CNC_SelectMachineUnit("CNC_Hexenschnitt"))
                                        {
                                            VecXYZ ptBevel = new VecXYZ(ParamP.dX, ParamP.dY, 0);
											double dAng = ParamP.dAngle;
											double dP = mdPegDepth + mdJointWidth;
											double dW = mdPegWidth / 2 - mdPegBevel;
											// Along X, the bevel's offset from the tenon point is
											// the face run F.sizeY / tan(angle) minus the slanted
											// distance of depth plus half width.
											double dAB = (F.sizeY / Math.Tan(dAng / 180 * Math.PI) - (dP + dW) / Math.Sin(dAng / 180 * Math.PI));
                                            if (ParamP.lLeft == 0)
                                                ptBevel.X -= dAB;
                                            else
                                                ptBevel.X += dAB;
                                            TBuffer().CNC_UnitSetParameter("Hoe", 0);
                                            TBuffer().CNC_UnitSetParameter("WR", 180 - dAng);
                                            TBuffer().CNC_UnitSetParameter("NR", 135);
                                            TBuffer().CNC_UnitSetParameter("WL", 180 - dAng);
                                            TBuffer().CNC_UnitSetParameter("NL", 135);
                                            TBuffer().CNC_UnitSetParameter("RL", (double)ParamP.lLeft);
                                            TBuffer().CNC_SetReferencePage(ParamP.lPage);
                                            TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(ptBevel.X, ptBevel.Y, ptBevel.Z));
                                        }
                                    }
                                    // store the extension parameters
                                    StringBuilder parameter = new StringBuilder();
                                    // The first field of the Ext attribute is empty when borings
                                    // are on and "1" when they are off. The remaining fields are,
                                    // in order: expanding, expanding begin, expanding end,
                                    // deepening and joint width, separated by ';'. Readers depend
                                    // on this order.
                                    if (mbWithBoring)
                                    {
                                        //no boring on the hole
                                        parameter.Append("");
                                    }
                                    else
                                    {
                                        // write boring on hole
                                        parameter.Append("1");
                                    }
                                    parameter.Append(";");
                                    parameter.Append(mdHoleExpanding);
                                    parameter.Append(";");
                                    parameter.Append(mdHoleExpandingBegin);
                                    parameter.Append(";");
                                    parameter.Append(mdHoleExpandingEnd);
                                    parameter.Append(";");
                                    parameter.Append(mdHoleDeepening);
                                    parameter.Append(";");
                                    parameter.Append(mdJointWidth);
                                    TBuffer().NODE_AttribSet("Ext", parameter.ToString(), cncPegID, false);
                                }
                                // new peg point for the borings in the target
                                // if more than one component we take
                                // the placed points from the first one
                                if (i == 0)
                                {
                                    FormularCut FcPeg = new BeaverDll.Common.FormularCut(TBuffer(), mCompoIDs[i], FormularCut.Page(ParamP.lPage));
                                    // The point goes from page coordinates to world coordinates
                                    // and is scaled back by 0.01 into plane units.
                                    mPlacePoint = FcPeg.matrix.MultPoint(new VecXYZ(ParamP.dX, ParamP.dY, ParamP.dZ)) * 0.01;
                                }
                                // place a hole in the target
                                if (TBuffer().NODE_SetAsCurrent(mTargetID))
                                {
                                    {
                                        // Hole type 0, or a notch-only joint with zero width, gets
                                        // a longitudinal mortise. Its length is the peg length
                                        // plus the begin and end expansions, and its width is the
                                        // peg width plus twice the expansion.
                                        if (ParamH.lTyp == 0 || mdPegWidth == 0)
                                        {
                                            double dHoleLen = Math.Min(mdPegLen, ParamP.MaxPegLength);
                                            double dExpand = 2.0 * mdHoleExpanding;
                                            double dExpBegin = mdHoleExpandingBegin;
                                            double dExpEnd = mdHoleExpandingEnd;
											// Matching the tenon shift, the target gets a lap cut
											// of the notch depth. Its start is moved by
											// displacement plus begin expansion toward the side
											// given by lLeft.
											if (withoutNotch)
											{
												TBuffer().CNC_SelectMachineUnit("CNC_Blatt_quer_geneigt");
												TBuffer().CNC_UnitSetParameter("L", ParamH.MaxPegLength + dExpBegin + dExpEnd);
												TBuffer().CNC_UnitSetParameter("T", dbDepthNotch.dValue);
												TBuffer().CNC_UnitSetParameter("RL", (double)ParamH.lLeft);
												TBuffer().CNC_SetReferencePage(ParamH.lPage);
												cncBoringHoleTempID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(
													ParamH.dX + (mdPegDisplacement + dExpBegin) * (1 - 2 * ParamH.lLeft),
													ParamH.dY,
													0.0));
											}
											else if (cncInfectPegID != -1 || mdPegWidth == 0)
											{
												cncBoringHoleTempID = CreateNotchForMortise(ParamH, F, mTargetID);
											}
											if (mdPegWidth != 0 && TBuffer().CNC_SelectMachineUnit("CNC_Zapfenloch_laengs"))
                                            {
                                                TBuffer().CNC_UnitSetParameter("L", dHoleLen + dExpBegin + dExpEnd);
                                                TBuffer().CNC_UnitSetParameter("B", mdPegWidth + dExpand);
                                                if (withoutNotch)
                                                {
                                                    TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening + dbDepthNotch.dValue);
                                                }
                                                else
                                                {
                                                    TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
                                                }
                                                TBuffer().CNC_UnitSetParameter("RL", (double)ParamH.lLeft);
												TBuffer().CNC_UnitSetParameter("Eck", dAngleEcke);
                                                TBuffer().CNC_SetReferencePage(ParamH.lPage);
                                                cncHoleID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(
                                                    ParamH.dX + dExpBegin * (1 - 2 * ParamH.lLeft),
                                                    ParamH.dY,
                                                    0.0));
                                                // create the boring for the hole
                                            }
											if (mbWithBoring)
											{
												PlaceBorings(mCompoIDs[i], mTargetID, ParamP, ParamH, ref cncBoringPegID, ref cncBoringHoleID, ref cncBodyBoringHoleID);
												// The boring body is kept per tenon so that
												// ReplaceComponents can attribute it later.
												mBufferIDs[i] = cncBodyBoringHoleID;
											}
                                        }
                                        else if (ParamH.lTyp == 1)
                                        {
                                            if (TBuffer().CNC_SelectMachineUnit("CNC_ZL_stirn_laengs"))
                                            {
                                                double dAngle = ParamH.dAngle;
                                                double dHoleLen = mdPegLen;
                                                double dExpand = 2.0 * mdHoleExpanding;
                                                double dExpBegin = mdHoleExpandingBegin;
                                                double dExpEnd = mdHoleExpandingEnd;
                                                TBuffer().CNC_UnitSetParameter("Wi", dAngle);
                                                TBuffer().CNC_UnitSetParameter("L", dHoleLen + dExpBegin + dExpEnd);
                                                TBuffer().CNC_UnitSetParameter("B", mdPegWidth + dExpand);
                                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
                                                TBuffer().CNC_UnitSetParameter("RL", (double)ParamH.lLeft);
                                                TBuffer().CNC_UnitSetParameter("Abs", mdPegDisplacement);
                                                TBuffer().CNC_SetReferencePage(ParamH.lPage);
                                                cncHoleID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(
                                                    ParamH.dX,
                                                    ParamH.dY,
                                                    0.0));
                                            }
                                        }
										else if (ParamH.lTyp == 2) // mortiseAcross
										{
											double dHoleLen = Math.Min(mdPegLen, ParamP.MaxPegLength);
											double dExpand = 2.0 * mdHoleExpanding;
											double dExpBegin = mdHoleExpandingBegin;
											double dExpEnd = mdHoleExpandingEnd;
											if (withoutNotch)
											{
												TBuffer().CNC_SelectMachineUnit("CNC_Blatt_quer_geneigt");
												TBuffer().CNC_UnitSetParameter("L", F.sizeZ);
												TBuffer().CNC_UnitSetParameter("T", dbDepthNotch.dValue);
												TBuffer().CNC_UnitSetParameter("RL", (double)ParamH.lLeft);
												TBuffer().CNC_SetReferencePage(ParamH.lPage);
												// The lap cut for a mortise across starts at the far
												// face when lLeft is 0, and is shifted back by
												// displacement plus half the hole length.
												cncBoringHoleTempID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(
													ParamH.dX + F.sizeZ * (1 - ParamH.lLeft) + (mdPegDisplacement + 0.5 * dHoleLen) * (2 * ParamH.lLeft - 1),
													ParamH.dY,
													0.0));
											}
											if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfenloch_quer"))
											{
												TBuffer().CNC_UnitSetParameter("Wi", ParamH.dAngle);
												TBuffer().CNC_UnitSetParameter("B", dHoleLen + dExpBegin + dExpEnd);
												TBuffer().CNC_UnitSetParameter("L", mdPegWidth + dExpand);
												if (withoutNotch)
												{
													TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening + dbDepthNotch.dValue);
												}
												else
												{
													TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
												}
												TBuffer().CNC_UnitSetParameter("Eck", dAngleEcke);
												TBuffer().CNC_SetReferencePage(ParamH.lPage);
												cncHoleID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(
													ParamH.dX,
													ParamH.dY,
													0.0));
											}
										}
										else
                                        {
                                            // place the tenon on the axis
                                            if (TBuffer().CNC_SelectMachineUnit("CNC_Zapfenloch_quer"))
                                            {
                                                double dHoleLen = ParamP.MaxPegLength;
                                                TBuffer().CNC_UnitSetParameter("B", ParamP.PegWidth + 2.0 * mdHoleExpanding);
                                                TBuffer().CNC_UnitSetParameter("L", dHoleLen + mdHoleExpandingBegin + mdHoleExpandingEnd);
                                                TBuffer().CNC_UnitSetParameter("T", mdPegDepth + mdHoleDeepening);
												TBuffer().CNC_UnitSetParameter("Eck", dAngleEcke);
                                                if (ParamP.dAngleX == 0.0)
                                                {
                                                    double dAngleTenon = ParamH.dAngle / 180.0 * Math.PI;
                                                    if (ParamP.lLeft == 0)
                                                    {
                                                        dAngleTenon = -dAngleTenon;
                                                    }
                                                    // move the tenon left or right corresponding
                                                    // to the tenon length and the actual angle
                                                    if (ParamH.lLeft == 1)
                                                    {
                                                        ParamH.dX += 0.5 * dHoleLen * Math.Cos(dAngleTenon);
                                                        ParamH.dY -= 0.5 * dHoleLen * Math.Sin(dAngleTenon);
                                                    }
                                                    else
                                                    {
                                                        ParamH.dX -= 0.5 * dHoleLen * Math.Cos(dAngleTenon);
                                                        ParamH.dY += 0.5 * dHoleLen * Math.Sin(dAngleTenon);
                                                    }
                                                }
												if (ParamP.lLeft == 0)
												{
													TBuffer().CNC_UnitSetParameter("Wi", 90 + ParamH.dAngle);
												}
												else
												{
													TBuffer().CNC_UnitSetParameter("Wi", 90 - ParamH.dAngle);
												}
												TBuffer().CNC_SetReferencePage(ParamH.lPage);
                                                cncHoleID = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(
                                                    ParamH.dX,
                                                    ParamH.dY,
                                                    0.0));
                                            }
                                        }
                                        // we create a joint between both
                                        if (cncPegID != -1)
                                        {
                                            if (cncHoleID != -1 || cncBoringHoleTempID != -1)
                                            {
                                                if (TBuffer().JOINT_Create("Zapfen und Zapfenloch", 50003) > 0)
                                                {
                                                    TBuffer().JOINT_Add(cncPegID);
                                                    TBuffer().JOINT_Add(cncHoleID);
													if (cncBoringPegID != -1)
														TBuffer().JOINT_Add(cncBoringPegID);
													if (cncBoringHoleID != -1)
														TBuffer().JOINT_Add(cncBoringHoleID);
													if (cncBodyBoringHoleID != -1)
														TBuffer().JOINT_Add(cncBodyBoringHoleID);
													if (cncInfectPegID != -1)
														TBuffer().JOINT_Add(cncInfectPegID);
													if (cncInfectPegID2 != -1)
														TBuffer().JOINT_Add(cncInfectPegID2);
                                                    if (cncBoringHoleTempID != -1)
                                                        TBuffer().JOINT_Add(cncBoringHoleTempID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }
		
		/// <summary>
		/// Cuts the two sloped faces of the tenon notch on the sides next to the reference page:
		/// first page + 1, then two pages back. For example, page 4 gives 1 and then 3. Here alpha
		/// is the complement of the trim slope, atan(length/depth).
		/// </summary>
		private void CreateNotchForTenon(MCppLink.PegAndHoleParamW ParamT, BeaverDll.Common.FormularCut F,
			ref int cncID1, ref int cncID2)
		{
			try
			{
				if (!TBuffer().CNC_SelectMachineUnit("CNC_Blatt_diagonal_geneigt")) return;
				double alpha = Math.Atan(ParamT.MaxPegLength / dbDepthNotch.dValue);
				// Each unit starts 1 unit beyond the beam end, so it cuts fully through the end
				// face.
				TBuffer().CNC_UnitSetParameter("L", (mdPegDepth + 1) * Math.Sin(alpha));
				// The depth is measured from the face to the nearer tenon cheek. The second unit
				// uses the distance to the far cheek.
				TBuffer().CNC_UnitSetParameter("T", ParamT.dY - mdPegWidth / 2);
				TBuffer().CNC_UnitSetParameter("Wi", alpha / Math.PI * 180);
				TBuffer().CNC_UnitSetParameter("RL", (double)ParamT.lLeft);

				int pageTemp = ParamT.lPage + 1;
				if (pageTemp > 4)
					pageTemp -= 4;
				TBuffer().CNC_SetReferencePage(pageTemp);

				if (ParamT.lLeft == 1)
				{
					cncID1 = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(-1.0, 0.0, 0.0));
				}
				else
				{
					cncID1 = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(F.sizeX + 1.0, 0.0, 0.0));
				}

				TBuffer().CNC_UnitSetParameter("T", F.sizeY - ParamT.dY - mdPegWidth / 2);
				TBuffer().CNC_UnitSetParameter("Wi", 180 - alpha / Math.PI * 180);
				pageTemp -= 2;
				if (pageTemp < 1)
					pageTemp += 4;
				TBuffer().CNC_SetReferencePage(pageTemp);
				if (ParamT.lLeft == 1)
				{
					cncID2 = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(-dbDepthNotch.dValue - 1.0, 0.0, 0.0));
				}
				else
				{
					cncID2 = TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(F.sizeX + dbDepthNotch.dValue + 1.0, 0.0, 0.0));
				}
			}
			catch (System.Exception exc)
			{
				Globals.AddError(exc);
			}
		}

		/// <summary>
		/// Places the breast notch in the mortised component, at the point where the tenon axis
		/// meets its reference face. Returns the unit ID, or -1 if the unit is missing or placement
		/// fails.
		/// </summary>
		private int CreateNotchForMortise(MCppLink.PegAndHoleParamW ParamM, BeaverDll.Common.FormularCut F2, int comID)
		{
			try
			{
				if (!TBuffer().CNC_SelectMachineUnit("CNC_Kerve_Brust")) return -1;
				TBuffer().CNC_UnitSetParameter("L", ParamM.MaxPegLength);
				TBuffer().CNC_UnitSetParameter("T", dbDepthNotch.dValue);
				TBuffer().CNC_SetReferencePage(ParamM.lPage);
				FormularCut F = new FormularCut(TBuffer(), comID, (ePageTypes)ParamM.lPage);
				VecXYZ ptX = F.matrixInvers.MultPoint(F2.GetAxis().InterSection(F.GetPlaneXY(0.0)));
				// If the axis point differs from dX, the notch opens toward lLeft. Otherwise it
				// opens the other way.
				if (Math.Abs(ptX.X - ParamM.dX) > 0.01)
				{
					if (ParamM.lLeft == 1)
					{
						TBuffer().CNC_UnitSetParameter("RL", 1.0);
					}
					else
					{
						TBuffer().CNC_UnitSetParameter("RL", 0.0);
					}
				}
				else
				{
					if (ParamM.lLeft == 1)
					{
						TBuffer().CNC_UnitSetParameter("RL", 0.0);
					}
					else
					{
						TBuffer().CNC_UnitSetParameter("RL", 1.0);
					}
				}
				return TBuffer().CNC_PlaceMachineUnit(new MCppLink.XYZW(ptX.X, 0.0, 0.0));
			}
			catch (System.Exception exc)
			{
				Globals.AddError(exc);
			}
			return -1;
		}
		/// <summary>
		/// The reference point is redrawn after every rebuild, because DoInBuffer87 may have moved
		/// it.
		/// </summary>
		protected override void DoInBuffer()
		{
			DoInBuffer87();
			ShowRefPoint();
		}
		private void RefSideRadioButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The radio buttons' TabIndex doubles as the side number 1 to 4, so the designer
				// tab order must stay aligned with it.
				miPegRefSide = ((DevComponents.DotNetBar.Controls.CheckBoxX)sender).TabIndex;
				InvalidateBuffer();
			}
            catch(System.Exception exc)
            {
                Globals.AddError(exc);
            }
		}
		private void doubleBoxWidth_Leave(object sender, System.EventArgs e)
		{
			// Changes below 0.01 are ignored, so moving focus without editing never forces a
			// rebuild.
			if (doubleBoxWidth.bValueOK && Math.Abs(doubleBoxWidth.dValue - mdPegWidth) > 0.01)
			{
				mdPegWidth = doubleBoxWidth.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// When centred, a new length recentres the tenon: max 200 with length 180 gives
		/// displacement 10. A negative result, from a length over the maximum, is clamped to 0.
		/// </summary>
		private void doubleBoxLenght_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxLenght.dValue != mdPegLen)
			{
				mdPegLen = doubleBoxLenght.dValue;
				if (chbCentrallyPeg.Checked)
				{
					doubleBoxDisplacement.dValue = mdPegDisplacement = 0.5 * (mdMaxPegLen - mdPegLen);
				}
				if (mdPegDisplacement < 0)
				{
					doubleBoxDisplacement.dValue = mdPegDisplacement = 0.0;
				}
				InvalidateBuffer();
			}
		}

		private void doubleBoxCrossM_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxCrossM.bValueOK && Math.Abs(doubleBoxCrossM.dValue - mdPegCrossM) > 0.01)
			{
				mdPegCrossM = doubleBoxCrossM.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxDisplacement_Leave(object sender, System.EventArgs e)
		{
			// When centred, the length follows the displacement: 200 − 2·30 = 140.
			if (doubleBoxDisplacement.dValue != mdPegDisplacement)
			{
				mdPegDisplacement = doubleBoxDisplacement.dValue;
				if (chbCentrallyPeg.Checked)
				{
					doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen - mdPegDisplacement * 2.0;
				}
				InvalidateBuffer();
			}
		}

		private void doubleBoxDepth_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxDepth.bValueOK && Math.Abs(doubleBoxDepth.dValue - mdPegDepth) > 0.01)
			{
				mdPegDepth = doubleBoxDepth.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxJointWidth_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxJointWidth.bValueOK
				&& Math.Abs(doubleBoxJointWidth.dValue - mdJointWidth) > 0.01)
			{
				// Only the magnitude of the joint gap is kept.
				mdJointWidth = Math.Abs(doubleBoxJointWidth.dValue);
				InvalidateBuffer();
			}
		}
		private void doubleBoxHoleDeepening_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxHoleDeepening.bValueOK && Math.Abs(doubleBoxHoleDeepening.dValue - mdHoleDeepening) > 0.01)
			{
				mdHoleDeepening = doubleBoxHoleDeepening.dValue;
				InvalidateBuffer();
			}
		}
		private void doubleBoxBevel_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxBevel.bValueOK && Math.Abs(doubleBoxBevel.dValue - mdPegBevel) > 0.01)
			{
				mdPegBevel = doubleBoxBevel.dValue;
				InvalidateBuffer();
			}
		}
		private void doubleBoxHoleExpanding_Leave(object sender, System.EventArgs e)
		{
			// The expansion values use a finer 0.001 threshold, unlike the 0.01 used by the peg
			// sizes.
			if (doubleBoxHoleExpanding.bValueOK && Math.Abs(doubleBoxHoleExpanding.dValue - mdHoleExpanding) > 0.001)
			{
				mdHoleExpanding = doubleBoxHoleExpanding.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxHoleExpandingBegin_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxHoleExpandingBegin.bValueOK && Math.Abs(doubleBoxHoleExpandingBegin.dValue - mdHoleExpandingBegin) > 0.001)
			{
				mdHoleExpandingBegin = doubleBoxHoleExpandingBegin.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxHoleExpandingEnd_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxHoleExpandingEnd.bValueOK && Math.Abs(doubleBoxHoleExpandingEnd.dValue - mdHoleExpandingEnd) > 0.001)
			{
				mdHoleExpandingEnd = doubleBoxHoleExpandingEnd.dValue;
				InvalidateBuffer();
			}
		}

		private void checkBoxWithBoring_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxWithBoring.Checked != mbWithBoring)
			{
				mbWithBoring = checkBoxWithBoring.Checked;
				InvalidateBuffer();
			}
		}

		private void chbFixPegLen_CheckedChanged(object sender, System.EventArgs e)
		{
			// This only records the choice for saving. The current length is not rederived until
			// the next first call.
			mDefaults.mbFixPegLen = chbFixPegLen.Checked;
		}

		private void chbCreateNotch_CheckedChanged(object sender, EventArgs e)
		{
			// A notch fixes the tenon to the full maximum length with no displacement, so both
			// boxes are locked.
			doubleBoxDisplacement.Enabled = doubleBoxLenght.Enabled = !chbCreateNotch.Checked;
			if (chbCreateNotch.Checked)
			{
				doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen;
				doubleBoxDisplacement.dValue = mdPegDisplacement = 0;
			}
			InvalidateBuffer();
		}

		private void chbMortiseAcross_CheckedChanged(object sender, EventArgs e)
		{
			InvalidateBuffer();
		}

		private void dbDepthNotch_Leave(object sender, EventArgs e)
		{
			InvalidateBuffer();
		}

		private void doubleBoxBoringDiameter_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxBoringDiameter.bValueOK && Math.Abs(doubleBoxBoringDiameter.dValue - mdBoringDiameter) > 0.01)
			{
				mdBoringDiameter = doubleBoxBoringDiameter.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxBoringBorderDistance_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxBoringBorderDistance.bValueOK && Math.Abs(doubleBoxBoringBorderDistance.dValue - mdBoringBorderDistance) > 0.01)
			{
				mdBoringBorderDistance = doubleBoxBoringBorderDistance.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxBoreAttractOffset_Leave(object sender, System.EventArgs e)
		{

			if (doubleBoxBoreAttractOffset.bValueOK && Math.Abs(doubleBoxBoreAttractOffset.dValue - mdBoreAttractOffset) > 0.0001)
			{
				mdBoreAttractOffset = doubleBoxBoreAttractOffset.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxBoreAlongOffset_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxBoreAlongOffset.bValueOK && Math.Abs(doubleBoxBoreAlongOffset.dValue - mdBoreAlongOffset) > 0.0001)
			{
				mdBoreAlongOffset = doubleBoxBoreAlongOffset.dValue;
				InvalidateBuffer();
			}
		}

		private void cbRounding_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbRounding.SelectedIndex != miAngular)
			{
				miAngular = cbRounding.SelectedIndex;
				dbRadius.Enabled = (miAngular == 4);
				InvalidateBuffer();
			}
		}

		private void dbRadius_Leave(object sender, EventArgs e)
		{
			// The radius is compared with the stored default rather than a field, and the default
			// is updated at once. A radius under 0.1 switches to mode 1, otherwise to mode 4. The
			// combo box is not resynchronised here.
			if (Math.Abs(dbRadius.dValue - mDefaults.mdRadius) > 0.001)
			{
				mDefaults.mdRadius = dbRadius.dValue;
				if (Math.Abs(dbRadius.dValue) < 0.1)
				    miAngular = 1;
				else
				    miAngular = 4;
				InvalidateBuffer();
			}
		}

        private void chbCentrallyPeg_CheckedChanged(object sender, EventArgs e)
        {
            // During load, FromStandard sets this box, and the geometry is fitted in DoInBuffer87
            // instead.
            if (mbFirstCall) return;
            mDefaults.mbCentrally = chbCentrallyPeg.Checked;
            if (chbCentrallyPeg.Checked)
            {
                // Centring keeps the displacement and shortens the length if that still leaves a
                // positive length. Otherwise it keeps the length and recentres the displacement.
                if (mdMaxPegLen - mdPegDisplacement * 2.0 > 0)
                {
                    doubleBoxLenght.dValue = mdPegLen = mdMaxPegLen - mdPegDisplacement * 2.0;
                }
                else
                {
                    doubleBoxDisplacement.dValue = mdPegDisplacement = 0.5 * (mdMaxPegLen - mdPegLen);
                }
            }
            InvalidateBuffer();
        }

		private void btnAttribGroup_Click(object sender, System.EventArgs e)
		{
			mMdiParent.GetChangeAttributeMacros(ref mAttribGroup);
		}

        private void btnAttrib_Click(object sender, System.EventArgs e)
        {
            try
            {
                mMdiParent.GetChangeAttribute(ref mAttrib);
            }
            catch(System.Exception exc)
            {
                Globals.AddError(exc);
            }
        }
		#endregion

	}
}
