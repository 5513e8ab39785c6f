using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MCppLink;
using BeaverDll.Common;
using Beaver.Forms.Defaults;
using System.IO;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using BeaverExplorer;

namespace Beaver.Forms.Edit
{
    /// <summary>
    /// Summary description for TrimAndNotchDlg.
    /// </summary>
    public class TrimAndNotchDlg : ComponentPreviewBaseDlg
    {
        #region CONSTRUCTION, DESTRUCTION

        private EqPlane mTargetPlane = null;
        private longArrayW mCutIDs = null;
        private longArrayW mLapIDs = null;
        private longArrayW mNewIDs = null;
		Beaver.Forms.Defaults.TrimAndNotchDlg mDefaults = new Beaver.Forms.Defaults.TrimAndNotchDlg();
        VecXYZ mZoomPoint = new VecXYZ();

		public TrimAndNotchDlg(MDIParent parent, ChildViewBase ChildView,
            string sCaption, int[] CutIDs, EqPlane TrimPlane) :base(parent, ChildView)
        {
            if (mMdiParent == null) return;
			InitializeComponent();
			if (CutIDs.Length < 1) return;
            mTargetPlane = EqPlane.Clone(TrimPlane);
            mCutIDs = new longArrayW();
            for (int i = 0; i < CutIDs.Length; i++)
            {
                mCutIDs.Add(CutIDs[i]);
            }
        }

		public TrimAndNotchDlg(BeaverDll.View3D.D3DSolidModel model, NCTreeStructW tree, 
			BeaverRes.StringManager stringMan, int[] CutIDs, EqPlane TrimPlane) :base(model, tree, stringMan) // Allplan constructor
        {
            InitializeComponent();
			if (CutIDs.Length < 1) return;
            mTargetPlane = EqPlane.Clone(TrimPlane);
            mCutIDs = new longArrayW();
            for (int i = 0; i < CutIDs.Length; i++)
            {
                mCutIDs.Add(CutIDs[i]);
            }
        }
		#endregion
		#region WINDOWS DIALOG DESIGN

