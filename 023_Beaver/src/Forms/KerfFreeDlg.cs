/*
 * A dialog that edits a free kerf parameter set and previews the result as a 3D view. On load it
 * reads defaults from an XML file into mKerfParam, pushes them into the controls and enables or
 * disables controls based on placing type, component count and machine number. Each control
 * handler writes changes back into mKerfParam and calls InvalidateBuffer. DoInBuffer places kerfs
 * between the buffered components according to mPlacingTyp and records one reference point, which
 * ShowRefPoint draws as a red marker. mbFirstCall stays set until loading ends, so the checkbox
 * handlers ignore the values set during load.
 */
#region description
#endregion
#region using
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using Beaver.Common;
#endregion

namespace Beaver.Forms
{
	public class KerfFreeDlg : Beaver.Forms.ComponentPreviewBaseDlg
	{
		#region variables
		/// <summary>
		/// Scaled reference point from the last placement that returned a point. It stays null
		/// until then, and ShowRefPoint draws nothing while it is null.
		/// </summary>
		private VecXYZ mPlacePoint = null;
		/// <summary>
		/// Every control handler writes into this object, and the kerf placement calls read from
		/// it.
		/// </summary>
		private Beaver.Common.FreeKerfParam mKerfParam;
        /// <summary>
        /// Number of leading buffer IDs used as first components in automatic_multy; the remaining
        /// IDs are the supporting components. Only the second constructor sets it, so otherwise it
        /// is 0 and the multi loop makes no passes.
        /// </summary>
        private int mCntSelected1;

        /// <summary>
        /// GetFromDefaults replaces this with the deserialized file content. If that fails, it
        /// stays a new instance, and SaveAsStandard still fills and writes it.
        /// </summary>
        private Beaver.Forms.Defaults.defKerfFreeDlg mDefaults = 
			new Beaver.Forms.Defaults.defKerfFreeDlg() ;

		private System.Windows.Forms.Label labelSupporting;
		private System.Windows.Forms.Label labelFront;
		private DoubleEdit.DoubleBox doubleBoxSupporting;
		private DoubleEdit.DoubleBox doubleBoxFront;
		private System.Windows.Forms.Label labelFront2;
		private DoubleEdit.DoubleBox doubleBoxFront2;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.Label labelLen;
		private DoubleEdit.DoubleBox doubleBoxWidth;
		private DoubleEdit.DoubleBox doubleBoxLen;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxMachine;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxFreistich;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAusrissfrei;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxKerfsWithBorings;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxUnlimitPurlinWidthForKerfs;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxSpace;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxKerfsize;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxMarking;
		private DevComponents.DotNetBar.ButtonX btnAttribGroup;
		private DevComponents.DotNetBar.ButtonX btnAttrib;
		private System.ComponentModel.IContainer components;
		#endregion

		#region constructor/destructor
		internal KerfFreeDlg(MDIParent parent, ChildViewBase ChildView,
            string sCaption, FreeKerfParam kerfParam ) : base(parent, ChildView)
		{
			InitializeComponent();
			// Windows Form-Designer unterstützt nicht das direkte Setzen von eigenen Eigenschaften.
			// Allgemeiner Code in InitializeComponent wird entfernt.
			this.Text = sCaption;
			mKerfParam = kerfParam;
		}

        /// <summary>
        /// Same as the first constructor, but also stores the count of first-selected components
        /// needed by automatic_multy placement.
        /// </summary>
        internal KerfFreeDlg(MDIParent parent, ChildViewBase ChildView,
            string sCaption, FreeKerfParam kerfParam, int cntSel1) : base(parent, ChildView)
        {
            InitializeComponent();
            // Windows Form-Designer unterstützt nicht das direkte Setzen von eigenen Eigenschaften.
            // Allgemeiner Code in InitializeComponent wird entfernt.
            this.Text = sCaption;
            mKerfParam = kerfParam;
            mCntSelected1 = cntSel1;
        }

