namespace Beaver.Forms.Roof
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;

	using DevComponents.AdvTree;
	using DevComponents.DotNetBar;
	using Beaver.Common;
	using Beaver.Common.Roof;
	using BeaverDll.Common;
	using BeaverDll.View3D;
	using beaverSketch;
	using DoubleEdit;
	using MCppLink;
	using System.IO;
	using System.Xml.Serialization;
	using System.Collections.Generic;
	

	/// <summary>
	/// Dialog for placing or editing a roof window. It edits the shared static mParam and builds a
	/// preview of the result in mModel. Control handlers write to mParam only when the value really
	/// changed, so setting controls from code does not trigger extra recomputes.
	/// </summary>
	public class RoofLightDlg : 
		BeaverBaseForm
	{
		#region Attributen
		/// <summary>
		/// Static and shared by all instances. Every constructor and FromStandard replace it, so
		/// the dialog built last decides what the parameters are.
		/// </summary>
		public static Beaver.Forms.Defaults.ReplacingWinParamDlg mParam = new Beaver.Forms.Defaults.ReplacingWinParamDlg();
		protected BeaverDll.Common.Matrix43 mSurfaceMat;
		protected BeaverDll.Common.Matrix43 mInvSurfaceMat;

		private System.Windows.Forms.Label label8;
		private beaverSketch.SketchCrtl sketchCrtlRoofWindow;
		private DoubleEdit.DoubleBox doubleBoxFillingWoodRight;
		private DoubleEdit.DoubleBox doubleBoxFillingWoodLeft;
		private System.Windows.Forms.Label labelFillingWoodRight;
		private System.Windows.Forms.Label labelFillingWoodLeft;
		private DoubleEdit.DoubleBox doubleBoxFillingWoodHeight;
		private System.Windows.Forms.Label labelFillingWoodHeight;
		private System.Windows.Forms.Label labelRoofSystem;
		private DoubleEdit.DoubleBox doubleBoxDistanceToSlat;
		private System.Windows.Forms.Label labelDistanceToSlat;
		private System.Windows.Forms.Label labelBasicDimension;
		private DoubleEdit.DoubleBox doubleBoxBasicDimension;
		private DoubleEdit.DoubleBox doubleBoxDistanceToCorner;
		private System.Windows.Forms.Label labelDistanceToCorner;
		private System.Windows.Forms.Label labelParapetwallHeight;
		private DoubleEdit.DoubleBox doubleBoxParapetwallHeight;
		private DoubleEdit.DoubleBox doubleBoxPassageHeight;
		private System.Windows.Forms.Label labelPassageHeight;
		private DoubleEdit.DoubleBox doubleBoxWindowLengthens;
		private System.Windows.Forms.Label labelWindowLengthens;
		private DoubleEdit.DoubleBox doubleBoxRoofDistance;
		private DoubleEdit.DoubleBox doubleBoxFillingWoodWidth;
		private System.Windows.Forms.Label labelFillingWoodWidth;
		private DoubleEdit.DoubleBox doubleBoxWindowWidth;
		private System.Windows.Forms.Label labelWindowWidth;
		private System.Windows.Forms.Label labelTrimmerDown;
		private System.Windows.Forms.Label labelTrimmerAbout;
		private System.Windows.Forms.Label labelTrimmerDistance;
		private System.Windows.Forms.Label labelTrimmerHeight;
		private System.Windows.Forms.Label labelTrimmerWidth3;
		private System.Windows.Forms.Label labelTrimmerWidth;
		private DoubleEdit.DoubleBox doubleBoxTrimmerWidth;
		private DoubleEdit.DoubleBox doubleBoxTrimmerDown;
		private DoubleEdit.DoubleBox doubleBoxTrimmerHeight;
		private DoubleEdit.DoubleBox doubleBoxTrimmerAbove;
		private System.ComponentModel.Container components = null;
		private MCppLink.NCTreeStructW mtree;
		private double mdLenghtDistance;
		private bool mIsAdjustment = false;

		public Beaver.Common.Roof.RoofLight mLigth;
		private DevComponents.DotNetBar.Controls.GroupPanel gbTrimmerCompute;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonManually;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonRoofSystem;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonEntirely;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCopyRafterHeight;
		private DevComponents.DotNetBar.Controls.GroupPanel gbTrimmer;
		private DevComponents.DotNetBar.Controls.GroupPanel gbRoofLight;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateTrimmer;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonSetBh;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonSetDh;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonSetG;
		private DevComponents.DotNetBar.Controls.GroupPanel gbFiller;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCreateFiller;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbManuell;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxSetDTS;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxCopyRafterHeightFiller;
		private DevComponents.DotNetBar.Controls.CheckBoxX chBRoofDistance;
		private DoubleBox dbMaxRafDisRight;
		private DoubleBox	dbMaxRafDisLeft;
		private Label lblMaxRafDisRight;
		private Label lblMaxRafDisLeft;
		private Label label3;
		public BeaverDll.View3D.XModel.MObjCollection mCursorObjs;
		private DevComponents.DotNetBar.TabControl tabcMakro;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.TabItem tabCommon;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabTenonJoint;
		private DevComponents.DotNetBar.LabelX labelX1;
		private DoubleEdit.DoubleBox dbTenonWidth;
		private DoubleEdit.DoubleBox dbTenonDepth;
		private DoubleEdit.DoubleBox dbTenonOffset;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbWithFiller;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCreateTenonJoint;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbDovetail;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DoubleEdit.DoubleBox dbDeepening;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.TabItem tabItemMakro;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private D3DSolidModel mModel;
		private double mMakroParaWy;
		private double mMakroParaLx;
		private double mOldWinWidth;
		private SplitContainer splitContainer1;
		private DevComponents.AdvTree.AdvTree AdvTListMakro;
		private Node node1;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private BeaverView3DCrtl.BeaverView3DControl bv3dcVorschau;
		public DevComponents.DotNetBar.Controls.TextBoxX tbxPath;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbMakroUse;
		private double mOldWinLeng;
		private string dPath = Globals.mProgramPath + @"..\Makro\";
		private Label lblDistanceCornerB;
		private DoubleBox dbDistanceCornerB;
		private double mReflineLength = 1000;
		private BeaverRes.StringManager mStringMan;
		private int miModifyRoofLightID = -1;
		#endregion Attributen

		#region Konstruktoren

		internal RoofLightDlg(
			MDIParent parent,
			Beaver.Common.Roof.RoofLight light,
			double dLenghtDistance) : base(parent)
		{
		    try
		    {
		        this.mIsAdjustment = false;
		        this.mLigth = light;
		        mParam = this.mLigth.mParam;
		        this.mModel = this.mMdiParent.D3DModelCache;
		        this.mtree = this.mMdiParent.NcTree;
		        if (this.mtree == null)
		        {
		            return;
		        }
		        // The passed distance overrides the stored corner distance. It is also kept in
		        // mdLenghtDistance so FromStandard can put it back after loading the defaults.
		        mParam.mdDistanceToCorner = this.mdLenghtDistance = dLenghtDistance;
		        InitializeComponent();
		        this.cbManuell.Enabled = false;
		        // Must run after mLigth is set, because it reads the crease from the light's tree.
		        // The reference length feeds the second corner distance.
		        SetReflineLength();
		        this.mLigth.ComputeTrimmer();
		        this.mLigth.ComputeRoofLightComponente87();
		    }
		    catch (Exception ex)
		    {
		        Globals.AddError(ex);
		    }
		}

		/// <summary>
		/// Variant used when called from Dormebex. The tree comes from the light and the model is
		/// passed in, and there is no MDI parent.
		/// </summary>
		internal RoofLightDlg(bool isCalledFromDormebex, Beaver.Common.Roof.RoofLight light, double dLenghtDistance,  
			D3DSolidModel model): base(isCalledFromDormebex)
		{
			this.mIsAdjustment = false;
			this.mLigth = light;
			mParam = this.mLigth.mParam;
			this.mtree = this.mLigth.mtree;
            if (this.mtree == null)
            {
                return;
            }
			this.mModel = model;
			mParam.mdDistanceToCorner = this.mdLenghtDistance = dLenghtDistance;
			
			InitializeComponent();
			this.cbManuell.Enabled = false;
			this.mLigth.ComputeTrimmer();
			this.mLigth.ComputeRoofLightComponente87();
		}

        /// <summary>
        /// Dormebex variant without a corner distance, so mParam keeps whatever distance the light
        /// already has.
        /// </summary>
        public RoofLightDlg(bool isCalledFromDormebex, Beaver.Common.Roof.RoofLight light) : base(isCalledFromDormebex)
        {
            mIsAdjustment = false;
            mLigth = light;
            mParam = mLigth.mParam;
            mtree = mLigth.mtree;
            if (mtree == null)
            {
                return;
            }

            InitializeComponent();
            cbManuell.Enabled = false;
            mLigth.ComputeTrimmer();
            mLigth.ComputeRoofLightComponente87();
        }

		/// <summary>
		/// Edits an existing roof window by ID. A negative ID, a missing tree or a failed load
		/// returns before InitializeComponent. mParam is replaced only after the load succeeds.
		/// </summary>
		internal RoofLightDlg(
			MDIParent parent,
			Beaver.Common.Roof.RoofLight light,
			int iRoofLightID) : base(parent)
		{
            this.mIsAdjustment = false;
            this.mLigth = light;
            if (iRoofLightID < 0)
            {
                return;
            }
            this.mModel = parent.D3DModelCache;
            this.mtree = parent.NcTree;
            if (this.mtree == null)
            {
                return;
            }
            this.miModifyRoofLightID = iRoofLightID;
            this.SetReflineLength();
            if (!this.mLigth.LoadParamFromModifyRoofLight(iRoofLightID))
            {
                return;
            }
            mParam = this.mLigth.mParam;
            InitializeComponent();
            // The manual box stays enabled only for a window that was loaded as manual.
            if (!this.mLigth.mbManuell)
            {
                this.cbManuell.Enabled = false;
            }
            // Setting Checked raises cbManuell_CheckedChanged. The handler compares against
            // mbManuell, so an equal value does not reload anything.
            if (this.cbManuell.Checked != this.mLigth.mbManuell)
            {
                this.cbManuell.Checked = this.mLigth.mbManuell;
            }
        }

		/// <summary>
		/// Same edit path as the MDI variant, but the tree and string manager are passed in
		/// directly.
		/// </summary>
		public RoofLightDlg(
				MCppLink.NCTreeStructW projectTree,
                BeaverRes.StringManager strMan,
			    Beaver.Common.Roof.RoofLight light,
			    int iRoofLightID) : base(true, strMan, projectTree)
		{
            mStringMan = strMan;
            mIsAdjustment = false;
            mLigth = light;
			if (iRoofLightID < 0) return;
			
            mtree = projectTree;
            if (mtree == null)
                return;

            miModifyRoofLightID = iRoofLightID;
            if (!mLigth.LoadParamFromModifyRoofLight(iRoofLightID))
                return;

            mParam = mLigth.mParam;

            InitializeComponent();
			if(!mLigth.mbManuell)
				cbManuell.Enabled=false;
			if(cbManuell.Checked!=mLigth.mbManuell)
				cbManuell.Checked=mLigth.mbManuell;
        }

		/// <summary>
		/// Adjustment mode, where only the defaults are edited. The parameters start from the
		/// standard file, ShowRoofLight builds no preview, and EndOK saves the values and computes
		/// the cursor objects.
		/// </summary>
		internal RoofLightDlg(
				MDIParent parent) : base(parent)
		{
			this.mIsAdjustment = true;
			mParam = RoofLightDlg.GetFromStandard();
			this.mtree = this.mMdiParent.NcTree;
			if (this.mtree == null)
			{
				return;
			}
			this.mModel = this.mMdiParent.D3DModelCache;
			this.mLigth = new Beaver.Common.Roof.RoofLight(this.mtree, this.mMdiParent.project, this.mMdiParent.StrMan);
			this.mLigth.mParam = mParam;
			InitializeComponent();
			this.cbManuell.Enabled = false;
			CheckSounds();
		}
		#endregion Konstruktoren

		#region Methoden
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources =
		        new ComponentResourceManager(typeof(RoofLightDlg));
		    this.labelWindowLengthens = new Label();
		    this.doubleBoxWindowLengthens = new DoubleEdit.DoubleBox();
		    this.doubleBoxWindowWidth = new DoubleEdit.DoubleBox();
		    this.labelWindowWidth = new Label();
		    this.labelTrimmerWidth = new Label();
		    this.doubleBoxTrimmerDown = new DoubleEdit.DoubleBox();
		    this.doubleBoxTrimmerAbove = new DoubleEdit.DoubleBox();
		    this.labelTrimmerDown = new Label();
		    this.labelTrimmerAbout = new Label();
		    this.labelTrimmerDistance = new Label();
		    this.doubleBoxTrimmerHeight = new DoubleEdit.DoubleBox();
		    this.doubleBoxTrimmerWidth = new DoubleEdit.DoubleBox();
		    this.labelTrimmerHeight = new Label();
		    this.labelTrimmerWidth3 = new Label();
		    this.doubleBoxFillingWoodRight = new DoubleEdit.DoubleBox();
		    this.doubleBoxFillingWoodLeft = new DoubleEdit.DoubleBox();
		    this.labelFillingWoodRight = new Label();
		    this.labelFillingWoodLeft = new Label();
		    this.label8 = new Label();
		    this.doubleBoxFillingWoodHeight = new DoubleEdit.DoubleBox();
		    this.doubleBoxFillingWoodWidth = new DoubleEdit.DoubleBox();
		    this.labelFillingWoodHeight = new Label();
		    this.labelFillingWoodWidth = new Label();
		    this.labelRoofSystem = new Label();
		    this.doubleBoxRoofDistance = new DoubleEdit.DoubleBox();
		    this.doubleBoxDistanceToSlat = new DoubleEdit.DoubleBox();
		    this.labelDistanceToSlat = new Label();
		    this.labelBasicDimension = new Label();
		    this.doubleBoxBasicDimension = new DoubleEdit.DoubleBox();
		    this.doubleBoxDistanceToCorner = new DoubleEdit.DoubleBox();
		    this.labelDistanceToCorner = new Label();
		    this.labelParapetwallHeight = new Label();
		    this.doubleBoxParapetwallHeight = new DoubleEdit.DoubleBox();
		    this.doubleBoxPassageHeight = new DoubleEdit.DoubleBox();
		    this.labelPassageHeight = new Label();
		    this.sketchCrtlRoofWindow = new beaverSketch.SketchCrtl();
		    this.gbTrimmerCompute = new DevComponents.DotNetBar.Controls.GroupPanel();
		    this.radioButtonManually = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.radioButtonRoofSystem = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.radioButtonEntirely = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.gbRoofLight = new DevComponents.DotNetBar.Controls.GroupPanel();
		    this.cbCreateTrimmer = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.gbTrimmer = new DevComponents.DotNetBar.Controls.GroupPanel();
		    this.checkBoxCopyRafterHeight = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.gbFiller = new DevComponents.DotNetBar.Controls.GroupPanel();
		    this.dbMaxRafDisRight = new DoubleEdit.DoubleBox();
		    this.dbMaxRafDisLeft = new DoubleEdit.DoubleBox();
		    this.lblMaxRafDisRight = new Label();
		    this.lblMaxRafDisLeft = new Label();
		    this.label3 = new Label();
		    this.checkBoxCopyRafterHeightFiller = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.cbCreateFiller = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.cbManuell = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.checkBoxSetDTS = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.radioButtonSetG = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.radioButtonSetDh = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.radioButtonSetBh = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.chBRoofDistance = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.tabcMakro = new DevComponents.DotNetBar.TabControl();
		    this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
		    this.lblDistanceCornerB = new Label();
		    this.dbDistanceCornerB = new DoubleEdit.DoubleBox();
		    this.tabCommon = new DevComponents.DotNetBar.TabItem(this.components);
		    this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
		    this.splitContainer1 = new SplitContainer();
		    this.AdvTListMakro = new DevComponents.AdvTree.AdvTree();
		    this.node1 = new DevComponents.AdvTree.Node();
		    this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
		    this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
		    this.bv3dcVorschau = new BeaverView3DCrtl.BeaverView3DControl();
		    this.tbxPath = new DevComponents.DotNetBar.Controls.TextBoxX();
		    this.cbMakroUse = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.tabItemMakro = new DevComponents.DotNetBar.TabItem(this.components);
		    this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
		    this.chbDovetail = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.chbWithFiller = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.chbCreateTenonJoint = new DevComponents.DotNetBar.Controls.CheckBoxX();
		    this.labelX3 = new DevComponents.DotNetBar.LabelX();
		    this.labelX2 = new DevComponents.DotNetBar.LabelX();
		    this.labelX4 = new DevComponents.DotNetBar.LabelX();
		    this.labelX1 = new DevComponents.DotNetBar.LabelX();
		    this.dbTenonWidth = new DoubleEdit.DoubleBox();
		    this.dbTenonDepth = new DoubleEdit.DoubleBox();
		    this.dbDeepening = new DoubleEdit.DoubleBox();
		    this.dbTenonOffset = new DoubleEdit.DoubleBox();
		    this.tabTenonJoint = new DevComponents.DotNetBar.TabItem(this.components);
		    this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
		    this.gbTrimmerCompute.SuspendLayout();
		    this.gbRoofLight.SuspendLayout();
		    this.gbTrimmer.SuspendLayout();
		    this.gbFiller.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.tabcMakro)).BeginInit();
		    this.tabcMakro.SuspendLayout();
		    this.tabControlPanel1.SuspendLayout();
		    this.tabControlPanel3.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
		    this.splitContainer1.Panel1.SuspendLayout();
		    this.splitContainer1.Panel2.SuspendLayout();
		    this.splitContainer1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).BeginInit();
		    this.tabControlPanel2.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // labelWindowLengthens
		    // 
		    this.labelWindowLengthens.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelWindowLengthens, "labelWindowLengthens");
		    this.labelWindowLengthens.Name = "labelWindowLengthens";
		    // 
		    // doubleBoxWindowLengthens
		    // 
		    this.doubleBoxWindowLengthens.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxWindowLengthens.CreateMeasureText = true;
		    this.doubleBoxWindowLengthens.decimalPlaces = 0;
		    this.doubleBoxWindowLengthens.dValue = 0;
		    resources.ApplyResources(this.doubleBoxWindowLengthens, "doubleBoxWindowLengthens");
		    this.doubleBoxWindowLengthens.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxWindowLengthens.Name = "doubleBoxWindowLengthens";
		    this.doubleBoxWindowLengthens.Leave += new EventHandler(this.doubleBoxWindowLengthens_Leave);
		    // 
		    // doubleBoxWindowWidth
		    // 
		    this.doubleBoxWindowWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxWindowWidth.CreateMeasureText = true;
		    this.doubleBoxWindowWidth.decimalPlaces = 0;
		    this.doubleBoxWindowWidth.dValue = 0;
		    resources.ApplyResources(this.doubleBoxWindowWidth, "doubleBoxWindowWidth");
		    this.doubleBoxWindowWidth.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxWindowWidth.Name = "doubleBoxWindowWidth";
		    this.doubleBoxWindowWidth.Leave += new EventHandler(this.doubleBoxWindowWidth_Leave);
		    // 
		    // labelWindowWidth
		    // 
		    this.labelWindowWidth.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelWindowWidth, "labelWindowWidth");
		    this.labelWindowWidth.Name = "labelWindowWidth";
		    // 
		    // labelTrimmerWidth
		    // 
		    this.labelTrimmerWidth.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelTrimmerWidth, "labelTrimmerWidth");
		    this.labelTrimmerWidth.Name = "labelTrimmerWidth";
		    // 
		    // doubleBoxTrimmerDown
		    // 
		    this.doubleBoxTrimmerDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxTrimmerDown.CreateMeasureText = true;
		    this.doubleBoxTrimmerDown.decimalPlaces = 0;
		    this.doubleBoxTrimmerDown.dValue = 0;
		    resources.ApplyResources(this.doubleBoxTrimmerDown, "doubleBoxTrimmerDown");
		    this.doubleBoxTrimmerDown.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxTrimmerDown.Name = "doubleBoxTrimmerDown";
		    this.doubleBoxTrimmerDown.Leave += new EventHandler(this.doubleBoxTrimmerDown_Leave);
		    // 
		    // doubleBoxTrimmerAbove
		    // 
		    this.doubleBoxTrimmerAbove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxTrimmerAbove.CreateMeasureText = true;
		    this.doubleBoxTrimmerAbove.decimalPlaces = 0;
		    this.doubleBoxTrimmerAbove.dValue = 0;
		    resources.ApplyResources(this.doubleBoxTrimmerAbove, "doubleBoxTrimmerAbove");
		    this.doubleBoxTrimmerAbove.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxTrimmerAbove.Name = "doubleBoxTrimmerAbove";
		    this.doubleBoxTrimmerAbove.Leave += new EventHandler(this.doubleBoxTrimmerAbove_Leave);
		    // 
		    // labelTrimmerDown
		    // 
		    this.labelTrimmerDown.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelTrimmerDown, "labelTrimmerDown");
		    this.labelTrimmerDown.Name = "labelTrimmerDown";
		    // 
		    // labelTrimmerAbout
		    // 
		    this.labelTrimmerAbout.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelTrimmerAbout, "labelTrimmerAbout");
		    this.labelTrimmerAbout.Name = "labelTrimmerAbout";
		    // 
		    // labelTrimmerDistance
		    // 
		    this.labelTrimmerDistance.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelTrimmerDistance, "labelTrimmerDistance");
		    this.labelTrimmerDistance.Name = "labelTrimmerDistance";
		    // 
		    // doubleBoxTrimmerHeight
		    // 
		    this.doubleBoxTrimmerHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxTrimmerHeight.CreateMeasureText = true;
		    this.doubleBoxTrimmerHeight.decimalPlaces = 0;
		    this.doubleBoxTrimmerHeight.dValue = 0;
		    resources.ApplyResources(this.doubleBoxTrimmerHeight, "doubleBoxTrimmerHeight");
		    this.doubleBoxTrimmerHeight.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxTrimmerHeight.Name = "doubleBoxTrimmerHeight";
		    this.doubleBoxTrimmerHeight.Leave += new EventHandler(this.doubleBoxTrimmerHeight_Leave);
		    // 
		    // doubleBoxTrimmerWidth
		    // 
		    this.doubleBoxTrimmerWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxTrimmerWidth.CreateMeasureText = true;
		    this.doubleBoxTrimmerWidth.decimalPlaces = 0;
		    this.doubleBoxTrimmerWidth.dValue = 0;
		    resources.ApplyResources(this.doubleBoxTrimmerWidth, "doubleBoxTrimmerWidth");
		    this.doubleBoxTrimmerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxTrimmerWidth.Name = "doubleBoxTrimmerWidth";
		    this.doubleBoxTrimmerWidth.Leave += new EventHandler(this.doubleBoxTrimmerWidth_Leave);
		    // 
		    // labelTrimmerHeight
		    // 
		    this.labelTrimmerHeight.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelTrimmerHeight, "labelTrimmerHeight");
		    this.labelTrimmerHeight.Name = "labelTrimmerHeight";
		    // 
		    // labelTrimmerWidth3
		    // 
		    resources.ApplyResources(this.labelTrimmerWidth3, "labelTrimmerWidth3");
		    this.labelTrimmerWidth3.Name = "labelTrimmerWidth3";
		    // 
		    // doubleBoxFillingWoodRight
		    // 
		    this.doubleBoxFillingWoodRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxFillingWoodRight.CreateMeasureText = true;
		    this.doubleBoxFillingWoodRight.decimalPlaces = 0;
		    this.doubleBoxFillingWoodRight.dValue = 0;
		    resources.ApplyResources(this.doubleBoxFillingWoodRight, "doubleBoxFillingWoodRight");
		    this.doubleBoxFillingWoodRight.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxFillingWoodRight.Name = "doubleBoxFillingWoodRight";
		    this.doubleBoxFillingWoodRight.Leave += new EventHandler(this.doubleBoxFillingWoodRight_Leave);
		    // 
		    // doubleBoxFillingWoodLeft
		    // 
		    this.doubleBoxFillingWoodLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxFillingWoodLeft.CreateMeasureText = true;
		    this.doubleBoxFillingWoodLeft.decimalPlaces = 0;
		    this.doubleBoxFillingWoodLeft.dValue = 0;
		    resources.ApplyResources(this.doubleBoxFillingWoodLeft, "doubleBoxFillingWoodLeft");
		    this.doubleBoxFillingWoodLeft.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxFillingWoodLeft.Name = "doubleBoxFillingWoodLeft";
		    this.doubleBoxFillingWoodLeft.Leave += new EventHandler(this.doubleBoxFillingWoodLeft_Leave);
		    // 
		    // labelFillingWoodRight
		    // 
		    this.labelFillingWoodRight.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelFillingWoodRight, "labelFillingWoodRight");
		    this.labelFillingWoodRight.Name = "labelFillingWoodRight";
		    // 
		    // labelFillingWoodLeft
		    // 
		    this.labelFillingWoodLeft.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelFillingWoodLeft, "labelFillingWoodLeft");
		    this.labelFillingWoodLeft.Name = "labelFillingWoodLeft";
		    // 
		    // label8
		    // 
		    this.label8.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.label8, "label8");
		    this.label8.Name = "label8";
		    // 
		    // doubleBoxFillingWoodHeight
		    // 
		    this.doubleBoxFillingWoodHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxFillingWoodHeight.CreateMeasureText = true;
		    this.doubleBoxFillingWoodHeight.decimalPlaces = 0;
		    this.doubleBoxFillingWoodHeight.dValue = 0;
		    resources.ApplyResources(this.doubleBoxFillingWoodHeight, "doubleBoxFillingWoodHeight");
		    this.doubleBoxFillingWoodHeight.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxFillingWoodHeight.Name = "doubleBoxFillingWoodHeight";
		    this.doubleBoxFillingWoodHeight.Leave += new EventHandler(this.doubleBoxFillingWoodHeight_Leave);
		    // 
		    // doubleBoxFillingWoodWidth
		    // 
		    this.doubleBoxFillingWoodWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxFillingWoodWidth.CreateMeasureText = true;
		    this.doubleBoxFillingWoodWidth.decimalPlaces = 0;
		    this.doubleBoxFillingWoodWidth.dValue = 0;
		    resources.ApplyResources(this.doubleBoxFillingWoodWidth, "doubleBoxFillingWoodWidth");
		    this.doubleBoxFillingWoodWidth.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxFillingWoodWidth.Name = "doubleBoxFillingWoodWidth";
		    this.doubleBoxFillingWoodWidth.Leave += new EventHandler(this.doubleBoxFillingWoodWidth_Leave);
		    // 
		    // labelFillingWoodHeight
		    // 
		    this.labelFillingWoodHeight.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelFillingWoodHeight, "labelFillingWoodHeight");
		    this.labelFillingWoodHeight.Name = "labelFillingWoodHeight";
		    // 
		    // labelFillingWoodWidth
		    // 
		    this.labelFillingWoodWidth.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelFillingWoodWidth, "labelFillingWoodWidth");
		    this.labelFillingWoodWidth.Name = "labelFillingWoodWidth";
		    // 
		    // labelRoofSystem
		    // 
		    this.labelRoofSystem.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelRoofSystem, "labelRoofSystem");
		    this.labelRoofSystem.Name = "labelRoofSystem";
		    // 
		    // doubleBoxRoofDistance
		    // 
		    this.doubleBoxRoofDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxRoofDistance.CreateMeasureText = true;
		    this.doubleBoxRoofDistance.decimalPlaces = 0;
		    this.doubleBoxRoofDistance.dValue = 0;
		    resources.ApplyResources(this.doubleBoxRoofDistance, "doubleBoxRoofDistance");
		    this.doubleBoxRoofDistance.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxRoofDistance.Name = "doubleBoxRoofDistance";
		    // 
		    // doubleBoxDistanceToSlat
		    // 
		    this.doubleBoxDistanceToSlat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxDistanceToSlat.CreateMeasureText = true;
		    this.doubleBoxDistanceToSlat.decimalPlaces = 0;
		    this.doubleBoxDistanceToSlat.dValue = 0;
		    resources.ApplyResources(this.doubleBoxDistanceToSlat, "doubleBoxDistanceToSlat");
		    this.doubleBoxDistanceToSlat.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxDistanceToSlat.Name = "doubleBoxDistanceToSlat";
		    this.doubleBoxDistanceToSlat.Leave += new EventHandler(this.doubleBoxDistanceToSlat_Leave);
		    // 
		    // labelDistanceToSlat
		    // 
		    this.labelDistanceToSlat.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelDistanceToSlat, "labelDistanceToSlat");
		    this.labelDistanceToSlat.Name = "labelDistanceToSlat";
		    // 
		    // labelBasicDimension
		    // 
		    this.labelBasicDimension.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelBasicDimension, "labelBasicDimension");
		    this.labelBasicDimension.Name = "labelBasicDimension";
		    // 
		    // doubleBoxBasicDimension
		    // 
		    this.doubleBoxBasicDimension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxBasicDimension.CreateMeasureText = true;
		    this.doubleBoxBasicDimension.decimalPlaces = 0;
		    this.doubleBoxBasicDimension.dValue = 0;
		    resources.ApplyResources(this.doubleBoxBasicDimension, "doubleBoxBasicDimension");
		    this.doubleBoxBasicDimension.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxBasicDimension.Name = "doubleBoxBasicDimension";
		    this.doubleBoxBasicDimension.Leave += new EventHandler(this.doubleBoxBasicDimension_Leave);
		    // 
		    // doubleBoxDistanceToCorner
		    // 
		    this.doubleBoxDistanceToCorner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxDistanceToCorner.CreateMeasureText = true;
		    this.doubleBoxDistanceToCorner.decimalPlaces = 0;
		    this.doubleBoxDistanceToCorner.dValue = 0;
		    resources.ApplyResources(this.doubleBoxDistanceToCorner, "doubleBoxDistanceToCorner");
		    this.doubleBoxDistanceToCorner.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxDistanceToCorner.Name = "doubleBoxDistanceToCorner";
		    this.doubleBoxDistanceToCorner.Leave += new EventHandler(this.doubleBoxDistanceToCorner_Leave);
		    // 
		    // labelDistanceToCorner
		    // 
		    this.labelDistanceToCorner.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelDistanceToCorner, "labelDistanceToCorner");
		    this.labelDistanceToCorner.Name = "labelDistanceToCorner";
		    // 
		    // labelParapetwallHeight
		    // 
		    this.labelParapetwallHeight.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelParapetwallHeight, "labelParapetwallHeight");
		    this.labelParapetwallHeight.Name = "labelParapetwallHeight";
		    // 
		    // doubleBoxParapetwallHeight
		    // 
		    this.doubleBoxParapetwallHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxParapetwallHeight.CreateMeasureText = true;
		    this.doubleBoxParapetwallHeight.decimalPlaces = 0;
		    this.doubleBoxParapetwallHeight.dValue = 0;
		    resources.ApplyResources(this.doubleBoxParapetwallHeight, "doubleBoxParapetwallHeight");
		    this.doubleBoxParapetwallHeight.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxParapetwallHeight.Name = "doubleBoxParapetwallHeight";
		    this.doubleBoxParapetwallHeight.Leave += new EventHandler(this.doubleBoxParapetwallHeight_Leave);
		    // 
		    // doubleBoxPassageHeight
		    // 
		    this.doubleBoxPassageHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.doubleBoxPassageHeight.CreateMeasureText = true;
		    this.doubleBoxPassageHeight.decimalPlaces = 0;
		    this.doubleBoxPassageHeight.dValue = 0;
		    resources.ApplyResources(this.doubleBoxPassageHeight, "doubleBoxPassageHeight");
		    this.doubleBoxPassageHeight.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.doubleBoxPassageHeight.Name = "doubleBoxPassageHeight";
		    this.doubleBoxPassageHeight.Leave += new EventHandler(this.doubleBoxPassageHeight_Leave);
		    // 
		    // labelPassageHeight
		    // 
		    this.labelPassageHeight.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.labelPassageHeight, "labelPassageHeight");
		    this.labelPassageHeight.Name = "labelPassageHeight";
		    // 
		    // sketchCrtlRoofWindow
		    // 
		    this.sketchCrtlRoofWindow.BackColor = System.Drawing.Color.White;
		    resources.ApplyResources(this.sketchCrtlRoofWindow, "sketchCrtlRoofWindow");
		    this.sketchCrtlRoofWindow.Name = "sketchCrtlRoofWindow";
		    // 
		    // gbTrimmerCompute
		    // 
		    this.gbTrimmerCompute.BackColor = System.Drawing.Color.Transparent;
		    this.gbTrimmerCompute.CanvasColor = System.Drawing.SystemColors.Control;
		    this.gbTrimmerCompute.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.gbTrimmerCompute.Controls.Add(this.radioButtonManually);
		    this.gbTrimmerCompute.Controls.Add(this.radioButtonRoofSystem);
		    this.gbTrimmerCompute.Controls.Add(this.radioButtonEntirely);
		    resources.ApplyResources(this.gbTrimmerCompute, "gbTrimmerCompute");
		    this.gbTrimmerCompute.Name = "gbTrimmerCompute";
		    // 
		    // 
		    // 
		    this.gbTrimmerCompute.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		    this.gbTrimmerCompute.Style.BackColorGradientAngle = 90;
		    this.gbTrimmerCompute.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		    this.gbTrimmerCompute.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbTrimmerCompute.Style.BorderBottomWidth = 1;
		    this.gbTrimmerCompute.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.gbTrimmerCompute.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbTrimmerCompute.Style.BorderLeftWidth = 1;
		    this.gbTrimmerCompute.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbTrimmerCompute.Style.BorderRightWidth = 1;
		    this.gbTrimmerCompute.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbTrimmerCompute.Style.BorderTopWidth = 1;
		    this.gbTrimmerCompute.Style.CornerDiameter = 4;
		    this.gbTrimmerCompute.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		    this.gbTrimmerCompute.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.gbTrimmerCompute.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		    // 
		    // 
		    // 
		    this.gbTrimmerCompute.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // 
		    // 
		    this.gbTrimmerCompute.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // radioButtonManually
		    // 
		    this.radioButtonManually.BackColor = System.Drawing.Color.Transparent;
		    this.radioButtonManually.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.radioButtonManually.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		    resources.ApplyResources(this.radioButtonManually, "radioButtonManually");
		    this.radioButtonManually.Name = "radioButtonManually";
		    this.radioButtonManually.TabStop = false;
		    this.radioButtonManually.CheckedChanged += new EventHandler(this.radioButtonEntirely_CheckedChanged);
		    // 
		    // radioButtonRoofSystem
		    // 
		    this.radioButtonRoofSystem.BackColor = System.Drawing.Color.Transparent;
		    this.radioButtonRoofSystem.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.radioButtonRoofSystem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		    resources.ApplyResources(this.radioButtonRoofSystem, "radioButtonRoofSystem");
		    this.radioButtonRoofSystem.Name = "radioButtonRoofSystem";
		    this.radioButtonRoofSystem.TabStop = false;
		    this.radioButtonRoofSystem.CheckedChanged += new EventHandler(this.radioButtonEntirely_CheckedChanged);
		    // 
		    // radioButtonEntirely
		    // 
		    this.radioButtonEntirely.BackColor = System.Drawing.Color.Transparent;
		    this.radioButtonEntirely.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.radioButtonEntirely.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		    this.radioButtonEntirely.Checked = true;
		    this.radioButtonEntirely.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.radioButtonEntirely.CheckValue = "Y";
		    resources.ApplyResources(this.radioButtonEntirely, "radioButtonEntirely");
		    this.radioButtonEntirely.Name = "radioButtonEntirely";
		    this.radioButtonEntirely.CheckedChanged += new EventHandler(this.radioButtonEntirely_CheckedChanged);
		    // 
		    // gbRoofLight
		    // 
		    this.gbRoofLight.BackColor = System.Drawing.Color.Transparent;
		    this.gbRoofLight.CanvasColor = System.Drawing.SystemColors.Control;
		    this.gbRoofLight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.gbRoofLight.Controls.Add(this.labelWindowLengthens);
		    this.gbRoofLight.Controls.Add(this.labelWindowWidth);
		    this.gbRoofLight.Controls.Add(this.doubleBoxWindowLengthens);
		    this.gbRoofLight.Controls.Add(this.doubleBoxWindowWidth);
		    resources.ApplyResources(this.gbRoofLight, "gbRoofLight");
		    this.gbRoofLight.Name = "gbRoofLight";
		    // 
		    // 
		    // 
		    this.gbRoofLight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		    this.gbRoofLight.Style.BackColorGradientAngle = 90;
		    this.gbRoofLight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		    this.gbRoofLight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbRoofLight.Style.BorderBottomWidth = 1;
		    this.gbRoofLight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.gbRoofLight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbRoofLight.Style.BorderLeftWidth = 1;
		    this.gbRoofLight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbRoofLight.Style.BorderRightWidth = 1;
		    this.gbRoofLight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbRoofLight.Style.BorderTopWidth = 1;
		    this.gbRoofLight.Style.CornerDiameter = 4;
		    this.gbRoofLight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		    this.gbRoofLight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.gbRoofLight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		    // 
		    // 
		    // 
		    this.gbRoofLight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // 
		    // 
		    this.gbRoofLight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // cbCreateTrimmer
		    // 
		    this.cbCreateTrimmer.BackColor = System.Drawing.Color.Transparent;
		    this.cbCreateTrimmer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.cbCreateTrimmer, "cbCreateTrimmer");
		    this.cbCreateTrimmer.Name = "cbCreateTrimmer";
		    this.cbCreateTrimmer.CheckedChanged += new EventHandler(this.cbCreateTrimmer_CheckedChanged);
		    // 
		    // gbTrimmer
		    // 
		    this.gbTrimmer.BackColor = System.Drawing.Color.Transparent;
		    this.gbTrimmer.CanvasColor = System.Drawing.SystemColors.Control;
		    this.gbTrimmer.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.gbTrimmer.Controls.Add(this.checkBoxCopyRafterHeight);
		    this.gbTrimmer.Controls.Add(this.labelTrimmerWidth);
		    this.gbTrimmer.Controls.Add(this.doubleBoxTrimmerDown);
		    this.gbTrimmer.Controls.Add(this.labelTrimmerHeight);
		    this.gbTrimmer.Controls.Add(this.doubleBoxTrimmerAbove);
		    this.gbTrimmer.Controls.Add(this.doubleBoxTrimmerWidth);
		    this.gbTrimmer.Controls.Add(this.labelTrimmerDown);
		    this.gbTrimmer.Controls.Add(this.doubleBoxTrimmerHeight);
		    this.gbTrimmer.Controls.Add(this.labelTrimmerAbout);
		    this.gbTrimmer.Controls.Add(this.labelTrimmerDistance);
		    resources.ApplyResources(this.gbTrimmer, "gbTrimmer");
		    this.gbTrimmer.Name = "gbTrimmer";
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
		    this.gbTrimmer.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // 
		    // 
		    this.gbTrimmer.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // checkBoxCopyRafterHeight
		    // 
		    this.checkBoxCopyRafterHeight.BackColor = System.Drawing.Color.Transparent;
		    this.checkBoxCopyRafterHeight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.checkBoxCopyRafterHeight.Checked = true;
		    this.checkBoxCopyRafterHeight.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.checkBoxCopyRafterHeight.CheckValue = "Y";
		    resources.ApplyResources(this.checkBoxCopyRafterHeight, "checkBoxCopyRafterHeight");
		    this.checkBoxCopyRafterHeight.Name = "checkBoxCopyRafterHeight";
		    this.checkBoxCopyRafterHeight.CheckedChanged += new EventHandler(this.checkBoxCopyRafterHeight_CheckedChanged);
		    // 
		    // gbFiller
		    // 
		    this.gbFiller.BackColor = System.Drawing.Color.Transparent;
		    this.gbFiller.CanvasColor = System.Drawing.SystemColors.Control;
		    this.gbFiller.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.gbFiller.Controls.Add(this.dbMaxRafDisRight);
		    this.gbFiller.Controls.Add(this.dbMaxRafDisLeft);
		    this.gbFiller.Controls.Add(this.lblMaxRafDisRight);
		    this.gbFiller.Controls.Add(this.lblMaxRafDisLeft);
		    this.gbFiller.Controls.Add(this.label3);
		    this.gbFiller.Controls.Add(this.checkBoxCopyRafterHeightFiller);
		    this.gbFiller.Controls.Add(this.cbCreateFiller);
		    this.gbFiller.Controls.Add(this.doubleBoxFillingWoodRight);
		    this.gbFiller.Controls.Add(this.labelFillingWoodWidth);
		    this.gbFiller.Controls.Add(this.doubleBoxFillingWoodLeft);
		    this.gbFiller.Controls.Add(this.labelFillingWoodHeight);
		    this.gbFiller.Controls.Add(this.labelFillingWoodRight);
		    this.gbFiller.Controls.Add(this.doubleBoxFillingWoodWidth);
		    this.gbFiller.Controls.Add(this.labelFillingWoodLeft);
		    this.gbFiller.Controls.Add(this.doubleBoxFillingWoodHeight);
		    this.gbFiller.Controls.Add(this.label8);
		    resources.ApplyResources(this.gbFiller, "gbFiller");
		    this.gbFiller.Name = "gbFiller";
		    // 
		    // 
		    // 
		    this.gbFiller.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
		    this.gbFiller.Style.BackColorGradientAngle = 90;
		    this.gbFiller.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
		    this.gbFiller.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbFiller.Style.BorderBottomWidth = 1;
		    this.gbFiller.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
		    this.gbFiller.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbFiller.Style.BorderLeftWidth = 1;
		    this.gbFiller.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbFiller.Style.BorderRightWidth = 1;
		    this.gbFiller.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.gbFiller.Style.BorderTopWidth = 1;
		    this.gbFiller.Style.CornerDiameter = 4;
		    this.gbFiller.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
		    this.gbFiller.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
		    this.gbFiller.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
		    // 
		    // 
		    // 
		    this.gbFiller.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // 
		    // 
		    this.gbFiller.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    // 
		    // dbMaxRafDisRight
		    // 
		    this.dbMaxRafDisRight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.dbMaxRafDisRight.CreateMeasureText = true;
		    this.dbMaxRafDisRight.decimalPlaces = 0;
		    this.dbMaxRafDisRight.dValue = 0;
		    resources.ApplyResources(this.dbMaxRafDisRight, "dbMaxRafDisRight");
		    this.dbMaxRafDisRight.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbMaxRafDisRight.Name = "dbMaxRafDisRight";
		    this.dbMaxRafDisRight.Leave += new EventHandler(this.dbMaxRafDisRight_Leave);
		    // 
		    // dbMaxRafDisLeft
		    // 
		    this.dbMaxRafDisLeft.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.dbMaxRafDisLeft.CreateMeasureText = true;
		    this.dbMaxRafDisLeft.decimalPlaces = 0;
		    this.dbMaxRafDisLeft.dValue = 0;
		    resources.ApplyResources(this.dbMaxRafDisLeft, "dbMaxRafDisLeft");
		    this.dbMaxRafDisLeft.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbMaxRafDisLeft.Name = "dbMaxRafDisLeft";
		    this.dbMaxRafDisLeft.Leave += new EventHandler(this.dbMaxRafDisLeft_Leave);
		    // 
		    // lblMaxRafDisRight
		    // 
		    this.lblMaxRafDisRight.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.lblMaxRafDisRight, "lblMaxRafDisRight");
		    this.lblMaxRafDisRight.Name = "lblMaxRafDisRight";
		    // 
		    // lblMaxRafDisLeft
		    // 
		    this.lblMaxRafDisLeft.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.lblMaxRafDisLeft, "lblMaxRafDisLeft");
		    this.lblMaxRafDisLeft.Name = "lblMaxRafDisLeft";
		    // 
		    // label3
		    // 
		    this.label3.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.label3, "label3");
		    this.label3.Name = "label3";
		    // 
		    // checkBoxCopyRafterHeightFiller
		    // 
		    this.checkBoxCopyRafterHeightFiller.BackColor = System.Drawing.Color.Transparent;
		    this.checkBoxCopyRafterHeightFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.checkBoxCopyRafterHeightFiller.Checked = true;
		    this.checkBoxCopyRafterHeightFiller.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.checkBoxCopyRafterHeightFiller.CheckValue = "Y";
		    resources.ApplyResources(this.checkBoxCopyRafterHeightFiller, "checkBoxCopyRafterHeightFiller");
		    this.checkBoxCopyRafterHeightFiller.Name = "checkBoxCopyRafterHeightFiller";
		    this.checkBoxCopyRafterHeightFiller.CheckedChanged += new EventHandler(this.checkBoxCopyRafterHeightFiller_CheckedChanged);
		    // 
		    // cbCreateFiller
		    // 
		    this.cbCreateFiller.BackColor = System.Drawing.Color.Transparent;
		    this.cbCreateFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.cbCreateFiller, "cbCreateFiller");
		    this.cbCreateFiller.Name = "cbCreateFiller";
		    this.cbCreateFiller.CheckedChanged += new EventHandler(this.cbCreateFiller_CheckedChanged);
		    // 
		    // cbManuell
		    // 
		    this.cbManuell.BackColor = System.Drawing.Color.Transparent;
		    this.cbManuell.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.cbManuell, "cbManuell");
		    this.cbManuell.Name = "cbManuell";
		    this.cbManuell.CheckedChanged += new EventHandler(this.cbManuell_CheckedChanged);
		    // 
		    // checkBoxSetDTS
		    // 
		    this.checkBoxSetDTS.BackColor = System.Drawing.Color.Transparent;
		    this.checkBoxSetDTS.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.checkBoxSetDTS.Checked = true;
		    this.checkBoxSetDTS.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.checkBoxSetDTS.CheckValue = "Y";
		    resources.ApplyResources(this.checkBoxSetDTS, "checkBoxSetDTS");
		    this.checkBoxSetDTS.Name = "checkBoxSetDTS";
		    this.checkBoxSetDTS.CheckedChanged += new EventHandler(this.checkBoxSetDTS_CheckedChanged);
		    // 
		    // radioButtonSetG
		    // 
		    this.radioButtonSetG.BackColor = System.Drawing.Color.Transparent;
		    this.radioButtonSetG.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.radioButtonSetG.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		    this.radioButtonSetG.Checked = true;
		    this.radioButtonSetG.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.radioButtonSetG.CheckValue = "Y";
		    resources.ApplyResources(this.radioButtonSetG, "radioButtonSetG");
		    this.radioButtonSetG.Name = "radioButtonSetG";
		    this.radioButtonSetG.TabStop = false;
		    this.radioButtonSetG.CheckedChanged += new EventHandler(this.radioButtonSetG_CheckedChanged);
		    // 
		    // radioButtonSetDh
		    // 
		    this.radioButtonSetDh.BackColor = System.Drawing.Color.Transparent;
		    this.radioButtonSetDh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.radioButtonSetDh.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		    resources.ApplyResources(this.radioButtonSetDh, "radioButtonSetDh");
		    this.radioButtonSetDh.Name = "radioButtonSetDh";
		    this.radioButtonSetDh.TabStop = false;
		    this.radioButtonSetDh.CheckedChanged += new EventHandler(this.radioButtonSetG_CheckedChanged);
		    // 
		    // radioButtonSetBh
		    // 
		    this.radioButtonSetBh.BackColor = System.Drawing.Color.Transparent;
		    this.radioButtonSetBh.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    this.radioButtonSetBh.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		    resources.ApplyResources(this.radioButtonSetBh, "radioButtonSetBh");
		    this.radioButtonSetBh.Name = "radioButtonSetBh";
		    this.radioButtonSetBh.TabStop = false;
		    this.radioButtonSetBh.CheckedChanged += new EventHandler(this.radioButtonSetG_CheckedChanged);
		    // 
		    // chBRoofDistance
		    // 
		    this.chBRoofDistance.AntiAlias = false;
		    this.chBRoofDistance.BackColor = System.Drawing.Color.Transparent;
		    // 
		    // 
		    // 
		    this.chBRoofDistance.BackgroundStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomLeft;
		    this.chBRoofDistance.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
		    this.chBRoofDistance.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.chBRoofDistance, "chBRoofDistance");
		    this.chBRoofDistance.Name = "chBRoofDistance";
		    // 
		    // tabcMakro
		    // 
		    this.tabcMakro.BackColor = System.Drawing.Color.Transparent;
		    this.tabcMakro.CanReorderTabs = false;
		    this.tabcMakro.ColorScheme.TabItemBorder = System.Drawing.Color.Black;
		    this.tabcMakro.ColorScheme.TabItemSelectedBorder = System.Drawing.Color.Black;
		    this.tabcMakro.Controls.Add(this.tabControlPanel1);
		    this.tabcMakro.Controls.Add(this.tabControlPanel3);
		    this.tabcMakro.Controls.Add(this.tabControlPanel2);
		    resources.ApplyResources(this.tabcMakro, "tabcMakro");
		    this.tabcMakro.Name = "tabcMakro";
		    this.tabcMakro.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
		    this.tabcMakro.SelectedTabIndex = 0;
		    this.tabcMakro.Style = DevComponents.DotNetBar.eTabStripStyle.OfficeMobile;
		    this.tabcMakro.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.MultiLineFixed;
		    this.tabcMakro.Tabs.Add(this.tabCommon);
		    this.tabcMakro.Tabs.Add(this.tabTenonJoint);
		    this.tabcMakro.Tabs.Add(this.tabItemMakro);
		    // 
		    // tabControlPanel1
		    // 
		    this.tabControlPanel1.Controls.Add(this.lblDistanceCornerB);
		    this.tabControlPanel1.Controls.Add(this.dbDistanceCornerB);
		    this.tabControlPanel1.Controls.Add(this.gbTrimmerCompute);
		    this.tabControlPanel1.Controls.Add(this.chBRoofDistance);
		    this.tabControlPanel1.Controls.Add(this.labelDistanceToSlat);
		    this.tabControlPanel1.Controls.Add(this.gbFiller);
		    this.tabControlPanel1.Controls.Add(this.doubleBoxDistanceToSlat);
		    this.tabControlPanel1.Controls.Add(this.gbTrimmer);
		    this.tabControlPanel1.Controls.Add(this.doubleBoxRoofDistance);
		    this.tabControlPanel1.Controls.Add(this.gbRoofLight);
		    this.tabControlPanel1.Controls.Add(this.labelRoofSystem);
		    this.tabControlPanel1.Controls.Add(this.radioButtonSetBh);
		    this.tabControlPanel1.Controls.Add(this.labelDistanceToCorner);
		    this.tabControlPanel1.Controls.Add(this.radioButtonSetDh);
		    this.tabControlPanel1.Controls.Add(this.doubleBoxDistanceToCorner);
		    this.tabControlPanel1.Controls.Add(this.radioButtonSetG);
		    this.tabControlPanel1.Controls.Add(this.doubleBoxBasicDimension);
		    this.tabControlPanel1.Controls.Add(this.checkBoxSetDTS);
		    this.tabControlPanel1.Controls.Add(this.labelBasicDimension);
		    this.tabControlPanel1.Controls.Add(this.cbManuell);
		    this.tabControlPanel1.Controls.Add(this.labelPassageHeight);
		    this.tabControlPanel1.Controls.Add(this.cbCreateTrimmer);
		    this.tabControlPanel1.Controls.Add(this.doubleBoxPassageHeight);
		    this.tabControlPanel1.Controls.Add(this.doubleBoxParapetwallHeight);
		    this.tabControlPanel1.Controls.Add(this.sketchCrtlRoofWindow);
		    this.tabControlPanel1.Controls.Add(this.labelParapetwallHeight);
		    resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
		    this.tabControlPanel1.Name = "tabControlPanel1";
		    // 
		    // 
		    // 
		    this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
		    this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
		    this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		    this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
		    this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
		                | DevComponents.DotNetBar.eBorderSide.Bottom)));
		    this.tabControlPanel1.Style.GradientAngle = 90;
		    this.tabControlPanel1.TabItem = this.tabCommon;
		    // 
		    // lblDistanceCornerB
		    // 
		    this.lblDistanceCornerB.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.lblDistanceCornerB, "lblDistanceCornerB");
		    this.lblDistanceCornerB.Name = "lblDistanceCornerB";
		    // 
		    // dbDistanceCornerB
		    // 
		    this.dbDistanceCornerB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.dbDistanceCornerB.CreateMeasureText = true;
		    this.dbDistanceCornerB.decimalPlaces = 0;
		    this.dbDistanceCornerB.dValue = 0;
		    resources.ApplyResources(this.dbDistanceCornerB, "dbDistanceCornerB");
		    this.dbDistanceCornerB.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbDistanceCornerB.Name = "dbDistanceCornerB";
		    this.dbDistanceCornerB.Leave += new EventHandler(this.dbDistanceCornerB_Leave);
		    // 
		    // tabCommon
		    // 
		    this.tabCommon.AttachedControl = this.tabControlPanel1;
		    this.tabCommon.Name = "tabCommon";
		    resources.ApplyResources(this.tabCommon, "tabCommon");
		    // 
		    // tabControlPanel3
		    // 
		    this.tabControlPanel3.Controls.Add(this.splitContainer1);
		    this.tabControlPanel3.Controls.Add(this.tbxPath);
		    this.tabControlPanel3.Controls.Add(this.cbMakroUse);
		    resources.ApplyResources(this.tabControlPanel3, "tabControlPanel3");
		    this.tabControlPanel3.Name = "tabControlPanel3";
		    // 
		    // 
		    // 
		    this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
		    this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
		    this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		    this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
		    this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
		                | DevComponents.DotNetBar.eBorderSide.Bottom)));
		    this.tabControlPanel3.Style.GradientAngle = 90;
		    this.tabControlPanel3.TabItem = this.tabItemMakro;
		    // 
		    // splitContainer1
		    // 
		    resources.ApplyResources(this.splitContainer1, "splitContainer1");
		    this.splitContainer1.Name = "splitContainer1";
		    // 
		    // splitContainer1.Panel1
		    // 
		    this.splitContainer1.Panel1.Controls.Add(this.AdvTListMakro);
		    // 
		    // splitContainer1.Panel2
		    // 
		    this.splitContainer1.Panel2.Controls.Add(this.bv3dcVorschau);
		    // 
		    // AdvTListMakro
		    // 
		    this.AdvTListMakro.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
		    this.AdvTListMakro.AllowDrop = true;
		    this.AdvTListMakro.BackColor = System.Drawing.SystemColors.Window;
		    // 
		    // 
		    // 
		    this.AdvTListMakro.BackgroundStyle.Class = "TreeBorderKey";
		    this.AdvTListMakro.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.AdvTListMakro, "AdvTListMakro");
		    this.AdvTListMakro.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
		    this.AdvTListMakro.Name = "AdvTListMakro";
		    this.AdvTListMakro.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
		    this.node1});
		    this.AdvTListMakro.NodesConnector = this.nodeConnector1;
		    this.AdvTListMakro.NodeStyle = this.elementStyle1;
		    this.AdvTListMakro.PathSeparator = ";";
		    this.AdvTListMakro.Styles.Add(this.elementStyle1);
		    this.AdvTListMakro.BeforeCheck += new AdvTreeCellBeforeCheckEventHandler(this.AdvTListMakro_BeforeCheck);
		    this.AdvTListMakro.SelectedIndexChanged += new EventHandler(this.AdvTListMakro_SelectedIndexChanged);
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
		    // bv3dcVorschau
		    // 
		    resources.ApplyResources(this.bv3dcVorschau, "bv3dcVorschau");
		    this.bv3dcVorschau.BackColor = System.Drawing.Color.AliceBlue;
		    this.bv3dcVorschau.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.bv3dcVorschau.command = null;
		    this.bv3dcVorschau.displayMode = BeaverDll.eDisplayModes.Wire1;
		    this.bv3dcVorschau.IsCalledFromDormebex = false;
		    this.bv3dcVorschau.Name = "bv3dcVorschau";
		    this.bv3dcVorschau.objectOrigin = new BeaverDll.Common.fXYZ();
		    this.bv3dcVorschau.ShowContextMenu = true;
		    this.bv3dcVorschau.visualDirection = new BeaverDll.Common.VisualAngles();
		    this.bv3dcVorschau.zoomFactor = 1F;
		    // 
		    // tbxPath
		    // 
		    // 
		    // 
		    // 
		    this.tbxPath.Border.Class = "TextBoxBorder";
		    this.tbxPath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.tbxPath, "tbxPath");
		    this.tbxPath.Name = "tbxPath";
		    // 
		    // cbMakroUse
		    // 
		    this.cbMakroUse.BackColor = System.Drawing.Color.Transparent;
		    this.cbMakroUse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.cbMakroUse, "cbMakroUse");
		    this.cbMakroUse.Name = "cbMakroUse";
		    this.cbMakroUse.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.cbMakroUse.CheckedChanged += new EventHandler(this.cbMakroUse_CheckedChanged);
		    // 
		    // tabItemMakro
		    // 
		    this.tabItemMakro.AttachedControl = this.tabControlPanel3;
		    this.tabItemMakro.Name = "tabItemMakro";
		    resources.ApplyResources(this.tabItemMakro, "tabItemMakro");
		    // 
		    // tabControlPanel2
		    // 
		    this.tabControlPanel2.Controls.Add(this.chbDovetail);
		    this.tabControlPanel2.Controls.Add(this.chbWithFiller);
		    this.tabControlPanel2.Controls.Add(this.chbCreateTenonJoint);
		    this.tabControlPanel2.Controls.Add(this.labelX3);
		    this.tabControlPanel2.Controls.Add(this.labelX2);
		    this.tabControlPanel2.Controls.Add(this.labelX4);
		    this.tabControlPanel2.Controls.Add(this.labelX1);
		    this.tabControlPanel2.Controls.Add(this.dbTenonWidth);
		    this.tabControlPanel2.Controls.Add(this.dbTenonDepth);
		    this.tabControlPanel2.Controls.Add(this.dbDeepening);
		    this.tabControlPanel2.Controls.Add(this.dbTenonOffset);
		    resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
		    this.tabControlPanel2.Name = "tabControlPanel2";
		    // 
		    // 
		    // 
		    this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
		    this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
		    this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
		    this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
		    this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
		                | DevComponents.DotNetBar.eBorderSide.Bottom)));
		    this.tabControlPanel2.Style.GradientAngle = 90;
		    this.tabControlPanel2.TabItem = this.tabTenonJoint;
		    // 
		    // chbDovetail
		    // 
		    this.chbDovetail.BackColor = System.Drawing.Color.Transparent;
		    this.chbDovetail.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.chbDovetail, "chbDovetail");
		    this.chbDovetail.Name = "chbDovetail";
		    this.chbDovetail.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.chbDovetail.TabStop = false;
		    // 
		    // chbWithFiller
		    // 
		    this.chbWithFiller.BackColor = System.Drawing.Color.Transparent;
		    this.chbWithFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.chbWithFiller, "chbWithFiller");
		    this.chbWithFiller.Name = "chbWithFiller";
		    this.chbWithFiller.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.chbWithFiller.TabStop = false;
		    // 
		    // chbCreateTenonJoint
		    // 
		    this.chbCreateTenonJoint.BackColor = System.Drawing.Color.Transparent;
		    this.chbCreateTenonJoint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.chbCreateTenonJoint, "chbCreateTenonJoint");
		    this.chbCreateTenonJoint.Name = "chbCreateTenonJoint";
		    this.chbCreateTenonJoint.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
		    this.chbCreateTenonJoint.TabStop = false;
		    // 
		    // labelX3
		    // 
		    this.labelX3.BackColor = System.Drawing.Color.Transparent;
		    this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.labelX3, "labelX3");
		    this.labelX3.Name = "labelX3";
		    // 
		    // labelX2
		    // 
		    this.labelX2.BackColor = System.Drawing.Color.Transparent;
		    this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.labelX2, "labelX2");
		    this.labelX2.Name = "labelX2";
		    // 
		    // labelX4
		    // 
		    this.labelX4.BackColor = System.Drawing.Color.Transparent;
		    this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.labelX4, "labelX4");
		    this.labelX4.Name = "labelX4";
		    // 
		    // labelX1
		    // 
		    this.labelX1.BackColor = System.Drawing.Color.Transparent;
		    this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		    resources.ApplyResources(this.labelX1, "labelX1");
		    this.labelX1.Name = "labelX1";
		    // 
		    // dbTenonWidth
		    // 
		    this.dbTenonWidth.CreateMeasureText = true;
		    this.dbTenonWidth.decimalPlaces = 0;
		    this.dbTenonWidth.dValue = 0;
		    resources.ApplyResources(this.dbTenonWidth, "dbTenonWidth");
		    this.dbTenonWidth.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbTenonWidth.Name = "dbTenonWidth";
		    // 
		    // dbTenonDepth
		    // 
		    this.dbTenonDepth.CreateMeasureText = true;
		    this.dbTenonDepth.decimalPlaces = 0;
		    this.dbTenonDepth.dValue = 0;
		    resources.ApplyResources(this.dbTenonDepth, "dbTenonDepth");
		    this.dbTenonDepth.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbTenonDepth.Name = "dbTenonDepth";
		    // 
		    // dbDeepening
		    // 
		    this.dbDeepening.CreateMeasureText = true;
		    this.dbDeepening.decimalPlaces = 0;
		    this.dbDeepening.dValue = 0;
		    resources.ApplyResources(this.dbDeepening, "dbDeepening");
		    this.dbDeepening.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbDeepening.Name = "dbDeepening";
		    // 
		    // dbTenonOffset
		    // 
		    this.dbTenonOffset.CreateMeasureText = true;
		    this.dbTenonOffset.decimalPlaces = 0;
		    this.dbTenonOffset.dValue = 0;
		    resources.ApplyResources(this.dbTenonOffset, "dbTenonOffset");
		    this.dbTenonOffset.MeasureTyp = DoubleEdit.eMeasureTyp.DistValue;
		    this.dbTenonOffset.Name = "dbTenonOffset";
		    // 
		    // tabTenonJoint
		    // 
		    this.tabTenonJoint.AttachedControl = this.tabControlPanel2;
		    this.tabTenonJoint.Name = "tabTenonJoint";
		    resources.ApplyResources(this.tabTenonJoint, "tabTenonJoint");
		    // 
		    // tabItem1
		    // 
		    this.tabItem1.Name = "tabItem1";
		    resources.ApplyResources(this.tabItem1, "tabItem1");
		    // 
		    // RoofLightDlg
		    // 
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    this.buttonCancelVisible = true;
		    this.buttonFromStandardVisible = true;
		    this.buttonStandardVisible = true;
		    resources.ApplyResources(this, "$this");
		    this.Controls.Add(this.tabcMakro);
		    this.DoubleBuffered = true;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "RoofLightDlg";
		    this.Load += new EventHandler(this.RoofLightDlg_Load);
		    this.Controls.SetChildIndex(this.tabcMakro, 0);
		    this.gbTrimmerCompute.ResumeLayout(false);
		    this.gbRoofLight.ResumeLayout(false);
		    this.gbRoofLight.PerformLayout();
		    this.gbTrimmer.ResumeLayout(false);
		    this.gbTrimmer.PerformLayout();
		    this.gbFiller.ResumeLayout(false);
		    this.gbFiller.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.tabcMakro)).EndInit();
		    this.tabcMakro.ResumeLayout(false);
		    this.tabControlPanel1.ResumeLayout(false);
		    this.tabControlPanel1.PerformLayout();
		    this.tabControlPanel3.ResumeLayout(false);
		    this.splitContainer1.Panel1.ResumeLayout(false);
		    this.splitContainer1.Panel2.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
		    this.splitContainer1.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).EndInit();
		    this.tabControlPanel2.ResumeLayout(false);
		    this.tabControlPanel2.PerformLayout();
		    this.ResumeLayout(false);

		}
		#endregion Methoden

		#region Eigenschaften
		#endregion Eigenschaften


		#region Initialisierungsroutinen

		/// <summary>
		/// Reads the reference line length from parameter LX of the crease's parent node found by
		/// that type number. If anything throws, the previous value (1000 at start) stays.
		/// </summary>
		private void SetReflineLength()
		{
            try
            {
                int OLineID = mLigth.mtree.NODE_FindParent(mLigth.miCreaseID, 80121);
                mLigth.mtree.NODE_SetCurrent(OLineID);
                mReflineLength = TreeCNC.GetParameter(mLigth.mtree, "LX");
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }
		
		#endregion Initialisierungsroutinen

		#region Ereignisbehandlungsmethoden

		#region Formular

		/// <summary>
		/// Hides the component tab when there is no MDI parent or none of the listed sounds is
		/// available, and clears its checkbox in that case.
		/// </summary>
		private void RoofLightDlg_Load(object sender, System.EventArgs e)
		{
			try	
			{
				if (this.mMdiParent==null
					|| ((!this.mMdiParent.mSounder.IsSoundAvailable(7000))&&(!this.mMdiParent.mSounder.IsSoundAvailable(7020))&&(!this.mMdiParent.mSounder.IsSoundAvailable(7001))&&(!this.mMdiParent.mSounder.IsSoundAvailable(7004))))
				{
					this.tabItemMakro.Visible=false;
					if (this.cbMakroUse.Checked)
						cbMakroUse.Checked=false;
				}
				this.SetSketchControl();
				this.mLigth.ComputeTrimmer();
				this.CheckSounds();
                if (this.mStringMan == null)
                    this.mStringMan = new BeaverRes.StringManager();
                this.tabItemMakro.Text = this.mStringMan.GetString("Makro");
				this.tbxPath.Text=mParam.mStringToMakro;
				if (this.mMdiParent!=null)
				{
					this.AdvTListMakro.Nodes.Clear();
					// The root node's Name is the folder path and its Tag is "D". Folder nodes are
					// marked "D" so the selection handler ignores them.
					DevComponents.AdvTree.Node nd=new DevComponents.AdvTree.Node(mStringMan.GetString("Bauteile"));
					nd.Name=dPath;
					nd.Tag="D";
					AdvTListMakro.Nodes.Add(nd);
					this.loadADVTree(new DirectoryInfo(dPath),nd);
					AdvTListMakro.Nodes[0].Expand();
					// The stored component path is a full file path. It matches a tree node
					// because loadADVTree uses each full path as the node Name.
					if((this.tbxPath.Text!=""))
					{
						AdvTListMakro.SelectedNode= this.AdvTListMakro.Nodes.Find(mParam.mStringToMakro,true)[0];
						cbMakroUse.Checked=true;
					}

				}
				// SetRadio true checks the radio buttons, which raises their handlers. The
				// handlers act only when the mode differs from mParam.
				this.InitControls(true);
				// The roof distance is display-only. It is shown as mdRoofDistance minus the
				// batten width.
				doubleBoxRoofDistance.Enabled=false;
				this.CheckSounds();
			}
			catch	(System.Exception erg)	
			{
				Globals.AddError(erg.Message);
			}
		}

		#endregion

		#region Steuerelemente

		#region CheckBox

		/// <summary>
		/// The sketch is refreshed even without a change, so the enabled state of the boxes is
		/// redrawn.
		/// </summary>
		private void checkBoxSetDTS_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxSetDTS.Checked!=mParam.mbSetDTS)
			{
				mParam.mbSetDTS = this.checkBoxSetDTS.Checked;
				this.ShowRoofLight();
			}
			this.sketchCrtlRoofWindow.Refresh();
		}

		private void checkBoxCopyRafterHeight_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxCopyRafterHeight.Checked!=mParam.mbCopyRafterHeight)
			{
				mParam.mbCopyRafterHeight = this.checkBoxCopyRafterHeight.Checked;
				this.ShowRoofLight();
			}
		}

		private void cbManuell_CheckedChanged(object sender, System.EventArgs e)
		{
		    // The guard stops a loop when the constructor sets Checked to match the loaded state.
		    if (this.cbManuell.Checked != this.mLigth.mbManuell)
		    {
		        this.mLigth.mbManuell = this.cbManuell.Checked;
		        if (this.mLigth.mbManuell)
		        {
		            // Switching to manual reloads the stored parameters of the window being
		            // edited, which discards unsaved edits to the light.
		            this.mLigth.LoadParamFromModifyRoofLight(this.miModifyRoofLightID);
		        }
		        this.ShowRoofLight();
		    }
		}
				
		private void cbCreateFiller_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.cbCreateFiller.Checked!=mParam.mbCreateFiller)
			{
				mParam.mbCreateFiller = this.cbCreateFiller.Checked;
				this.ShowRoofLight();
			}
		}
		
		private void cbCreateTrimmer_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.cbCreateTrimmer.Checked!=mParam.mbCreateTrimmer)
			{
				mParam.mbCreateTrimmer = this.cbCreateTrimmer.Checked;
				this.ShowRoofLight();
			}
		}

		private void checkBoxCopyRafterHeightFiller_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.checkBoxCopyRafterHeightFiller.Checked!=mParam.mbCopyRafterHeightFiller)
			{
				mParam.mbCopyRafterHeightFiller = this.checkBoxCopyRafterHeightFiller.Checked;
				this.ShowRoofLight();
			}
		}

		#endregion CheckBox

		#region Doublebox

		private void doubleBoxWindowWidth_Leave(object sender, System.EventArgs e)
		{
			// The pattern used in the Leave handlers below applies only a valid value that differs
			// by more than 0.001. Leaving a box without editing therefore does not rebuild the
			// preview.
			if (this.doubleBoxWindowWidth.bValueOK&&(Math.Abs(this.doubleBoxWindowWidth.dValue-mParam.mdWindowWidth)>0.001))
			{
				mParam.mdWindowWidth = this.doubleBoxWindowWidth.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxWindowLengthens_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxWindowLengthens.bValueOK&&(Math.Abs(this.doubleBoxWindowLengthens.dValue-mParam.mdWindowLengthens)>0.001))
			{
				mParam.mdWindowLengthens = this.doubleBoxWindowLengthens.dValue;
				this.ShowRoofLight();
			}
		}

		private void doubleBoxTrimmerWidth_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxTrimmerWidth.bValueOK&&(Math.Abs(this.doubleBoxTrimmerWidth.dValue-mParam.mdTrimmerWidth)>0.001))
			{
				mParam.mdTrimmerWidth = this.doubleBoxTrimmerWidth.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxTrimmerHeight_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxTrimmerHeight.bValueOK&&(Math.Abs(this.doubleBoxTrimmerHeight.dValue-mParam.mdTrimmerHeight)>0.001))
			{
				mParam.mdTrimmerHeight = this.doubleBoxTrimmerHeight.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxTrimmerAbove_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxTrimmerAbove.bValueOK&&(Math.Abs(this.doubleBoxTrimmerAbove.dValue-mParam.mdTrimmerAbove)>0.001))
			{
				mParam.mdTrimmerAbove = this.doubleBoxTrimmerAbove.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxTrimmerDown_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxTrimmerDown.bValueOK&&(Math.Abs(this.doubleBoxTrimmerDown.dValue-mParam.mdTrimmerDown)>0.001))
			{
				mParam.mdTrimmerDown = this.doubleBoxTrimmerDown.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxFillingWoodWidth_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxFillingWoodWidth.bValueOK&&(Math.Abs(this.doubleBoxFillingWoodWidth.dValue-mParam.mdFillingWoodWidth)>0.001))
			{
				mParam.mdFillingWoodWidth = this.doubleBoxFillingWoodWidth.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxFillingWoodHeight_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxFillingWoodHeight.bValueOK&&(Math.Abs(this.doubleBoxFillingWoodHeight.dValue-mParam.mdFillingWoodHeight)>0.001))
			{
				mParam.mdFillingWoodHeight = this.doubleBoxFillingWoodHeight.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxFillingWoodLeft_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxFillingWoodLeft.bValueOK&&(Math.Abs(this.doubleBoxFillingWoodLeft.dValue-mParam.mdFillingWoodLeft)>0.001))
			{
				mParam.mdFillingWoodLeft = this.doubleBoxFillingWoodLeft.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxFillingWoodRight_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxFillingWoodRight.bValueOK&&(Math.Abs(this.doubleBoxFillingWoodRight.dValue-mParam.mdFillingWoodRight)>0.001))
			{
				mParam.mdFillingWoodRight = this.doubleBoxFillingWoodRight.dValue;
				this.ShowRoofLight();
			}
		}

		private void dbMaxRafDisLeft_Leave(object sender, System.EventArgs e)
		{
			if (this.dbMaxRafDisLeft.bValueOK && (Math.Abs(this.dbMaxRafDisLeft.dValue - mParam.mdMaxRafterDistanceLeft) > 0.001))
			{
				mParam.mdMaxRafterDistanceLeft = this.dbMaxRafDisLeft.dValue;
				this.ShowRoofLight();
			}
		}
		private void dbMaxRafDisRight_Leave(object sender, System.EventArgs e)
		{
			if (this.dbMaxRafDisRight.bValueOK && (Math.Abs(this.dbMaxRafDisRight.dValue - mParam.mdMaxRafterDistanceRight) > 0.001))
			{
				mParam.mdMaxRafterDistanceRight = this.dbMaxRafDisRight.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxDistanceToSlat_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxDistanceToSlat.bValueOK&&(Math.Abs(this.doubleBoxDistanceToSlat.dValue-mParam.mdDistanceToSlat)>0.001))
			{
				mParam.mdDistanceToSlat = this.doubleBoxDistanceToSlat.dValue;
				this.ShowRoofLight();
			}
		}
		
		private void doubleBoxDistanceToCorner_Leave(object sender, System.EventArgs e)
		{
		if (this.doubleBoxDistanceToCorner.bValueOK&&(Math.Abs(this.doubleBoxDistanceToCorner.dValue-mParam.mdDistanceToCorner)>0.001))
			{
				mParam.mdDistanceToCorner = this.doubleBoxDistanceToCorner.dValue;
				// Keeps the opposite corner distance in step with the first. For example, with a
				// reference length of 1000, a width of 780 and a first distance of 100, the
				// opposite distance is 1000 - 780 - 100 = 120.
				this.dbDistanceCornerB.dValue = this.mReflineLength - mParam.mdWindowWidth - mParam.mdDistanceToCorner ;				
				this.ShowRoofLight();
			}
		}


		private void dbDistanceCornerB_Leave(object sender, System.EventArgs e)
		{
		    try
		    {
		        if (this.dbDistanceCornerB.bValueOK)
		        {
		            // This is the opposite distance the current parameters imply. The box only
		            // counts as edited when it differs from this value.
		            double db = this.mReflineLength - mParam.mdWindowWidth - mParam.mdDistanceToCorner;

		            if (Math.Abs(this.dbDistanceCornerB.dValue - db) > 0.001)
		            {
		                // Reverses the formula, so the user sets the far side and the near side
		                // follows. For example, 1000 - 120 - 780 gives a first distance of 100.
		                mParam.mdDistanceToCorner = this.mReflineLength - this.dbDistanceCornerB.dValue -
		                                                 mParam.mdWindowWidth;
		                this.ShowRoofLight();
		            }
		        }
		    }
		    catch(Exception ex)
		    {
		        Globals.AddError(ex);
		    }
		}
		
		private void doubleBoxBasicDimension_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxBasicDimension.bValueOK&&(Math.Abs(this.doubleBoxBasicDimension.dValue-mParam.mdBasicDimension)>0.001))
			{
				mParam.mdBasicDimension = this.doubleBoxBasicDimension.dValue;
				this.ShowRoofLight();
			}
		}

		private void doubleBoxPassageHeight_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxPassageHeight.bValueOK&&(Math.Abs(this.doubleBoxPassageHeight.dValue-mParam.mdPassageHeight)>0.001))
			{
				mParam.mdPassageHeight = this.doubleBoxPassageHeight.dValue;
				this.ShowRoofLight();
			}
		}

		private void doubleBoxParapetwallHeight_Leave(object sender, System.EventArgs e)
		{
			if (this.doubleBoxParapetwallHeight.bValueOK&&(Math.Abs(this.doubleBoxParapetwallHeight.dValue-mParam.mdParapetwallHeight)>0.001))
			{
				mParam.mdParapetwallHeight = this.doubleBoxParapetwallHeight.dValue;
				this.ShowRoofLight();
			}
		}

		#endregion Doublebox

		#region RadioButton

		/// <summary>
		/// Shared by the three trimmer-distance radios. The mode is found from the box's child
		/// index in gbTrimmerCompute, not from its name.
		/// </summary>
		private void radioButtonEntirely_CheckedChanged(object sender, System.EventArgs e)
		{
			DevComponents.DotNetBar.Controls.CheckBoxX box=(sender as DevComponents.DotNetBar.Controls.CheckBoxX);
			if (box==null) return;
			// The indices follow the order in which InitializeComponent adds the radios: Manually
			// is 0, RoofSystem is 1 and Entirely is 2. Reordering those Add calls changes the
			// mapping.
			int idx=box.Parent.Controls.GetChildIndex(sender as DevComponents.DotNetBar.Controls.CheckBoxX);
			// Unchecking also raises this event. Only the newly checked box is acted on.
			if (box.Checked)
			{
				eTrimmerDistance type=eTrimmerDistance.Entirely;
				switch(idx)
				{
					case 2:
						type=eTrimmerDistance.Entirely;
						break;
					case 1:
						type=eTrimmerDistance.RoofSystem;
						break;
					case 0:
						type=eTrimmerDistance.Manually;
						break;
					default:
						type=eTrimmerDistance.Entirely;
						break;
				}
				if (type!=mParam.meSetDistance)
				{
					mParam.meSetDistance = type;
					// A new distance mode needs the trimmer computed again before the preview is
					// built.
					this.mLigth.ComputeTrimmer();
					this.ShowRoofLight();
				}
			}
		}

		/// <summary>
		/// Shared by the three radios that choose which height value is fixed. The mode is chosen
		/// by control name, so renaming a radio makes it fall back to the basic dimension.
		/// </summary>
		private void radioButtonSetG_CheckedChanged(object sender, System.EventArgs e)
		{
		    try
		    {
		        DevComponents.DotNetBar.Controls.CheckBoxX sendCheckBoxX = (sender as DevComponents.DotNetBar.Controls.CheckBoxX);
		        if (sendCheckBoxX == null) return;
		        if (!sendCheckBoxX.Checked) return;
		        string name = sendCheckBoxX.Name;
		        eWinFix type;
		        switch (name)
		        {
		            case "radioButtonSetG":
		                type = eWinFix.BasicDimension;
		                break;

		            case "radioButtonSetBh":
		                type = eWinFix.ParapetwallHeight;
		                break;
		            case "radioButtonSetDh":
		                type = eWinFix.PassageHeight;
		                break;
		            default:
		                type = eWinFix.BasicDimension;
		                break;
		        }

		        if (type != mParam.meSetRadio)
		        {
		            mParam.meSetRadio = type;
		            // The value that has just become fixed is taken from its box, so the current
		            // entry is kept.
		            switch (type)
		            {
		                case eWinFix.BasicDimension:
		                    mParam.mdBasicDimension = this.doubleBoxBasicDimension.dValue;
		                    break;
		                case eWinFix.PassageHeight:
		                    mParam.mdPassageHeight = this.doubleBoxPassageHeight.dValue;
		                    break;
		                case eWinFix.ParapetwallHeight:
		                    mParam.mdParapetwallHeight = this.doubleBoxParapetwallHeight.dValue;
		                    break;
		                default:
		                    mParam.mdBasicDimension = this.doubleBoxBasicDimension.dValue;
		                    break;
		            }
		            this.ShowRoofLight();
		        }
		    }
		    catch(Exception ex)
		    {
		        Globals.AddError(ex);
		    }
		}

		#endregion RadioButton

		#endregion Steuerelemente

		#region weitere Ereignisse

		/// <summary>
		/// Sets enabled states and the sketch from mParam. The manual block at the end overrides
		/// everything set before it.
		/// </summary>
		private void ShowControls()
		{
			try
			{
				this.gbTrimmerCompute.Enabled=true;
				this.gbRoofLight.Enabled=true;
				this.gbTrimmer.Enabled=true;
				this.gbFiller.Enabled=true;
				this.labelDistanceToSlat.Enabled=true;
				this.labelRoofSystem.Enabled=true;
				this.labelDistanceToCorner.Enabled=true;
				this.labelBasicDimension.Enabled=true;
				this.labelPassageHeight.Enabled=true;
				this.labelParapetwallHeight.Enabled=true;
				this.doubleBoxParapetwallHeight.Enabled=true;
				this.doubleBoxPassageHeight.Enabled=true;
				this.doubleBoxBasicDimension.Enabled=true;
				this.doubleBoxDistanceToCorner.Enabled=true;
				this.chBRoofDistance.Enabled = true;
				this.doubleBoxDistanceToSlat.Enabled=true;
				this.checkBoxSetDTS.Enabled=true;
				this.radioButtonSetG.Enabled=true;
				this.radioButtonSetDh.Enabled=true;
				this.radioButtonSetBh.Enabled=true;
				this.buttonFromStandardVisible=true;
				((System.Collections.CollectionBase) this.sketchCrtlRoofWindow.mElems).Clear();
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxBasicDimension, 139, 364, 8, this.labelBasicDimension);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxTrimmerDown, 61, 219, 8, this.labelTrimmerDown);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxTrimmerHeight, 215, 168, 8, this.labelTrimmerHeight);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxDistanceToCorner, 64, 400, 8, this.labelDistanceToCorner);
				this.sketchCrtlRoofWindow.AddElem(this.dbDistanceCornerB, 163, 400, 8, this.lblDistanceCornerB);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxDistanceToSlat, 18, 205, 8, this.labelDistanceToSlat);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxFillingWoodHeight, 116, 224, 8, this.labelFillingWoodHeight);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxFillingWoodLeft, 190, 40, 8, this.labelFillingWoodLeft);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxFillingWoodRight, 190, 89, 8, this.labelFillingWoodRight);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxFillingWoodWidth, 22, 80, 8, this.labelFillingWoodWidth);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxParapetwallHeight, 65, 283, 8, this.labelParapetwallHeight);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxPassageHeight, 142, 256, 8, this.labelPassageHeight);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxRoofDistance, 28, 259, 8, this.labelRoofSystem);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxWindowLengthens, 148, 332, 8, this.labelWindowLengthens);
				this.sketchCrtlRoofWindow.AddElem(this.doubleBoxWindowWidth, 110, 360, 8, this.labelWindowWidth);
				// The old image is disposed before a new Bitmap replaces it on each call.
				if (this.sketchCrtlRoofWindow.BackgroundImage!=null)
				{
					this.sketchCrtlRoofWindow.BackgroundImage.Dispose();
				}
				// Each image places the above-distance and trimmer-width boxes at different
				// points, so they are added after the image is chosen.
				switch(mParam.meSetDistance)
				{
					case eTrimmerDistance.RoofSystem:
						this.sketchCrtlRoofWindow.BackgroundImage=new Bitmap(typeof(MDIParent),"Images.Roof.RoofWindow3.gif");
						this.sketchCrtlRoofWindow.AddElem(this.doubleBoxTrimmerAbove, 136, 160, 8, this.labelTrimmerAbout);
						this.sketchCrtlRoofWindow.AddElem(this.doubleBoxTrimmerWidth, 179, 222, 8, this.labelWindowWidth);
						break;
					case eTrimmerDistance.Entirely:
					case eTrimmerDistance.Manually:
						this.sketchCrtlRoofWindow.BackgroundImage=new Bitmap(typeof(MDIParent),"Images.Roof.RoofWindow.gif");
						this.sketchCrtlRoofWindow.AddElem(this.doubleBoxTrimmerAbove, 147, 167, 8, this.labelTrimmerAbout);
						this.sketchCrtlRoofWindow.AddElem(this.doubleBoxTrimmerWidth, 211, 211, 8, this.labelWindowWidth);
						break;
				}
				switch(mParam.meSetRadio)
				{
					case eWinFix.BasicDimension:
						this.doubleBoxBasicDimension.Enabled=true;
						this.doubleBoxParapetwallHeight.Enabled=false;
						this.doubleBoxPassageHeight.Enabled=false;
						break;
					case eWinFix.ParapetwallHeight:
						this.doubleBoxBasicDimension.Enabled=false;
						this.doubleBoxParapetwallHeight.Enabled=true;
						this.doubleBoxPassageHeight.Enabled=false;
						break;
					case eWinFix.PassageHeight:
						this.doubleBoxBasicDimension.Enabled=false;
						this.doubleBoxParapetwallHeight.Enabled=false;
						this.doubleBoxPassageHeight.Enabled=true;
						break;
				}
				switch(mParam.meSetDistance)
				{
					case eTrimmerDistance.RoofSystem:
					case eTrimmerDistance.Entirely:
						this.doubleBoxTrimmerAbove.Enabled=false;
						this.doubleBoxTrimmerDown.Enabled=false;
						break;
					case eTrimmerDistance.Manually:
						this.doubleBoxTrimmerAbove.Enabled=true;
						this.doubleBoxTrimmerDown.Enabled=true;
						break;
				}
				bool bWert=true;
				if (mParam.mbSetDTS)
					bWert=true;
				else
					bWert=false;
				this.doubleBoxDistanceToSlat.Enabled=bWert;
				
				if (!mParam.mbCopyRafterHeight)
					bWert=true;
				else
					bWert=false;
				this.doubleBoxTrimmerHeight.Enabled=bWert;
				this.doubleBoxTrimmerWidth.Enabled=bWert;
			
				if (this.cbCreateTrimmer.Checked)
					bWert=true;
				else
					bWert=false;

				// Filler settings only make sense with trimmers, so the filler group follows the
				// trimmer checkbox.
				this.gbTrimmer.Enabled=bWert;
				this.gbFiller.Enabled=bWert;


				if (this.cbCreateFiller.Checked && this.cbCreateTrimmer.Checked)
					bWert = true;
				else
					bWert = false;				
				this.checkBoxCopyRafterHeightFiller.Enabled = bWert;
				this.labelFillingWoodLeft.Enabled=bWert;
				this.labelFillingWoodRight.Enabled=bWert;
				this.label8.Enabled=bWert;
				this.doubleBoxFillingWoodLeft.Enabled=bWert;
				this.dbMaxRafDisLeft.Enabled = bWert;
				this.dbMaxRafDisRight.Enabled = bWert;
				this.doubleBoxFillingWoodRight.Enabled=bWert;
				this.labelFillingWoodHeight.Enabled=bWert;
				this.labelFillingWoodWidth.Enabled=bWert;
				
                // Filler sizes are editable only when filler and trimmer are both created and the
                // rafter height is not copied.
                if (this.checkBoxCopyRafterHeightFiller.Checked == false && this.cbCreateFiller.Checked && this.cbCreateTrimmer.Checked)
					bWert=true;
				else
					bWert=false;
				this.doubleBoxFillingWoodHeight.Enabled=bWert;
				this.doubleBoxFillingWoodWidth.Enabled=bWert;
				
				if (this.mLigth.mbManuell)
				{
					this.gbTrimmerCompute.Enabled=false;
					this.gbRoofLight.Enabled=false;
					this.gbTrimmer.Enabled=false;
					this.gbFiller.Enabled=false;
					this.labelDistanceToSlat.Enabled=false;
					this.labelRoofSystem.Enabled=false;
					this.labelDistanceToCorner.Enabled=false;
					this.labelBasicDimension.Enabled=false;
					this.labelPassageHeight.Enabled=false;
					this.labelParapetwallHeight.Enabled=false;
					this.doubleBoxParapetwallHeight.Enabled=false;
					this.doubleBoxPassageHeight.Enabled=false;
					this.doubleBoxBasicDimension.Enabled=false;
					this.doubleBoxDistanceToCorner.Enabled=false;
					this.chBRoofDistance.Enabled = false;
					this.doubleBoxDistanceToSlat.Enabled=false;
					this.checkBoxSetDTS.Enabled=false;
					this.radioButtonSetG.Enabled=false;
					this.radioButtonSetDh.Enabled=false;
					this.radioButtonSetBh.Enabled=false;
					this.buttonFromStandardVisible=false;
					this.cbCreateFiller.Enabled=false;
				}
			}
			catch	(System.Exception erg)
			{
				Globals.AddError(erg);
			}
		}
		
		/// <summary>
		/// Rebuilds the preview. The order is: controls, clear running objects and boxes, stop in
		/// adjustment mode, and in manual mode only refresh the controls. Otherwise it computes,
		/// builds solids into mModel, and refreshes the view or raises Trigger_ReadyToRefresh.
		/// </summary>
		private void ShowRoofLight()
		{
			try
			{
				this.ShowControls();
				
                if (!this.mIsCalledFromNemetschek)
                {
                    this.mMdiParent.view.ClearRunningObjs();
                }

				if (this.mModel!=null)
				{
					this.mModel.ClearBoxes();
				}

				// In adjustment mode there is no window to preview, so the cleared boxes stay
				// empty.
				if (this.mIsAdjustment)
				{
					return;
				}
				if (this.mLigth.mbManuell)
				{
                    this.InitControls(false, false, false);
                    if (!mIsCalledFromNemetschek)
                    {
                        this.mMdiParent.view.RefreshBoxes();
                    }
					return;
				}
				// The light is handed mParam again because FromStandard may have replaced the
				// static object.
				this.mLigth.mParam = mParam;
				this.mLigth.ComputeRoofLightComponente87();
                int Pos = -1;

				MCppLink.NCTreeStructW projectTree = mLigth.CreateRoofLightTree(out Pos, false);
                if (projectTree != null && projectTree.SOLID_Compute(Pos))
                {
                    // Each solid becomes a roof-light box with material item 0. Solids that cannot
                    // be converted are skipped.
                    int count = projectTree.SOLID_CollectionCreate(Pos);
                    if (count > 0)
                    {
                        for (int iSolid = 0; iSolid < count; iSolid++)
                        {
                            BeaverDll.View3D.XModel.MBaseObj baseObj =
                                BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(projectTree, iSolid);
                            if (baseObj == null)
                                continue;
                            baseObj.mBoxTyp = BeaverDll.eBoxTypes.RoofLight;
                            baseObj.mMaterialItem = 0;

                            if (mModel != null)
                            {
                                mModel.boxCollection.Add(baseObj);
                            }
                        }
                    }
                }

				// callShowRooflight is false here, otherwise InitControls would call this method
				// again.
				this.InitControls(false, false, false); //Parameter automatisch neu setzen

				if (!this.mIsCalledFromNemetschek)
				{
					this.mMdiParent.view.RefreshBoxes();
				}
				else
				{
					Trigger_ReadyToRefresh(this.mModel);
				}
			}
			catch	(System.Exception erg)
			{
				Globals.AddError(erg);
			}
		}

		/// <summary>
		/// Takes the window size from the selected component tree. It walks the nodes from iPos
		/// until NODE_SetAsCurrent fails.
		/// </summary>
		private void setWindow(bool netSelNode = true)
		{
			int iPos=0;
			double dX=0.0,dY=0.0,dZ=0.0;
			XYZW Min=new XYZW(0,0,0);
			XYZW Max=new XYZW(0,0,0);
			this.mMakroParaLx=0.0;this.mMakroParaWy=0.0;
			string[] path=this.tbxPath.Text.Split('\\');
			// Files whose name contains "GDL P19" start the walk at node 3.
			if(path[path.Length-1].Contains("GDL P19"))
				iPos=3;
			// The Tag must already hold the loaded tree. AdvTListMakro_SelectedIndexChanged stores
			// it before calling this method.
			MCppLink.NCTreeStructW ncs=this.AdvTListMakro.SelectedNode.Tag as MCppLink.NCTreeStructW;
			while(ncs.NODE_SetAsCurrent(iPos))
			{
				AttributeW AttTest=ncs.NODE_AttribGet("Width");
				AttributeW AttTest1=null;
				if(AttTest!=null)
				{
					AttTest1=ncs.NODE_AttribGet("Height");				
				}
				// Width and Height attributes win. Otherwise the largest bounding-box extent is
				// used, with Y and Z both feeding the length. For example, a box of 780 by 40 by
				// 980 gives 780 by 980.
				if(AttTest!=null&&AttTest1!=null)
				{
					mMakroParaLx = Double.Parse(AttTest.cVal);
					mMakroParaWy = Double.Parse(AttTest1.cVal);
				}
				else if(ncs.NODE_GetBox(true,Min,Max,false))
				{
					dX = Max.GetX()-Min.GetX();dY = Max.GetY()-Min.GetY();dZ = Max.GetZ()-Min.GetZ();
					if(this.mMakroParaLx<dX) this.mMakroParaLx=dX;
					if(this.mMakroParaWy<dY) this.mMakroParaWy=dY;
					if(this.mMakroParaWy < dZ) this.mMakroParaWy=dZ;
				}					
				iPos++;
				// When the next position cannot be set, one more index is skipped. The while
				// condition then tries the position after it.
				if (!ncs.NODE_SetAsCurrent(iPos)) iPos++;
			}
			// Checking the box also runs cbMakroUse_CheckedChanged, which stores the old size and
			// applies the component size.
			this.cbMakroUse.Checked=true;
			this.bv3dcVorschau.ShowNcTree(ncs, new fXYZ(0.0f, 0.0f, 0.0f), new VisualAngles(19.0, 19.0), 0.0f);
			mParam.mStringToMakro=this.tbxPath.Text;
			// The manual size is remembered so unchecking the component restores it.
			this.mOldWinWidth=this.doubleBoxWindowWidth.dValue;
			this.mOldWinLeng=this.doubleBoxWindowLengthens.dValue;
			mParam.mdWindowWidth=this.mMakroParaLx;
			mParam.mdWindowLengthens=this.mMakroParaWy;
			this.doubleBoxWindowWidth.Enabled=false;
			this.doubleBoxWindowLengthens.Enabled=false;
            InitControls(false,netSelNode);

		}

		/// <summary>
		/// The preview is cleared first, so a folder or an invalid file leaves it empty.
		/// </summary>
		private void AdvTListMakro_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bv3dcVorschau.D3DModelCache.Clear(true);
			bv3dcVorschau.ClearRunningObjs();
            bv3dcVorschau.ShowD3DModel(new D3DSolidModel(), null, null, 1);

			if(this.AdvTListMakro.SelectedNode==null||this.AdvTListMakro.SelectedNode.TagString=="D") return;
			if (this.tabItemMakro.Visible==true)
				this.tbxPath.Text=this.AdvTListMakro.SelectedNode.Name;
			else
				this.tbxPath.Text="";
			// A file is loaded only once and then cached in the node's Tag as a tree. Files whose
			// first node has another machine number are rejected.
			if(!(this.AdvTListMakro.SelectedNode.Tag is MCppLink.NCTreeStructW))
			{
				MCppLink.NCTreeStructW NC = new MCppLink.NCTreeStructW();
				if(NC==null) NC=new MCppLink.NCTreeStructW();
				NC.LoadFromXML(this.tbxPath.Text);
				if(NC == null){MessageBox.Show(mStringMan.GetString("WrongForm"), "",MessageBoxButtons.OK, MessageBoxIcon.Error);return;}
				NC.NODE_SetAsCurrent(0);
				if(NC.NODE_GetMachineNumber()!=44000){MessageBox.Show(mStringMan.GetString("WrongType"), "",MessageBoxButtons.OK, MessageBoxIcon.Error);return;}
				this.AdvTListMakro.SelectedNode.Tag=NC;
			}
			setWindow(false);
		}

		/// <summary>
		/// Returns the last path segment without its extension, and handles a trailing backslash.
		/// For example, "C:\a\Win.xml" gives "Win" and "C:\a\Dir\" gives "Dir".
		/// </summary>
		private static string getName(string p)
		{
			string[] parts=p.Split('\\');
			if(parts[parts.Length-1]==string.Empty)
				return parts[parts.Length-2].Split('.')[0];
			return parts[parts.Length-1].Split('.')[0];
		}

		private void cbMakroUse_CheckedChanged(object sender, System.EventArgs e)
		{
			if (cbMakroUse.Checked)
			{	
				// The component size comes from the last setWindow call and is 0 if no component
				// was read yet.
				mParam.mStringToMakro=this.tbxPath.Text;
				this.mOldWinWidth=this.doubleBoxWindowWidth.dValue;
				this.mOldWinLeng=this.doubleBoxWindowLengthens.dValue;
				mParam.mdWindowWidth=this.mMakroParaLx;
				mParam.mdWindowLengthens=this.mMakroParaWy;
				this.doubleBoxWindowWidth.Enabled=false;
				this.doubleBoxWindowLengthens.Enabled=false;
			}
			else
			{
				// The stored path is cleared, so the defaults and the light no longer refer to a
				// component.
				mParam.mStringToMakro="";
				mParam.mdWindowWidth=this.mOldWinWidth;
				mParam.mdWindowLengthens=this.mOldWinLeng;
				mParam.mStringToMakro="";
				this.doubleBoxWindowWidth.Enabled=true;
				this.doubleBoxWindowLengthens.Enabled=true;
			}
			InitControls(false);
		}

		/// <summary>
		/// Drops the cached tree so the file is read again on the next selection.
		/// </summary>
		private void AdvTListMakro_BeforeCheck(object sender, DevComponents.AdvTree.AdvTreeCellBeforeCheckEventArgs e)
		{
			if(this.AdvTListMakro.SelectedNode!=null)
				this.AdvTListMakro.SelectedNode.Tag=null;
		}
		#endregion

		#endregion Ereignisbehandlungsmethoden

		#region Interfaceimplementierungen
		#endregion Interfaceimplementierungen

		/// <summary>
		/// The tenon fields have no Leave handlers, so they are copied into mParam here. The
		/// defaults file is overwritten, not appended to.
		/// </summary>
		protected override void SaveStandard()
		{
			System.IO.StreamWriter streamer=null;
			try	
			{
                mParam.mJointParams.bGenerate = chbCreateTenonJoint.Checked;
                mParam.mJointParams.bWithFiller = chbWithFiller.Checked;
                mParam.mJointParams.bDovetail = chbDovetail.Checked;
                mParam.mJointParams.dB = dbTenonWidth.dValue;
                mParam.mJointParams.dT = dbTenonDepth.dValue;
                mParam.mJointParams.dA = dbTenonOffset.dValue;
                mParam.mJointParams.dV = dbDeepening.dValue;


				XmlSerializer xs=new XmlSerializer(typeof(Beaver.Forms.Defaults.ReplacingWinParamDlg));
				streamer=new StreamWriter(BeaverDll.Common.Globals.mStandardPath+@"XmlFiles\ReplacingWinParamDlg.xml",false);
			
				xs.Serialize(streamer,mParam);
			}
			catch	(System.Exception erg)	
			{
				Globals.AddError(erg);
			}
			finally
			{
				if (streamer!=null) streamer.Close();
			}
		}

		/// <summary>
		/// A missing or unreadable defaults file is logged and yields a new default parameter
		/// object, so the result is never null.
		/// </summary>
		internal static Beaver.Forms.Defaults.ReplacingWinParamDlg GetFromStandard()
		{
			System.IO.FileStream fileStream=null;
			try	
			{
				XmlSerializer xs=new XmlSerializer(typeof(Beaver.Forms.Defaults.ReplacingWinParamDlg));
				fileStream=new FileStream(BeaverDll.Common.Globals.mStandardPath+@"XmlFiles\ReplacingWinParamDlg.xml",FileMode.Open);
				return (Beaver.Forms.Defaults.ReplacingWinParamDlg)xs.Deserialize(fileStream);
			}
			catch	(System.Exception erg)	
			{
				Globals.AddError(erg);
			}
			finally
			{
				if (fileStream!=null) fileStream.Close();
			}
			return (new Beaver.Forms.Defaults.ReplacingWinParamDlg());
		}


		/// <summary>
		/// Loading defaults keeps the corner distance. In Dormebex mode it also keeps the window
		/// size.
		/// </summary>
		protected override void FromStandard()
		{
			double dWinWidth=0,dWinLengthens=0;
			if (this.mIsCalledFromNemetschek)
			{
				dWinWidth = mParam.mdWindowWidth;
				dWinLengthens = mParam.mdWindowLengthens;
			}
			this.mdLenghtDistance = mParam.mdDistanceToCorner;
			mParam=RoofLightDlg.GetFromStandard();
			CheckSounds();
			if (mParam!=null)
			{
			    mParam.mdDistanceToCorner = this.mdLenghtDistance;
                if (this.mIsCalledFromNemetschek)
			    {
				    mParam.mdWindowWidth = dWinWidth;
					mParam.mdWindowLengthens = dWinLengthens;
			    }
			    InitControls(true);
            }
		}

		/// <summary>
		/// The tenon fields are copied here because no handler writes them to mParam.
		/// </summary>
		protected override bool EndOK()
		{
            mParam.mJointParams.bGenerate = chbCreateTenonJoint.Checked;
            mParam.mJointParams.bWithFiller = chbWithFiller.Checked;
            mParam.mJointParams.bDovetail = chbDovetail.Checked;
            mParam.mJointParams.dB = dbTenonWidth.dValue;
            mParam.mJointParams.dT = dbTenonDepth.dValue;
            mParam.mJointParams.dA = dbTenonOffset.dValue;
            mParam.mJointParams.dV = dbDeepening.dValue;

			if(mIsAdjustment)
			{
				this.SaveStandard(); //param in XML schreiben
				// A clone is given so the light no longer shares the static parameter object.
				this.mLigth.mParam=mParam.Clone();	//RoofLight sollte neue params haben
				this.mCursorObjs=this.mLigth.ComputeTheRoofCursor(true);
			}
			
			return true;
		}
		
		/// <summary>
		/// Copies mParam into the controls. SetRadio also sets the radios and the tenon tab. Any
		/// exception is swallowed, so the controls may end up partly filled.
		/// </summary>
		private void InitControls(bool SetRadio, bool netSelNode=false, bool callShowRooflight = true)
		{
			try
			{
				this.doubleBoxWindowWidth.dValue=mParam.mdWindowWidth;
				this.doubleBoxWindowLengthens.dValue=mParam.mdWindowLengthens;
				this.doubleBoxTrimmerWidth.dValue=mParam.mdTrimmerWidth;
				this.doubleBoxTrimmerHeight.dValue=mParam.mdTrimmerHeight;
				this.doubleBoxTrimmerAbove.dValue=mParam.mdTrimmerAbove;
				this.doubleBoxTrimmerDown.dValue=mParam.mdTrimmerDown;
				this.doubleBoxFillingWoodWidth.dValue=mParam.mdFillingWoodWidth;
				this.doubleBoxFillingWoodHeight.dValue=mParam.mdFillingWoodHeight;
				this.doubleBoxFillingWoodLeft.dValue=mParam.mdFillingWoodLeft;
				this.dbMaxRafDisLeft.dValue = mParam.mdMaxRafterDistanceLeft;
				this.dbMaxRafDisRight.dValue = mParam.mdMaxRafterDistanceRight;
				this.doubleBoxFillingWoodRight.dValue=mParam.mdFillingWoodRight;
				this.doubleBoxDistanceToSlat.dValue=mParam.mdDistanceToSlat;
				// The box shows the roof distance minus the light's batten width.
				this.doubleBoxRoofDistance.dValue=mParam.mdRoofDistance - this.mLigth.mdBattenWidth;
				this.chBRoofDistance.Checked = mParam.mbCopyRoofDistance;
				this.doubleBoxDistanceToCorner.dValue=mParam.mdDistanceToCorner;
				// Same relation as in the corner handlers: reference length minus first distance
				// minus window width.
				this.dbDistanceCornerB.dValue = this.mReflineLength - mParam.mdDistanceToCorner - mParam.mdWindowWidth;
				this.doubleBoxBasicDimension.dValue=mParam.mdBasicDimension;
				this.doubleBoxPassageHeight.dValue=mParam.mdPassageHeight;
				this.doubleBoxParapetwallHeight.dValue=mParam.mdParapetwallHeight;
				this.checkBoxSetDTS.Checked=mParam.mbSetDTS;
				this.checkBoxCopyRafterHeight.Checked=mParam.mbCopyRafterHeight;
				this.cbCreateFiller.Checked=mParam.mbCreateFiller;
				this.cbCreateTrimmer.Checked=mParam.mbCreateTrimmer;
				this.checkBoxCopyRafterHeightFiller.Checked=mParam.mbCopyRafterHeightFiller;

				// The non-short-circuit & evaluates both operands. The node is preselected only
				// when netSelNode is true.
				if (mParam.mStringToMakro!="" & netSelNode)
				{
					if (this.tabItemMakro.Visible==true)
						this.tbxPath.Text=mParam.mStringToMakro;
					else
						this.tbxPath.Text="";
				    if (this.AdvTListMakro.SelectedNode == null && this.tbxPath.Text != String.Empty)
				    {
                        this.AdvTListMakro.SelectedNode =
                            this.AdvTListMakro.Nodes[0].Nodes.Find(mParam.mStringToMakro, true)[0];
				    }
				}
				if (SetRadio)
				{
					switch(mParam.meSetRadio)
					{
						case eWinFix.BasicDimension:
							this.radioButtonSetG.Checked=true;
							break;
						case eWinFix.PassageHeight:
							this.radioButtonSetDh.Checked=true;
							break;
						case eWinFix.ParapetwallHeight:
							this.radioButtonSetBh.Checked=true;
							break;
						default:
							this.radioButtonSetG.Checked=true;
							break;
					}
					switch(mParam.meSetDistance)
					{
						case eTrimmerDistance.Entirely:
							this.radioButtonEntirely.Checked=true;
							break;
						case eTrimmerDistance.RoofSystem:
							this.radioButtonRoofSystem.Checked=true;
							break;
						case eTrimmerDistance.Manually:
							this.radioButtonManually.Checked=true;
							break;
						default:
							this.radioButtonEntirely.Checked=true;
							break;
					}
					this.chbCreateTenonJoint.Checked = mParam.mJointParams.bGenerate;
					this.chbWithFiller.Checked = mParam.mJointParams.bWithFiller;
					this.chbDovetail.Checked = mParam.mJointParams.bDovetail;
					this.dbTenonWidth.dValue = mParam.mJointParams.dB;
					this.dbTenonDepth.dValue = mParam.mJointParams.dT;
					this.dbTenonOffset.dValue = mParam.mJointParams.dA;
					this.dbDeepening.dValue = mParam.mJointParams.dV;
				}
				if (callShowRooflight)
				{
				    // The preview is rebuilt only when the window size differs from the remembered
				    // manual size.
				    if (mOldWinLeng != mParam.mdWindowLengthens || mOldWinWidth != mParam.mdWindowWidth)
				    {
				        ShowRoofLight();
				    }
				}
			}
			catch	(System.Exception )
			{
			}
		}

        /// <summary>
        /// Turns off tenon and dovetail options when the required sounds are missing. Without an
        /// MDI parent it checks the static sound list instead.
        /// </summary>
        private void CheckSounds()
        {
            try
            {
                if (this.mMdiParent != null)
                {
                    if ((!this.mMdiParent.mSounder.IsSoundAvailable(7000))
                        && (!this.mMdiParent.mSounder.IsSoundAvailable(7001))
                        && (!this.mMdiParent.mSounder.IsSoundAvailable(7004)) &&
                        (!this.mMdiParent.mSounder.IsSoundAvailable(7020)))
                    {
                        this.chbCreateTenonJoint.Checked = false;
                        mParam.mJointParams.bGenerate = false;
                        this.tabTenonJoint.Visible = false;
                        mParam.mJointParams.bDovetail = false;
                    }
                    if ((!this.mMdiParent.mSounder.IsSoundAvailable(7000))
                        && (!this.mMdiParent.mSounder.IsSoundAvailable(7001)) &&
                        (!this.mMdiParent.mSounder.IsSoundAvailable(7020)))
                    {
                        this.chbDovetail.Checked = false;
                        mParam.mJointParams.bDovetail = false;
                        this.chbDovetail.Enabled = false;
                    }
                    if ((!this.mMdiParent.mSounder.IsSoundAvailable(7000))
                        && (!this.mMdiParent.mSounder.IsSoundAvailable(7001))
                        && (!this.mMdiParent.mSounder.IsSoundAvailable(7004)) &&
                        (!this.mMdiParent.mSounder.IsSoundAvailable(7020)))
                    {
                        this.chbCreateTenonJoint.Checked = false;
                        mParam.mJointParams.bGenerate = false;
                        this.tabTenonJoint.Visible = false;
                        mParam.mJointParams.bDovetail = false;
                    }
                }
                else
                {
                    if ((!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7100))
                        && (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7104)))
                    {
                        this.chbCreateTenonJoint.Checked = false;
                        mParam.mJointParams.bGenerate = false;
                        this.tabTenonJoint.Visible = false;
                        mParam.mJointParams.bDovetail = false;
                    }
                    if ((!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7100))
                        && (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7104)))
                    {
                        this.chbDovetail.Checked = false;
                        mParam.mJointParams.bDovetail = false;
                        this.chbDovetail.Enabled = false;
                    }
                    if ((!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7100))
                        && (!BeaverDll.Sounds.SoundControl.s_IsSoundListed(7104)))
                    {
                        this.chbCreateTenonJoint.Checked = false;
                        mParam.mJointParams.bGenerate = false;
                        this.tabTenonJoint.Visible = false;
                        mParam.mJointParams.bDovetail = false;
                    }
                }
			}
			catch	(Exception ex)	
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Fills the tree recursively with .vma and .xml files first, then subfolders. Every node's
		/// Name is its full path, and folders are tagged "D". A missing folder adds nothing.
		/// </summary>
		private void loadADVTree(DirectoryInfo di, DevComponents.AdvTree.Node n)
		{
			try
			{
				if (!Directory.Exists(di.FullName)) return;
				
				foreach(System.IO.FileInfo fi in di.GetFiles("*.vma"))
				{
					DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node (fi.Name.Split('.')[0]);
					node.Name=fi.FullName;
					node.Image = Beaver.Properties.Resources.doc.ToBitmap();
					n.Nodes.Add(node);
				}
				foreach(System.IO.FileInfo fi in di.GetFiles("*.xml"))
				{
					DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node (fi.Name.Split('.')[0]);
					node.Name=fi.FullName;
					node.Image = Beaver.Properties.Resources.doc.ToBitmap();
					n.Nodes.Add(node);
				}
				foreach(DirectoryInfo di2 in di.GetDirectories())
				{
					DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node (di2.Name);
					node.Name=di2.FullName;
					node.Tag="D";
					node.Image = new Bitmap(Beaver.Properties.Resources.folder.ToBitmap(),16,16);
					n.Nodes.Add(node);
					this.loadADVTree(di2,node);
				}
			}
			catch (Exception er) {Globals.AddError(er);}
		}

		/// <summary>
		/// Enables the value boxes opposite to their checkboxes and gives each box its own sketch
		/// object.
		/// </summary>
		private void SetSketchControl()
		{
			try
			{
				this.doubleBoxDistanceToSlat.Enabled = !this.checkBoxSetDTS.Checked;
				this.doubleBoxBasicDimension.Enabled = !this.radioButtonSetG.Checked;
				this.doubleBoxPassageHeight.Enabled = !this.radioButtonSetDh.Checked;
				this.doubleBoxParapetwallHeight.Enabled = !this.radioButtonSetBh.Checked;
				this.doubleBoxBasicDimension.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxTrimmerAbove.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxTrimmerDown.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxTrimmerHeight.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxTrimmerWidth.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxDistanceToCorner.sketchObj=new beaverSketch.SketchCrtl();
				this.dbDistanceCornerB.sketchObj = new beaverSketch.SketchCrtl();
				this.doubleBoxDistanceToSlat.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxFillingWoodHeight.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxFillingWoodLeft.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxFillingWoodRight.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxFillingWoodWidth.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxParapetwallHeight.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxPassageHeight.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxRoofDistance.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxWindowLengthens.sketchObj=new beaverSketch.SketchCrtl();
				this.doubleBoxWindowWidth.sketchObj=new beaverSketch.SketchCrtl();
			}
			catch	(System.Exception erg)	
			{
				Globals.AddError(erg);
			}
		}
	}
}