		private DoubleEdit.DoubleBox dbleBoxDepth;
        private System.Windows.Forms.Label lblDepth;
        private System.Windows.Forms.Label lblRad;
        private DoubleEdit.DoubleBox dbleBoxRadius;
        private System.Windows.Forms.Label lblCornerShape;
        private System.Windows.Forms.Label lblCross;
        private System.Windows.Forms.Label lblLen;
        private System.Windows.Forms.Label lblWid;
        private DoubleEdit.DoubleBox dbleBoxRecess;
        private DoubleEdit.DoubleBox dbleBoxWidth;
        private DoubleEdit.DoubleBox dbleBoxCross;
        private DoubleEdit.DoubleBox dbleBoxLength;
        private System.Windows.Forms.Label lblRecess;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxLap;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxRabbet;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxARF;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbBoxCornerShape;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnRabett;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRabbet;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnStraight;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimAndNotchDlg));
            BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
            BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
            this.dbleBoxDepth = new DoubleEdit.DoubleBox();
            this.lblDepth = new System.Windows.Forms.Label();
            this.lblLen = new System.Windows.Forms.Label();
            this.lblWid = new System.Windows.Forms.Label();
            this.lblCross = new System.Windows.Forms.Label();
            this.dbleBoxRecess = new DoubleEdit.DoubleBox();
            this.dbleBoxWidth = new DoubleEdit.DoubleBox();
            this.lblRecess = new System.Windows.Forms.Label();
            this.dbleBoxCross = new DoubleEdit.DoubleBox();
            this.dbleBoxLength = new DoubleEdit.DoubleBox();
            this.lblCornerShape = new System.Windows.Forms.Label();
            this.lblRad = new System.Windows.Forms.Label();
            this.dbleBoxRadius = new DoubleEdit.DoubleBox();
            this.groupBoxLap = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cmbBoxCornerShape = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.radioBtnRabett = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxRabbet = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxARF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.radioBtnStraight = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupBoxRabbet = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.groupBoxLap.SuspendLayout();
            this.groupBoxRabbet.SuspendLayout();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.objectOrigin = fXYZ1;
            this.beaverView3DControl1.visualDirection = visualAngles1;
            // 
            // dbleBoxDepth
            // 
            this.dbleBoxDepth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbleBoxDepth.CreateMeasureText = true;
            this.dbleBoxDepth.decimalPlaces = 0;
            this.dbleBoxDepth.dValue = 0D;
            resources.ApplyResources(this.dbleBoxDepth, "dbleBoxDepth");
            this.dbleBoxDepth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.dbleBoxDepth.Name = "dbleBoxDepth";
            this.dbleBoxDepth.Leave += new System.EventHandler(this.dbleBoxDepth_Leave);
            // 
            // lblDepth
            // 
            resources.ApplyResources(this.lblDepth, "lblDepth");
            this.lblDepth.Name = "lblDepth";
            // 
            // lblLen
            // 
            this.lblLen.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblLen, "lblLen");
            this.lblLen.Name = "lblLen";
            // 
            // lblWid
            // 
            this.lblWid.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblWid, "lblWid");
            this.lblWid.Name = "lblWid";
            // 
            // lblCross
            // 
            this.lblCross.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCross, "lblCross");
            this.lblCross.Name = "lblCross";
            // 
            // dbleBoxRecess
            // 
            this.dbleBoxRecess.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbleBoxRecess.CreateMeasureText = true;
            this.dbleBoxRecess.decimalPlaces = 0;
            this.dbleBoxRecess.dValue = 0D;
            resources.ApplyResources(this.dbleBoxRecess, "dbleBoxRecess");
            this.dbleBoxRecess.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.dbleBoxRecess.Name = "dbleBoxRecess";
            this.dbleBoxRecess.Leave += new System.EventHandler(this.dbleBoxRecess_Leave);
            // 
            // dbleBoxWidth
            // 
            this.dbleBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbleBoxWidth.CreateMeasureText = true;
            this.dbleBoxWidth.decimalPlaces = 0;
            this.dbleBoxWidth.dValue = 0D;
            resources.ApplyResources(this.dbleBoxWidth, "dbleBoxWidth");
            this.dbleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.dbleBoxWidth.Name = "dbleBoxWidth";
            this.dbleBoxWidth.Leave += new System.EventHandler(this.dbleBoxWidth_Leave);
            // 
            // lblRecess
            // 
            this.lblRecess.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRecess, "lblRecess");
            this.lblRecess.Name = "lblRecess";
            // 
            // dbleBoxCross
            // 
            this.dbleBoxCross.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbleBoxCross.CreateMeasureText = true;
            this.dbleBoxCross.decimalPlaces = 0;
            this.dbleBoxCross.dValue = 0D;
            resources.ApplyResources(this.dbleBoxCross, "dbleBoxCross");
            this.dbleBoxCross.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.dbleBoxCross.Name = "dbleBoxCross";
            this.dbleBoxCross.Leave += new System.EventHandler(this.dbleBoxCross_Leave);
            // 
            // dbleBoxLength
            // 
            this.dbleBoxLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbleBoxLength.CreateMeasureText = true;
            this.dbleBoxLength.decimalPlaces = 0;
            this.dbleBoxLength.dValue = 0D;
            resources.ApplyResources(this.dbleBoxLength, "dbleBoxLength");
            this.dbleBoxLength.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.dbleBoxLength.Name = "dbleBoxLength";
            this.dbleBoxLength.Leave += new System.EventHandler(this.dbleBoxLength_Leave);
            // 
            // lblCornerShape
            // 
            this.lblCornerShape.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblCornerShape, "lblCornerShape");
            this.lblCornerShape.Name = "lblCornerShape";
            // 
            // lblRad
            // 
            this.lblRad.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblRad, "lblRad");
            this.lblRad.Name = "lblRad";
            // 
            // dbleBoxRadius
            // 
            this.dbleBoxRadius.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbleBoxRadius.CreateMeasureText = true;
            this.dbleBoxRadius.decimalPlaces = 0;
            this.dbleBoxRadius.dValue = 0D;
            resources.ApplyResources(this.dbleBoxRadius, "dbleBoxRadius");
            this.dbleBoxRadius.MeasureTyp = DoubleEdit.eMeasureTyp.mm;
            this.dbleBoxRadius.Name = "dbleBoxRadius";
            this.dbleBoxRadius.Leave += new System.EventHandler(this.dbleBoxRadius_Leave);
            // 
            // groupBoxLap
            // 
            this.groupBoxLap.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxLap.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxLap.Controls.Add(this.cmbBoxCornerShape);
            this.groupBoxLap.Controls.Add(this.radioBtnRabett);
            this.groupBoxLap.Controls.Add(this.checkBoxRabbet);
            this.groupBoxLap.Controls.Add(this.checkBoxARF);
            this.groupBoxLap.Controls.Add(this.radioBtnStraight);
            this.groupBoxLap.Controls.Add(this.groupBoxRabbet);
            this.groupBoxLap.Controls.Add(this.lblCornerShape);
            this.groupBoxLap.Controls.Add(this.dbleBoxRadius);
            this.groupBoxLap.Controls.Add(this.lblRad);
            resources.ApplyResources(this.groupBoxLap, "groupBoxLap");
            this.groupBoxLap.Name = "groupBoxLap";
            // 
            // 
            // 
            this.groupBoxLap.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxLap.Style.BackColorGradientAngle = 90;
            this.groupBoxLap.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxLap.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxLap.Style.BorderBottomWidth = 1;
            this.groupBoxLap.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxLap.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxLap.Style.BorderLeftWidth = 1;
            this.groupBoxLap.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxLap.Style.BorderRightWidth = 1;
            this.groupBoxLap.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxLap.Style.BorderTopWidth = 1;
            this.groupBoxLap.Style.CornerDiameter = 4;
            this.groupBoxLap.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxLap.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxLap.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxLap.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxLap.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxLap.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cmbBoxCornerShape
            // 
            this.cmbBoxCornerShape.DisplayMember = "Text";
            this.cmbBoxCornerShape.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBoxCornerShape.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBoxCornerShape, "cmbBoxCornerShape");
            this.cmbBoxCornerShape.Name = "cmbBoxCornerShape";
            this.cmbBoxCornerShape.SelectedIndexChanged += new System.EventHandler(this.cmbBoxCornerShape_SelectedIndexChanged);
            // 
            // radioBtnRabett
            // 
            this.radioBtnRabett.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnRabett.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnRabett.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBtnRabett, "radioBtnRabett");
            this.radioBtnRabett.Name = "radioBtnRabett";
            this.radioBtnRabett.TabStop = false;
            this.radioBtnRabett.CheckedChanged += new System.EventHandler(this.radioBtnRabett_Click);
            // 
            // checkBoxRabbet
            // 
            this.checkBoxRabbet.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.checkBoxRabbet.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.checkBoxRabbet, "checkBoxRabbet");
            this.checkBoxRabbet.Name = "checkBoxRabbet";
            this.checkBoxRabbet.TabStop = false;
            this.checkBoxRabbet.CheckedChanged += new System.EventHandler(this.checkBoxUnlimitedLap_CheckedChanged);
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
            this.checkBoxARF.TabStop = false;
            this.checkBoxARF.CheckedChanged += new System.EventHandler(this.checkBoxARF_CheckedChanged);
            // 
            // radioBtnStraight
            // 
            this.radioBtnStraight.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.radioBtnStraight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.radioBtnStraight.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            resources.ApplyResources(this.radioBtnStraight, "radioBtnStraight");
            this.radioBtnStraight.Name = "radioBtnStraight";
            this.radioBtnStraight.TabStop = false;
            this.radioBtnStraight.CheckedChanged += new System.EventHandler(this.radioBtnStraight_Click);
            // 
            // groupBoxRabbet
            // 
            this.groupBoxRabbet.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxRabbet.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupBoxRabbet.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupBoxRabbet.Controls.Add(this.lblLen);
            this.groupBoxRabbet.Controls.Add(this.lblCross);
            this.groupBoxRabbet.Controls.Add(this.lblWid);
            this.groupBoxRabbet.Controls.Add(this.dbleBoxLength);
            this.groupBoxRabbet.Controls.Add(this.dbleBoxCross);
            this.groupBoxRabbet.Controls.Add(this.dbleBoxRecess);
            this.groupBoxRabbet.Controls.Add(this.lblRecess);
            this.groupBoxRabbet.Controls.Add(this.dbleBoxWidth);
            resources.ApplyResources(this.groupBoxRabbet, "groupBoxRabbet");
            this.groupBoxRabbet.Name = "groupBoxRabbet";
            // 
            // 
            // 
            this.groupBoxRabbet.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupBoxRabbet.Style.BackColorGradientAngle = 90;
            this.groupBoxRabbet.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupBoxRabbet.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRabbet.Style.BorderBottomWidth = 1;
            this.groupBoxRabbet.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupBoxRabbet.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRabbet.Style.BorderLeftWidth = 1;
            this.groupBoxRabbet.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRabbet.Style.BorderRightWidth = 1;
            this.groupBoxRabbet.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupBoxRabbet.Style.BorderTopWidth = 1;
            this.groupBoxRabbet.Style.CornerDiameter = 4;
            this.groupBoxRabbet.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupBoxRabbet.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupBoxRabbet.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupBoxRabbet.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupBoxRabbet.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupBoxRabbet.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // TrimAndNotchDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBoxLap);
            this.Controls.Add(this.lblDepth);
            this.Controls.Add(this.dbleBoxDepth);
            this.Name = "TrimAndNotchDlg";
            this.Load += new System.EventHandler(this.TrimAndNotchDlg_Load);
            this.Controls.SetChildIndex(this.dbleBoxDepth, 0);
            this.Controls.SetChildIndex(this.lblDepth, 0);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.groupBoxLap, 0);
            this.groupBoxLap.ResumeLayout(false);
            this.groupBoxLap.PerformLayout();
            this.groupBoxRabbet.ResumeLayout(false);
            this.groupBoxRabbet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitValues()
        {
            dbleBoxDepth.dValue = mdDepth;
            dbleBoxRadius.dValue = mdRadius;
            checkBoxARF.Checked = mbARF;
            // miCornerShape encodes the mode: -2 is straight with unlimited rabbet, -1 is
            // straight, and 0 or more is a stored corner-shape index.
            checkBoxRabbet.Checked = (mDefaults.miCornerShape == -2);
            checkBoxRabbet.Enabled = mbFreiStich;
            radioBtnStraight.Checked = mbFreiStich;
            if (!radioBtnStraight.Checked) radioBtnRabett.Checked = true;
            cmbBoxCornerShape.Enabled = !mbFreiStich;
            dbleBoxLength.dValue = mdLength;
            dbleBoxWidth.dValue = mdWidth;
            dbleBoxRecess.dValue = mdRecess;

            #region Ausrissformen

            // The item order must match IntToCornerShape: index 0 to 4 maps to Spuare, FF_Radius,
            // FV_Radius, Rounded_K2, FreeRadius.
            cmbBoxCornerShape.Items.Add(mStringMan.FindStringByKey("square"));
            cmbBoxCornerShape.Items.Add(mStringMan.FindStringByKey("FF-Radius"));
            cmbBoxCornerShape.Items.Add(mStringMan.FindStringByKey("FV-Radius"));
            cmbBoxCornerShape.Items.Add(mStringMan.FindStringByKey("Abgerunded"));
            cmbBoxCornerShape.Items.Add(mStringMan.FindStringByKey("Radius"));
            // In straight mode the combo box shows the first entry, but mCornerShape keeps its
            // value.
            if (mDefaults.miCornerShape < 0) cmbBoxCornerShape.SelectedIndex = 0;
            else cmbBoxCornerShape.SelectedIndex = (int)mCornerShape;

            #endregion

            EnableRadius(mCornerShape == eCornerShape.FreeRadius);
            // Overwrites the radius box with the fixed value for the shape. Only FreeRadius keeps
            // mdRadius.
            PegRoundValue(mCornerShape);
        }

        private bool Fill_LapIDs()
        {
            try
            {
                mLapIDs = new longArrayW();
                // Component IDs past the first mCutIDs.Count entries are taken as lap members.
                // This relies on the cut beams coming first in mCompoIDs.
                for (int i = this.mCutIDs.Count; i < mCntCompo; i++)
                {
                    mLapIDs.Add(mCompoIDs[i]);
                }

                // With no lap members DoInBuffer returns early and nothing is trimmed.
                if (mLapIDs.Count > 0) return true;
                else return false;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private eCornerShape IntToCornerShape(int index)
        {
            eCornerShape Shape = eCornerShape.Spuare;
            switch (index)
            {
                case 0:
                    Shape = eCornerShape.Spuare;
                    break;
                case 1:
                    Shape = eCornerShape.FF_Radius;
                    break;
                case 2:
                    Shape = eCornerShape.FV_Radius;
                    break;
                case 3:
                    Shape = eCornerShape.Rounded_K2;
                    break;
                case 4:
                    Shape = eCornerShape.FreeRadius;
                    break;
                default:
                    Shape = eCornerShape.Spuare;
                    break;
            }
            return Shape;
        }

        private double PegRoundValue(eCornerShape Shape)
        {
            switch (Shape)
            {
                // Fixed radii per standard shape. Square and Rounded_K2 use 0, FF uses 1.7 and FV
                // uses 1.6.
                case eCornerShape.Spuare: dbleBoxRadius.dValue = 0.0; break;
                case eCornerShape.FF_Radius: dbleBoxRadius.dValue = 1.7; break;
                case eCornerShape.FV_Radius: dbleBoxRadius.dValue = 1.6; break;
                case eCornerShape.Rounded_K2: dbleBoxRadius.dValue = 0.0; break;
                case eCornerShape.FreeRadius: dbleBoxRadius.dValue = mdRadius; break;
            }
            return dbleBoxRadius.dValue;
        }

        private int PegFormValue(eCornerShape Shape, bool bFreiStich)
        {
            // The machine form codes differ from the combo index: FF_Radius is 0 and Spuare is 1.
            // Straight mode always sends 1.
            if (!bFreiStich)
            {
                switch (Shape)
                {
                    case eCornerShape.FF_Radius: return 0;
                    case eCornerShape.Spuare: return 1;
                    case eCornerShape.FV_Radius: return 2;
                    case eCornerShape.Rounded_K2: return 3;
                    case eCornerShape.FreeRadius: return 4;
                }
            }
            return 1;
        }

        private void EnableRadius(bool able)
        {
            dbleBoxRadius.Enabled = able;
        }

        #region WORK MEMBERS

        /// <summary>
        /// These work values are static, so settings carry over to the next opening of the dialog
        /// within the same process.
        /// </summary>
        static double mdDepth = 4.0;
        static double mdRadius = 1.5;
        static bool mbARF = true;
        static bool mbFreiStich = true;
        static double mdCrossMeasure = 0.0;
        static double mdLength = 0.0;
        static double mdWidth = 0.0;
        static double mdRecess = 0.0;
        static private eCornerShape mCornerShape = eCornerShape.FF_Radius;

        /// <summary>
        /// Creates the target plane for every lap.
        /// </summary>
        /// <param name="cutID">[in] ID of the beam.</param>
        /// <returns>The target plane of the lap.</returns>
        private EqPlane ComputeNewTargetPlane(int cutID)
        {
            try
            {
                EqPlane Result = new EqPlane();
                VecXYZ[] Points = new VecXYZ[4];
                // Both the plane point and the normal are scaled by 100 before being moved into
                // the beam's local frame, presumably a unit change. Axis is later passed as Axis *
                // 100 for the same reason.
                Result.P = mTargetPlane.P * 100;
                Result.N = mTargetPlane.N * 100;
                FormularCut rCut = new FormularCut(TBuffer(), cutID, ePageTypes.CutBox);
                EqRay Axis = rCut.GetAxis();
                Axis.Trans(rCut.matrixInvers);

                Result.Trans(rCut.matrixInvers);

                // Builds four edge lines of the beam: the bottom pair with Z unchanged (i = 0) and
                // the top pair with Z raised by sizeZ (i = 1). Y steps +sizeY then -sizeY, so the
                // corners are visited around the section.
                for (int i = 0; i != 2; ++i)
                {
                    Axis.Org.Z += rCut.sizeZ * i;
                    // Each corner line runs along the beam axis and is cut with the trim plane.
                    // The four hits are where the plane crosses the beam's edges.
                    Points[2 * i] = VecXYZ.IntersectionLinePlane(
                        Axis.Org, Axis.NewP2, Result.P, Result.N);
                    Axis.Org.Y += rCut.sizeY * (1 - 2 * i);
                    Points[2 * i + 1] = VecXYZ.IntersectionLinePlane(
                        Axis.Org, Axis.NewP2, Result.P, Result.N);
                }

                int iResult = 0;
                bool bInverted = false;
                // If the axis and plane normal point opposite ways in X, the search below looks
                // for the smallest X instead of the largest.
                if (Axis.Dir.X * Result.N.X < 0.0)
                    bInverted = true;
                int minX = 0;
                int maxX = 0;

                // Picks the index of the extreme intersection point in X. iResult + 1 selects the
                // FormularCut page used to rebuild the plane, so pages are assumed to line up with
                // corner order 0..3.
                for (int i = 0; i != 3; ++i)
                {
                    if (bInverted)
                    {
                        // In this branch minX and maxX always hold the same value, so each test is
                        // against the current best point.
                        if (Points[maxX].X > Points[i + 1].X)
                            iResult = minX = maxX = (i + 1);
                        else
                            iResult = minX;
                    }
                    else
                        if (Points[minX].X < Points[i + 1].X)
                            iResult = minX = maxX = (i + 1);
                        else
                            iResult = minX;
                }

                #region neue rCut und Result holen
                rCut = new FormularCut(TBuffer(), cutID, FormularCut.Page(iResult + 1));
                // The chosen corner point is mapped back out of local coordinates with the new
                // page's matrix; the plane normal stays in local form.
                Result.P = rCut.matrix.MultPoint(Points[iResult]);
                #endregion

                return Result;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                // Returns null on any failure. The caller in DoInBuffer sets Plane.N straight
                // away, so a null here ends the loop through the outer catch.
                return null;
            }
        }

        #endregion

        #region WORK INTERFACE

        protected override void DoInBuffer()
        {
            try
            {
                if (!this.Fill_LapIDs()) return;
                NCTreeStructW CutsAndLaps = new NCTreeStructW();
                CutsAndLaps.BOUGH_InsertNode(0, true, TBuffer(), 0);

                MachineParamW parms = new MachineParamW();
                parms.mAusrissFrei = mbARF;
                parms.mFreiStich = mbFreiStich;
                parms.mdRabbetDepth = mdDepth;
                parms.mForm = PegFormValue(mCornerShape, mbFreiStich);
                parms.mdFormRadius = mdRadius;
                parms.mdRabbetRecess = mdRecess;
                parms.mdRabbetLen = mdLength;
                parms.mdRabbetWidth = mdWidth;
                parms.mdRabbetAngle = 90.0;
                // The unlimited flag is honoured only while the checkbox is enabled, i.e. in
                // straight (FreiStich) mode.
                parms.mPurlinWidthUnlimited = (checkBoxRabbet.Enabled == true && checkBoxRabbet.Checked == true) ? true : false;
                int CountCuts = this.mCutIDs.Count;
                for (int i = 0; i != CountCuts; ++i)
                {
                    longArrayW CutIDs = new longArrayW();
                    int CutID = mCutIDs.ItemVal(i);
                    CutIDs.Add(CutID);
                    EqRay Axis = new FormularCut(TBuffer(), CutID).GetAxis();

                    // Indent point i belongs to cut i. Points from CountCuts onward belong to the
                    // laps, in the same order as mLapIDs.
                    if (mMdiParent != null)
                        Axis.Org = mMdiParent.view.GetBoxIndentPoint(i).P;
                    else
                        Axis.Org = ViewManager.GetBoxIndentPoint(i, mSolidModel).P;

                    Axis.Dir.Normalize();
                    for (int j = 0; j != mLapIDs.Count; ++j)
                    {
                        longArrayW LapIDs = new longArrayW();
                        LapIDs.Add(mLapIDs.ItemVal(j));

                        if (mMdiParent != null)
                            mTargetPlane = mMdiParent.view.GetBoxIndentPoint(CountCuts + j);
                        else
                            mTargetPlane = ViewManager.GetBoxIndentPoint(CountCuts + j, mSolidModel);

                        EqPlane Plane = ComputeNewTargetPlane(CutID);
                        Plane.N = Axis.Dir;
                        // A lap whose plane normal is not nearly parallel to the beam axis (|cos|
                        // < 0.99, roughly more than 8° apart) gets form 0. Near-parallel ones get
                        // form 2. This overrides the form chosen from the corner-shape setting.
                        if (Math.Abs(VecXYZ.Dot(Axis.Dir, mTargetPlane.N)) < 0.99)
                        {
                            parms.mForm = 0;
                        }
                        else
                        {
                            parms.mForm = 2;
                        }
                        mNewIDs = new longArrayW();
                        bool err = TBuffer().CNC_TrimmAndComputePenetrates(LapIDs, CutIDs, EqPlane.Convert(Plane),
                            mdDepth, parms, true, mNewIDs, EqRay.Convert(Axis * 100));

                        // A true return stops processing the remaining laps of this cut. The outer
                        // loop still continues with the next cut.
                        if (err) break;
                        TBuffer().NODE_SetAsCurrent(CutID);
                        int parent = TBuffer().NODE_GetParentID();
                        // The trimmed cut is moved in the buffer tree under its former parent,
                        // taken from the CutsAndLaps tree.
                        if (TBuffer().BOUGH_Delete(CutID))
                            TBuffer().BOUGH_InsertNode(parent, true, CutsAndLaps, CutID);
                        // Any value other than -1 shows a warning for each lap, so one run can pop
                        // up several boxes.
                        if (parms.mReturnMachineNumber != -1)
                        {
                            MessageBoxEx.Show(mStringMan.FindStringByKey("Err_Con"),
                                mStringMan.FindStringByKey("Err_Cnc"), MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }

            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override void ReplaceComponentsForAllplan()
        {
            // Every buffer component with a non-negative ID replaces its project counterpart.
            // Solids are rebuilt only when the replace and compute steps succeed.
            for (int i = mCntCompo, j = 0; j < i; j++)
            {
                if (mCompoIDs[j] >= 0)
                {
                    int id = mCompoIDs[j];
                    if (ProjectTree().BOUGH_Replace(id, TBuffer(), mBufferIDs[j]))
                        if (ProjectTree().SOLID_Compute(id))
                            ProjectTree().SOLID_CollectionCreate(id);
                }
            }
            // New parts are inserted under the parent of the first lap member. mNewIDs holds only
            // the output of the last lap processed in DoInBuffer.
            if (mNewIDs.Count > 0)
            {
                int refID = mLapIDs.ItemVal(0);
                ProjectTree().NODE_SetAsCurrent(refID);
                int ParentID = ProjectTree().NODE_GetParentID();
                for (int i = 0; i < mNewIDs.Count; i++)
                {
                    int id = ProjectTree().BOUGH_InsertNode(ParentID, false, TBuffer(), mNewIDs.ItemVal(i), true);
                    if (id > 0)
                        if(ProjectTree().SOLID_Compute(id))
                            ProjectTree().SOLID_CollectionCreate(id);
                }
            }
        }

		protected override bool SaveAsStandard()
		{
			StreamWriter myWriter = null;
			try
			{
				mDefaults.mdDepth = mdDepth;
				mDefaults.mdRadius = mdRadius;
				mDefaults.mbARF = mbARF;
				// In straight mode the -1/-2 marker is kept, so the stored corner shape is not
				// written.
				if (mDefaults.miCornerShape > -1) mDefaults.miCornerShape = (int)mCornerShape;
				mDefaults.mdRecess = mdRecess;
				mDefaults.mdWidth = mdWidth;
				mDefaults.mdLenZ = mdLength;

				XmlSerializer Serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.TrimAndNotchDlg));
				myWriter = new StreamWriter(Globals.mStandardPath + "XmlFiles\\TrimAndNotchDlg.xml", false);
				Serializer.Serialize(myWriter, mDefaults);

				// Returns false even after a successful write, the same as on failure.
				return false;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				if(myWriter != null) myWriter.Close();
			}
			return false;
		}

		protected override void FromStandard()
		{
			FileStream fs = null;
			try
			{
				XmlSerializer Serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.TrimAndNotchDlg));
				fs = new FileStream(Globals.mStandardPath + "XmlFiles\\TrimAndNotchDlg.xml", FileMode.Open);
				mDefaults = (Beaver.Forms.Defaults.TrimAndNotchDlg)Serializer.Deserialize(fs);

				mdDepth = mDefaults.mdDepth;
				mdRadius = mDefaults.mdRadius;
				// A negative index maps to Spuare through the default branch of IntToCornerShape.
				mCornerShape = IntToCornerShape(mDefaults.miCornerShape);
				mbARF = mDefaults.mbARF;
				// Straight mode is restored from the sign of the stored corner shape, not from a
				// separate field.
				mbFreiStich = mDefaults.miCornerShape < 0;
				mdLength = mDefaults.mdLenZ;
				mdWidth = mDefaults.mdWidth;
				mdRecess = mDefaults.mdRecess;

				InitValues();

				// On the first call the Load handler invalidates the buffer right afterwards, so
				// this step is skipped to avoid doing it twice.
				if (!mbFirstCall) InvalidateBuffer();
				return;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				if(fs != null) fs.Close();
			}
		}


        #endregion Work methods

        #region EVENTS

        private void TrimAndNotchDlg_Load(object sender, System.EventArgs e)
        {
            // On the first open, values come from the standard file. If that file is missing, the
            // exception is logged and the controls are not filled here.
            if (mbFirstCall)
                FromStandard();
            else
                InitValues();
            InvalidateBuffer();
            // Cleared last so that change handlers fired while the controls are filled do not
            // invalidate the buffer.
            mbFirstCall = false;
        }

        private void dbleBoxDepth_Leave(object sender, System.EventArgs e)
        {
            // Changes of 0.01 or less are ignored, as are invalid entries, so the preview is not
            // rebuilt for them.
            if (this.dbleBoxDepth.bValueOK &&
                Math.Abs(this.dbleBoxDepth.dValue - mdDepth) > 0.01)
            {
                mdDepth = this.dbleBoxDepth.dValue;
                InvalidateBuffer();
            }
        }

        private void dbleBoxRadius_Leave(object sender, System.EventArgs e)
        {
            if (this.dbleBoxRadius.bValueOK &&
                Math.Abs(this.dbleBoxRadius.dValue - mdRadius) > 0.01)
            {
                mdRadius = this.dbleBoxRadius.dValue;
                InvalidateBuffer();
            }
        }

        private void checkBoxARF_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!mbFirstCall &&
                this.checkBoxARF.Checked != mbARF)
            {
                mbARF = this.checkBoxARF.Checked;
                InvalidateBuffer();
            }
        }

        private void checkBoxUnlimitedLap_CheckedChanged(object sender, System.EventArgs e)
        {
            if (mbFirstCall) return;
            // Only the mode marker changes. DoInBuffer reads the checkbox state directly.
            if (this.checkBoxRabbet.Checked)
            {
                mDefaults.miCornerShape = -2;
            }
            else
            {
                mDefaults.miCornerShape = -1;
            }
            InvalidateBuffer();
        }

        private void radioBtnStraight_Click(object sender, System.EventArgs e)
        {
            if (!mbFirstCall && this.radioBtnStraight.Checked)
            {
                checkBoxRabbet.Enabled = mbFreiStich = true;
                mDefaults.miCornerShape = -1;
                cmbBoxCornerShape.Enabled = false;
                InvalidateBuffer();
            }
        }

        private void radioBtnRabett_Click(object sender, System.EventArgs e)
        {
            if (!mbFirstCall && this.radioBtnRabett.Checked)
            {
                checkBoxRabbet.Enabled = mbFreiStich = false;
                // Switching to rabbet mode stores the current shape index in place of the negative
                // straight-mode marker.
                mDefaults.miCornerShape = (int)mCornerShape;
                cmbBoxCornerShape.Enabled = true;
                EnableRadius(mCornerShape == eCornerShape.FreeRadius);
                InvalidateBuffer();
            }
        }

        private void cmbBoxCornerShape_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (mbFirstCall) return;
            eCornerShape Shape = this.IntToCornerShape(cmbBoxCornerShape.SelectedIndex);
            if (Shape != mCornerShape)
            {
                mCornerShape = Shape;
                // The radius follows the shape's fixed value, or keeps mdRadius for FreeRadius.
                mdRadius = PegRoundValue(mCornerShape);
                EnableRadius(mCornerShape == eCornerShape.FreeRadius);
                InvalidateBuffer();
            }
        }

        private void dbleBoxCross_Leave(object sender, System.EventArgs e)
        {
            if (this.dbleBoxCross.bValueOK &&
                Math.Abs(this.dbleBoxCross.dValue - mdCrossMeasure) > 0.01)
            {
                // mdCrossMeasure is stored, but DoInBuffer does not pass it to the machine
                // parameters.
                mdCrossMeasure = this.dbleBoxCross.dValue;
                InvalidateBuffer();
            }
        }

        private void dbleBoxWidth_Leave(object sender, System.EventArgs e)
        {
            if (this.dbleBoxWidth.bValueOK &&
                Math.Abs(this.dbleBoxWidth.dValue - mdWidth) > 0.01)
            {
                mdWidth = this.dbleBoxWidth.dValue;
                InvalidateBuffer();
            }
        }

        private void dbleBoxRecess_Leave(object sender, System.EventArgs e)
        {
            if (this.dbleBoxRecess.bValueOK &&
                Math.Abs(this.dbleBoxRecess.dValue - mdRecess) > 0.01)
            {
                mdRecess = this.dbleBoxRecess.dValue;
                InvalidateBuffer();
            }
        }

        private void dbleBoxLength_Leave(object sender, System.EventArgs e)
        {
            if (this.dbleBoxLength.bValueOK &&
                Math.Abs(this.dbleBoxLength.dValue - mdLength) > 0.01)
            {
                mdLength = this.dbleBoxLength.dValue;
                InvalidateBuffer();
            }
        }


        #endregion
    }
}