		/// <summary>
		/// Builds the dialog from a model, tree and string manager. No caption is set, and
		/// mCntSelected1 stays 0.
		/// </summary>
		public KerfFreeDlg(D3DSolidModel model, MCppLink.NCTreeStructW tree,
			BeaverRes.StringManager stringMan, FreeKerfParam kerfParam)
			: base(model, tree, stringMan)
		{
			InitializeComponent();
			mKerfParam = kerfParam;
		}
		#endregion

		#region Methods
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

		#region Component Designer generated code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KerfFreeDlg));
			this.labelFront = new System.Windows.Forms.Label();
			this.labelSupporting = new System.Windows.Forms.Label();
			this.doubleBoxSupporting = new DoubleEdit.DoubleBox();
			this.doubleBoxFront = new DoubleEdit.DoubleBox();
			this.doubleBoxFront2 = new DoubleEdit.DoubleBox();
			this.labelFront2 = new System.Windows.Forms.Label();
			this.labelWidth = new System.Windows.Forms.Label();
			this.doubleBoxWidth = new DoubleEdit.DoubleBox();
			this.labelLen = new System.Windows.Forms.Label();
			this.doubleBoxLen = new DoubleEdit.DoubleBox();
			this.groupBoxMachine = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.checkBoxFreistich = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxAusrissfrei = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxKerfsWithBorings = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxUnlimitPurlinWidthForKerfs = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.groupBoxSpace = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.groupBoxKerfsize = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.checkBoxMarking = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnAttribGroup = new DevComponents.DotNetBar.ButtonX();
			this.btnAttrib = new DevComponents.DotNetBar.ButtonX();
			this.groupBoxMachine.SuspendLayout();
			this.groupBoxSpace.SuspendLayout();
			this.groupBoxKerfsize.SuspendLayout();
			this.SuspendLayout();
			// 
			// beaverView3DControl1
			// 
			resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
			this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
			this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
			// 
			// labelFront
			// 
			this.labelFront.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelFront, "labelFront");
			this.labelFront.Name = "labelFront";
			// 
			// labelSupporting
			// 
			this.labelSupporting.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelSupporting, "labelSupporting");
			this.labelSupporting.Name = "labelSupporting";
			// 
			// doubleBoxSupporting
			// 
			this.doubleBoxSupporting.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxSupporting.decimalPlaces = 0;
			this.doubleBoxSupporting.dValue = 0;
			resources.ApplyResources(this.doubleBoxSupporting, "doubleBoxSupporting");
			this.doubleBoxSupporting.MeasureTyp = DoubleEdit.eMeasureTyp.fZweiStellen;
			this.doubleBoxSupporting.Name = "doubleBoxSupporting";
			this.doubleBoxSupporting.Leave += new System.EventHandler(this.doubleBoxSupporting_Leave);
			// 
			// doubleBoxFront
			// 
			this.doubleBoxFront.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxFront.decimalPlaces = 0;
			this.doubleBoxFront.dValue = 0;
			resources.ApplyResources(this.doubleBoxFront, "doubleBoxFront");
			this.doubleBoxFront.MeasureTyp = DoubleEdit.eMeasureTyp.fZweiStellen;
			this.doubleBoxFront.Name = "doubleBoxFront";
			this.doubleBoxFront.Leave += new System.EventHandler(this.doubleBoxFront_Leave);
			// 
			// doubleBoxFront2
			// 
			this.doubleBoxFront2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxFront2.decimalPlaces = 0;
			this.doubleBoxFront2.dValue = 0;
			resources.ApplyResources(this.doubleBoxFront2, "doubleBoxFront2");
			this.doubleBoxFront2.MeasureTyp = DoubleEdit.eMeasureTyp.fZweiStellen;
			this.doubleBoxFront2.Name = "doubleBoxFront2";
			this.doubleBoxFront2.Leave += new System.EventHandler(this.doubleBoxFront2_Leave);
			// 
			// labelFront2
			// 
			this.labelFront2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelFront2, "labelFront2");
			this.labelFront2.Name = "labelFront2";
			// 
			// labelWidth
			// 
			this.labelWidth.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.labelWidth, "labelWidth");
			this.labelWidth.Name = "labelWidth";
			// 
			// doubleBoxWidth
			// 
			this.doubleBoxWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxWidth.decimalPlaces = 0;
			this.doubleBoxWidth.dValue = 0;
			resources.ApplyResources(this.doubleBoxWidth, "doubleBoxWidth");
			this.doubleBoxWidth.MeasureTyp = DoubleEdit.eMeasureTyp.fZweiStellen;
			this.doubleBoxWidth.Name = "doubleBoxWidth";
			this.doubleBoxWidth.Leave += new System.EventHandler(this.doubleBoxWidth_Leave);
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
			this.doubleBoxLen.decimalPlaces = 0;
			this.doubleBoxLen.dValue = 0;
			resources.ApplyResources(this.doubleBoxLen, "doubleBoxLen");
			this.doubleBoxLen.MeasureTyp = DoubleEdit.eMeasureTyp.fZweiStellen;
			this.doubleBoxLen.Name = "doubleBoxLen";
			this.doubleBoxLen.Leave += new System.EventHandler(this.doubleBoxLen_Leave);
			// 
			// groupBoxMachine
			// 
			this.groupBoxMachine.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxMachine.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.groupBoxMachine.Controls.Add(this.checkBoxFreistich);
			this.groupBoxMachine.Controls.Add(this.checkBoxAusrissfrei);
			this.groupBoxMachine.Controls.Add(this.checkBoxKerfsWithBorings);
			this.groupBoxMachine.Controls.Add(this.checkBoxUnlimitPurlinWidthForKerfs);
			resources.ApplyResources(this.groupBoxMachine, "groupBoxMachine");
			this.groupBoxMachine.Name = "groupBoxMachine";
			this.groupBoxMachine.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxMachine.Style.BackColorGradientAngle = 90;
			this.groupBoxMachine.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxMachine.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxMachine.Style.BorderBottomWidth = 1;
			this.groupBoxMachine.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxMachine.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxMachine.Style.BorderLeftWidth = 1;
			this.groupBoxMachine.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxMachine.Style.BorderRightWidth = 1;
			this.groupBoxMachine.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxMachine.Style.BorderTopWidth = 1;
			this.groupBoxMachine.Style.CornerDiameter = 4;
			this.groupBoxMachine.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxMachine.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxMachine.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxMachine.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBoxMachine.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// checkBoxFreistich
			// 
			this.checkBoxFreistich.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxFreistich.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxFreistich, "checkBoxFreistich");
			this.checkBoxFreistich.Name = "checkBoxFreistich";
			this.checkBoxFreistich.TabStop = false;
			this.checkBoxFreistich.CheckedChanged += new System.EventHandler(this.checkBoxFreistich_CheckedChanged);
			// 
			// checkBoxAusrissfrei
			// 
			this.checkBoxAusrissfrei.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxAusrissfrei.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxAusrissfrei, "checkBoxAusrissfrei");
			this.checkBoxAusrissfrei.Name = "checkBoxAusrissfrei";
			this.checkBoxAusrissfrei.TabStop = false;
			this.checkBoxAusrissfrei.CheckedChanged += new System.EventHandler(this.checkBoxAusrissfrei_CheckedChanged);
			// 
			// checkBoxKerfsWithBorings
			// 
			this.checkBoxKerfsWithBorings.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxKerfsWithBorings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxKerfsWithBorings, "checkBoxKerfsWithBorings");
			this.checkBoxKerfsWithBorings.Name = "checkBoxKerfsWithBorings";
			this.checkBoxKerfsWithBorings.TabStop = false;
			this.checkBoxKerfsWithBorings.CheckedChanged += new System.EventHandler(this.checkBoxKerfsWithBorings_CheckedChanged);
			// 
			// checkBoxUnlimitPurlinWidthForKerfs
			// 
			this.checkBoxUnlimitPurlinWidthForKerfs.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxUnlimitPurlinWidthForKerfs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxUnlimitPurlinWidthForKerfs, "checkBoxUnlimitPurlinWidthForKerfs");
			this.checkBoxUnlimitPurlinWidthForKerfs.Name = "checkBoxUnlimitPurlinWidthForKerfs";
			this.checkBoxUnlimitPurlinWidthForKerfs.TabStop = false;
			this.checkBoxUnlimitPurlinWidthForKerfs.CheckedChanged += new System.EventHandler(this.checkBoxUnlimitPurlinWidthForKerfs_CheckedChanged);
			// 
			// groupBoxSpace
			// 
			this.groupBoxSpace.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxSpace.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.groupBoxSpace.Controls.Add(this.labelFront);
			this.groupBoxSpace.Controls.Add(this.labelSupporting);
			this.groupBoxSpace.Controls.Add(this.labelFront2);
			this.groupBoxSpace.Controls.Add(this.doubleBoxSupporting);
			this.groupBoxSpace.Controls.Add(this.doubleBoxFront2);
			this.groupBoxSpace.Controls.Add(this.doubleBoxFront);
			resources.ApplyResources(this.groupBoxSpace, "groupBoxSpace");
			this.groupBoxSpace.Name = "groupBoxSpace";
			this.groupBoxSpace.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxSpace.Style.BackColorGradientAngle = 90;
			this.groupBoxSpace.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxSpace.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxSpace.Style.BorderBottomWidth = 1;
			this.groupBoxSpace.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxSpace.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxSpace.Style.BorderLeftWidth = 1;
			this.groupBoxSpace.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxSpace.Style.BorderRightWidth = 1;
			this.groupBoxSpace.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxSpace.Style.BorderTopWidth = 1;
			this.groupBoxSpace.Style.CornerDiameter = 4;
			this.groupBoxSpace.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxSpace.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxSpace.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxSpace.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBoxSpace.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// groupBoxKerfsize
			// 
			this.groupBoxKerfsize.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBoxKerfsize.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.groupBoxKerfsize.Controls.Add(this.labelWidth);
			this.groupBoxKerfsize.Controls.Add(this.doubleBoxWidth);
			this.groupBoxKerfsize.Controls.Add(this.doubleBoxLen);
			this.groupBoxKerfsize.Controls.Add(this.labelLen);
			resources.ApplyResources(this.groupBoxKerfsize, "groupBoxKerfsize");
			this.groupBoxKerfsize.Name = "groupBoxKerfsize";
			this.groupBoxKerfsize.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.groupBoxKerfsize.Style.BackColorGradientAngle = 90;
			this.groupBoxKerfsize.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.groupBoxKerfsize.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxKerfsize.Style.BorderBottomWidth = 1;
			this.groupBoxKerfsize.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.groupBoxKerfsize.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxKerfsize.Style.BorderLeftWidth = 1;
			this.groupBoxKerfsize.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxKerfsize.Style.BorderRightWidth = 1;
			this.groupBoxKerfsize.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBoxKerfsize.Style.BorderTopWidth = 1;
			this.groupBoxKerfsize.Style.CornerDiameter = 4;
			this.groupBoxKerfsize.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.groupBoxKerfsize.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.groupBoxKerfsize.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.groupBoxKerfsize.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBoxKerfsize.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// checkBoxMarking
			// 
			this.checkBoxMarking.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxMarking, "checkBoxMarking");
			this.checkBoxMarking.Name = "checkBoxMarking";
			this.checkBoxMarking.TabStop = false;
			this.checkBoxMarking.CheckedChanged += new System.EventHandler(this.checkBoxMarking_CheckedChanged);
			// 
			// btnAttribGroup
			// 
			this.btnAttribGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAttribGroup.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnAttribGroup, "btnAttribGroup");
			this.btnAttribGroup.Name = "btnAttribGroup";
			this.btnAttribGroup.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.btnAttribGroup.Click += new System.EventHandler(this.btnAttribGroup_Click);
			// 
			// btnAttrib
			// 
			this.btnAttrib.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAttrib.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnAttrib, "btnAttrib");
			this.btnAttrib.Name = "btnAttrib";
			this.btnAttrib.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.btnAttrib.Click += new System.EventHandler(this.btnAttrib_Click);
			// 
			// KerfFreeDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnAttrib);
			this.Controls.Add(this.btnAttribGroup);
			this.Controls.Add(this.checkBoxMarking);
			this.Controls.Add(this.groupBoxKerfsize);
			this.Controls.Add(this.groupBoxSpace);
			this.Controls.Add(this.groupBoxMachine);
			this.Name = "KerfFreeDlg";
			this.Load += new System.EventHandler(this.KerfFreeDlg_Load);
			this.Controls.SetChildIndex(this.groupBoxMachine, 0);
			this.Controls.SetChildIndex(this.groupBoxSpace, 0);
			this.Controls.SetChildIndex(this.groupBoxKerfsize, 0);
			this.Controls.SetChildIndex(this.checkBoxMarking, 0);
			this.Controls.SetChildIndex(this.btnAttribGroup, 0);
			this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
			this.Controls.SetChildIndex(this.btnAttrib, 0);
			this.groupBoxMachine.ResumeLayout(false);
			this.groupBoxSpace.ResumeLayout(false);
			this.groupBoxSpace.PerformLayout();
			this.groupBoxKerfsize.ResumeLayout(false);
			this.groupBoxKerfsize.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Integer flags show as checked when nonzero, so a stored 2 also checks the box. Lap joint
		/// width, length and marking are not set here.
		/// </summary>
		private void SetControls()
		{
			doubleBoxFront.dValue = mKerfParam.mBorderDis1;
			doubleBoxFront2.dValue = mKerfParam.mBorderDis2;
			doubleBoxSupporting.dValue = mKerfParam.mSupportingDis;

			checkBoxAusrissfrei.Checked = mKerfParam.mAusrissFrei != 0;
			checkBoxFreistich.Checked = mKerfParam.mFreistich != 0;
			checkBoxUnlimitPurlinWidthForKerfs.Checked = mKerfParam.mPurlinWidthUnlimited != 0;
			checkBoxKerfsWithBorings.Checked = mKerfParam.mWithBoring != 0;
		}

		/// <summary>
		/// Reads the defaults file below Globals.mStandardPath. A missing or unreadable file is
		/// passed to Globals.AddError, and mKerfParam then keeps its earlier values, because the
		/// copy runs only after deserialization succeeds.
		/// </summary>
		private void GetFromDefaults()
		{
			System.IO.FileStream fs = null;
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.defKerfFreeDlg));
				fs = new System.IO.FileStream(Globals.mStandardPath + "XmlFiles\\defKerfFreeDlg.xml",
					System.IO.FileMode.Open);
				mDefaults = (Beaver.Forms.Defaults.defKerfFreeDlg)serializer.Deserialize(fs);

				mKerfParam.mSupportingDis = mDefaults.mdSuppDistance;
				mKerfParam.mBorderDis1 = mDefaults.mdBorderDistance;
				mKerfParam.mBorderDis2 = mDefaults.mdBorderDistance2;
				mKerfParam.mAusrissFrei = mDefaults.mAusrissFrei;
				mKerfParam.mFreistich = mDefaults.mFreistich;
				mKerfParam.mPurlinWidthUnlimited = mDefaults.mPurlinWidthUnlimited;
				mKerfParam.mWithBoring = mDefaults.mWithBoring;

				// The chained assignment sets the marking checkbox and the parameter together.
				mKerfParam.mbPlaceMarking = checkBoxMarking.Checked = mDefaults.mbMarking;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
		}

		private void KerfFreeDlg_Load(object sender, System.EventArgs e)
		{
			// Both attribute buttons are disabled only when neither sound 7000 nor sound 7001 is
			// available.
			if (!mMdiParent.mSounder.IsSoundAvailable((short)7000) &&
				!mMdiParent.mSounder.IsSoundAvailable((short)7001))
			{
				btnAttrib.Enabled = false;
				btnAttribGroup.Enabled = false;
			}

			// A fresh PlaceParamW replaces any previous one. The width and length handlers write
			// into this object.
			mKerfParam.mPlaceParam = new MCppLink.PlaceParamW();
            // The kerf size group starts disabled. It is enabled only for heart kerfs, or exactly
            // two components, together with one of the four listed machine numbers.
            groupBoxKerfsize.Enabled = false;
            // FromStandard overwrites the caller's values with the file defaults. It runs while
            // mbFirstCall is still set, so the checkbox handlers ignore these changes.
            FromStandard();
			if (mKerfParam.mPlacingTyp == eFreeKerfPlacingTyp.heart_kerf
                || mCntCompo == 2 )
			{
				if (mKerfParam.mReturnMachineNumber == 301
					|| mKerfParam.mReturnMachineNumber == 305
                    || mKerfParam.mReturnMachineNumber == 306
					|| mKerfParam.mReturnMachineNumber == 308)
				{
					// For these machines both options are unchecked and locked.
					checkBoxUnlimitPurlinWidthForKerfs.Checked = false;
					checkBoxUnlimitPurlinWidthForKerfs.Enabled = false;

					checkBoxKerfsWithBorings.Checked = false;
					checkBoxKerfsWithBorings.Enabled = false;

                    groupBoxKerfsize.Enabled = true;
				}
			}
			checkBoxMarking.Checked = mKerfParam.mbPlaceMarking;
			// The boxes show the returned lap joint size, while their Leave handlers compare
			// against and write into mPlaceParam.
			doubleBoxWidth.dValue = mKerfParam.mReturnLapjointWidth;
			doubleBoxLen.dValue = mKerfParam.mReturnLapjointLen;

            if (groupBoxKerfsize.Enabled)
            {
                // A returned width or length below 0.1, for example 0.05, disables its box even
                // inside the enabled group.
                if (mKerfParam.mReturnLapjointWidth < 0.1)
                    doubleBoxWidth.Enabled = false;
                if (mKerfParam.mReturnLapjointLen < 0.1)
                    doubleBoxLen.Enabled = false;
            }

			// From here on, checkbox changes update mKerfParam.
			mbFirstCall = false;
		}

		/// <summary>
		/// Clears the running objects before adding the marker, so at most one 3-pixel red point
		/// shows. When mPlacePoint is null, nothing is cleared.
		/// </summary>
		private void ShowRefPoint()
		{
			try
			{
				if (mPlacePoint != null)
				{	
					beaverView3DControl1.ClearRunningObjs();
					
					D3DSolidModel model = beaverView3DControl1.D3DModelCache;
					PointObj obj = new PointObj(mPlacePoint);
					if (obj != null)
					{
						obj.color = Color.Red;
						obj.sizeInPixel = 3;
						model.runningCollection.Add(obj);
					}
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Each branch first deletes the existing kerf and lap joint for a component pair and then
		/// places again, so repeated previews do not stack joints.
		/// </summary>
		protected override void DoInBuffer()
		{
			try
			{
				TreeCNCKerfs kerfs = new TreeCNCKerfs(TBuffer());
				switch (mKerfParam.mPlacingTyp)
				{
					case eFreeKerfPlacingTyp.heart_kerf:
						kerfs.DeleteKerfAndLapJoint(mKerfParam.mCompoID1,
							mKerfParam.mSupportingCompoID);
						if (kerfs.PlaceFreeHeartKerf(mKerfParam)
							&& mKerfParam.mRefPoint != null)
						{
							// The reference point is scaled by 0.01, for example (1200, 300, 50)
							// becomes (12, 3, 0.5). The model center moves to the same point.
							mPlacePoint = mKerfParam.mRefPoint * 0.01;
							mModelCenter = new fXYZ(mPlacePoint.fX,
								mPlacePoint.fY, mPlacePoint.fZ);
						}
						break;
					case eFreeKerfPlacingTyp.automatic_single:
						// Needs at least two buffered IDs. Index 0 is the component, index 1 the
						// supporting one, and index 2 is an optional second supporting one that
						// otherwise equals index 1.
						if (mCntCompo < 2)
							return;

						mKerfParam.mCompoID1 = mBufferIDs[0];
						mKerfParam.mSupportingCompoID = mBufferIDs[1];
						mKerfParam.mSupportingCompoID2 = mBufferIDs[1];

						kerfs.DeleteKerfAndLapJoint(mKerfParam.mCompoID1,
							mKerfParam.mSupportingCompoID);
						if (mCntCompo > 2)
						{
							mKerfParam.mSupportingCompoID2 = mBufferIDs[2];
							kerfs.DeleteKerfAndLapJoint(mKerfParam.mCompoID1,
								mKerfParam.mSupportingCompoID2);
						}

						if (kerfs.PlaceKerfAuto(mKerfParam, false, 0)
							&& mKerfParam.mRefPoint != null)
						{
							mPlacePoint = mKerfParam.mRefPoint * 0.01;
							mModelCenter = new fXYZ(mPlacePoint.fX,
								mPlacePoint.fY, mPlacePoint.fZ);
						}
						break;
                    case eFreeKerfPlacingTyp.automatic_multy:
						bool bSoundPlayed = false;
						// For example, 5 buffered IDs with mCntSelected1 = 2 give cntSupp 3, so
						// each of the 2 components is paired with each of the 3 supporting ones, 6
						// placements in all. With no supporting component the method returns
						// without calling ShowRefPoint.
						int cntSupp = mCntCompo - mCntSelected1;
						if (cntSupp < 1)
							return;

						mKerfParam.mTyp = -1;

                        for (int j1 = 0; j1 < mCntSelected1; j1++)
                        {
                            mKerfParam.mCompoID1 = mBufferIDs[j1];
                            for (int i1 = 0; i1 < cntSupp; i1++)
                            {
                                mKerfParam.mSupportingCompoID = mBufferIDs[mCntSelected1 + i1];
                                kerfs.DeleteKerfAndLapJoint(mKerfParam.mCompoID1,
                                    mKerfParam.mSupportingCompoID);

                                // Only the first placement that succeeds and returns a reference
                                // point sets mPlacePoint. bSoundPlayed just marks that this has
                                // happened, and all later pairs are still placed.
                                if (kerfs.PlaceKerfAuto(mKerfParam, false, 0) && !bSoundPlayed)
                                {
                                    if (mKerfParam.mRefPoint != null)
                                    {
                                        mPlacePoint = mKerfParam.mRefPoint * 0.01;
                                        mModelCenter = new fXYZ(mPlacePoint.fX,
                                            mPlacePoint.fY, mPlacePoint.fZ);
                                        bSoundPlayed = true;
                                    }
                                }
                            }
                        }
						break;
				}
				// Also runs for placing types without a case, but not after the early returns
				// inside the cases.
				ShowRefPoint();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// After the base replacement, the chosen attribute macros and attributes are applied to
		/// mCompoID1 only.
		/// </summary>
		protected override void ReplaceComponents()
		{
			base.ReplaceComponents();

			mMdiParent.SetAttributeMarco(new System.Collections.Generic.List<int>(){ mKerfParam.mCompoID1 }, mAttribGroup);
			mMdiParent.SetAttributes(new System.Collections.Generic.List<int>(){ mKerfParam.mCompoID1 }, mAttrib);
		}

		/// <summary>
		/// Copies the current parameters into mDefaults and overwrites the XML file. Lap joint size
		/// is not stored. It returns false whether or not the write succeeded.
		/// </summary>
		protected override bool SaveAsStandard()
		{
			System.IO.StreamWriter sw = null;
			try
			{
				mDefaults.mdSuppDistance = mKerfParam.mSupportingDis;
				mDefaults.mdBorderDistance = mKerfParam.mBorderDis1;
				mDefaults.mdBorderDistance2 = mKerfParam.mBorderDis2;
				mDefaults.mAusrissFrei = mKerfParam.mAusrissFrei;
				mDefaults.mFreistich = mKerfParam.mFreistich;
				mDefaults.mPurlinWidthUnlimited = mKerfParam.mPurlinWidthUnlimited;
				mDefaults.mWithBoring = mKerfParam.mWithBoring;
				mDefaults.mbMarking = mKerfParam.mbPlaceMarking;

				XmlSerializer serializer = new XmlSerializer(typeof(Beaver.Forms.Defaults.defKerfFreeDlg));
				sw = new System.IO.StreamWriter(Globals.mStandardPath + "XmlFiles\\defKerfFreeDlg.xml", false);
				serializer.Serialize(sw, mDefaults);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				if (sw != null)
					sw.Close();
			}
			return false;
		}

		/// <summary>
		/// Loads the file defaults, shows them in the controls, then invalidates the preview.
		/// </summary>
		protected override void FromStandard()
		{
			GetFromDefaults();
			SetControls();
		    InvalidateBuffer();
		}
		#endregion

		/// <summary>
		/// Updates only for a valid value that differs by more than 0.01. For example, 20.005
		/// against a stored 20.0 is ignored.
		/// </summary>
		private void doubleBoxSupporting_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxSupporting.bValueOK
				&& Math.Abs(doubleBoxSupporting.dValue - mKerfParam.mSupportingDis) > 0.01)
			{
				mKerfParam.mSupportingDis = doubleBoxSupporting.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxFront_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxFront.bValueOK
				&& Math.Abs(doubleBoxFront.dValue - mKerfParam.mBorderDis1) > 0.01)
			{
				mKerfParam.mBorderDis1 = doubleBoxFront.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxFront2_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxFront2.bValueOK
				&& Math.Abs(doubleBoxFront2.dValue - mKerfParam.mBorderDis2) > 0.01)
			{
				mKerfParam.mBorderDis2 = doubleBoxFront2.dValue;
				InvalidateBuffer();
			}
		}

		private int boolToInt(bool b)
		{
			if (b)
				return 1;
			return 0;
		}

		/// <summary>
		/// Compares before invalidating. The other three checkbox handlers invalidate even when the
		/// stored flag is unchanged.
		/// </summary>
		private void checkBoxUnlimitPurlinWidthForKerfs_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mbFirstCall)
				return;

			int iplace = boolToInt(checkBoxUnlimitPurlinWidthForKerfs.Checked);
			if (mKerfParam.mPurlinWidthUnlimited != iplace)
			{
				mKerfParam.mPurlinWidthUnlimited = iplace;
				InvalidateBuffer();
			}
		}

		private void checkBoxKerfsWithBorings_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mbFirstCall)
				return;

			mKerfParam.mWithBoring = boolToInt(checkBoxKerfsWithBorings.Checked);
			InvalidateBuffer();
		}

		private void checkBoxAusrissfrei_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mbFirstCall)
				return;

			mKerfParam.mAusrissFrei = boolToInt(checkBoxAusrissfrei.Checked);
			InvalidateBuffer();
		}

		private void checkBoxFreistich_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mbFirstCall)
				return;

			mKerfParam.mFreistich = boolToInt(checkBoxFreistich.Checked);
			InvalidateBuffer();
		}

		/// <summary>
		/// The comparison is against mPlaceParam.dPageWidth, not against the returned width shown
		/// in the box at load.
		/// </summary>
		private void doubleBoxWidth_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxWidth.bValueOK
				&& Math.Abs(mKerfParam.mPlaceParam.dPageWidth - doubleBoxWidth.dValue) > 0.01)
			{
				mKerfParam.mPlaceParam.dPageWidth = doubleBoxWidth.dValue;
				InvalidateBuffer();
			}
		}

		private void doubleBoxLen_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxLen.bValueOK
				&& Math.Abs(mKerfParam.mPlaceParam.dLapJointLen - doubleBoxLen.dValue) > 0.01)
			{
				mKerfParam.mPlaceParam.dLapJointLen = doubleBoxLen.dValue;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// Skipped during load, and when the parameter already matches the checkbox.
		/// </summary>
		private void checkBoxMarking_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!mbFirstCall
				&& mKerfParam.mbPlaceMarking != checkBoxMarking.Checked)
			{
				mKerfParam.mbPlaceMarking = checkBoxMarking.Checked;
				InvalidateBuffer();
			}
		}

		/// <summary>
		/// mAttribGroup is passed by reference so the call can replace it. ReplaceComponents later
		/// applies it, and any exception goes to Globals.AddError.
		/// </summary>
		private void btnAttribGroup_Click(object sender, System.EventArgs e)
		{
			try
			{
				mMdiParent.GetChangeAttributeMacros(ref mAttribGroup);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Same pattern as the group button, for the single attribute value mAttrib.
		/// </summary>
		private void btnAttrib_Click(object sender, System.EventArgs e)
		{
			try
			{
				mMdiParent.GetChangeAttribute(ref mAttrib);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}
	}
}
