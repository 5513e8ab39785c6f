/*
 * Defines a new standard door from an existing one, with an optional macro taken from a tree of
 * files. The constructor builds the macro file tree rooted at the Makro folder next to the startup
 * path, then FieldsDataSet copies the given door into the controls. While the dialog is open,
 * dbl_Leave keeps height, parapet and lintel consistent according to the chosen radio button.
 * Picking a file node in the tree loads its NC tree, shows it in the 3D preview, and feeds its
 * bounding size into the width and height boxes through setDoor and cbMakroUse_CheckedChanged.
 * Frame visualisation and macro use switch each other off. EndOK rejects an empty or already used
 * name; otherwise it writes the fields into mNewDoor, which NewDoor exposes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverView3DCrtl;
using DevComponents.AdvTree;
using SeldeNia.CommonHRB;
using SeldeNia.HRBDefaults;
using SeldeNia.HrbWalls;
using MCppLink;
using DevComponents.DotNetBar;
using System.Drawing;
using DevComponents.Editors;
using SeldeNia.HrbWalls;



namespace SeldeNia.HRBForms.Apertures
{
	public class CreateNewDoorDlg : HrbBaseForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Log cabin parameters, replaced by the result of btnLogParam when that dialog ends with
		/// OK; when null, EndOK reads them from the wall mWallID.
		/// </summary>
		public SeldeNia.HrbWalls.LogcabinApertureParam[] mLogParams;
		private MCppLink.NCTreeStructW mProjectTree;
		/// <summary>
		/// Existing standard doors; isInList checks a new name against its ListDoors.
		/// </summary>
		private StandardDoor mStandardDoor;
		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.Controls.CheckBoxX cBoxVisu;
		private System.Windows.Forms.Label label1;
		private DevComponents.DotNetBar.ButtonX btnLogParam;
		private DevComponents.DotNetBar.Controls.GroupPanel grpDoorMeasure;
		private System.Windows.Forms.Label lblDoorWidth;
		private System.Windows.Forms.Label lblDoorHeight;
		private System.Windows.Forms.Label lblDoorLintel;
		private System.Windows.Forms.Label lblDoorParapet;
		private System.Windows.Forms.Label lblPlacePoint;
		public DoubleEdit.DoubleBox dblDoorWidth;
		public DoubleEdit.DoubleBox dblDoorHeight;
		private DoubleEdit.DoubleBox dblDoorLintel;
		public DoubleEdit.DoubleBox dblDoorParapet;
		public DoubleEdit.DoubleBox dblPlacePoint;
		private DevComponents.DotNetBar.ButtonX btnEnlarge;
		public DevComponents.DotNetBar.Controls.CheckBoxX chbCreatePlacard;
		private DevComponents.DotNetBar.Controls.GroupPanel grpPlacard;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_outside;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbR_inside;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_inside;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbL_outside;
		private DevComponents.DotNetBar.Controls.GroupPanel grbRelationSide;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbBack;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbMiddle;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbFront;
		private DevComponents.DotNetBar.Controls.GroupPanel grbAB;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbB;
		public DevComponents.DotNetBar.Controls.CheckBoxX rdbA;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabItem2;
		private DevComponents.DotNetBar.Controls.TextBoxX tbxName;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevComponents.AdvTree.AdvTree AdvTListMakro;
		private DevComponents.AdvTree.Node node4;
		private DevComponents.AdvTree.NodeConnector nodeConnector4;
		private DevComponents.DotNetBar.ElementStyle elementStyle4;
		private BeaverView3DCrtl.BeaverView3DControl bv3dcVorschau;
		private DevComponents.DotNetBar.Controls.TextBoxX tbxPath;
		private DevComponents.DotNetBar.Controls.CheckBoxX cbMakroUse;
		/// <summary>
		/// Largest Y or Z extent of the selected macro's node boxes, computed by setDoor and used
		/// as the door height while macro use is on.
		/// </summary>
		private double mMakroParaWy;
		/// <summary>
		/// Largest X extent of the selected macro's node boxes, used as the door width while macro
		/// use is on.
		/// </summary>
		private double mMakroParaLx;
		/// <summary>
		/// Size typed before macro use was switched on, restored when it is switched off.
		/// </summary>
		private double mOldWinWidth;
		private double mOldWinHeight;
		/// <summary>
		/// Frame visualisation and macro use exclude each other; these flags remember which one was
		/// wanted, so turning one off can turn the other back on.
		/// </summary>
		private bool mWillWithVisu;
		private bool mWillWithMakro;
		private DevComponents.DotNetBar.Controls.GroupPanel grbFiller;
		private DevComponents.Editors.IntegerInput iiSideStud;
		private DevComponents.Editors.IntegerInput iiFiller;
		private System.Windows.Forms.Label lblFillerHeight;
		private System.Windows.Forms.Label lblFillerWidth;
		private DoubleEdit.DoubleBox dblSideStudWidth;
		private DoubleEdit.DoubleBox dblFillerWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel grbExchange;
		private DevComponents.Editors.IntegerInput iiParabet;
		private DevComponents.Editors.IntegerInput iiLintel;
		private System.Windows.Forms.Label lblExchangeWidth;
		private System.Windows.Forms.Label lblExchangeHeight;
		private DoubleEdit.DoubleBox dblLintelWidth;
		private DoubleEdit.DoubleBox dblParabetWidth;
		private DevComponents.DotNetBar.Controls.GroupPanel gpBar;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbFrameCenter;
		private System.Windows.Forms.Label lbFrameDisplace;
		private DoubleEdit.DoubleBox dbFrameDisplace;
		private System.Windows.Forms.RadioButton rbFallHeight;
		private System.Windows.Forms.RadioButton rbParapetHeight;

		public CreateNewDoorDlg(StandardDoor mSD,Plugin mPlugIn,Door aktDoor)
		{
			try
			{
				InitializeComponent();

				// These buttons are hidden, so their click handlers run only if something makes
				// them visible again.
				btnEnlarge.Visible = false;
				btnLogParam.Visible = false;
			
				mPlugInHRB				= mPlugIn;
				mStandardDoor 			= mSD;
				
				// Must follow InitializeComponent, which sets these base form flags to true.
				buttonFromStandardVisible=false;
				buttonStandardVisible	 =false;

				/*---------------------------------------------------------
				 * ListView mit den Makros
				 *--------------------------------------------------------*/
				AdvTListMakro.Nodes.Clear();
				// Folder nodes carry the tag "D"; the selection handler ignores them, and
				// SelectNode descends into nodes whose TagString is "D". The root node's Name
				// holds the macro folder path.
				DevComponents.AdvTree.Node n = new DevComponents.AdvTree.Node(mPlugInHRB.GetStringFromResMan("Bauteile"));
				n.Name = dPath;
				n.Tag = "D";
				AdvTListMakro.Nodes.Add(n);
				// The tree loader is an optional delegate; when it is unset, only the root node is
				// shown.
				if (mPlugInHRB.Raltalia.LoadADVTree != null)
				  mPlugInHRB.Raltalia.LoadADVTree(new DirectoryInfo(dPath), n);
				AdvTListMakro.Nodes[0].Expand();
				// Fields are filled after the tree is loaded so that SelectNode can find the
				// door's macro among the new nodes.
				FieldsDataSet(aktDoor);
			}
			catch (Exception ex) 
			{ 
				// Errors are logged, not rethrown, so a failure leaves the dialog partly
				// initialised.
				Globals.AddError(ex); 
			}
		}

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

		/// <summary>
		/// Designer layout. Its defaults (width 101, height 201, lintel 201, parapet 0, fall height
		/// mode, placard on the left inside) are then overwritten by FieldsDataSet.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateNewDoorDlg));
			BeaverDll.Common.fXYZ fXYZ1 = new BeaverDll.Common.fXYZ();
			BeaverDll.Common.VisualAngles visualAngles1 = new BeaverDll.Common.VisualAngles();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabControl1 = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			this.gpBar = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.chbFrameCenter = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.lbFrameDisplace = new System.Windows.Forms.Label();
			this.dbFrameDisplace = new DoubleEdit.DoubleBox();
			this.grbFiller = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiSideStud = new DevComponents.Editors.IntegerInput();
			this.iiFiller = new DevComponents.Editors.IntegerInput();
			this.lblFillerHeight = new System.Windows.Forms.Label();
			this.lblFillerWidth = new System.Windows.Forms.Label();
			this.dblSideStudWidth = new DoubleEdit.DoubleBox();
			this.dblFillerWidth = new DoubleEdit.DoubleBox();
			this.grbExchange = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.iiParabet = new DevComponents.Editors.IntegerInput();
			this.iiLintel = new DevComponents.Editors.IntegerInput();
			this.lblExchangeWidth = new System.Windows.Forms.Label();
			this.lblExchangeHeight = new System.Windows.Forms.Label();
			this.dblLintelWidth = new DoubleEdit.DoubleBox();
			this.dblParabetWidth = new DoubleEdit.DoubleBox();
			this.tbxName = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.cBoxVisu = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.label1 = new System.Windows.Forms.Label();
			this.btnLogParam = new DevComponents.DotNetBar.ButtonX();
			this.grpDoorMeasure = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rbFallHeight = new System.Windows.Forms.RadioButton();
			this.rbParapetHeight = new System.Windows.Forms.RadioButton();
			this.lblDoorWidth = new System.Windows.Forms.Label();
			this.lblDoorHeight = new System.Windows.Forms.Label();
			this.lblDoorLintel = new System.Windows.Forms.Label();
			this.lblDoorParapet = new System.Windows.Forms.Label();
			this.lblPlacePoint = new System.Windows.Forms.Label();
			this.dblDoorWidth = new DoubleEdit.DoubleBox();
			this.dblDoorHeight = new DoubleEdit.DoubleBox();
			this.dblDoorLintel = new DoubleEdit.DoubleBox();
			this.dblDoorParapet = new DoubleEdit.DoubleBox();
			this.dblPlacePoint = new DoubleEdit.DoubleBox();
			this.btnEnlarge = new DevComponents.DotNetBar.ButtonX();
			this.chbCreatePlacard = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grpPlacard = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbR_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbR_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbL_inside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbL_outside = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grbRelationSide = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbBack = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbMiddle = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbFront = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.grbAB = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rdbB = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rdbA = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tabItem1 = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.AdvTListMakro = new DevComponents.AdvTree.AdvTree();
			this.node4 = new DevComponents.AdvTree.Node();
			this.nodeConnector4 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
			this.bv3dcVorschau = new BeaverView3DCrtl.BeaverView3DControl();
			this.tbxPath = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.cbMakroUse = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tabItem2 = new DevComponents.DotNetBar.TabItem(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			this.gpBar.SuspendLayout();
			this.grbFiller.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiSideStud)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiFiller)).BeginInit();
			this.grbExchange.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiParabet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iiLintel)).BeginInit();
			this.grpDoorMeasure.SuspendLayout();
			this.grpPlacard.SuspendLayout();
			this.grbRelationSide.SuspendLayout();
			this.grbAB.SuspendLayout();
			this.tabControlPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
			this.tabControl1.CanReorderTabs = true;
			this.tabControl1.Controls.Add(this.tabControlPanel1);
			this.tabControl1.Controls.Add(this.tabControlPanel2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.tabControl1.SelectedTabIndex = 0;
			this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabControl1.Tabs.Add(this.tabItem1);
			this.tabControl1.Tabs.Add(this.tabItem2);
			this.tabControl1.Click += new System.EventHandler(this.tabControl1_Click);
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.Controls.Add(this.gpBar);
			this.tabControlPanel1.Controls.Add(this.grbFiller);
			this.tabControlPanel1.Controls.Add(this.grbExchange);
			this.tabControlPanel1.Controls.Add(this.tbxName);
			this.tabControlPanel1.Controls.Add(this.cBoxVisu);
			this.tabControlPanel1.Controls.Add(this.label1);
			this.tabControlPanel1.Controls.Add(this.btnLogParam);
			this.tabControlPanel1.Controls.Add(this.grpDoorMeasure);
			this.tabControlPanel1.Controls.Add(this.btnEnlarge);
			this.tabControlPanel1.Controls.Add(this.chbCreatePlacard);
			this.tabControlPanel1.Controls.Add(this.grpPlacard);
			this.tabControlPanel1.Controls.Add(this.grbRelationSide);
			this.tabControlPanel1.Controls.Add(this.grbAB);
			resources.ApplyResources(this.tabControlPanel1, "tabControlPanel1");
			this.tabControlPanel1.Name = "tabControlPanel1";
			// 
			// 
			// 
			this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
			this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
			this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
			this.tabControlPanel1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tabControlPanel1.Style.GradientAngle = 90;
			this.tabControlPanel1.TabItem = this.tabItem1;
			// 
			// gpBar
			// 
			this.gpBar.BackColor = System.Drawing.Color.Transparent;
			this.gpBar.CanvasColor = System.Drawing.SystemColors.Control;
			this.gpBar.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.gpBar.Controls.Add(this.chbFrameCenter);
			this.gpBar.Controls.Add(this.lbFrameDisplace);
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
			this.chbFrameCenter.CheckedChanged += new System.EventHandler(this.chbFrameCenter_CheckedChanged);
			// 
			// lbFrameDisplace
			// 
			this.lbFrameDisplace.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lbFrameDisplace, "lbFrameDisplace");
			this.lbFrameDisplace.Name = "lbFrameDisplace";
			// 
			// dbFrameDisplace
			// 
			this.dbFrameDisplace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dbFrameDisplace.decimalPlaces = 0;
			this.dbFrameDisplace.dValue = 10;
			resources.ApplyResources(this.dbFrameDisplace, "dbFrameDisplace");
			this.dbFrameDisplace.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dbFrameDisplace.Name = "dbFrameDisplace";
			// 
			// grbFiller
			// 
			this.grbFiller.BackColor = System.Drawing.Color.Transparent;
			this.grbFiller.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbFiller.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grbFiller.Controls.Add(this.iiSideStud);
			this.grbFiller.Controls.Add(this.iiFiller);
			this.grbFiller.Controls.Add(this.lblFillerHeight);
			this.grbFiller.Controls.Add(this.lblFillerWidth);
			this.grbFiller.Controls.Add(this.dblSideStudWidth);
			this.grbFiller.Controls.Add(this.dblFillerWidth);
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
			// iiSideStud
			// 
			// 
			// 
			// 
			this.iiSideStud.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiSideStud.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.iiSideStud.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiSideStud, "iiSideStud");
			this.iiSideStud.MaxValue = 10;
			this.iiSideStud.MinValue = 0;
			this.iiSideStud.Name = "iiSideStud";
			this.iiSideStud.ShowUpDown = true;
			// 
			// iiFiller
			// 
			// 
			// 
			// 
			this.iiFiller.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiFiller.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.iiFiller.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiFiller, "iiFiller");
			this.iiFiller.MaxValue = 10;
			this.iiFiller.MinValue = 0;
			this.iiFiller.Name = "iiFiller";
			this.iiFiller.ShowUpDown = true;
			this.iiFiller.Value = 1;
			// 
			// lblFillerHeight
			// 
			resources.ApplyResources(this.lblFillerHeight, "lblFillerHeight");
			this.lblFillerHeight.Name = "lblFillerHeight";
			// 
			// lblFillerWidth
			// 
			resources.ApplyResources(this.lblFillerWidth, "lblFillerWidth");
			this.lblFillerWidth.Name = "lblFillerWidth";
			// 
			// dblSideStudWidth
			// 
			this.dblSideStudWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblSideStudWidth.decimalPlaces = 0;
			this.dblSideStudWidth.dValue = 6;
			resources.ApplyResources(this.dblSideStudWidth, "dblSideStudWidth");
			this.dblSideStudWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblSideStudWidth.Name = "dblSideStudWidth";
			// 
			// dblFillerWidth
			// 
			this.dblFillerWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblFillerWidth.decimalPlaces = 0;
			this.dblFillerWidth.dValue = 6;
			resources.ApplyResources(this.dblFillerWidth, "dblFillerWidth");
			this.dblFillerWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblFillerWidth.Name = "dblFillerWidth";
			// 
			// grbExchange
			// 
			this.grbExchange.BackColor = System.Drawing.Color.Transparent;
			this.grbExchange.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbExchange.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grbExchange.Controls.Add(this.iiParabet);
			this.grbExchange.Controls.Add(this.iiLintel);
			this.grbExchange.Controls.Add(this.lblExchangeWidth);
			this.grbExchange.Controls.Add(this.lblExchangeHeight);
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
			// 
			// 
			// 
			this.iiParabet.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiParabet, "iiParabet");
			this.iiParabet.MaxValue = 10;
			this.iiParabet.MinValue = 0;
			this.iiParabet.Name = "iiParabet";
			this.iiParabet.ShowUpDown = true;
			this.iiParabet.Value = 1;
			// 
			// iiLintel
			// 
			// 
			// 
			// 
			this.iiLintel.BackgroundStyle.Class = "DateTimeInputBackground";
			this.iiLintel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.iiLintel.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
			resources.ApplyResources(this.iiLintel, "iiLintel");
			this.iiLintel.MaxValue = 10;
			this.iiLintel.MinValue = 0;
			this.iiLintel.Name = "iiLintel";
			this.iiLintel.ShowUpDown = true;
			this.iiLintel.Value = 1;
			// 
			// lblExchangeWidth
			// 
			resources.ApplyResources(this.lblExchangeWidth, "lblExchangeWidth");
			this.lblExchangeWidth.Name = "lblExchangeWidth";
			// 
			// lblExchangeHeight
			// 
			resources.ApplyResources(this.lblExchangeHeight, "lblExchangeHeight");
			this.lblExchangeHeight.Name = "lblExchangeHeight";
			// 
			// dblLintelWidth
			// 
			this.dblLintelWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblLintelWidth.decimalPlaces = 0;
			this.dblLintelWidth.dValue = 6;
			resources.ApplyResources(this.dblLintelWidth, "dblLintelWidth");
			this.dblLintelWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblLintelWidth.Name = "dblLintelWidth";
			// 
			// dblParabetWidth
			// 
			this.dblParabetWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblParabetWidth.decimalPlaces = 0;
			this.dblParabetWidth.dValue = 6;
			resources.ApplyResources(this.dblParabetWidth, "dblParabetWidth");
			this.dblParabetWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblParabetWidth.Name = "dblParabetWidth";
			// 
			// tbxName
			// 
			// 
			// 
			// 
			this.tbxName.Border.Class = "TextBoxBorder";
			this.tbxName.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.tbxName, "tbxName");
			this.tbxName.Name = "tbxName";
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// btnLogParam
			// 
			this.btnLogParam.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnLogParam.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			resources.ApplyResources(this.btnLogParam, "btnLogParam");
			this.btnLogParam.Name = "btnLogParam";
			this.btnLogParam.TabStop = false;
			this.btnLogParam.Click += new System.EventHandler(this.btnLogParam_Click);
			// 
			// grpDoorMeasure
			// 
			this.grpDoorMeasure.BackColor = System.Drawing.Color.Transparent;
			this.grpDoorMeasure.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpDoorMeasure.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpDoorMeasure.Controls.Add(this.rbFallHeight);
			this.grpDoorMeasure.Controls.Add(this.rbParapetHeight);
			this.grpDoorMeasure.Controls.Add(this.lblDoorWidth);
			this.grpDoorMeasure.Controls.Add(this.lblDoorHeight);
			this.grpDoorMeasure.Controls.Add(this.lblDoorLintel);
			this.grpDoorMeasure.Controls.Add(this.lblDoorParapet);
			this.grpDoorMeasure.Controls.Add(this.lblPlacePoint);
			this.grpDoorMeasure.Controls.Add(this.dblDoorWidth);
			this.grpDoorMeasure.Controls.Add(this.dblDoorHeight);
			this.grpDoorMeasure.Controls.Add(this.dblDoorLintel);
			this.grpDoorMeasure.Controls.Add(this.dblDoorParapet);
			this.grpDoorMeasure.Controls.Add(this.dblPlacePoint);
			resources.ApplyResources(this.grpDoorMeasure, "grpDoorMeasure");
			this.grpDoorMeasure.Name = "grpDoorMeasure";
			// 
			// 
			// 
			this.grpDoorMeasure.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpDoorMeasure.Style.BackColorGradientAngle = 90;
			this.grpDoorMeasure.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpDoorMeasure.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDoorMeasure.Style.BorderBottomWidth = 1;
			this.grpDoorMeasure.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpDoorMeasure.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDoorMeasure.Style.BorderLeftWidth = 1;
			this.grpDoorMeasure.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDoorMeasure.Style.BorderRightWidth = 1;
			this.grpDoorMeasure.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpDoorMeasure.Style.BorderTopWidth = 1;
			this.grpDoorMeasure.Style.CornerDiameter = 4;
			this.grpDoorMeasure.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpDoorMeasure.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpDoorMeasure.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpDoorMeasure.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpDoorMeasure.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rbFallHeight
			// 
			this.rbFallHeight.Checked = true;
			resources.ApplyResources(this.rbFallHeight, "rbFallHeight");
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
			// lblDoorWidth
			// 
			resources.ApplyResources(this.lblDoorWidth, "lblDoorWidth");
			this.lblDoorWidth.Name = "lblDoorWidth";
			// 
			// lblDoorHeight
			// 
			resources.ApplyResources(this.lblDoorHeight, "lblDoorHeight");
			this.lblDoorHeight.Name = "lblDoorHeight";
			// 
			// lblDoorLintel
			// 
			resources.ApplyResources(this.lblDoorLintel, "lblDoorLintel");
			this.lblDoorLintel.Name = "lblDoorLintel";
			// 
			// lblDoorParapet
			// 
			resources.ApplyResources(this.lblDoorParapet, "lblDoorParapet");
			this.lblDoorParapet.Name = "lblDoorParapet";
			// 
			// lblPlacePoint
			// 
			resources.ApplyResources(this.lblPlacePoint, "lblPlacePoint");
			this.lblPlacePoint.Name = "lblPlacePoint";
			// 
			// dblDoorWidth
			// 
			this.dblDoorWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblDoorWidth.decimalPlaces = 0;
			this.dblDoorWidth.dValue = 101;
			resources.ApplyResources(this.dblDoorWidth, "dblDoorWidth");
			this.dblDoorWidth.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblDoorWidth.Name = "dblDoorWidth";
			// 
			// dblDoorHeight
			// 
			this.dblDoorHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblDoorHeight.decimalPlaces = 0;
			this.dblDoorHeight.dValue = 201;
			resources.ApplyResources(this.dblDoorHeight, "dblDoorHeight");
			this.dblDoorHeight.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblDoorHeight.Name = "dblDoorHeight";
			this.dblDoorHeight.Leave += new System.EventHandler(this.dbl_Leave);
			// 
			// dblDoorLintel
			// 
			this.dblDoorLintel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblDoorLintel.decimalPlaces = 0;
			this.dblDoorLintel.dValue = 201;
			resources.ApplyResources(this.dblDoorLintel, "dblDoorLintel");
			this.dblDoorLintel.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblDoorLintel.Name = "dblDoorLintel";
			this.dblDoorLintel.Leave += new System.EventHandler(this.dbl_Leave);
			// 
			// dblDoorParapet
			// 
			this.dblDoorParapet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblDoorParapet.decimalPlaces = 0;
			this.dblDoorParapet.dValue = 0;
			resources.ApplyResources(this.dblDoorParapet, "dblDoorParapet");
			this.dblDoorParapet.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblDoorParapet.Name = "dblDoorParapet";
			this.dblDoorParapet.Leave += new System.EventHandler(this.dbl_Leave);
			// 
			// dblPlacePoint
			// 
			this.dblPlacePoint.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dblPlacePoint.decimalPlaces = 0;
			this.dblPlacePoint.dValue = 0;
			resources.ApplyResources(this.dblPlacePoint, "dblPlacePoint");
			this.dblPlacePoint.MeasureTyp = DoubleEdit.eMeasureTyp.MilliMeter;
			this.dblPlacePoint.Name = "dblPlacePoint";
			// 
			// btnEnlarge
			// 
			this.btnEnlarge.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnEnlarge.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
			resources.ApplyResources(this.btnEnlarge, "btnEnlarge");
			this.btnEnlarge.Name = "btnEnlarge";
			this.btnEnlarge.TabStop = false;
			this.btnEnlarge.Click += new System.EventHandler(this.btnEnlarge_Click);
			// 
			// chbCreatePlacard
			// 
			this.chbCreatePlacard.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.chbCreatePlacard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbCreatePlacard.Checked = true;
			this.chbCreatePlacard.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbCreatePlacard.CheckValue = "Y";
			resources.ApplyResources(this.chbCreatePlacard, "chbCreatePlacard");
			this.chbCreatePlacard.Name = "chbCreatePlacard";
			this.chbCreatePlacard.TabStop = false;
			this.chbCreatePlacard.CheckedChanged += new System.EventHandler(this.chbCreatePlacard_CheckedChanged);
			// 
			// grpPlacard
			// 
			this.grpPlacard.BackColor = System.Drawing.Color.Transparent;
			this.grpPlacard.CanvasColor = System.Drawing.SystemColors.Control;
			this.grpPlacard.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.grpPlacard.Controls.Add(this.rdbR_outside);
			this.grpPlacard.Controls.Add(this.rdbR_inside);
			this.grpPlacard.Controls.Add(this.rdbL_inside);
			this.grpPlacard.Controls.Add(this.rdbL_outside);
			resources.ApplyResources(this.grpPlacard, "grpPlacard");
			this.grpPlacard.Name = "grpPlacard";
			// 
			// 
			// 
			this.grpPlacard.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.grpPlacard.Style.BackColorGradientAngle = 90;
			this.grpPlacard.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.grpPlacard.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPlacard.Style.BorderBottomWidth = 1;
			this.grpPlacard.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.grpPlacard.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPlacard.Style.BorderLeftWidth = 1;
			this.grpPlacard.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPlacard.Style.BorderRightWidth = 1;
			this.grpPlacard.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.grpPlacard.Style.BorderTopWidth = 1;
			this.grpPlacard.Style.CornerDiameter = 4;
			this.grpPlacard.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			this.grpPlacard.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.grpPlacard.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
			// 
			// 
			// 
			this.grpPlacard.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.grpPlacard.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// rdbR_outside
			// 
			// 
			// 
			// 
			this.rdbR_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbR_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbR_outside, "rdbR_outside");
			this.rdbR_outside.Name = "rdbR_outside";
			this.rdbR_outside.TabStop = false;
			// 
			// rdbR_inside
			// 
			// 
			// 
			// 
			this.rdbR_inside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbR_inside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbR_inside, "rdbR_inside");
			this.rdbR_inside.Name = "rdbR_inside";
			this.rdbR_inside.TabStop = false;
			// 
			// rdbL_inside
			// 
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
			// 
			// rdbL_outside
			// 
			// 
			// 
			// 
			this.rdbL_outside.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rdbL_outside.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rdbL_outside, "rdbL_outside");
			this.rdbL_outside.Name = "rdbL_outside";
			this.rdbL_outside.TabStop = false;
			// 
			// grbRelationSide
			// 
			this.grbRelationSide.BackColor = System.Drawing.Color.Transparent;
			this.grbRelationSide.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbRelationSide.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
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
			// 
			// grbAB
			// 
			this.grbAB.BackColor = System.Drawing.Color.Transparent;
			this.grbAB.CanvasColor = System.Drawing.SystemColors.Control;
			this.grbAB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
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
			// 
			// tabItem1
			// 
			this.tabItem1.AttachedControl = this.tabControlPanel1;
			this.tabItem1.Name = "tabItem1";
			resources.ApplyResources(this.tabItem1, "tabItem1");
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.splitContainer1);
			this.tabControlPanel2.Controls.Add(this.tbxPath);
			this.tabControlPanel2.Controls.Add(this.cbMakroUse);
			resources.ApplyResources(this.tabControlPanel2, "tabControlPanel2");
			this.tabControlPanel2.Name = "tabControlPanel2";
			// 
			// 
			// 
			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
			this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
			this.tabControlPanel2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
			this.tabControlPanel2.Style.GradientAngle = 90;
			this.tabControlPanel2.TabItem = this.tabItem2;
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
			this.AdvTListMakro.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
			this.AdvTListMakro.Name = "AdvTListMakro";
			this.AdvTListMakro.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node4});
			this.AdvTListMakro.NodesConnector = this.nodeConnector4;
			this.AdvTListMakro.NodeStyle = this.elementStyle4;
			this.AdvTListMakro.PathSeparator = ";";
			this.AdvTListMakro.Styles.Add(this.elementStyle4);
			this.AdvTListMakro.SelectedIndexChanged += new System.EventHandler(this.AdvTListMakro_SelectedIndexChanged);
			// 
			// node4
			// 
			this.node4.Expanded = true;
			this.node4.Name = "node4";
			resources.ApplyResources(this.node4, "node4");
			// 
			// nodeConnector4
			// 
			this.nodeConnector4.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle4
			// 
			this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle4.Name = "elementStyle4";
			this.elementStyle4.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// bv3dcVorschau
			// 
			resources.ApplyResources(this.bv3dcVorschau, "bv3dcVorschau");
			this.bv3dcVorschau.BackColor = System.Drawing.Color.AliceBlue;
			this.bv3dcVorschau.backColorD3D = System.Drawing.Color.AliceBlue;
			this.bv3dcVorschau.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.bv3dcVorschau.command = null;
			this.bv3dcVorschau.displayMode = BeaverDll.eDisplayModes.Shaded;
			this.bv3dcVorschau.IsCalledFromDormebex = false;
			this.bv3dcVorschau.Name = "bv3dcVorschau";
			this.bv3dcVorschau.objectOrigin = fXYZ1;
			this.bv3dcVorschau.mRefPoint = null;
			this.bv3dcVorschau.ShowContextMenu = true;
			this.bv3dcVorschau.visualDirection = visualAngles1;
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
			// 
			// 
			// 
			this.cbMakroUse.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			resources.ApplyResources(this.cbMakroUse, "cbMakroUse");
			this.cbMakroUse.Name = "cbMakroUse";
			this.cbMakroUse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cbMakroUse.CheckedChanged += new System.EventHandler(this.cbMakroUse_CheckedChanged);
			// 
			// tabItem2
			// 
			this.tabItem2.AttachedControl = this.tabControlPanel2;
			this.tabItem2.Name = "tabItem2";
			resources.ApplyResources(this.tabItem2, "tabItem2");
			// 
			// CreateNewDoorDlg
			// 
			resources.ApplyResources(this, "$this");
			this.buttonCancelVisible = true;
			this.buttonFromStandardVisible = true;
			this.buttonStandardVisible = true;
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "CreateNewDoorDlg";
			this.panelVisible = true;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CreateNewDoorDlg_Load);
			this.Controls.SetChildIndex(this.tabControl1, 0);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			this.tabControlPanel1.PerformLayout();
			this.gpBar.ResumeLayout(false);
			this.gpBar.PerformLayout();
			this.grbFiller.ResumeLayout(false);
			this.grbFiller.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiSideStud)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiFiller)).EndInit();
			this.grbExchange.ResumeLayout(false);
			this.grbExchange.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.iiParabet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iiLintel)).EndInit();
			this.grpDoorMeasure.ResumeLayout(false);
			this.grpDoorMeasure.PerformLayout();
			this.grpPlacard.ResumeLayout(false);
			this.grbRelationSide.ResumeLayout(false);
			this.grbAB.ResumeLayout(false);
			this.tabControlPanel2.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.AdvTListMakro)).EndInit();
			this.ResumeLayout(false);

		}
		#region "Private Methods"
		/// <summary>
		/// Keeps lintel = height + parapet. In parapet mode the lintel is typed, e.g. lintel 2100 −
		/// height 2010 gives parapet 90. In fall height mode the parapet is typed, e.g. height 2010
		/// + parapet 0 gives lintel 2010. Other handlers call this with null arguments after they
		/// change a value.
		/// </summary>
		private void dbl_Leave(object sender, EventArgs e)
	  {
		if (rbParapetHeight.Checked)
		{
		  double dblLintHeight = (dblDoorLintel.dValue - dblDoorHeight.dValue);
		  dblDoorParapet.dValue = dblLintHeight;
		  dblDoorParapet.Text = dblLintHeight.ToString();
		}
		else if (rbFallHeight.Checked)
		{
		  double dblLintHeight1 = (dblDoorHeight.dValue + dblDoorParapet.dValue);
		  dblDoorLintel.dValue = dblLintHeight1;
		  dblDoorLintel.Text = dblLintHeight1.ToString();
		}
	  }

	  /// <summary>
	  /// Opens the log cabin parameter dialog for the current wall and keeps its parameters only on
	  /// OK. TopMost is cleared while the dialog is shown so it can appear above this form.
	  /// </summary>
	  private void btnLogParam_Click(object sender, EventArgs e)
	  {
		LogcabinParamDlg dlg =null;
		try
		{
		// The two constructors differ only in whether the project tree is passed.
		if (IsCalledFromNemetschek)
		{
		  dlg = new LogcabinParamDlg(mProjectTree, mPlugInHRB, mWallID, mLogParams, IsCalledFromNemetschek);
		}
		else
		{
		  dlg = new LogcabinParamDlg(mPlugInHRB, mWallID, mLogParams, IsCalledFromNemetschek);
		}
		TopMost = false;
		dlg.ShowDialog();
		TopMost = true;
		if (dlg.DialogResult == DialogResult.OK)
		{
		  mLogParams = dlg.LogParams;
		}
		}
		catch (Exception ex)
		{
		  Globals.AddError(ex);
		}
		finally
		{
		  // Disposing in finally also releases the dialog when showing it throws.
		  if (dlg != null)
			dlg.Dispose();
		  dlg = null;
		}
	  }

	  /// <summary>
	  /// Shows the enlargement dialog for mNewDoor.mEnlargements, offering the layer names of the
	  /// wall, and hides this form through Opacity while it is open.
	  /// </summary>
	  private void btnEnlarge_Click(object sender, EventArgs e)
	  {
		try
		{
		  //Hole die Layerliste
		  List<string> layerList = StaticHelperMethods.GetLayerNameList(mProjectTree, mWallID);
		  using (ApertureEnlargementDlg alDlg = new ApertureEnlargementDlg(mPlugInHRB, false, true, layerList, null,
							 mNewDoor.mEnlargements,IsCalledFromNemetschek))
		  {
			Opacity = 0;
			alDlg.ShowDialog();
			Opacity = 100;
		  }
		}
		catch (Exception ex)
		{
		  Globals.AddError(ex);
		}
	  }

	  /// <summary>
	  /// Placard side choices are shown only while placard creation is on.
	  /// </summary>
	  private void chbCreatePlacard_CheckedChanged(object sender, EventArgs e)
	  {
		if (chbCreatePlacard.Checked == true)
		  grpPlacard.Visible = true;
		else
		  grpPlacard.Visible = false;
	  }

	  /// <summary>
	  /// Scans all standard doors for an exact, case-sensitive name match. On a match it shows an
	  /// error and returns true. An exception is logged and treated as no duplicate.
	  /// </summary>
	  private bool isInList(string name)
	  {
		try
		{
			bool isInList = false;
			for (int i = 0; i < mStandardDoor.ListDoors.Count; i++)
			{
				if (mStandardDoor.ListDoors[i].Name == name)
					isInList = true;
			}
			if (isInList == true)
			{
				this.TopMost = false;
				MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("StandardExist") + "\n\r" + mPlugInHRB.GetStringFromResMan("NeuEingeben"), "",
								  MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.TopMost = true;
			}
			return isInList;
		}
		catch (Exception ex)
		{
		  Globals.AddError(ex);
		}
		return false;
	  }

	  /// <summary>
	  /// Commits the dialog. An empty name or a duplicate returns false and leaves mNewDoor
	  /// unchanged. Otherwise the control values are copied into mNewDoor and true is returned. An
	  /// exception after copying has started is logged and returns false, leaving mNewDoor partly
	  /// updated.
	  /// </summary>
	  protected override bool EndOK()
	  {
		try
		{
		  if (tbxName.Text != "")
		  {
			if (isInList(tbxName.Text))
			  return false;
			
			mNewDoor.Name = tbxName.Text;
			mNewDoor.Height = dblDoorHeight.dValue;
			mNewDoor.Width = dblDoorWidth.dValue;
			mNewDoor.Parapet = dblDoorParapet.dValue;
			mNewDoor.PositionInWall = dblPlacePoint.dValue;
			mNewDoor.FixParapetHeight = rbParapetHeight.Checked;

			// An empty macro path marks the door as having no macro.
			if (cbMakroUse.Checked)
			  mNewDoor.MakroPath = tbxPath.Text;
			else mNewDoor.MakroPath = "";

			mNewDoor.LintelWidth = dblLintelWidth.dValue;
			mNewDoor.ParabetWidth = dblParabetWidth.dValue;
			mNewDoor.SideStudWidth = dblSideStudWidth.dValue;
			mNewDoor.FillerWidth = dblFillerWidth.dValue;

			mNewDoor.LintelCnt = iiLintel.Value;
			mNewDoor.ParabetCnt = iiParabet.Value;
			mNewDoor.SideStudCnt = iiSideStud.Value;
			mNewDoor.FillerCnt = iiFiller.Value;

			mNewDoor.mFrameCenter = chbFrameCenter.Checked;
			mNewDoor.mFrameDisplacement = dbFrameDisplace.dValue;

			mNewDoor.SetStartA(mStartA);
			mNewDoor.WithFrame = cBoxVisu.Checked;
			//Soll eine Schutzbekleidungsöffnung angelegt werden?
			if (chbCreatePlacard.Checked && chbCreatePlacard.Enabled && IsCalledFromNemetschek == false)
			{
				// The side follows the first checked radio button, falling back to right outside.
				// A cleared or disabled checkbox, or a set caller flag, gives nothing.
				if (rdbL_inside.Checked == true)
				  mNewDoor.mPlacard = eAperPlacard.left_inside;
				else if (rdbL_outside.Checked == true)
				  mNewDoor.mPlacard = eAperPlacard.left_outside;
				else if (rdbR_inside.Checked == true)
				  mNewDoor.mPlacard = eAperPlacard.right_inside;
				else
				  mNewDoor.mPlacard = eAperPlacard.right_outside;
			}
			else
			  mNewDoor.mPlacard = eAperPlacard.nothing;

			// Parameters chosen through btnLogParam win; otherwise they are read from the wall.
			if (mLogParams == null)
				mNewDoor.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
			else
				mNewDoor.mLogParams = mLogParams;

			return true;
		  }
		  else
		  {
			TopMost = false;
			MessageBoxEx.Show(mPlugInHRB.GetStringFromResMan("GiveName"));
			TopMost = true;
			return false;
		  }
		}
		catch (Exception ex)
		{
		  Globals.AddError(ex);
		}
		return false;
	  }
	  
	  /// <summary>
	  /// Loads a macro file into an NC tree, previews it, and takes the largest X extent as width
	  /// and the largest Y or Z extent as height over the node boxes. Example: boxes of 900×2000×60
	  /// and 1000×2100×80 give width 1000 and height 2100. A missing file is not loaded but still
	  /// takes the preview branch.
	  /// </summary>
	  private void setDoor(string sPath)
	  {
		NCTreeStructW zeichnung = new NCTreeStructW();
		if (File.Exists(sPath) || sPath == "")
		  zeichnung.LoadFromXML(sPath);

		int i = 0;
		zeichnung.NODE_SetAsCurrent(0);
		// Apart from a missing file, only trees whose first node reports machine number 30003 are
		// accepted.
		if (zeichnung.NODE_GetMachineNumber() == 30003 || !File.Exists(sPath))
		{
			bv3dcVorschau.ShowNcTree(zeichnung, new fXYZ(0, 0, 0), new VisualAngles(19, 19), 0);
			double dblLenX = 0.0, dblLenY = 0.0, dblLenZ = 0.0;
			XYZW vecPt = new XYZW(0, 0, 0);
			XYZW vecPt2 = new XYZW(0, 0, 0);
			mMakroParaLx = 0;
			mMakroParaWy = 0;
			// Walks the nodes by index until NODE_SetAsCurrent fails; each box found can raise the
			// maxima.
			while (zeichnung.NODE_SetAsCurrent(i))
			{

			  if (zeichnung.NODE_GetBox(true, vecPt, vecPt2, false))
			  {
				dblLenX = vecPt2.GetX() - vecPt.GetX();
				dblLenY = vecPt2.GetY() - vecPt.GetY(); // Y ist in der Makroerstellung die Höhe
				dblLenZ = vecPt2.GetZ() - vecPt.GetZ(); // Z ist in der Makroerstellung die Dicke
				if (mMakroParaLx < dblLenX)
				  mMakroParaLx = dblLenX;
				if (mMakroParaWy < dblLenY)
				  mMakroParaWy = dblLenY;
				if (mMakroParaWy < dblLenZ)
				  mMakroParaWy = dblLenZ;
			  }
			  i = i + 1;
			  if (zeichnung.NODE_SetAsCurrent(i) == false)
				i = i + 1;
			}

			//deaktiviere Öffnungsgrößen bzw. rufe Eingabefelder wieder auf
			if (cbMakroUse.Checked == true)
			  cbMakroUse.Checked = false;
			// Unchecking first makes CheckedChanged fire even when the box was already checked, so
			// the new macro size is applied.
			cbMakroUse.Checked = true;
		}
		else
		{
			TopMost = false;
			MessageBox.Show(mPlugInHRB.GetStringFromResMan("OnlyDoor"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			TopMost = true;
		}
	  }

	  /// <summary>
	  /// Turning macro use on saves the typed size, replaces it with the macro size, locks both
	  /// boxes and turns visualisation off. Turning it off restores the saved size and unlocks the
	  /// boxes. Each path reruns dbl_Leave so the lintel or parapet follows the new height.
	  /// </summary>
	  private void cbMakroUse_CheckedChanged(object sender, EventArgs e)
	  {
		if (cbMakroUse.Checked)
		{
		  mOldWinWidth= dblDoorWidth.dValue;
		  mOldWinHeight = dblDoorHeight.dValue;
		  dblDoorHeight.dValue = mMakroParaWy;
		  dblDoorWidth.dValue = mMakroParaLx;
		  dblDoorHeight.Enabled = false;
		  dblDoorWidth.Enabled = false;
		  dbl_Leave(null, null);
		  // Saved before visualisation is turned off, so turning macro use off can turn it back
		  // on.
		  mWillWithVisu = cBoxVisu.Checked;
		  if (cBoxVisu.Checked)
			cBoxVisu.Checked = false;
		  mWillWithMakro = true;
		}
		else
		{
		  dblDoorWidth.dValue = mOldWinWidth;
		  dblDoorHeight.dValue = mOldWinHeight;
		  dbl_Leave(null, null);
		  dblDoorHeight.Enabled = true;
		  dblDoorWidth.Enabled = true;
		  if (mWillWithVisu)
			cBoxVisu.Checked = mWillWithVisu;
		}
	  }

	  /// <summary>
	  /// Turning visualisation on remembers and clears macro use and shows the frame group. Turning
	  /// it off restores macro use if it was wanted and hides the group. The load handler calls
	  /// this with null to match gpBar to the initial check state.
	  /// </summary>
	  private void cBoxVisu_CheckedChanged(object sender, EventArgs e)
	  {
		if (cBoxVisu.Checked)
		{
		  mWillWithMakro = cbMakroUse.Checked;
		  cbMakroUse.Checked = false;
		  mWillWithVisu = true;
		  gpBar.Visible = true;
		}
		else
		{
		  if (mWillWithMakro)
			cbMakroUse.Checked = mWillWithMakro;
		  gpBar.Visible = false;

		}

	  }

	  /// <summary>
	  /// Clears the preview first. No selection or a folder node leaves it empty. A file node is
	  /// loaded and checked once, and its NC tree is cached in the node's Tag for later selections.
	  /// </summary>
	  private void AdvTListMakro_SelectedIndexChanged(object sender, EventArgs e)
	  {
		bv3dcVorschau.D3DModelCache.Clear();
		bv3dcVorschau.ClearRunningObjs();
		bv3dcVorschau.ShowD3DModel(new D3DSolidModel(), null, null, 1);
		if (AdvTListMakro.SelectedNode == null || AdvTListMakro.SelectedNode.TagString == "D" || (AdvTListMakro.SelectedNode.Tag as string) == "D")
		  return;

	   
		// File nodes keep their full path in Name.
		string sFilename = AdvTListMakro.SelectedNode.Name;
		NCTreeStructW nc = new NCTreeStructW();
		if (!(AdvTListMakro.SelectedNode.Tag is NCTreeStructW))
		{
		  nc.LoadFromXML(sFilename);
		  if (nc == null)
		  {
			TopMost = false;
			MessageBox.Show(mPlugInHRB.GetStringFromResMan("WrongForm"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			TopMost = true;
			return;
		  }
		  nc.NODE_SetAsCurrent(0);
		  int iMachineNumberNC = nc.NODE_GetMachineNumber();
		  if (iMachineNumberNC != 30003)
		  {
			TopMost = false;
			MessageBox.Show(mPlugInHRB.GetStringFromResMan("WrongTypeMakro"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			TopMost = true;
			return;
		  }
		  // Caching here makes the else branch take the stored tree next time.
		  AdvTListMakro.SelectedNode.Tag = nc;
		}
		else
		{
		  nc = AdvTListMakro.SelectedNode.Tag as NCTreeStructW;
		}
		// setDoor reads the file again from this path and applies the macro size.
		tbxPath.Text = sFilename;

		setDoor(sFilename);
	  }


	  /// <summary>
	  /// Nach einem Knoten tief suchen - Quelle http://mycsharp.de/wbb2/thread.php?postid=379663#post379663
	  /// </summary>
	  /// <param name="n"></param>
	  /// <param name="name"></param>
	  private void SelectNode(DevComponents.AdvTree.Node n, string name)
	  {
		// Depth-first search that compares each node's Name with tbxPath.Text, so the caller sets
		// that text first. The search stops at the first match.
		for (int i = 0; i < n.Nodes.Count; i++)
		{
		  DevComponents.AdvTree.Node ne = n.Nodes[i];
		  if (ne.Name.Equals(tbxPath.Text))
		  {
			AdvTListMakro.SelectedNode = ne;
			return;
		  }
		  else if ((string)ne.TagString == "D")
		  {
			if (ne.HasChildNodes) SelectNode(ne, name);
		  }
		}
	  }
		/// <summary>
		/// Returns the last path segment up to its first dot, skipping one trailing backslash.
		/// Example: "C:\M\Door1.xml" gives "Door1" and "C:\M\Folder\" gives "Folder".
		/// </summary>
		private static string getName(string p)
		{
			string[] p2 = p.Split('\\');
			if (p2[p2.Length - 1] == string.Empty)
				return p2[p2.Length - 2].Split('.')[0];
			return p2[p2.Length - 1].Split('.')[0];
		}
		/// <summary>
		/// Seeds the controls from an existing door and always proposes the name "NewDoor". The
		/// lintel is derived as parapet + height, e.g. 0 + 2010 = 2010. rb_CheckedChanged is called
		/// directly so the enabled boxes and the derived value follow the door's mode.
		/// </summary>
		private void FieldsDataSet(Door door)
		{
			try
			{
				tbxName.Text = "NewDoor";
				dblDoorHeight.dValue = door.Height;
                dblDoorWidth.dValue = door.Width;
				dblDoorParapet.dValue = door.Parapet;
                dblDoorLintel.dValue = door.Parapet + door.Height;
				if (door.FixParapetHeight){
					rbParapetHeight.Checked = door.FixParapetHeight;
					rb_CheckedChanged(rbParapetHeight, null);
				}
				else{
					rbFallHeight.Checked = true;
					rb_CheckedChanged(rbParapetHeight, null);
				}
				dblParabetWidth.dValue = door.ParabetWidth;
				dblLintelWidth.dValue = door.LintelWidth;
				dblSideStudWidth.dValue = door.SideStudWidth;
				dblFillerWidth.dValue = door.FillerWidth;
				iiParabet.Value = door.ParabetCnt;
				iiLintel.Value = door.LintelCnt;
				iiFiller.Value = door.FillerCnt;
				iiSideStud.Value = door.SideStudCnt;

				// The macro is reselected only for doors without a frame, in line with the two
				// options excluding each other.
				if (door.MakroPath != "" && !door.WithFrame){
					tbxPath.Text = door.MakroPath;
					SelectNode(AdvTListMakro.Nodes[0], door.MakroPath);
				}
				// Zero means no placard; unchecking then hides the side choices through
				// chbCreatePlacard's handler.
				if (door.mPlacard == 0)
					chbCreatePlacard.Checked = false;
				else
					if (eAperPlacard.left_inside == door.mPlacard){
						rdbL_inside.Checked = true;
					}
					else
						if (eAperPlacard.left_outside == door.mPlacard){
							rdbL_outside.Checked = true;
						}
						else
							if (eAperPlacard.right_inside == door.mPlacard){
								rdbR_inside.Checked = true;
							}
							else
								if (eAperPlacard.right_outside == door.mPlacard){
									rdbR_outside.Checked = true;
								}
				// Ensures the door carries log parameters, reading them from the wall when it has
				// none, and copies them into mLogParams for EndOK.
				if (door.mLogParams == null)
					door.mLogParams = LogcabinApertureParam.GetLogcabinApertrueParamFromWall(mProjectTree, mWallID);
				else
					if (mLogParams != null && door.mLogParams == null)
						door.mLogParams = mLogParams;
					else
						mLogParams = door.mLogParams;
				mLogParams = door.mLogParams;
			}
			catch (Exception ex)
			{
			  Globals.AddError(ex);
			}
		}

	  /// <summary>
	  /// Shrinking and regrowing the preview by one pixel makes it resize and redraw.
	  /// </summary>
	  private void tabControl1_Click(object sender, EventArgs e)
	  {
		// Seite refreshen
		bv3dcVorschau.Width -= 1;
		bv3dcVorschau.Width += 1;
	  }

	  /// <summary>
	  /// Acts only for the button that becomes checked. Fall height makes the parapet editable and
	  /// the lintel derived; parapet height does the reverse. The value is then recomputed through
	  /// dbl_Leave. Both buttons are set explicitly so they stay in step when this is called
	  /// directly.
	  /// </summary>
	  private void rb_CheckedChanged(object sender, EventArgs e)
	  {
		RadioButton rb = sender as RadioButton;
		if (rb.Checked)
		{
		  if (rb.Name == "rbFallHeight")
		  {
			dblDoorParapet.Enabled = true;
			dblDoorLintel.Enabled = false;
			rbParapetHeight.Checked = false;
			rbFallHeight.Checked = true;
		  }
		  else if (rb.Name == "rbParapetHeight")
		  {
			     dblDoorLintel.Enabled = true;
			     dblDoorParapet.Enabled = false;
			     rbFallHeight.Checked = false;
			     rbParapetHeight.Checked = true;
		  }
			   dbl_Leave(null, null);
		
		}
	  }

		/// <summary>
		/// Runs after the constructor: refreshes the preview, hides the A/B and front/middle/back
		/// groups, matches gpBar to cBoxVisu and reapplies fall height mode if that button is
		/// checked.
		/// </summary>
		private void CreateNewDoorDlg_Load(object sender, EventArgs e)
		{
			// Seite refreshen
			bv3dcVorschau.Width -= 1;
			bv3dcVorschau.Width += 1;
			
			grbAB.Visible = false;
			grbRelationSide.Visible = false;
			cBoxVisu_CheckedChanged(null, null);
			rb_CheckedChanged(rbFallHeight, null);
		}

		/// <summary>
		/// The displacement is editable only when the frame is not centred.
		/// </summary>
		private void chbFrameCenter_CheckedChanged(object sender, EventArgs e)
		{
			if (chbFrameCenter.Checked)
			{
				dbFrameDisplace.Enabled = false;
				lbFrameDisplace.Enabled = false;
			}
			else
			{
				dbFrameDisplace.Enabled = true;
				lbFrameDisplace.Enabled = true;
			}
		}

		public bool mIsOnLoad = true;
		/// <summary>
		/// Wall id used for the layer and log parameter lookups; starts at -1.
		/// </summary>
		private int mWallID = -1;
		public bool mFront = true;
		public bool mMiddle = false;
		/// <summary>
		/// Passed to mNewDoor.SetStartA in EndOK.
		/// </summary>
		public bool mStartA = true;
		#endregion

		public Door NewDoor
		{
			get { return mNewDoor; }
			set { mNewDoor = value; }
		}
		/// <summary>
		/// The door being built; EndOK writes into it and NewDoor exposes it.
		/// </summary>
		private Door mNewDoor = new Door();
		/// <summary>
		/// Macro folder one level above the startup directory; it is also the root node's Name.
		/// </summary>
		string dPath = Application.StartupPath + @"\..\Makro\";
	}
}
