/*
 * Provides a modal dialog for editing the profile of a valley or hip rafter and, after a checkbox
 * switch, the parameters of a valley board, with a live 3D preview of the part. Each control
 * handler writes its value into the shared static parameter object for the current rafter kind
 * (mThroatParam or mBurrParam) and into mPlaceParam. When the value really changed, it calls
 * ShowBeam, which rebuilds the preview meshes from the parameter's NC tree into mModel.
 * ChangeDialog swaps the visible control set, the sketch image and the machine number between the
 * rafter and board modes. SaveStandard and FromStandard copy the dialog parameters and the
 * material to and from the stored defaults.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BeaverDll;
using BeaverDll.Common;
using beaverSketch;
using System.Drawing.Printing;
using Beaver.Common.Roof;
using Beaver.Commands.Material;
using BeaverDll.View3D;
using Beaver.Commands.Roofs;
using Beaver.Commands.Roofs.Rafter;
using BeaverDll.Forms;
using MCppLink;
using MCppRoof;

namespace Beaver.Forms.Roof
{
	/// <summary>
	/// Zusammenfassung für ThroatRafter.
	/// </summary>
	public class ThroatRafter : BeaverBaseForm
	{
		/// <summary>
		/// Replaced by the constructor's PlaceParam in every constructor; ShowBeam builds the
		/// rafter preview from this object.
		/// </summary>
		private  AngleRafterParam	mPlaceParam = new AngleRafterParam();
		public	 intCollection		mMatGrpFilter;

		/// <summary>
		/// Set to 1 when PlaceParam.IsValleyRafter() is true and otherwise left at its default 0.
		/// It selects whether handlers read and write mThroatParam (1) or mBurrParam (0).
		/// </summary>
		private int Kehlsprn;
		/// <summary>
		/// Machine number used to look up and store the default material. It is overwritten with
		/// 10112 while the board layout is shown.
		/// </summary>
		private int mMachineNumber = -1;
		/// <summary>
		/// Holds the rafter machine number while the board layout is active, so ChangeDialog(false)
		/// can restore it. The value -1 means nothing is saved.
		/// </summary>
		private int mRafterMachineNumber = -1;
		/// <summary>
		/// Replaced by the material argument in every constructor. An empty string makes
		/// InitControls and InitControlsPlank fall back to the default for mMachineNumber.
		/// </summary>
		private string mMatString = "NH II";
		/// <summary>
		/// When false, ShowBeam and ShowBeamPlank still clear and refresh the view but add no
		/// meshes.
		/// </summary>
		bool mbShowBeams = true;
		private System.Resources.ResourceManager	rm = new System.Resources.ResourceManager("ResourceClient.Images", System.Reflection.Assembly.GetExecutingAssembly());
		/// <summary>
		/// Board parameters. They stay null until ChangeDialog(true) creates them, FromStandard
		/// copies them in, or the vParam setter assigns them; the board handlers dereference this
		/// object.
		/// </summary>
		private ValleyBoardParam	mParam;
		private bool	mIsPlankDlg;
		/// <summary>
		/// Preview container filled by ShowBeam. The MDIParent constructors reuse the parent's
		/// cache, the others create a fresh model.
		/// </summary>
		private BeaverDll.View3D.D3DSolidModel	mModel;
		private BeaverDll.Common.MaterialDefaults	mMatDefs;
		private RoofSurfaceCollection	mSurfaces;
		/// <summary>
		/// Tree ID of the node whose attributes btnEditionHeightFrom_Click reads. It stays -1 until
		/// SetBattenID finds one.
		/// </summary>
		private int mBattenID = -1;
		

		#region Controls
		private DoubleEdit.DoubleBox doubleBoxRafterSpread;
		private System.Windows.Forms.Label labelRafterSpread;
		private DoubleEdit.DoubleBox doubleBoxMinimumheight;
		private System.Windows.Forms.Label labelMinimumheight;
		private beaverSketch.SketchCrtl sketchCrtlRafter;
		private System.Windows.Forms.Label labelRafterHeight;
		private DoubleEdit.DoubleBox doubleBoxRafterHeight;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picBoxPreview;
		private System.Windows.Forms.Label lblMatName;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxBasicShift;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxTrimDown;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxMoveInDepth;
		private DevComponents.DotNetBar.ButtonX btnChangeMat;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbIsThroatRafterDlg;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbCutAlong;
		private DoubleEdit.DoubleBox doubleBoxEditionHeight;
		private System.Windows.Forms.Label labelEditionHeight;
		private DoubleEdit.DoubleBox doubleBoxSpread;
		private System.Windows.Forms.Label labelSpread;
		private DoubleEdit.DoubleBox doubleBoxThickness;
		private System.Windows.Forms.Label labelThickness;
		private DevComponents.DotNetBar.ButtonX btnSwitchRoofEdge; 
		private DoubleEdit.DoubleBox dbAddMove;
		private System.Windows.Forms.Label lblAddMove;
		private DevComponents.DotNetBar.Controls.GroupPanel gpSetEditionHeight;
		private DevComponents.DotNetBar.ButtonX btnEditionHeightFromOKK;
		private DevComponents.DotNetBar.ButtonX btnEditionHeightFromUKK;
		private DevComponents.DotNetBar.ButtonX btnEditionHeightFromOKL;
		#endregion

		/// <summary>
		/// The edge that btnSwitchRoofEdge_Click last switched away from. It is used as the target
		/// when the current edge has no neighbour.
		/// </summary>
		private RoofEdgePointW		mLastEdge = null;

		internal ThroatRafter(bool changeRafter, MDIParent parent, AngleRafterParam PlaceParam, string material, RoofSurfaceCollection surfaces) 
			: base(parent)
		{
			// Looks up a parent of node type 80469 above the rafter's tree node; a result of 0 or
			// more picks the alternative machine number below.
			int nParentId = mMdiParent.NcTree.NODE_FindParent(PlaceParam.mTreeID, 80469);
	
			if (PlaceParam.IsValleyRafter() == true)
			{
				Kehlsprn = 1;
				mMachineNumber = 10020;

				if (nParentId >= 0)
					mMachineNumber = 10036;
			}
			else
			{
				mMachineNumber = 10019;

				if (nParentId >= 0)
					mMachineNumber = 10035;
			}

			mModel = parent.D3DModelCache;
			mMatDefs = mMdiParent.project.mMatDefs;
			mSurfaces = surfaces;
			InitializeComponent();
			
			mMatString = material;
			
			// When changeRafter is true, the static parameter for this rafter kind is replaced by
			// a clone of PlaceParam, so the dialog starts from the edited rafter's values.
			// Otherwise the static object keeps whatever a previous dialog left in it.
			mPlaceParam	= PlaceParam;
			
			if (changeRafter)
			{
				if (Kehlsprn==1) //Kehle
				{
					mThroatParam = PlaceParam.Clone();
				}
				else //Grat
				{
					mBurrParam = PlaceParam.Clone();
				}
			}

		}

		public ThroatRafter(bool changeRafter, MCppLink.NCTreeStructW tree, AngleRafterParam PlaceParam, 
			string material, bool isCalledFromNemetschek, BeaverRes.StringManager strMan, RoofSurfaceCollection surfaces) 
			: base(isCalledFromNemetschek, strMan, tree)
		{
			if (PlaceParam.IsValleyRafter() == true)
			{
				Kehlsprn = 1;
				mMachineNumber = 10020;
			}
			else
			{
				mMachineNumber = 10019;
			}

			// This constructor has no MDI parent, so the preview model and material defaults are
			// private new instances instead of the project's.
			mModel = new BeaverDll.View3D.D3DSolidModel();
			mMatDefs = new BeaverDll.Common.MaterialDefaults();
			mSurfaces = surfaces;
			InitializeComponent();

			mMatString = material;

            mPlaceParam = PlaceParam;
			
			if (changeRafter)
			{
				if (Kehlsprn==1) //Kehle
				{
					mThroatParam = PlaceParam.Clone();
				}
				else //Grat
				{
					mBurrParam = PlaceParam.Clone();
				}
			}

            // With this flag set, both standard buttons are hidden, so SaveStandard and
            // FromStandard cannot be reached from them.
            if (isCalledFromNemetschek)
            {
                buttonFromStandardVisible = false;
                buttonStandardVisible = false;
            }

        }

		internal ThroatRafter(MDIParent parent, AngleRafterParam PlaceParam, bool bShowBeams, string Material) 
			: base(parent)
		{
			mbShowBeams = bShowBeams;
			if (PlaceParam.IsValleyRafter() == true)
			{
				Kehlsprn = 1;
				mMachineNumber = 10020;
			}
			else
			{
				mMachineNumber = 10019;
			}

			InitializeComponent();
			
			mMatString = Material;
            mPlaceParam = PlaceParam;
			mModel = parent.D3DModelCache;
	       mMatDefs = mMdiParent.project.mMatDefs;

			// Unlike the other constructors, this assigns PlaceParam itself rather than a clone.
			// Edits to the static parameter therefore also change the caller's object. mSurfaces
			// is left null and is loaded on demand by btnSwitchRoofEdge_Click.
			if (Kehlsprn==1) //Kehle
			{
				mThroatParam = PlaceParam;
			}
			else //Grat
			{
				mBurrParam = PlaceParam;
			}

			// Hiding the switch checkbox keeps this dialog in rafter mode; the standard buttons
			// are hidden as well.
			cbIsThroatRafterDlg.Visible = false;
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
		}

		internal ThroatRafter(AngleRafterParam PlaceParam, bool bShowBeams, string Material, bool isCalledFromNemetschek, BeaverRes.StringManager strMan, MCppLink.NCTreeStructW tree) 
            : base(isCalledFromNemetschek, strMan, tree)
		{
			mbShowBeams = bShowBeams;
			if (PlaceParam.IsValleyRafter() == true)
			{
				Kehlsprn = 1;
				mMachineNumber = 10020;
			}
			else
			{
				mMachineNumber = 10019;
			}

			InitializeComponent();
			

			mMatString = Material;
            mPlaceParam = PlaceParam;
			mModel = new BeaverDll.View3D.D3DSolidModel();
	       mMatDefs = new BeaverDll.Common.MaterialDefaults();

			// Same aliasing as the MDIParent variant: the static parameter and the caller's
			// PlaceParam are one object from here on.
			if (Kehlsprn==1) //Kehle
			{
				mThroatParam = PlaceParam;
			}
			else //Grat
			{
				mBurrParam = PlaceParam;
			}

			cbIsThroatRafterDlg.Visible = false;
			buttonFromStandardVisible = false;
			buttonStandardVisible = false;
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThroatRafter));
			this.sketchCrtlRafter = new beaverSketch.SketchCrtl();
			this.labelRafterHeight = new System.Windows.Forms.Label();
			this.doubleBoxRafterHeight = new DoubleEdit.DoubleBox();
			this.doubleBoxRafterSpread = new DoubleEdit.DoubleBox();
			this.labelRafterSpread = new System.Windows.Forms.Label();
			this.doubleBoxMinimumheight = new DoubleEdit.DoubleBox();
			this.labelMinimumheight = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblMatName = new System.Windows.Forms.Label();
			this.picBoxPreview = new System.Windows.Forms.PictureBox();
			this.checkBoxBasicShift = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxTrimDown = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.checkBoxMoveInDepth = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.btnChangeMat = new DevComponents.DotNetBar.ButtonX();
			this.cbIsThroatRafterDlg = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.cbCutAlong = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.doubleBoxEditionHeight = new DoubleEdit.DoubleBox();
			this.labelEditionHeight = new System.Windows.Forms.Label();
			this.doubleBoxSpread = new DoubleEdit.DoubleBox();
			this.labelSpread = new System.Windows.Forms.Label();
			this.doubleBoxThickness = new DoubleEdit.DoubleBox();
			this.labelThickness = new System.Windows.Forms.Label();
			this.btnSwitchRoofEdge = new DevComponents.DotNetBar.ButtonX();
			this.dbAddMove = new DoubleEdit.DoubleBox();
			this.lblAddMove = new System.Windows.Forms.Label();
			this.gpSetEditionHeight = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.btnEditionHeightFromOKK = new DevComponents.DotNetBar.ButtonX();
			this.btnEditionHeightFromUKK = new DevComponents.DotNetBar.ButtonX();
			this.btnEditionHeightFromOKL = new DevComponents.DotNetBar.ButtonX();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
			this.gpSetEditionHeight.SuspendLayout();
			this.SuspendLayout();
			// 
			// sketchCrtlRafter
			// 
			this.sketchCrtlRafter.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.sketchCrtlRafter, "sketchCrtlRafter");
			this.sketchCrtlRafter.Name = "sketchCrtlRafter";
			// 
			// labelRafterHeight
			// 
			resources.ApplyResources(this.labelRafterHeight, "labelRafterHeight");
			this.labelRafterHeight.Name = "labelRafterHeight";
			// 
			// doubleBoxRafterHeight
			// 
			this.doubleBoxRafterHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxRafterHeight.decimalPlaces = 0;
			this.doubleBoxRafterHeight.dValue = 0;
			resources.ApplyResources(this.doubleBoxRafterHeight, "doubleBoxRafterHeight");
			this.doubleBoxRafterHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.doubleBoxRafterHeight.Name = "doubleBoxRafterHeight";
			this.doubleBoxRafterHeight.Leave += new System.EventHandler(this.doubleBoxRafterHeight_Leave);
			// 
			// doubleBoxRafterSpread
			// 
			this.doubleBoxRafterSpread.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxRafterSpread.decimalPlaces = 0;
			this.doubleBoxRafterSpread.dValue = 0;
			resources.ApplyResources(this.doubleBoxRafterSpread, "doubleBoxRafterSpread");
			this.doubleBoxRafterSpread.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.doubleBoxRafterSpread.Name = "doubleBoxRafterSpread";
			this.doubleBoxRafterSpread.Leave += new System.EventHandler(this.doubleBoxRafterSpread_Leave);
			// 
			// labelRafterSpread
			// 
			resources.ApplyResources(this.labelRafterSpread, "labelRafterSpread");
			this.labelRafterSpread.Name = "labelRafterSpread";
			// 
			// doubleBoxMinimumheight
			// 
			this.doubleBoxMinimumheight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxMinimumheight.decimalPlaces = 0;
			this.doubleBoxMinimumheight.dValue = 0;
			resources.ApplyResources(this.doubleBoxMinimumheight, "doubleBoxMinimumheight");
			this.doubleBoxMinimumheight.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.doubleBoxMinimumheight.Name = "doubleBoxMinimumheight";
			this.doubleBoxMinimumheight.ReadOnly = true;
			// 
			// labelMinimumheight
			// 
			resources.ApplyResources(this.labelMinimumheight, "labelMinimumheight");
			this.labelMinimumheight.Name = "labelMinimumheight";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblMatName
			// 
			resources.ApplyResources(this.lblMatName, "lblMatName");
			this.lblMatName.Name = "lblMatName";
			// 
			// picBoxPreview
			// 
			this.picBoxPreview.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.picBoxPreview, "picBoxPreview");
			this.picBoxPreview.Name = "picBoxPreview";
			this.picBoxPreview.TabStop = false;
			// 
			// checkBoxBasicShift
			// 
			this.checkBoxBasicShift.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxBasicShift, "checkBoxBasicShift");
			this.checkBoxBasicShift.Name = "checkBoxBasicShift";
			this.checkBoxBasicShift.CheckedChanged += new System.EventHandler(this.checkBoxBasicShift_CheckedChanged);
			// 
			// checkBoxTrimDown
			// 
			this.checkBoxTrimDown.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxTrimDown, "checkBoxTrimDown");
			this.checkBoxTrimDown.Name = "checkBoxTrimDown";
			this.checkBoxTrimDown.CheckedChanged += new System.EventHandler(this.checkBoxTrimDown_CheckedChanged);
			// 
			// checkBoxMoveInDepth
			// 
			this.checkBoxMoveInDepth.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.checkBoxMoveInDepth, "checkBoxMoveInDepth");
			this.checkBoxMoveInDepth.Name = "checkBoxMoveInDepth";
			this.checkBoxMoveInDepth.CheckedChanged += new System.EventHandler(this.checkBoxMoveInDepth_CheckedChanged);
			// 
			// btnChangeMat
			// 
			this.btnChangeMat.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnChangeMat.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnChangeMat, "btnChangeMat");
			this.btnChangeMat.Name = "btnChangeMat";
			this.btnChangeMat.Click += new System.EventHandler(this.btnChangeMat_Click);
			// 
			// cbIsThroatRafterDlg
			// 
			this.cbIsThroatRafterDlg.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbIsThroatRafterDlg, "cbIsThroatRafterDlg");
			this.cbIsThroatRafterDlg.Name = "cbIsThroatRafterDlg";
			this.cbIsThroatRafterDlg.CheckedChanged += new System.EventHandler(this.cbIsThroatRafterDlg_CheckedChanged);
			// 
			// cbCutAlong
			// 
			this.cbCutAlong.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbCutAlong, "cbCutAlong");
			this.cbCutAlong.Name = "cbCutAlong";
			this.cbCutAlong.CheckedChanged += new System.EventHandler(this.cbCutAlong_CheckedChanged);
			// 
			// doubleBoxEditionHeight
			// 
			this.doubleBoxEditionHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxEditionHeight.decimalPlaces = 0;
			this.doubleBoxEditionHeight.dValue = 0;
			resources.ApplyResources(this.doubleBoxEditionHeight, "doubleBoxEditionHeight");
			this.doubleBoxEditionHeight.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.doubleBoxEditionHeight.Name = "doubleBoxEditionHeight";
			this.doubleBoxEditionHeight.Leave += new System.EventHandler(this.doubleBoxEditionHeight_Leave);
			// 
			// labelEditionHeight
			// 
			resources.ApplyResources(this.labelEditionHeight, "labelEditionHeight");
			this.labelEditionHeight.Name = "labelEditionHeight";
			// 
			// doubleBoxSpread
			// 
			this.doubleBoxSpread.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxSpread.decimalPlaces = 0;
			this.doubleBoxSpread.dValue = 0;
			resources.ApplyResources(this.doubleBoxSpread, "doubleBoxSpread");
			this.doubleBoxSpread.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.doubleBoxSpread.Name = "doubleBoxSpread";
			this.doubleBoxSpread.Leave += new System.EventHandler(this.doubleBoxSpread_Leave);
			// 
			// labelSpread
			// 
			resources.ApplyResources(this.labelSpread, "labelSpread");
			this.labelSpread.Name = "labelSpread";
			// 
			// doubleBoxThickness
			// 
			this.doubleBoxThickness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doubleBoxThickness.decimalPlaces = 0;
			this.doubleBoxThickness.dValue = 0;
			resources.ApplyResources(this.doubleBoxThickness, "doubleBoxThickness");
			this.doubleBoxThickness.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.doubleBoxThickness.Name = "doubleBoxThickness";
			this.doubleBoxThickness.Leave += new System.EventHandler(this.doubleBoxThickness_Leave);
			// 
			// labelThickness
			// 
			resources.ApplyResources(this.labelThickness, "labelThickness");
			this.labelThickness.Name = "labelThickness";
			// 
			// btnSwitchRoofEdge
			// 
			this.btnSwitchRoofEdge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnSwitchRoofEdge.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnSwitchRoofEdge, "btnSwitchRoofEdge");
			this.btnSwitchRoofEdge.Name = "btnSwitchRoofEdge";
			this.btnSwitchRoofEdge.Click += new System.EventHandler(this.btnSwitchRoofEdge_Click);
			// 
			// dbAddMove
			// 
			this.dbAddMove.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbAddMove.decimalPlaces = 0;
			this.dbAddMove.dValue = 0;
			resources.ApplyResources(this.dbAddMove, "dbAddMove");
			this.dbAddMove.MeasureTyp = DoubleEdit.eMeasureTyp.Millimeter;
			this.dbAddMove.Name = "dbAddMove";
			this.dbAddMove.Leave += new System.EventHandler(this.dbAddMove_Leave);
			// 
			// lblAddMove
			// 
			resources.ApplyResources(this.lblAddMove, "lblAddMove");
			this.lblAddMove.Name = "lblAddMove";
			// 
			// gpSetEditionHeight
			// 
			this.gpSetEditionHeight.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpSetEditionHeight.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpSetEditionHeight.Controls.Add(this.btnEditionHeightFromOKK);
			this.gpSetEditionHeight.Controls.Add(this.btnEditionHeightFromUKK);
			this.gpSetEditionHeight.Controls.Add(this.btnEditionHeightFromOKL);
			resources.ApplyResources(this.gpSetEditionHeight, "gpSetEditionHeight");
			this.gpSetEditionHeight.Name = "gpSetEditionHeight";
			this.gpSetEditionHeight.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.gpSetEditionHeight.Style.BackColorGradientAngle = 90;
			this.gpSetEditionHeight.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.gpSetEditionHeight.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSetEditionHeight.Style.BorderBottomWidth = 1;
			this.gpSetEditionHeight.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.gpSetEditionHeight.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSetEditionHeight.Style.BorderLeftWidth = 1;
			this.gpSetEditionHeight.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSetEditionHeight.Style.BorderRightWidth = 1;
			this.gpSetEditionHeight.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.gpSetEditionHeight.Style.BorderTopWidth = 1;
			this.gpSetEditionHeight.Style.CornerDiameter = 4;
			this.gpSetEditionHeight.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.gpSetEditionHeight.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.gpSetEditionHeight.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			this.gpSetEditionHeight.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.gpSetEditionHeight.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// btnEditionHeightFromOKK
			// 
			this.btnEditionHeightFromOKK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditionHeightFromOKK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnEditionHeightFromOKK, "btnEditionHeightFromOKK");
			this.btnEditionHeightFromOKK.Name = "btnEditionHeightFromOKK";
			this.btnEditionHeightFromOKK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditionHeightFromOKK.Tag = "OKK";
			this.btnEditionHeightFromOKK.Click += new System.EventHandler(this.btnEditionHeightFrom_Click);
			// 
			// btnEditionHeightFromUKK
			// 
			this.btnEditionHeightFromUKK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditionHeightFromUKK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnEditionHeightFromUKK, "btnEditionHeightFromUKK");
			this.btnEditionHeightFromUKK.Name = "btnEditionHeightFromUKK";
			this.btnEditionHeightFromUKK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditionHeightFromUKK.Tag = "UKK";
			this.btnEditionHeightFromUKK.Click += new System.EventHandler(this.btnEditionHeightFrom_Click);
			// 
			// btnEditionHeightFromOKL
			// 
			this.btnEditionHeightFromOKL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEditionHeightFromOKL.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			resources.ApplyResources(this.btnEditionHeightFromOKL, "btnEditionHeightFromOKL");
			this.btnEditionHeightFromOKL.Name = "btnEditionHeightFromOKL";
			this.btnEditionHeightFromOKL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.btnEditionHeightFromOKL.Tag = "OKL";
			this.btnEditionHeightFromOKL.Click += new System.EventHandler(this.btnEditionHeightFrom_Click);
			// 
			// ThroatRafter
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.gpSetEditionHeight);
			this.Controls.Add(this.dbAddMove);
			this.Controls.Add(this.lblAddMove);
			this.Controls.Add(this.btnSwitchRoofEdge);
			this.Controls.Add(this.doubleBoxEditionHeight);
			this.Controls.Add(this.labelEditionHeight);
			this.Controls.Add(this.doubleBoxSpread);
			this.Controls.Add(this.labelSpread);
			this.Controls.Add(this.doubleBoxThickness);
			this.Controls.Add(this.labelThickness);
			this.Controls.Add(this.cbCutAlong);
			this.Controls.Add(this.cbIsThroatRafterDlg);
			this.Controls.Add(this.btnChangeMat);
			this.Controls.Add(this.checkBoxMoveInDepth);
			this.Controls.Add(this.checkBoxTrimDown);
			this.Controls.Add(this.checkBoxBasicShift);
			this.Controls.Add(this.picBoxPreview);
			this.Controls.Add(this.lblMatName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.doubleBoxMinimumheight);
			this.Controls.Add(this.labelMinimumheight);
			this.Controls.Add(this.sketchCrtlRafter);
			this.Controls.Add(this.doubleBoxRafterHeight);
			this.Controls.Add(this.labelRafterHeight);
			this.Controls.Add(this.doubleBoxRafterSpread);
			this.Controls.Add(this.labelRafterSpread);
			this.DoubleBuffered = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ThroatRafter";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ThroatRafter_Load);
			this.Controls.SetChildIndex(this.labelRafterSpread, 0);
			this.Controls.SetChildIndex(this.doubleBoxRafterSpread, 0);
			this.Controls.SetChildIndex(this.labelRafterHeight, 0);
			this.Controls.SetChildIndex(this.doubleBoxRafterHeight, 0);
			this.Controls.SetChildIndex(this.sketchCrtlRafter, 0);
			this.Controls.SetChildIndex(this.labelMinimumheight, 0);
			this.Controls.SetChildIndex(this.doubleBoxMinimumheight, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.lblMatName, 0);
			this.Controls.SetChildIndex(this.picBoxPreview, 0);
			this.Controls.SetChildIndex(this.checkBoxBasicShift, 0);
			this.Controls.SetChildIndex(this.checkBoxTrimDown, 0);
			this.Controls.SetChildIndex(this.checkBoxMoveInDepth, 0);
			this.Controls.SetChildIndex(this.btnChangeMat, 0);
			this.Controls.SetChildIndex(this.cbIsThroatRafterDlg, 0);
			this.Controls.SetChildIndex(this.cbCutAlong, 0);
			this.Controls.SetChildIndex(this.labelThickness, 0);
			this.Controls.SetChildIndex(this.doubleBoxThickness, 0);
			this.Controls.SetChildIndex(this.labelSpread, 0);
			this.Controls.SetChildIndex(this.doubleBoxSpread, 0);
			this.Controls.SetChildIndex(this.labelEditionHeight, 0);
			this.Controls.SetChildIndex(this.doubleBoxEditionHeight, 0);
			this.Controls.SetChildIndex(this.btnSwitchRoofEdge, 0);
			this.Controls.SetChildIndex(this.lblAddMove, 0);
			this.Controls.SetChildIndex(this.dbAddMove, 0);
			this.Controls.SetChildIndex(this.gpSetEditionHeight, 0);
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
			this.gpSetEditionHeight.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

        public string GetMaterial
		{
			get { return mMatString; }
		}

		/// <summary>
		/// Returns the live placement object, not a copy, so the caller sees every change the
		/// handlers made.
		/// </summary>
		public AngleRafterParam Param
		{
			get { return mPlaceParam; }
		}

		/// <summary>
		/// Stores clones so later edits in the dialog do not change the saved defaults. The board
		/// parameters and their material are stored only once mParam exists. The last call always
		/// writes mMatString under the current mMachineNumber, which is 10112 while the board
		/// layout is active.
		/// </summary>
		protected override void SaveStandard()
		{
			if (defaultValues != null)
			{
				if (Kehlsprn==1) //Kehle
				{
					defaultValues.mThroatDlg = mThroatParam.Clone();
				}
				else if (Kehlsprn==0) //Grat
				{
					defaultValues.mBurrDlg = mBurrParam.Clone();
				}

				if (mParam != null)
				{
					defaultValues.mPlankDlg = mParam.Clone();
					mMatDefs.SetMaterialByMachine(mMachineNumber, lblMatName.Text);
				}
			}
			//Grat/Schleppsparren
			mMatDefs.SetMaterialByMachine(mMachineNumber, mMatString);
		}
		/// <summary>
		/// Restores the rafter parameters from the defaults and the material from the material
		/// defaults for the current machine number. CopyValues receives mParam by ref and may
		/// replace it. InitControls then pushes everything into the visible controls.
		/// </summary>
		protected override void FromStandard()
		{
			if (defaultValues != null)
			{
				
				//die rafter-Params vom template werden übernommen; die Material vom ini-file
				if (Kehlsprn==1) //Kehle
				{
					mThroatParam = defaultValues.mThroatDlg.Clone();
				}
				else if (Kehlsprn==0) //Grat
				{
					mBurrParam = defaultValues.mBurrDlg.Clone();
				}

                //nur das Material wird mit den in der Material.ini eingestellten Werten übernommen
                mMatString = mMatDefs.GetMatStringByMachine(mMachineNumber);

				if (defaultValues.mPlankDlg != null)
					defaultValues.mPlankDlg.CopyValues(ref mParam);

				InitControls();
			}
		}
		#region Controls in Dialog einfügen oder entfernen

		/// <summary>
		/// Switches between the board layout (true) and the rafter layout (false). In each
		/// direction it hides one control set, shows the other and re-registers the sketch input
		/// boxes with their pixel positions on the background image. It then refills the controls
		/// and redraws the preview. MaximumSize and MinimumSize are set before the final Size, so
		/// the last Size assignment is the one kept within those bounds.
		/// </summary>
		private void ChangeDialog(bool toPlankDlg)
		{
			if (toPlankDlg)
			{
				this.Size = new System.Drawing.Size(630, 450);
				mIsPlankDlg = true;

				this.checkBoxBasicShift.Visible = false;
				this.checkBoxTrimDown.Visible = false;
				this.checkBoxMoveInDepth.Visible = false;

				this.labelRafterSpread.Visible = false;
				this.labelRafterHeight.Visible = false;
				this.labelMinimumheight.Visible = false;

				this.doubleBoxRafterSpread.Visible = false;
				this.doubleBoxRafterHeight.Visible = false;
				this.doubleBoxMinimumheight.Visible = false;
				this.dbAddMove.Visible = false; this.lblAddMove.Visible = false;

				this.cbIsThroatRafterDlg.Location = this.checkBoxTrimDown.Location;
				this.cbCutAlong.Location = this.checkBoxBasicShift.Location;
				
				this.cbIsThroatRafterDlg.Visible = true;
				this.cbCutAlong.Visible = true;
				this.labelThickness.Visible = true;
				this.labelSpread.Visible = true;
				this.labelEditionHeight.Visible = true;
				this.doubleBoxThickness.Visible = true;
				this.doubleBoxSpread.Visible = true;
				this.doubleBoxEditionHeight.Visible = true;
				this.btnSwitchRoofEdge.Visible = true;
				gpSetEditionHeight.Visible = true;

				//Zuweisung auch eine Absicherung dafür, dass jeder Dialogaufruf einen eigenen Bauteiltyp bekommt.
				//da die Dialoge separat aufgerufen und daher auch gespeichert werden können, muss dies gewährleistet sein
				if (mMachineNumber != 10112)
					mRafterMachineNumber = mMachineNumber;
				// Saving the old number only when it is not already 10112 keeps a repeated call to
				// ChangeDialog(true) from overwriting the saved rafter number with the board
				// number.
				mMachineNumber = 10112; //Bohle

				//Fall zur Absicherung, damit mParam immer assigniert ist
				if (mParam == null)
				{
					mParam = new ValleyBoardParam();
				}

				//die Importfile-Controls auf dem Sketch adden
				this.sketchCrtlRafter.mElems.Clear();
				this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.Bohle.gif");
				this.doubleBoxEditionHeight.sketchObj = new beaverSketch.SketchCrtl();
				this.doubleBoxSpread.sketchObj = new beaverSketch.SketchCrtl();
				this.doubleBoxThickness.sketchObj = new beaverSketch.SketchCrtl();
				//größe des sketch ist auch durch Image best. geschrumpft werden
				this.sketchCrtlRafter.Size = new System.Drawing.Size(293, 364);

				//und hinzufügen der Controls
				this.sketchCrtlRafter.AddElem(doubleBoxEditionHeight, 250, 345, 12, this.labelEditionHeight); 
				this.sketchCrtlRafter.AddElem(doubleBoxSpread, 57, 344, 12, this.labelSpread); 
				this.sketchCrtlRafter.AddElem(doubleBoxThickness, 139, 319, 12, this.labelThickness); 

				this.MaximumSize = new System.Drawing.Size(650, 450);
				this.MinimumSize = new System.Drawing.Size(650, 450);
				this.Size = new System.Drawing.Size(650, 450);
				InitControls();
				ShowBeam();
			} 
			else
			{
				this.Size = new System.Drawing.Size(545, 379); 
				mIsPlankDlg = false;
				// Restores the saved rafter machine number; if none was saved (-1), the current
				// number stays.
				if (mRafterMachineNumber >= 0)
					mMachineNumber = mRafterMachineNumber;

				this.cbCutAlong.Visible = false;
				this.labelThickness.Visible = false;
				this.labelSpread.Visible = false;
				this.labelEditionHeight.Visible = false;
				this.doubleBoxThickness.Visible = false;
				this.doubleBoxSpread.Visible = false;
				this.doubleBoxEditionHeight.Visible = false;
				this.btnSwitchRoofEdge.Visible = false;
				gpSetEditionHeight.Visible = false;
	
				System.Drawing.Point	point = new System.Drawing.Point(); 
				point.X = this.cbIsThroatRafterDlg.Location.X; 
				// Places the switch checkbox one row (23 px) below checkBoxMoveInDepth, where the
				// rafter layout has room for it.
				point.Y = this.checkBoxMoveInDepth.Location.Y + 23;
				cbIsThroatRafterDlg.Location = point;

				this.checkBoxBasicShift.Visible = true;
				this.checkBoxTrimDown.Visible = true;
				this.checkBoxMoveInDepth.Visible = true;

				this.labelRafterSpread.Visible = true;
				this.labelRafterHeight.Visible = true;
				this.labelMinimumheight.Visible = true;

				this.doubleBoxRafterSpread.Visible = true;
				this.doubleBoxRafterHeight.Visible = true;
				this.doubleBoxMinimumheight.Visible = true;
				this.dbAddMove.Visible = true; this.lblAddMove.Visible = true;


				this.sketchCrtlRafter.mElems.Clear();
				this.doubleBoxRafterSpread.sketchObj = new beaverSketch.SketchCrtl();
				this.doubleBoxRafterHeight.sketchObj = new beaverSketch.SketchCrtl();
				this.sketchCrtlRafter.Size = new System.Drawing.Size(200, 218);

				this.sketchCrtlRafter.AddElem(doubleBoxRafterSpread, 88, 182, 12, this.labelRafterSpread); 
				this.sketchCrtlRafter.AddElem(doubleBoxRafterHeight, 169, 92, 12, this.labelRafterHeight); 

				this.MaximumSize = new System.Drawing.Size(553, 383);
				this.MinimumSize = new System.Drawing.Size(553, 383);
				this.Size = new System.Drawing.Size(553, 380);
				SetPicture();
				ShowBeam();
			}
		}

		#endregion

		#region Dialog SetPlankDialoog
		
		/// <summary>
		/// Writes the new state and redraws only when it differs from mParam, so setting Checked in
		/// InitControlsPlank to an equal value causes no redraw.
		/// </summary>
		private void cbCutAlong_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mParam.mCutAlong != cbCutAlong.Checked)
			{
				mParam.mCutAlong = cbCutAlong.Checked;
				ShowBeam();
			}
		}

		/// <summary>
		/// Rebuilds the preview. In board mode it delegates to ShowBeamPlank. Otherwise it clears
		/// the old preview, gets the rafter's NC tree from mPlaceParam, computes its solid and
		/// turns each resulting mesh into a roof-type object with material item 0. Any exception is
		/// logged through Globals.AddError and swallowed, so the dialog stays open with the last
		/// preview.
		/// </summary>
		private void ShowBeam()
		{
			try
			{
				if (mIsPlankDlg)
				{
					ShowBeamPlank();
					return;
				}

				//Dlg abfragen, ob mit MdiParent verknüpft (dann wege GraviViewer) oder als Dialog aufgerufen (dann View3D)
				if (mIsCalledFromNemetschek == false)
				{
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.ClearRunningObjs();
				}
				else
				{
					mModel.boxCollection.Clear();
				}

				int iTreeID;
				// A null tree falls back to Place_RunningBeam87, which fills mModel directly from
				// mPlaceParam.
				MCppLink.NCTreeStructW tree = mPlaceParam.GetRafterTree(out iTreeID);

                if (mbShowBeams)
                {
                    if (tree != null)
                    {
                        if (tree.SOLID_Compute(0))
                        {
                            // The return value is the number of meshes; each index from 0 to
                            // meshAnz-1 is converted separately, and conversions that return null
                            // are skipped.
                            int meshAnz = tree.SOLID_CollectionCreate(0);

                            if (meshAnz > 0)
                            {
                                for (int j = 0; j < meshAnz; j++)
                                {
                                    BeaverDll.View3D.XModel.MBaseObj m3dObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, j);
                                    if (m3dObj != null)
                                    {
                                        m3dObj.mBoxTyp = eBoxTypes.Dach;
                                        m3dObj.mMaterialItem = 0;
                                        mModel.boxCollection.Add(m3dObj);
                                    }
                                }
                            }
                        }
                    }
                    else //alter Code
                    {
                        CmdPlaceAngleRafter.Place_RunningBeam87(mModel, mPlaceParam);
                    }
                }

				// The read-only minimum height is refreshed from mPlaceParam on every redraw, even
				// when no beams are drawn.
				doubleBoxMinimumheight.dValue = mPlaceParam.mMinThickness;

				if (mIsCalledFromNemetschek == false)
				{
					mMdiParent.view.RefreshBoxes();
				}

                Trigger_ReadyToRefresh(mModel);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Fills the controls from the static parameter of the current rafter kind and copies the
		/// same values into mPlaceParam, so the preview matches the dialog. Setting a checkbox's
		/// Checked may raise its CheckedChanged handler, which can update mPlaceParam and redraw
		/// before the copy below runs.
		/// </summary>
		private void InitControls()
		{
			try
			{
				if (mIsPlankDlg)
				{
					InitControlsPlank();
					return;
				}

				// Kehlsprn is only ever 0 or 1 in this class, so exactly one branch runs.
				if (Kehlsprn==1) //Kehle
				{
					this.doubleBoxRafterSpread.dValue = mThroatParam.mSize.X;
					this.doubleBoxRafterHeight.dValue = mThroatParam.mSize.Y;
					this.checkBoxBasicShift.Checked = mThroatParam.mGMove;
					this.checkBoxTrimDown.Checked = mThroatParam.mBotGroove;
					this.checkBoxMoveInDepth.Checked = mThroatParam.mDMove;
					this.dbAddMove.dValue = mThroatParam.mAddDMove;
					//die parameter noch aktualisieren, evtl. nachzeichnen
					mPlaceParam.mSize.X = mThroatParam.mSize.X;
					mPlaceParam.mSize.Y = mThroatParam.mSize.Y;
					mPlaceParam.mGMove = mThroatParam.mGMove;
					mPlaceParam.mDMove = mThroatParam.mDMove;
					mPlaceParam.mAddDMove = mThroatParam.mAddDMove;
					mPlaceParam.mBotGroove = mThroatParam.mBotGroove;
				}
				else if (Kehlsprn==0) //Grat
				{
					this.doubleBoxRafterSpread.dValue = mBurrParam.mSize.X;
					this.doubleBoxRafterHeight.dValue = mBurrParam.mSize.Y;
					this.checkBoxBasicShift.Checked = mBurrParam.mGMove;
					this.checkBoxTrimDown.Checked = mBurrParam.mBotGroove;
					this.checkBoxMoveInDepth.Checked = mBurrParam.mDMove;
					this.dbAddMove.dValue = mBurrParam.mAddDMove;
					//die parameter noch aktualisieren, evtl. nachzeichnen
					mPlaceParam.mSize.X = mBurrParam.mSize.X;
					mPlaceParam.mSize.Y = mBurrParam.mSize.Y;
					mPlaceParam.mGMove = mBurrParam.mGMove;
					mPlaceParam.mDMove = mBurrParam.mDMove;
					mPlaceParam.mAddDMove = mBurrParam.mAddDMove;
					mPlaceParam.mBotGroove = mBurrParam.mBotGroove;
					//Kehle/Grat-Dialog soll über Gratschleppsparren nicht aufgerufen werden können
					//deshalb checkBoxThroatRafterDlg einfach ausschalten
					//und bzgl der Größe müssen beide Dialoge identisch sein!
					cbIsThroatRafterDlg.Visible = false;
				}

				//Material
				if (mMatString.Length < 1)
					mMatString = mMatDefs.GetMatStringByMachine(mMachineNumber);

				// The material preview and label always show mMatString, after the empty-string
				// fallback above has run.
				ViewManager.RefreshMaterialPreview(picBoxPreview, mMatString);
				this.lblMatName.Text = mMatString;
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// Chooses one of four sketch backgrounds per rafter kind from the two checkbox states. For
		/// example, a valley rafter with basic shift on and trim down off gets sparren_av.gif. The
		/// window title comes from the string manager only when the base flag is false.
		/// </summary>
		private void SetPicture()
		{
			try
			{
				//je nach Ansichtsdlg soll das Bild am Dlg-Hintergrund anders aussehen
				if (Kehlsprn==1) //Kehle
				{
					if (mIsCalledFromNemetschek == false)
					{
						this.Text = mStrMan.FindStringByKey("KehlSparr-Profil");
					}

					if (this.checkBoxBasicShift.Checked && !this.checkBoxTrimDown.Checked)
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_av.gif");
					}

					else if (this.checkBoxBasicShift.Checked && this.checkBoxTrimDown.Checked)
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_bv.gif");
					}

					else if (!this.checkBoxBasicShift.Checked && this.checkBoxTrimDown.Checked)
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_b.gif");
					}
					else 
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_a.gif");
					}
					 
				}

				else if (Kehlsprn==0) //Grat
				{
					if (mIsCalledFromNemetschek == false)
					{
						this.Text = mStrMan.FindStringByKey("GratSparr-Profil");
					}

					if (this.checkBoxBasicShift.Checked && !this.checkBoxTrimDown.Checked)
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_cv.gif");
					}

					else if (this.checkBoxBasicShift.Checked && this.checkBoxTrimDown.Checked)
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_dv.gif");
					}

					else if (!this.checkBoxBasicShift.Checked && this.checkBoxTrimDown.Checked)
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_d.gif");
					}
					else 
					{
						this.sketchCrtlRafter.BackgroundImage = new System.Drawing.Bitmap(typeof(MDIParent), "Images.Roof.sparren_c.gif");
					}
				}
			}
			catch(Exception e)
			{
				Globals.AddError(e);
			}
		}

		/// <summary>
		/// SetPicture runs first so the image matches the new checkbox state. ShowBeam runs only
		/// when mPlaceParam differs, which avoids a redraw when InitControls sets an unchanged
		/// value.
		/// </summary>
		private void checkBoxBasicShift_CheckedChanged(object sender, System.EventArgs e)
		{
			SetPicture();							//grafisches Hilfsbild neu zeichnen

			if (Kehlsprn==1) //Kehle
			{
				if (checkBoxBasicShift.Checked != mThroatParam.mGMove)	
					mThroatParam.mGMove = checkBoxBasicShift.Checked;  //Dlgparam setzen
			}
			else if (Kehlsprn==0)
			{
				if (checkBoxBasicShift.Checked != mBurrParam.mGMove)	
					mBurrParam.mGMove = checkBoxBasicShift.Checked;  //Dlgparam setzen
			}

			//globalen Generierungsparamter vergleichen: hat sich etwas geändert?
			if (mPlaceParam.mGMove != checkBoxBasicShift.Checked)
			{
				mPlaceParam.mGMove = checkBoxBasicShift.Checked;
				ShowBeam();
			}
			sketchCrtlRafter.Refresh();
		}

		private void checkBoxTrimDown_CheckedChanged(object sender, System.EventArgs e)
		{
			SetPicture();					//grafisches Hilfsbild neu zeichnen

			if (Kehlsprn == 1) //Kehle
			{
				if (checkBoxTrimDown.Checked != mThroatParam.mBotGroove)	
					mThroatParam.mBotGroove = checkBoxTrimDown.Checked; //Dlgparam setzen
			}
			else if (Kehlsprn ==0)
			{
				if (checkBoxTrimDown.Checked != mBurrParam.mBotGroove)	
					mBurrParam.mBotGroove = checkBoxTrimDown.Checked; //Dlgparam setzen
			}

			//globalen Generierungsparamter vergleichen: hat sich etwas geändert?
			if (mPlaceParam.mBotGroove != checkBoxTrimDown.Checked)
			{
				mPlaceParam.mBotGroove = checkBoxTrimDown.Checked;
				ShowBeam();
			}
			sketchCrtlRafter.Refresh();
		}

		/// <summary>
		/// Unlike the other checkboxes, the static parameter is synced from mPlaceParam after the
		/// comparison, and every Kehlsprn other than 1 goes to mBurrParam.
		/// </summary>
		private void checkBoxMoveInDepth_CheckedChanged(object sender, System.EventArgs e)
		{
			if (mPlaceParam.mDMove != checkBoxMoveInDepth.Checked)
			{
				mPlaceParam.mDMove = checkBoxMoveInDepth.Checked;
				ShowBeam();
			}

			if (Kehlsprn == 1)
				mThroatParam.mDMove = mPlaceParam.mDMove;
			else 
				mBurrParam.mDMove = mPlaceParam.mDMove;
		}

		/// <summary>
		/// The new width goes into both the static parameter and mPlaceParam, and a redraw follows
		/// only if IsNotEqual reports a change; failures are logged rather than thrown.
		/// </summary>
		private void doubleBoxRafterSpread_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if (Kehlsprn==1) //Kehle
				{
					if (doubleBoxRafterSpread.IsNotEqual(mThroatParam.mSize.X))
					{
						mThroatParam.mSize.X = doubleBoxRafterSpread.dValue;
						mPlaceParam.mSize.X = doubleBoxRafterSpread.dValue;
						ShowBeam();
					}
				}
				else if (Kehlsprn==0)
				{
					if (doubleBoxRafterSpread.IsNotEqual(mBurrParam.mSize.X))
					{
						mBurrParam.mSize.X = doubleBoxRafterSpread.dValue;
						mPlaceParam.mSize.X = doubleBoxRafterSpread.dValue;
						ShowBeam();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex); 
			}
		}

		private void doubleBoxRafterHeight_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if (Kehlsprn==1) //Kehle
				{
					if (doubleBoxRafterHeight.IsNotEqual(mThroatParam.mSize.Y))
					{
						mThroatParam.mSize.Y = doubleBoxRafterHeight.dValue;
						mPlaceParam.mSize.Y = doubleBoxRafterHeight.dValue;
						ShowBeam();
					}
				}
				else if (Kehlsprn==0)
				{
					if (doubleBoxRafterHeight.IsNotEqual(mBurrParam.mSize.Y))
					{
						mBurrParam.mSize.Y = doubleBoxRafterHeight.dValue;
						mPlaceParam.mSize.Y = doubleBoxRafterHeight.dValue;
						ShowBeam();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex); 
			}
		}

		/// <summary>
		/// Registers the rafter input boxes on the sketch at the same positions ChangeDialog(false)
		/// uses, and then fills the controls. The board controls are then moved onto the rafter
		/// controls' positions, so both layouts share one grid. The switch checkbox takes
		/// cbCutAlong's old spot before cbCutAlong itself is moved.
		/// </summary>
		private void ThroatRafter_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.doubleBoxRafterSpread.sketchObj = new beaverSketch.SketchCrtl();
				this.doubleBoxRafterHeight.sketchObj = new beaverSketch.SketchCrtl();

				this.sketchCrtlRafter.AddElem(doubleBoxRafterSpread, 88, 182, 12, this.labelRafterSpread); 
				this.sketchCrtlRafter.AddElem(doubleBoxRafterHeight, 169, 92, 12, this.labelRafterHeight); 

				SetPicture();
				InitControls();
				this.cbIsThroatRafterDlg.Location = this.cbCutAlong.Location;
				this.cbCutAlong.Location = this.checkBoxBasicShift.Location;
				this.labelThickness.Location = this.labelRafterSpread.Location;
				this.labelSpread.Location = this.labelRafterHeight.Location;
				this.labelEditionHeight.Location = this.labelMinimumheight.Location;
				this.doubleBoxThickness.Location = this.doubleBoxRafterSpread.Location;
				this.doubleBoxSpread.Location = this.doubleBoxRafterHeight.Location;
				this.doubleBoxEditionHeight.Location = this.doubleBoxMinimumheight.Location;
				
				//es kann auch von extern hierher gesprungen werden, um die Dialoge anzuzeigen
				if (mIsPlankDlg)
				{
					//das hier ist wichtig, damit die Bohle auch mit der Bohlen-Mat gefunden wird
					this.cbIsThroatRafterDlg.CheckedChanged -= new System.EventHandler(this.cbIsThroatRafterDlg_CheckedChanged);
					ChangeDialog(true);
					this.cbIsThroatRafterDlg.Checked = true;
					this.cbIsThroatRafterDlg.CheckedChanged += new System.EventHandler(this.cbIsThroatRafterDlg_CheckedChanged);
				}
                ShowBeam();
			}
			catch(Exception ex)
			{
				Globals.AddError(ex); 
			}
		}
		#endregion

		private void btnChangeMat_Click(object sender, System.EventArgs e)
		{

			try
			{
                // The dialog is made invisible while the material picker is open; every path, an
                // error included, sets it visible again.
                Opacity= 0;
				CmdInitSetMaterial	cmd = new CmdInitSetMaterial(mMdiParent, true, this.lblMatName.Text, mIsCalledFromNemetschek);				// Materialauswahl
				if (cmd.GetDialogResult == DialogResult.OK)
				{
					// The chained assignment makes label and mMatString the same short material
					// name; SaveStandard later reads both.
					lblMatName.Text = mMatString = cmd.msMatNameKurz;
					ViewManager.RefreshMaterialPreview(picBoxPreview, cmd.msMatNameKurz);
                    Opacity = 100;

                }
				else
				{
                    Opacity = 100;
                }
			}
			catch (Exception ex)
			{
				Opacity = 100;
				Globals.AddError(ex);
			}
		}

		private void cbIsThroatRafterDlg_CheckedChanged(object sender, System.EventArgs e)
		{
			ChangeDialog(cbIsThroatRafterDlg.Checked);
		}

		/// <summary>
		/// Only active in board mode. It loads the roof surfaces from the project tree if none were
		/// passed in and finds the board's current edge. It then moves the board to that edge's
		/// neighbour, or, when there is none, back to the edge remembered from the previous click.
		/// With no neighbour on edges A and B, the first click on A has no target; a later click
		/// from B goes back to A.
		/// </summary>
		private void btnSwitchRoofEdge_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mIsPlankDlg)
				{
					//Lese den NC-Baum
					if (mSurfaces == null)
						mSurfaces = RoofStyleFromTree.GetGlobalSurfaces87(ProjectTree(), 0, true, true, false, null);

					//Ermittel die Traufe
					RoofEdgePointW inputEdge = mSurfaces.FindEdgePoint(mParam.mEdgeTreeID);
					RoofEdgePointW changeEdge = null;

					if (inputEdge.neigborEdge != null)
						changeEdge = inputEdge.neigborEdge;
					else if (mLastEdge != null)
						changeEdge = mLastEdge;
				
					// Remembered before the placement is recomputed, so the next click can return
					// to this edge.
					mLastEdge = inputEdge;
				
					CmdPlaceValleyBoard.GetPlaceParam(ProjectTree() ,changeEdge, ref mParam);

					//Zeichne die neue Latte
					ShowBeam();
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Applies the value only when the box reports it as valid and it differs by more than
		/// 0.001. For example, 20.0005 against a stored 20 is ignored, while 20.01 triggers a
		/// redraw.
		/// </summary>
		private void doubleBoxEditionHeight_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxEditionHeight.bValueOK && Math.Abs(doubleBoxEditionHeight.dValue - mParam.mEditionHeight) > 0.001)
			{
				mParam.mEditionHeight = doubleBoxEditionHeight.dValue;
				ShowBeam();
			}
		}

		private void doubleBoxSpread_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxSpread.bValueOK && Math.Abs(doubleBoxSpread.dValue - mParam.mSpread) > 0.001)
			{
				mParam.mSpread = doubleBoxSpread.dValue;
				ShowBeam();
			}
		}

		private void doubleBoxThickness_Leave(object sender, System.EventArgs e)
		{
			if (doubleBoxThickness.bValueOK && Math.Abs(doubleBoxThickness.dValue - mParam.mThickness) > 0.001)
			{
				mParam.mThickness = doubleBoxThickness.dValue;
				ShowBeam();
			}
		}

		/// <summary>
		/// Same pattern as the width and height handlers: static parameter and mPlaceParam are both
		/// updated before the redraw.
		/// </summary>
		private void dbAddMove_Leave(object sender, System.EventArgs e)
		{
			try
			{
				if (Kehlsprn==1) //Kehle
				{
					if (dbAddMove.IsNotEqual(mThroatParam.mAddDMove))
					{
						mThroatParam.mAddDMove = dbAddMove.dValue;
						mPlaceParam.mAddDMove = dbAddMove.dValue;
						ShowBeam();
					}
				}
				else if (Kehlsprn==0)
				{
					if (dbAddMove.IsNotEqual(mBurrParam.mAddDMove))
					{
						mBurrParam.mAddDMove = dbAddMove.dValue;
						mPlaceParam.mAddDMove = dbAddMove.dValue;
						ShowBeam();
					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex); 
			}
		}

		/// <summary>
		/// Board counterpart of ShowBeam. The tree comes from mParam.GetTree. When the tree is
		/// null, no fallback runs and the preview stays empty.
		/// </summary>
		private void ShowBeamPlank()
		{
			try
			{
				//Dlg abfragen, ob mit MdiParent verknüpft (dann wege GraviViewer) oder als Dialog aufgerufen (dann View3D)
				if (mIsCalledFromNemetschek == false)
				{
					mMdiParent.view.ClearBoxes();
					mMdiParent.view.ClearRunningObjs();
				}
				else
				{
					mModel.boxCollection.Clear();
				}
				int iTreeID;
				MCppLink.NCTreeStructW tree = mParam.GetTree(out iTreeID);
			
				if (mbShowBeams)
				{
					if (tree != null)
					{
						if (tree.SOLID_Compute(0))
						{
							int meshAnz = tree.SOLID_CollectionCreate(0);
						
							if (meshAnz > 0)
							{
								for (int j=0; j<meshAnz; j++)
								{
									BeaverDll.View3D.XModel.MBaseObj m3dObj = BeaverDll.View3D.XModel.MBaseObj.CreateFromSolid(tree, j);
									if (m3dObj != null)
									{
										m3dObj.mBoxTyp = eBoxTypes.Dach;
										m3dObj.mMaterialItem = 0;
										mModel.boxCollection.Add(m3dObj);
									}
								}
							}
						}
					}
				}

				if (mIsCalledFromNemetschek == false)
				{
					mMdiParent.view.RefreshBoxes();
				}

				Trigger_ReadyToRefresh(mModel);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Setting this to true before the form loads makes ThroatRafter_Load switch straight to
		/// the board layout.
		/// </summary>
		public bool isPlankDlg
		{
			get { return mIsPlankDlg; }
			set { mIsPlankDlg = value; }
		}

		public ValleyBoardParam vParam
		{
			// The getter hands out a clone, so callers cannot change the dialog's board
			// parameters; the setter stores the given object itself.
			get {return mParam.Clone(); }
			set {mParam = value; }
		}

		private void InitControlsPlank()
		{
			try
			{
				this.doubleBoxEditionHeight.dValue = mParam.mEditionHeight;
				this.doubleBoxSpread.dValue = mParam.mSpread;
				this.doubleBoxThickness.dValue = mParam.mThickness;
				this.cbCutAlong.Checked = mParam.mCutAlong;

				//Material
				if (mMatString.Length < 1)
					mMatString = mMatDefs.GetMatStringByMachine(mMachineNumber);
				
				lblMatName.Text = mMatString;

				ViewManager.RefreshMaterialPreview(picBoxPreview, mMatString);
			}
			catch (Exception e)
			{
				Globals.AddError(e);
			}
		}

		public string Material
		{
			get {return mMatString;}
		}

		#region Unterkantenauslage setzen
		/// <summary>
		/// Sets the edition height from attributes of the node found by SetBattenID, chosen by the
		/// button's Tag. With BattenWidth 30, RoofDistance 24 and ThSub 4, OKL gives 54, OKK gives
		/// 24 and UKK gives 20. An unknown tag leaves 0. A value that double.Parse cannot read
		/// throws, and the error is logged.
		/// </summary>
		private void btnEditionHeightFrom_Click(object sender, System.EventArgs e)
		{
			try
			{
				DevComponents.DotNetBar.ButtonX btn = sender as DevComponents.DotNetBar.ButtonX;
				if (btn == null)
					return;

				double	distance	= 0;

				//Die Auslage abhängig zur Unter- und Oberkante im Baum setzen
				if (mBattenID == -1)
					SetBattenID( ProjectTree().NODE_GetParentID(mPlaceParam.mTreeID, 2 ) );

				// The attribute reads below are taken from whatever node is current, so this node
				// must be made current first.
				ProjectTree().NODE_SetAsCurrent(mBattenID);

				switch (btn.Tag.ToString())
				{
					case "OKL":
					{
						AttributeW battenW		= ProjectTree().NODE_AttribGet("BattenWidth");
						AttributeW abzugW		= ProjectTree().NODE_AttribGet("RoofDistance");
						distance = double.Parse(battenW.cVal) + double.Parse(abzugW.cVal);
						break;
					}

					case "OKK":
					{
						AttributeW abzugW		= ProjectTree().NODE_AttribGet("RoofDistance");
						distance = double.Parse(abzugW.cVal);
						break;
					}

					case "UKK":
					{
						AttributeW abzugW		= ProjectTree().NODE_AttribGet("RoofDistance");
						AttributeW thSubW		= ProjectTree().NODE_AttribGet("ThSub");
						distance = double.Parse(abzugW.cVal) - double.Parse(thSubW.cVal);
						break;
					}
					default:
						break;
				}
			
				doubleBoxEditionHeight.dValue = distance;

				// Reuses the Leave handler so the validity and 0.001 change checks and the redraw
				// also apply to button-set values.
				doubleBoxEditionHeight_Leave(null, null);
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Goes up two levels from the given node and takes the first node of type 80136 beneath
		/// it. A negative ID, an empty result or any exception leaves mBattenID unchanged.
		/// </summary>
		public void SetBattenID(int sourfaceID)
		{
			try
			{
				if(sourfaceID < 0 )
					return;

				MCppLink.longArrayW longArrayW =
					ProjectTree().BOUGH_GetTreeIDArray(ProjectTree().NODE_GetParentID(sourfaceID, 2 ), 80136, 80136 );
				if(longArrayW.Count>0)
				{
					mBattenID = longArrayW.ItemVal(0);
				}
			}
			catch(Exception)
			{

			}
		}
		#endregion

		#region statische Defintionen zur Ablage der Parameter für den Kehl- und Gratsparren-Generierungsdlg
		/// <summary>
		/// Static, so these rafter parameters outlive each dialog and are shared by all its
		/// instances. A new dialog without changeRafter starts from the values the last one left.
		/// </summary>
		static internal AngleRafterParam mThroatParam = new AngleRafterParam();
		static internal AngleRafterParam mBurrParam = new AngleRafterParam();
		#endregion
	}
}
