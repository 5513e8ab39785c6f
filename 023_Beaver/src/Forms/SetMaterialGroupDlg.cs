/*
 * Lets the user view and change the material, 2D line colour, fill colour, hatch and pen width for
 * component types, which are shown in a tree of groups built from machine-number collections.
 * Selecting a node stores its tag in mMashinBuffer, and RefreshDialog reloads every control from
 * MaterialDefaults using the filter of machine numbers for that tag. The picture-box and combo
 * handlers then write edits back to every machine in the same filter. On OK, standards mode saves
 * the defaults; otherwise the project tree is searched from the root chosen by the scope buttons
 * and the chosen materials are assigned to matching nodes. Click handlers are detached in the
 * constructors and reattached only by RefreshDialog, so editing starts once a node is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

using DevComponents.AdvTree;

using Beaver.Commands.Material;

using BeaverDll.Common;
using BeaverDll.View3D.XModel;
using BeaverRes;

using MCppLink;
using DevComponents.DotNetBar.Controls;
using BeaverDll.View2D;

namespace Beaver.Forms
{

	public class SetMaterialGroupDlg : BeaverBaseForm
	{
		private Label lblMaterial;
		private Label lblCurrMat;
		private PictureBox picBoxPreview;
		private ToolTip tTip;

		private bool mIsEndOk;
		/// <summary>
		/// Machine number of the selected tree node, -1 until a node is selected. RefreshDialog
		/// returns early on negative values, and the preview-click and line-width handlers do
		/// nothing below 1.
		/// </summary>
		private int mMashinBuffer = -1;
		// Class for loading IniAwsFiles
		private IniAwsFiles mMat = new IniAwsFiles();
		/// <summary>
		/// Root node ID for BOUGH_GetTreeIDArray searches. It is 0 for the project and layer
		/// scopes; otherwise RaidioBtn_CheckedChanged sets it to the current storey or
		/// build-section ID.
		/// </summary>
		private int mStartSerchID = 0;
		/// <summary>
		/// Per-machine defaults (material, line colour, fill colour, hatch, pen) that all handlers
		/// read and write; colours are kept as decimal strings of Color.ToArgb values.
		/// </summary>
		private MaterialDefaults mMatDefs;
		/// <summary>
		/// Machine numbers whose material was changed through picBoxPreview_Click, without
		/// duplicates. It is created only outside standards mode and is read by
		/// ReplaceComponentsALL when chbOnlySelectedMats is checked.
		/// </summary>
		private intCollection mMachineInts;
		private longArrayW mCompsToChange;

		/// <summary>
		/// Decides whether OK saves the edited defaults (true) or applies materials to project
		/// nodes (false), and which controls the constructors hide.
		/// </summary>
		private bool mbSetStandards = false;

		// form controls
		private Label lbl3DView;
		private Label lblLineColor2D;
		private Label lblCurrLineColor;
		private Label lblLineColor;
		/// <summary>
		/// BackColor holds the current 2D line colour, which is also the foreground colour of the
		/// hatch preview drawn on picBoxHatching.
		/// </summary>
		public PictureBox picBoxColor;
		private Label lblLineWidth;
		private ComboBox cboLineWidth;
		private GroupPanel groupBox1;
		private CheckBoxX rBtnLayer;
		private CheckBoxX rBtnBuildSec;
		private CheckBoxX rBtnStorey;
		private CheckBoxX rBtnProject;
		private CheckBoxX chbOnlySelectedMats;
		private AdvTree tViewCompTyps;
		private NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Constructor used inside the main window. The Click handlers attached by
		/// InitializeComponent are removed here, so the picture boxes ignore clicks until
		/// RefreshDialog reattaches them. MaterialDefaults, the string manager and the project tree
		/// are set only when a parent exists.
		/// </summary>
		internal SetMaterialGroupDlg( MDIParent parent, bool setStandards,string captionText) : base(parent)
        {
			// Required for Windows Form Designer support
			InitializeComponent();
            this.Text = captionText;
			InitComboBox();
			this.cboLineWidth.Enabled = false;
            // events
            this.picBoxPreview.Click -= new System.EventHandler(this.picBoxPreview_Click);   // ADDFUNCTION SOLIDMATERIAL
			this.picBoxColor.Click -= new EventHandler(picBoxHatching_Click);
			this.picBoxHatching.Click -= new EventHandler(picBoxHatching_Click);
          

			if( this.mMdiParent != null ) 
			{
				this.mMatDefs = new MaterialDefaults();
				this.mStrMan = this.mMdiParent.StrMan;
				this.SetProjectTree( this.mMdiParent.NcTree );
			}

			this.mbSetStandards = setStandards;
			this.buttonFromStandardVisible = buttonStandardVisible = false;
			// Standards mode hides the scope buttons and forces chbOnlySelectedMats off. Project
			// mode instead hides the 2D line controls and creates the list that
			// AddMachineNumberToIntCol fills.
			if(setStandards)
			{
				this.groupBox1.Visible = false;
				this.chbOnlySelectedMats.Visible = false;
				this.chbOnlySelectedMats.Checked = false;
			}
			else
			{
				this.picBoxColor.Visible = false;
				this.picBoxHatching.Visible = false;
				this.lblLineColor2D.Visible = false;
				this.lblLineWidth.Visible = false;
				this.cboLineWidth.Visible = false;
				this.mMachineInts = new intCollection();
			}
		}

	
		/// <summary>
		/// Constructor that takes the tree and string manager directly instead of a parent window.
		/// A null tree selects the single-material icon; otherwise the group icon is used.
		/// </summary>
		public SetMaterialGroupDlg(bool setStandards, bool isCalledFromNemetschek, NCTreeStructW tree, StringManager strMan, string captionText) : base(isCalledFromNemetschek,strMan, tree)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			this.Text = captionText;

			if (tree == null)
			{
				this.Icon = new System.Drawing.Icon(typeof(MDIParent), "Images.Material_change.ico");
			}
			else
			{
			    this.Icon = new System.Drawing.Icon(typeof(MDIParent), "Images.Material.Material_change_Group.ico");
			}

			this.InitComboBox();
			this.cboLineWidth.Enabled = false;
			// events
			this.picBoxPreview.Click -= new System.EventHandler(this.picBoxPreview_Click);   // ADDFUNCTION SOLIDMATERIAL
			this.picBoxColor.Click -= new EventHandler(this.picBoxHatching_Click);
			this.picBoxHatching.Click -= new EventHandler(this.picBoxHatching_Click);


			this.mMatDefs = new MaterialDefaults();

			this.mbSetStandards = setStandards;
			this.SetProjectTree(tree);
			
            this.buttonFromStandardVisible = buttonStandardVisible = false;
			if (setStandards)
			{
				this.groupBox1.Visible = false;
				this.chbOnlySelectedMats.Visible = false;
				this.chbOnlySelectedMats.Checked = false;
			}
			else
			{
				this.picBoxColor.Visible = false;
				this.picBoxHatching.Visible = false;
				this.lblLineColor2D.Visible = false;
				this.lblLineWidth.Visible = false;
				this.cboLineWidth.Visible = false;
				this.mMachineInts = new intCollection();
				// if the dialog is called from Nemetschek, some controls should be invisible
				if (isCalledFromNemetschek)
				{
					this.rBtnLayer.Visible = false;
				}
			}

			// control objects for program mode Nemetschek
			if(isCalledFromNemetschek)
			{
				this.lblLineWidth.Visible = false;
				this.cboLineWidth.Visible = false;
				this.rBtnProject.Text = this.mStrMan.FindStringByKey("all_TB");
				this.rBtnStorey.Text = this.mStrMan.FindStringByKey("active_TB");
				this.rBtnBuildSec.Text = this.mStrMan.FindStringByKey("workable_TB");
				// init the mChangedIds
				this.mChangedIds = new List<int>();
			}
		}

		/// <summary>
		/// Node IDs handled by ReplaceComponents when mIsCalledFromNemetschek is set. Each ID is
		/// added before its material is set, so it is listed even if NODE_SetMaterial returns
		/// false.
		/// </summary>
		private List<int> mChangedIds;

		// returns the mChangedIds
		public List<int> GetChangedIds()
		{
			return this.mChangedIds;
		}

		#region public functions for accessing fields and properties
		// return the actual selected sort mode
		public int GetSelectedRButtonNr()
		{
			// Maps rBtnProject to 0, rBtnStorey to 1 and rBtnBuildSec to 2; both the layer button
			// and no checked button give -1.
			if(this.rBtnProject.Checked)
				return 0;
			if(this.rBtnStorey.Checked)
				return 1;
			if(this.rBtnBuildSec.Checked)
				return 2;
			else
				return -1;
		}
		#endregion


		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code

		private System.Windows.Forms.Label lbHatching;
		/// <summary>
		/// Tag holds the hatch value from MaterialDefaults: null, an integer hatch number, or an
		/// image file path. The click handler and RefreshDialog branch on which of these it is.
		/// </summary>
		public System.Windows.Forms.PictureBox picBoxHatching;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbFillColor;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetMaterialGroupDlg));
			this.lblMaterial = new System.Windows.Forms.Label();
			this.lblCurrMat = new System.Windows.Forms.Label();
			this.picBoxPreview = new System.Windows.Forms.PictureBox();
			this.tTip = new System.Windows.Forms.ToolTip(this.components);
			this.picBoxColor = new System.Windows.Forms.PictureBox();
			this.picBoxHatching = new System.Windows.Forms.PictureBox();
			this.lbl3DView = new System.Windows.Forms.Label();
			this.lblLineColor2D = new System.Windows.Forms.Label();
			this.lblCurrLineColor = new System.Windows.Forms.Label();
			this.lblLineColor = new System.Windows.Forms.Label();
			this.lblLineWidth = new System.Windows.Forms.Label();
			this.cboLineWidth = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new DevComponents.DotNetBar.Controls.GroupPanel();
			this.rBtnLayer = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rBtnBuildSec = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rBtnStorey = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.rBtnProject = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.chbOnlySelectedMats = new DevComponents.DotNetBar.Controls.CheckBoxX();
			this.tViewCompTyps = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.lbHatching = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbFillColor = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxColor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxHatching)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tViewCompTyps)).BeginInit();
			this.SuspendLayout();
			// lblMaterial
			resources.ApplyResources(this.lblMaterial, "lblMaterial");
			this.lblMaterial.Name = "lblMaterial";
			// lblCurrMat
			resources.ApplyResources(this.lblCurrMat, "lblCurrMat");
			this.lblCurrMat.Name = "lblCurrMat";
			// picBoxPreview
			this.picBoxPreview.BackColor = System.Drawing.Color.Transparent;
			this.picBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.picBoxPreview, "picBoxPreview");
			this.picBoxPreview.Name = "picBoxPreview";
			this.picBoxPreview.TabStop = false;
			this.tTip.SetToolTip(this.picBoxPreview, resources.GetString("picBoxPreview.ToolTip"));
			this.picBoxPreview.Click += new System.EventHandler(this.picBoxPreview_Click);
			this.picBoxPreview.MouseEnter += new System.EventHandler(this.picBox_MouseEnter);
			this.picBoxPreview.MouseLeave += new System.EventHandler(this.picBox_MouseLeave);
			// picBoxColor
			this.picBoxColor.BackColor = System.Drawing.Color.Transparent;
			this.picBoxColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.picBoxColor, "picBoxColor");
			this.picBoxColor.Name = "picBoxColor";
			this.picBoxColor.TabStop = false;
			this.tTip.SetToolTip(this.picBoxColor, resources.GetString("picBoxColor.ToolTip"));
			this.picBoxColor.Click += new System.EventHandler(this.picBoxHatching_Click);
			this.picBoxColor.MouseEnter += new System.EventHandler(this.picBox_MouseEnter);
			this.picBoxColor.MouseLeave += new System.EventHandler(this.picBox_MouseLeave);
			// picBoxHatching
			this.picBoxHatching.BackColor = System.Drawing.Color.Transparent;
			this.picBoxHatching.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.picBoxHatching, "picBoxHatching");
			this.picBoxHatching.Name = "picBoxHatching";
			this.picBoxHatching.TabStop = false;
			this.tTip.SetToolTip(this.picBoxHatching, resources.GetString("picBoxHatching.ToolTip"));
			this.picBoxHatching.Click += new System.EventHandler(this.picBoxHatching_Click);
			this.picBoxHatching.MouseEnter += new System.EventHandler(this.picBox_MouseEnter);
			this.picBoxHatching.MouseLeave += new System.EventHandler(this.picBox_MouseLeave);
			// lbl3DView
			resources.ApplyResources(this.lbl3DView, "lbl3DView");
			this.lbl3DView.Name = "lbl3DView";
			// lblLineColor2D
			resources.ApplyResources(this.lblLineColor2D, "lblLineColor2D");
			this.lblLineColor2D.Name = "lblLineColor2D";
			// lblCurrLineColor
			resources.ApplyResources(this.lblCurrLineColor, "lblCurrLineColor");
			this.lblCurrLineColor.Name = "lblCurrLineColor";
			// lblLineColor
			resources.ApplyResources(this.lblLineColor, "lblLineColor");
			this.lblLineColor.Name = "lblLineColor";
			// lblLineWidth
			resources.ApplyResources(this.lblLineWidth, "lblLineWidth");
			this.lblLineWidth.Name = "lblLineWidth";
			// cboLineWidth
			resources.ApplyResources(this.cboLineWidth, "cboLineWidth");
			this.cboLineWidth.Name = "cboLineWidth";
			this.cboLineWidth.SelectedIndexChanged += new System.EventHandler(this.cboLineWidth_SelectedIndexChanged);
			// groupBox1
			this.groupBox1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.groupBox1.Style.BackColorGradientAngle = 90;
			this.groupBox1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.groupBox1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.groupBox1.Style.BorderBottomWidth = 1;
			this.groupBox1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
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
			this.groupBox1.CanvasColor = System.Drawing.SystemColors.Control;
			this.groupBox1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.groupBox1.Controls.Add(this.rBtnLayer);
			this.groupBox1.Controls.Add(this.rBtnBuildSec);
			this.groupBox1.Controls.Add(this.rBtnStorey);
			this.groupBox1.Controls.Add(this.rBtnProject);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.groupBox1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// rBtnLayer
			this.rBtnLayer.BackColor = System.Drawing.Color.Transparent;
			this.rBtnLayer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rBtnLayer.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rBtnLayer, "rBtnLayer");
			this.rBtnLayer.Name = "rBtnLayer";
			this.rBtnLayer.TabStop = false;
			this.rBtnLayer.CheckedChanged += new System.EventHandler(this.RaidioBtn_CheckedChanged);
			// rBtnBuildSec
			this.rBtnBuildSec.BackColor = System.Drawing.Color.Transparent;
			this.rBtnBuildSec.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rBtnBuildSec.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rBtnBuildSec, "rBtnBuildSec");
			this.rBtnBuildSec.Name = "rBtnBuildSec";
			this.rBtnBuildSec.TabStop = false;
			this.rBtnBuildSec.CheckedChanged += new System.EventHandler(this.RaidioBtn_CheckedChanged);
			// rBtnStorey
			this.rBtnStorey.BackColor = System.Drawing.Color.Transparent;
			this.rBtnStorey.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rBtnStorey.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			resources.ApplyResources(this.rBtnStorey, "rBtnStorey");
			this.rBtnStorey.Name = "rBtnStorey";
			this.rBtnStorey.TabStop = false;
			this.rBtnStorey.CheckedChanged += new System.EventHandler(this.RaidioBtn_CheckedChanged);
			// rBtnProject
			this.rBtnProject.BackColor = System.Drawing.Color.Transparent;
			this.rBtnProject.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rBtnProject.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
			this.rBtnProject.Checked = true;
			this.rBtnProject.CheckState = System.Windows.Forms.CheckState.Checked;
			this.rBtnProject.CheckValue = "Y";
			resources.ApplyResources(this.rBtnProject, "rBtnProject");
			this.rBtnProject.Name = "rBtnProject";
			this.rBtnProject.TabStop = false;
			this.rBtnProject.CheckedChanged += new System.EventHandler(this.RaidioBtn_CheckedChanged);
			// chbOnlySelectedMats
			this.chbOnlySelectedMats.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.chbOnlySelectedMats.Checked = true;
			this.chbOnlySelectedMats.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbOnlySelectedMats.CheckValue = "Y";
			resources.ApplyResources(this.chbOnlySelectedMats, "chbOnlySelectedMats");
			this.chbOnlySelectedMats.Name = "chbOnlySelectedMats";
			// tViewCompTyps
			this.tViewCompTyps.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.tViewCompTyps.AllowDrop = true;
			this.tViewCompTyps.BackColor = System.Drawing.SystemColors.Window;
			this.tViewCompTyps.BackgroundStyle.Class = "TreeBorderKey";
			this.tViewCompTyps.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.tViewCompTyps.LicenseKey = "YOUR-ADVTREE-LICENSE-KEY";
			resources.ApplyResources(this.tViewCompTyps, "tViewCompTyps");
			this.tViewCompTyps.Name = "tViewCompTyps";
			this.tViewCompTyps.NodesConnector = this.nodeConnector1;
			this.tViewCompTyps.NodeStyle = this.elementStyle1;
			this.tViewCompTyps.PathSeparator = ";";
			this.tViewCompTyps.Styles.Add(this.elementStyle1);
			this.tViewCompTyps.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.tViewCompTyps_AfterNodeSelect);
			this.tViewCompTyps.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.tViewCompTyps_BeforeNodeDrop);
			this.tViewCompTyps.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.tViewCompTyps_NodeDoubleClick);
			// nodeConnector1
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// elementStyle1
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// lbHatching
			resources.ApplyResources(this.lbHatching, "lbHatching");
			this.lbHatching.Name = "lbHatching";
			// label1
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// lbFillColor
			resources.ApplyResources(this.lbFillColor, "lbFillColor");
			this.lbFillColor.Name = "lbFillColor";
			// SetMaterialGroupDlg
			resources.ApplyResources(this, "$this");
            this.buttonCancelVisible = true;
            buttonFromStandardVisible = true;
            buttonStandardVisible = true;
			this.Controls.Add(this.lbFillColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbHatching);
			this.Controls.Add(this.picBoxHatching);
			this.Controls.Add(this.tViewCompTyps);
			this.Controls.Add(this.chbOnlySelectedMats);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cboLineWidth);
			this.Controls.Add(this.lblLineWidth);
			this.Controls.Add(this.lblLineColor);
			this.Controls.Add(this.lblCurrLineColor);
			this.Controls.Add(this.lblLineColor2D);
			this.Controls.Add(this.lbl3DView);
			this.Controls.Add(this.picBoxColor);
			this.Controls.Add(this.picBoxPreview);
			this.Controls.Add(this.lblMaterial);
			this.Controls.Add(this.lblCurrMat);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetMaterialGroupDlg";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SetMaterialGroupDlg_FormClosed);
			this.MouseEnter += new System.EventHandler(this.SetMaterialGroupDlg_MouseEnter);
			this.Controls.SetChildIndex(this.lblCurrMat, 0);
			this.Controls.SetChildIndex(this.lblMaterial, 0);
			this.Controls.SetChildIndex(this.picBoxPreview, 0);
			this.Controls.SetChildIndex(this.picBoxColor, 0);
			this.Controls.SetChildIndex(this.lbl3DView, 0);
			this.Controls.SetChildIndex(this.lblLineColor2D, 0);
			this.Controls.SetChildIndex(this.lblCurrLineColor, 0);
			this.Controls.SetChildIndex(this.lblLineColor, 0);
			this.Controls.SetChildIndex(this.lblLineWidth, 0);
			this.Controls.SetChildIndex(this.cboLineWidth, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.chbOnlySelectedMats, 0);
			this.Controls.SetChildIndex(this.tViewCompTyps, 0);
			this.Controls.SetChildIndex(this.picBoxHatching, 0);
			this.Controls.SetChildIndex(this.lbHatching, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.lbFillColor, 0);
			((System.ComponentModel.ISupportInitialize)(this.picBoxPreview)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxColor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxHatching)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tViewCompTyps)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion

		#region PictureBoxEvents
		/// <summary>
		/// Opens the material command for the shown material. Unless it is cancelled, the new
		/// material is shown, previewed and written to every machine in the selected entry's
		/// filter. A node double click also calls this method.
		/// </summary>
		private void picBoxPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(this.lblMaterial.Text.Length == 0) 
				{
					return;
				}
				// The dialog is made fully transparent while the material command shows its own
				// window; the finally block restores the opacity.
				this.Opacity = 0.0;

				CmdInitSetMaterial cmdInitSetMaterial = null;
				if(!mIsCalledFromNemetschek)
				{
					cmdInitSetMaterial = new CmdInitSetMaterial(mMdiParent,true,this.lblMaterial.Text);
				}
				else
				{
					cmdInitSetMaterial = new CmdInitSetMaterial(null,true,this.lblMaterial.Text, true);
				}
				if(cmdInitSetMaterial.GetDialogResult == DialogResult.Cancel) return;
				
				this.lblMaterial.Text = cmdInitSetMaterial.msMatNameKurz;
                ViewManager.RefreshMaterialPreview(picBoxPreview, lblMaterial.Text);

				// Add the mMashinBuffer to the intCollection mMashinInts
				this.AddMachineNumberToIntCol(this.mMashinBuffer);

				//if there is apropiate the mMashinBuffer <1 it is not a component
				
				if(this.mMashinBuffer < 1) 
				{
					return;
				}

				// get the filter for the selected component in mMashinBuffer
				longArrayW FilterForComp = this.mMatDefs.GetFilterForComp(this.mMashinBuffer);
				// set the lblMaterial in the defaults for all components
				for (int i = 0; i < FilterForComp.Count;i++)
				{
					// Every machine sharing the selected entry's filter gets the same material, so
					// one click changes the whole filter group.
					this.mMatDefs.SetMaterialByMachine(FilterForComp.ItemVal(i), this.lblMaterial.Text);
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				this.Opacity = 100;
			}
		}
		#region Hatching
		/// <summary>
		/// Opens the 2D properties dialog with the current line colour, the stored fill colour of
		/// the first filtered machine and the current hatch tag. On OK it updates both colour
		/// boxes, redraws the hatch preview and stores the values for each filtered machine.
		/// TopMost is cleared so the child dialog can show above this one.
		/// </summary>
		private void picBoxHatching_Click(object sender, System.EventArgs e)
		{
			try
			{
				longArrayW filterArray = this.mMatDefs.GetFilterForComp(this.mMashinBuffer);
				this.TopMost = false;
				PropertiesObjects2DDlg dlgHatch = new PropertiesObjects2DDlg(this.mMdiParent, this.picBoxColor.BackColor, Color.FromArgb(int.Parse(mMatDefs.GetFillColorStringByMachine(filterArray.ItemVal(0)))), (string)this.picBoxHatching.Tag);
				if (dlgHatch.ShowDialog() == DialogResult.OK)
				{
					picBoxHatching.Tag = dlgHatch.GetHatchStyle();
					this.picBoxColor.BackColor = dlgHatch.GetLineColor();
					int type = 0;
					// A null tag clears the preview, an integer tag draws a pattern, and any other
					// string is treated as an image file path.
					if (picBoxHatching.Tag == null || int.TryParse((string)picBoxHatching.Tag, out type))
					{

						this.picBoxHatching.BackColor = dlgHatch.GetFillColor();
						this.picBoxHatching.SizeMode = PictureBoxSizeMode.CenterImage;
						if (picBoxHatching.Tag == null)
						{
							if (picBoxHatching.Image != null)
							{
								picBoxHatching.Image.Dispose();
								picBoxHatching.Image = null;
							}
						}
						else
						{
							if (picBoxHatching.Image != null)
							{
								picBoxHatching.Image.Dispose();
							}
							picBoxHatching.Image = new Bitmap(this.picBoxHatching.Width, this.picBoxHatching.Height);
							using (Graphics gr = Graphics.FromImage(picBoxHatching.Image))
							{
								// Values below 53 are cast to the GDI+ HatchStyle enum and filled
								// with the line colour as foreground and the fill colour as
								// background. Other values are drawn as an outline path from
								// FreeHatch on a cleared fill-colour background.
								if (type < 53)
								{
									gr.FillRectangle(new HatchBrush((HatchStyle)type, this.picBoxColor.BackColor, this.picBoxHatching.BackColor), new Rectangle(0, 0, this.picBoxHatching.Size.Width, this.picBoxHatching.Size.Height));
								}
								else
								{
									GraphicsPath path = BeaverDll.View2D.FreeHatch.GetFreeHatchPath(picBoxHatching.Size.Width, picBoxHatching.Size.Height, gr, (eFreeHatches)type, 1.0f);
									gr.Clear(picBoxHatching.BackColor);
									Pen pen = new Pen(picBoxColor.BackColor);
									gr.DrawPath(pen, path);
									pen.Dispose();
								}
							}
						}
					}
					else
					{

						this.picBoxHatching.BackColor = dlgHatch.GetFillColor();
						this.picBoxHatching.SizeMode = PictureBoxSizeMode.StretchImage;
						if (picBoxHatching.Image != null)
						{
							picBoxHatching.Image.Dispose();
						}
						if (File.Exists((string)this.picBoxHatching.Tag) == true)
						{
							this.picBoxHatching.Image = (Image)(new Bitmap((string)this.picBoxHatching.Tag));
						}
						else
						{
							// When the file does not exist, RefreshDialog redraws the controls
							// from the values currently stored in mMatDefs.
							RefreshDialog();
						}
					}
					if (this.mMashinBuffer < 0)
					{
						return;
					}

					// Hatch, line colour and fill colour are written for each machine in the
					// filter. Colours are stored as ToArgb decimal strings: opaque black is stored
					// as "-16777216", which RefreshDialog reads back with int.Parse and
					// Color.FromArgb.
					for (int i = 0; i < filterArray.Count; i++)
					{
						mMatDefs.SetHatchByMachine(filterArray.ItemVal(i), dlgHatch.GetHatchStyle());
						mMatDefs.SetColorByMachine(filterArray.ItemVal(i), this.picBoxColor.BackColor.ToArgb().ToString());
						mMatDefs.SetFillColorByMachine(filterArray.ItemVal(i), this.picBoxHatching.BackColor.ToArgb().ToString());
					}
				}
				this.TopMost = true;
			}
			catch (System.Exception ex)
			{
				Globals.AddError(ex.Message);
			}
		}
		#endregion
		#endregion

		#region ComboBoxEvents
		/// <summary>
		/// Stores the selected index (0 to 7 for the eight widths added by InitComboBox) as the pen
		/// value of every filtered machine. RefreshDialog detaches this handler while it sets the
		/// index itself, so only user changes are written.
		/// </summary>
		private void cboLineWidth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(mMashinBuffer < 1) return;
			longArrayW filterArray = this.mMatDefs.GetFilterForComp(this.mMashinBuffer);
			for(int i = 0; i < filterArray.Count; i++)
			{
				this.mMatDefs.SetPenByMachine(filterArray.ItemVal(i), this.cboLineWidth.SelectedIndex.ToString());
			}
		}
		#endregion

		#region TreeView
		private void tViewCompTyps_NodeDoubleClick(object sender, TreeNodeMouseEventArgs e)
		{
			try
			{
				// Only nodes with a positive tag open the material chooser; group headers carry
				// negative tags. A null selection throws here and is logged by the catch.
				if((int)this.tViewCompTyps.SelectedNode.Tag > 0)
				{
					this.picBoxPreview_Click(sender, (EventArgs)e);
				}
			}
			catch(Exception ex)
			{
				Globals.AddError( ex );
			}
		}
		private void tViewCompTyps_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
		{
			try
			{
				// Every new selection reloads all controls for the node's machine number.
				if(this.tViewCompTyps.SelectedNode != null)
				{
					this.RefreshDialog();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError( ex );
			}
		}
		#endregion

		#region RaidioButtonEvents


		/// <summary>
		/// Sets the tree search root for the scope named by the sender, then reloads the dialog.
		/// Storey and build-section IDs come from the current project; when mIsCalledFromNemetschek
		/// is set both are 0, so every scope searches from the root.
		/// </summary>
		private void RaidioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				CheckBoxX btn = sender as CheckBoxX;
				if(btn == null) return;
				int storeyId = -1;
				int buildsectionId = -1;
				// if the program is started by Nemetschek, there are no projects
				if(!mIsCalledFromNemetschek)
				{
					storeyId = this.mMdiParent.project.CurrentStoreyID;
					buildsectionId = this.mMdiParent.project.CurrentBuildSectionID;
				}
				else
				{
					storeyId = 0;
					buildsectionId = 0;
				}
				switch (btn.Name)
				{
					// Layer scope searches the whole tree; the layer check is done per node later,
					// in ReplaceComponents and RefreshDialog.
					case "rBtnLayer":
						this.mStartSerchID = 0;
						break;
					case "rBtnProject":
						this.mStartSerchID = 0;
						break;
					case "rBtnStorey":
						this.mStartSerchID = storeyId;
						break;
					case "rBtnBuildSec":
						this.mStartSerchID = buildsectionId;
						break;
					
				}
				this.RefreshDialog();
			}
			catch(Exception ex)
			{
				Globals.AddError( ex );
			}
		}
		#endregion

        #region PictureBoxMouseEnterLeve
		/// <summary>
		/// Raises the border of the entered box and flattens the other boxes. A hand cursor is
		/// shown when a material is shown, when the buffer is 0, or when the buffer is 30001 on the
		/// colour or hatch box; otherwise the No cursor is shown.
		/// </summary>
		private void picBox_MouseEnter (object sender, System.EventArgs e)
		{
			if(sender == null) return;
			PictureBox box = (PictureBox)sender;
			if (box == this.picBoxPreview)
			{
				this.picBoxColor.BorderStyle = BorderStyle.FixedSingle;
			}
			else if (box == this.picBoxColor)
			{
				this.picBoxPreview.BorderStyle = BorderStyle.FixedSingle;
			}
			else
			{
				this.picBoxColor.BorderStyle = BorderStyle.FixedSingle;
				this.picBoxPreview.BorderStyle = BorderStyle.FixedSingle;
			}
			box.BorderStyle = BorderStyle.Fixed3D;
			//if is component
			if(this.lblMaterial.Text.Length > 0 || this.mMashinBuffer == 0 || (this.mMashinBuffer == 30001 && (box == this.picBoxColor || box == this.picBoxHatching)))
			{
				this.Cursor = Cursors.Hand;
			}
			else
			{
				this.Cursor = Cursors.No;
			}
		}

		private void picBox_MouseLeave (object sender, System.EventArgs e)
		{
			if(sender == null) return;
			((PictureBox)sender).BorderStyle = BorderStyle.FixedSingle;
			this.Cursor = Cursors.Arrow;
		}
		#endregion

        #region DialogForm events
		private void SetMaterialGroupDlg_MouseEnter (object sender, System.EventArgs e)
		{
			// Resets all three picture-box borders and the cursor when the pointer moves onto the
			// form surface.
			this.picBoxColor.BorderStyle = BorderStyle.FixedSingle;
			this.picBoxPreview.BorderStyle = BorderStyle.FixedSingle;
			this.picBoxHatching.BorderStyle = BorderStyle.FixedSingle;
			this.Cursor = Cursors.Arrow;
		}
		
		
		/// <summary>
		/// Builds the group tree when the form loads, then sets the initial preview image (only
		/// with a parent window) and a black line colour.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			try
			{
				// init the treeview
				this.initTreeView();
				// Get the preview bitmap
				if(this.mMdiParent != null) 
				{
					this.picBoxPreview.Image = new Bitmap(typeof(MDIParent), "Images.global_bg.gif");
				}
				this.picBoxColor.BackColor = Color.Black;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Outside standards mode OK applies the chosen materials to project nodes. In standards
		/// mode, with a parent window, the colour of machine 0 becomes Device2D.DefaultColor and
		/// the defaults are saved to the project's MatDefs; otherwise the parameterless SaveToFile
		/// is used.
		/// </summary>
		protected override bool EndOK()
		{
			this.mIsEndOk = true;
			if(!mbSetStandards)
			{
				this.ReplaceComponentsALL();
			}
			else
			{
				if(!mIsCalledFromNemetschek)
				{
					Device2D.DefaultColor = Color.FromArgb(int.Parse(this.mMatDefs.GetColorStringByMachine(0)));
					mMatDefs.SaveToFile(this.mMdiParent.mProject.MatDefs);
				}
				else
				{
					mMatDefs.SaveToFile();
				}
			}

			return base.EndOK();
		}
		#endregion

		#region help functions

		// This Function Inits the Treeview for display material of the different compos.
		// ADDFUNCTION SOLIDCOMPOS or SOLIDMATERIAL
		private void initTreeView()
		{
			try
			{
                // In each collection, an entry with a negative key starts a header node and the
                // following non-negative entries become its children, with the key as the node
                // tag. Only the header current at the end of a collection is added to the tree.
                TwoObjsCollection roofCompParts = SetString.GetRoofCompParts(this.mStrMan);
                TwoObjsCollection hrbCompParts = SetString.GetHrbCompParts(this.mStrMan);
                TwoObjsCollection steelCompParts = SetString.GetSteelCompParts(this.mStrMan);
                TwoObjsCollection roofSurfaceCompParts = SetString.GetRoofSurfaceCompParts(this.mStrMan);
                TwoObjsCollection wallCompParts = SetString.GetWallCompParts(this.mStrMan);
                TwoObjsCollection stairCompParts = SetString.GetStairCompParts(this.mStrMan);
				TwoObjsCollection anyOtherComponents = SetString.GetAnyOtherCompParts(this.mStrMan);
                

                // Positions 0 to 6 of this array are the indices kept in mMaterialGroupList and
                // written back by SetMaterialGroupDlg_FormClosed, so this order must match that
                // method's mapping.
                TwoObjsCollection[] compParts = new TwoObjsCollection[] { roofCompParts, hrbCompParts, 
                    steelCompParts, roofSurfaceCompParts, wallCompParts, stairCompParts, anyOtherComponents};

                // An empty stored list falls back to all seven groups in array order; otherwise
                // the stored indices decide which groups appear and in what order.
                if (this.mMdiParent.comData.mMaterialGroupList == null || this.mMdiParent.comData.mMaterialGroupList.Count <= 0)
                {
                    for (int i = 0; i < compParts.Length; i++)
                    {
                        this.mMdiParent.comData.mMaterialGroupList.Add(i);
                    }
                }
				foreach(int i in this.mMdiParent.comData.mMaterialGroupList)
				{
					TwoObjsCollection currentgroup = compParts[i];
					Node parent = null;
					foreach(KeyValuePair_ kv in currentgroup)
					{
						if ((int)kv.mKeyObj < 0)
						{
							parent = this.MakeNodeWithTag((string)kv.mValueObj,(int)kv.mKeyObj);
						}
						else
						{
							parent.Nodes.Add(this.MakeNodeWithTag((string)kv.mValueObj,(int)kv.mKeyObj));
						}

					}
					if(parent != null)
					{
						this.tViewCompTyps.Nodes.Add(parent);
					}
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		// The Function adds the strings for LineWidth to the comboBox and sets the SelectedIndex to 0.
		private void InitComboBox()
		{
			try
			{
				// Each item's index is the pen value stored in MaterialDefaults, so the order of
				// these eight widths must not change.
				this.cboLineWidth.Items.Add("0.12mm");
				this.cboLineWidth.Items.Add("0.18mm");
				this.cboLineWidth.Items.Add("0.25mm");
				this.cboLineWidth.Items.Add("0.35mm");
				this.cboLineWidth.Items.Add("0.50mm");
				this.cboLineWidth.Items.Add("0.70mm");
				this.cboLineWidth.Items.Add("1.00mm");
				this.cboLineWidth.Items.Add("1.40mm");
				this.cboLineWidth.SelectedIndex = 0;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		// The Function creates a node with the Tag "tag" and the Text "name".
		private Node MakeNodeWithTag (string name, int tag)
		{
			try
			{
				// The tag is boxed as an int; the handlers unbox it with (int) casts, which would
				// throw for any other tag type.
				Node nodeBuffer = new Node();
				nodeBuffer.Text = name;
				nodeBuffer.Tag = tag;
				return nodeBuffer;
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
				return new Node();
			}
		}

		// The Funtion replaces a component of the project with machinenumber with the material defined in the variables.
		private void ReplaceComponents(int machineNumber, IniAwsFiles awsFiles)
		{
			try
			{
				// Finds all nodes below mStartSerchID that match the filter for this machine
				// number. One material object is built from the first filter entry's material
				// string and assigned to each matching node.
				longArrayW FilterForComp = this.mMatDefs.GetFilterForComp(machineNumber);
				if(FilterForComp == null) return;
				longArrayW ids = this.ProjectTree().BOUGH_GetTreeIDArray(this.mStartSerchID, FilterForComp);
				if(ids.Count < 1) return;

				string matString = this.mMatDefs.GetMatStringByMachine(FilterForComp.ItemVal(0));
				SolidObjMaterialW standardMat = null;
				if(!this.mIsCalledFromNemetschek)
				{
					// A material whose group name in the material files is "Glas" keeps that
					// group; all other materials are created in the "Standard" group.
					int materialId = awsFiles.GetMaterial(matString).miGruppe;
					string materialgroup = awsFiles.GetMatGrpNameFromNr(materialId);
					if(materialgroup == "Glas")
						standardMat = this.mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(matString, materialgroup);
					else
						standardMat = this.mMdiParent.comData.mStandardMaterials.StandardMaterialCreateFrom(matString, "Standard");
				}
				else
				{
					standardMat = this.ProjectTree().StandardMaterialCreateFrom(matString, "Standard");
				}

				for(int i = 0; i < ids.Count; i++)
				{
					int id = ids.ItemVal(i);
					// IDs of 0 or less, and IDs that cannot be made current, are skipped.
					if(id > 0 && ProjectTree().NODE_SetAsCurrent(id))
					{
						// control if the program is calld by Nemetschek
						if(!mIsCalledFromNemetschek)
						{
							// In layer scope, nodes that are not on the project's current layer
							// are left unchanged.
							if(this.rBtnLayer.Checked && mMdiParent.project.CurrentLayer != mMdiParent.NcTree.NODE_GetLayerNumber()) continue;
						}
						else
						{
							this.mChangedIds.Add(id);
						}
						// After a successful change outside mIsCalledFromNemetschek mode, a solid
						// collection is built for the node and the resulting object is queued in
						// the view's replace list.
						if(ProjectTree().NODE_SetMaterial(standardMat) && !mIsCalledFromNemetschek && this.ProjectTree().SOLID_CollectionCreate(id) > 0 )
						{
							MBaseObj mbObj = MBaseObj.CreateFromSolid( this.ProjectTree(), 0);
							if( mbObj != null ) mMdiParent.view.AddTesselObjToReplaceList( mbObj );
						}

					}
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		// The Function replaces the Comps in the current MCppLink.NCTreeStructW, if the box chbOnlySelectedMats
		// is checked the function replaces only the nodes that are in the maschinum array (mMachineInts)

		private void ReplaceComponentsALL()
		{
			try
			{
				// Set the standmaterials
				IniAwsFiles awsFiles = new IniAwsFiles();
				// The material files are loaded once and shared by all ReplaceComponents calls
				// below.
				awsFiles.LoadMaterial();
				
				// When checked, only machines collected by AddMachineNumberToIntCol are processed;
				// otherwise every child of every group in the tree is. Machine 10129 is skipped on
				// both paths, as RefreshDialog shows no material for it outside standards mode.
				if(this.chbOnlySelectedMats.Checked)
				{
					int machineNumber;
					int length = this.mMachineInts.Count;
					for(int i=0; i < length; i++)
					{
						machineNumber = this.mMachineInts[i].mVal;
						if(machineNumber != 10129)
						{
							ReplaceComponents(machineNumber, awsFiles);
						}
					}
				}
				else
				{
					foreach(Node group in this.tViewCompTyps.Nodes)
					{
						foreach(Node comp in group.Nodes)
						{
							int machineNumber = (int)comp.Tag;
							if(machineNumber != 10129)
							{
								ReplaceComponents(machineNumber, awsFiles);
							}
						}
					}
				}
				// The view refreshes solid materials once, after all replacements.
				if(!mIsCalledFromNemetschek)
				{
					this.mMdiParent.view.RefreshSolidMaterial();
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}
		
		/* This function refreshes all the controls of the dialog when ever it is neccessary. If it is 
		  * selected a new machine in the treeview from the beginning, all borders and backgrounds are 
		  * cleared and the picturebox gets the PictureBox for no component selected. All values like 
		  * mEgalDouble... are refreshed. The Funcion is for all Machines with posiv MachineNumbers. 
		  * Furthermore is handles groups. */	
		private void RefreshDialog()
		{	
			// Handlers are detached first so that setting SelectedIndex below does not write a pen
			// value back, and reattached at the end so each is attached only once. An early return
			// leaves them detached, so for a header node or a machine without a filter the
			// controls do not react.
			try
			{
				// remove the eventhandlers for the controls
				this.picBoxPreview.Click -= new System.EventHandler(this.picBoxPreview_Click);
				this.picBoxColor.Click -= new EventHandler(picBoxHatching_Click);
				this.picBoxHatching.Click -= new EventHandler(this.picBoxHatching_Click);
				this.cboLineWidth.SelectedIndexChanged -= new System.EventHandler(this.cboLineWidth_SelectedIndexChanged);
				this.tViewCompTyps.NodeDoubleClick -= new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.tViewCompTyps_NodeDoubleClick);
				
				// reset the controls
				this.cboLineWidth.Enabled = false;
				this.picBoxColor.BackColor = System.Drawing.Color.Black;
				this.picBoxHatching.BackColor = System.Drawing.Color.Empty;
				this.picBoxHatching.Tag = "";
				
				this.lblMaterial.Text = "";
				
				
				this.lblLineColor.Tag = "";
				this.lblLineColor.BackColor = Color.Transparent;
                this.lbFillColor.BackColor = Color.Transparent;
				this.lbFillColor.Tag = "";
				// get the selected machine number
				Node activatedNode = this.tViewCompTyps.SelectedNode;
				if (activatedNode != null)
				{
					// With no selected node, the previous mMashinBuffer is kept.
					mMashinBuffer = (int)activatedNode.Tag;
				}


				// if the machinenumber is negativ
				if(mMashinBuffer < 0) return;

				// get the filter for the selected component in mMashinBuffer
				longArrayW FilterForComp = this.mMatDefs.GetFilterForComp(this.mMashinBuffer);
				if(FilterForComp == null) return;

				// Set the colors and the filter name.
				int mEgalColor = int.Parse(mMatDefs.GetColorStringByMachine(FilterForComp.ItemVal(0)));
				this.lblLineColor.BackColor = Color.FromArgb(mEgalColor);
				this.lblLineColor.Tag = mEgalColor;
                             
				// The line and fill colours of the first filter entry are shown on the labels and
				// kept in their tags as ints for later use.
				int mEgalFillColor = int.Parse(mMatDefs.GetFillColorStringByMachine(FilterForComp.ItemVal(0)));
                this.lbFillColor.BackColor = Color.FromArgb(mEgalFillColor);
				this.lbFillColor.Tag = mEgalFillColor;
				
				// Set the line width if there is apropiat.
				int mMashinForLineWidth;
				if(mMashinBuffer > 0)
				{
					// A stored pen value past the last item is clamped: with eight items, a stored
					// "9" selects index 7, the 1.40mm entry.
					mMashinForLineWidth = int.Parse(mMatDefs.GetPenStringByMachine(FilterForComp.ItemVal(0)));
					if(mMashinForLineWidth >= this.cboLineWidth.Items.Count) 
					{
						mMashinForLineWidth = this.cboLineWidth.Items.Count -1;
					}
					this.cboLineWidth.SelectedIndex = mMashinForLineWidth;
					this.cboLineWidth.Enabled = true;
				}
				else
				{
					this.cboLineWidth.Enabled = false;
				}

				// Solid space, object rep group or any layer. Except bord (div mats as bord material).
				if(mMashinBuffer > 0 && mMashinBuffer != 30001)
				{
					// Machine 10129 shows a material only in standards mode, and 30001 never does.
					if((this.mbSetStandards) || (mMashinBuffer != 10129))
					{
						// Set material if standards were configured.
						if(this.mbSetStandards)
						{
							// In standards mode the material comes from MaterialDefaults;
							// otherwise it comes from the first project node found below the
							// search root.
							this.lblMaterial.Text = this.mMatDefs.GetMatStringByMachine(FilterForComp.ItemVal(0));
							this.mCompsToChange = FilterForComp;
						}
							// If not show selected material of one item only or a group.
						else
						{
							longArrayW ids = this.ProjectTree().BOUGH_GetTreeIDArray(this.mStartSerchID, FilterForComp);
							if(ids.Count < 1) return;
							// In layer scope the material is shown only if at least one found node
							// lies on the current layer; it is still read from the first ID.
							if(!mIsCalledFromNemetschek && this.rBtnLayer.Checked)
							{
								if(mMdiParent.project.CurrentLayer < 0) return;
								bool found = false;
								for ( int i = 0; i < ids.Count; i++)
								{	
									if(!mMdiParent.NcTree.NODE_SetAsCurrent( ids.ItemVal(i)))
										continue;
									if( mMdiParent.NcTree.NODE_GetLayerNumber() == mMdiParent.project.CurrentLayer )
									{
										found = true;
										break;
									}
								}
								if(!found) return;
							}

							int id = ids.ItemVal(0);
							if(!ProjectTree().NODE_SetAsCurrent( id )) return;
							// In this mode the node is also highlighted as the only boxed element
							// in the view.
							if(!mIsCalledFromNemetschek)
							{
								mMdiParent.view.ClearBoxes();
								mMdiParent.view.SetBoxElement( id );
							}

							// The node's "Material" attribute gives the name. When the first
							// filter value is 41000 a missing one falls back to "VisuMat";
							// otherwise nothing is shown.
							AttributeW attribute = ProjectTree().NODE_AttribGet("Material");
							if(attribute == null)
							{
								if(FilterForComp.ItemVal(0) == 41000)
								{
									attribute = ProjectTree().NODE_AttribGet("VisuMat");
									if (attribute == null ) return;
								}
								else
								{
									return;
								}
							}
							this.lblMaterial.Text = attribute.cVal;
						}
					}
				}
				// choosed machine is layer area, set material empty
				if(activatedNode.Parent.Text == mStrMan.FindStringByKey("WallLayers"))
					this.lblMaterial.Text = "";

                if (mMashinBuffer > 0 && mMashinBuffer != 30001)
                {
                    if ((this.mbSetStandards) || (mMashinBuffer != 10129))
                    {
                        if (this.picBoxPreview.Enabled == true)
                        {
                            ViewManager.RefreshMaterialPreview(this.picBoxPreview, this.lblMaterial.Text);
                        }
                    }
                }
				// Set the written colors to the colorboxes.
				if(this.mbSetStandards)
				{
					// In standards mode the line-colour box takes the stored colour kept in the
					// label tag above.
					Color color = Color.FromArgb((int)this.lblLineColor.Tag);
					this.picBoxColor.BackColor = color;
					color = Color.FromArgb((int)this.lbFillColor.Tag);
				}

				// if a solid, info object (holds group or any layer). Except Space.
				if(mMashinBuffer > 0 && mMashinBuffer != 30001)
				{
					if((this.mbSetStandards) || (mMashinBuffer != 10129))
					{
						this.picBoxPreview.Click += new System.EventHandler(this.picBoxPreview_Click);
					}
				}

				this.picBoxColor.Click += new EventHandler(this.picBoxHatching_Click);
				this.picBoxHatching.Click += new EventHandler(this.picBoxHatching_Click);
				this.cboLineWidth.SelectedIndexChanged += new System.EventHandler(this.cboLineWidth_SelectedIndexChanged);
				this.tViewCompTyps.NodeDoubleClick += new DevComponents.AdvTree.TreeNodeMouseEventHandler(this.tViewCompTyps_NodeDoubleClick);

				// HatchStyle
				this.picBoxHatching.Tag = this.mMatDefs.GetHatchStringByMachine(FilterForComp.ItemVal(0));

				int type = 0;
				// Same three-way hatch preview as in picBoxHatching_Click, but fed from the stored
				// defaults of the first filter entry.
				if (picBoxHatching.Tag == null || int.TryParse((string)picBoxHatching.Tag, out type))
				{
					this.picBoxHatching.BackColor = Color.FromArgb(int.Parse(mMatDefs.GetFillColorStringByMachine(FilterForComp.ItemVal(0))));
					this.picBoxHatching.SizeMode = PictureBoxSizeMode.CenterImage;
					if (picBoxHatching.Tag == null)
					{
						if (picBoxHatching.Image != null)
						{
							picBoxHatching.Image.Dispose();
							picBoxHatching.Image = null;
						}
					}
					else
					{
						if (picBoxHatching.Image != null)
						{
							picBoxHatching.Image.Dispose();
						}
						picBoxHatching.Image = new Bitmap(this.picBoxHatching.Width, this.picBoxHatching.Height);
						Graphics gr = Graphics.FromImage(picBoxHatching.Image);
						if (type < 53)
						{
							gr.FillRectangle(new HatchBrush((HatchStyle)type, this.picBoxColor.BackColor, this.picBoxHatching.BackColor), new Rectangle(0, 0, this.picBoxHatching.Size.Width, this.picBoxHatching.Size.Height));
						}
						else
						{
							System.Drawing.Drawing2D.GraphicsPath path = BeaverDll.View2D.FreeHatch.GetFreeHatchPath(picBoxHatching.Size.Width, picBoxHatching.Size.Height, gr, (eFreeHatches)type, 1.0f);
							gr.Clear(picBoxHatching.BackColor);
							Pen pen = new Pen(picBoxColor.BackColor);
							gr.DrawPath(pen, path);
							pen.Dispose();
						}
					}
				}
				else
				{
					this.picBoxHatching.BackColor = Color.Empty;
					this.picBoxHatching.SizeMode = PictureBoxSizeMode.StretchImage;
					if (picBoxHatching.Image != null)
					{
						// The old image is disposed and cleared, so a missing file leaves the
						// box without an image.
						picBoxHatching.Image.Dispose();
						picBoxHatching.Image = null;
					}
					if (File.Exists((string)this.picBoxHatching.Tag) == true)
					{
						this.picBoxHatching.Image = (Image)(new Bitmap((string)this.picBoxHatching.Tag));
					}
				}

			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
			
		}

		// Function adds a number to the machinenumber array mMashinInts
		private void AddMachineNumberToIntCol(int number)
		{
			// Does nothing when the list was not created (standards mode). Otherwise the number is
			// appended only if absent, so clicking the same entry twice still leaves one entry.
			if (this.mMachineInts == null )	return;
			bool mNoDouble = true;
			//proof if the machinenumber already exists in the intarray
			int size = mMachineInts.Count;
			for (int i = 0; i < size; i++)
			{
				if(number == this.mMachineInts[i].mVal)
				{
					mNoDouble = false;
					break;
				}
			}
			if(mNoDouble)
			{
				mMachineInts.Add(number);
			}
		}
		#endregion
		/// <summary>
		/// Rebuilds mMaterialGroupList from the current order of the top-level nodes and saves it,
		/// so a reordered tree reopens in that order. Each header's localized text is mapped to its
		/// index in initTreeView's array; a header whose text matches no key is dropped.
		/// </summary>
		private void SetMaterialGroupDlg_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				this.mMdiParent.comData.mMaterialGroupList.Clear();
				foreach (Node n in this.tViewCompTyps.Nodes)
				{
					if( n.Text == this.mMdiParent.StrMan.FindStringByKey("RoofCompos")) this.mMdiParent.comData.mMaterialGroupList.Add(0);
					else if( n.Text == this.mMdiParent.StrMan.FindStringByKey("HRBCompos")) this.mMdiParent.comData.mMaterialGroupList.Add(1);
					else if( n.Text == this.mMdiParent.StrMan.FindStringByKey("Steel-Compos")) this.mMdiParent.comData.mMaterialGroupList.Add(2);
					else if( n.Text == this.mMdiParent.StrMan.FindStringByKey("Areas")) this.mMdiParent.comData.mMaterialGroupList.Add(3);
					else if( n.Text == this.mMdiParent.StrMan.FindStringByKey("WallLayers")) this.mMdiParent.comData.mMaterialGroupList.Add(4);
                    else if (n.Text == this.mMdiParent.StrMan.FindStringByKey("Stair")) this.mMdiParent.comData.mMaterialGroupList.Add(5);
					else if (n.Text == this.mMdiParent.StrMan.FindStringByKey("Other")) this.mMdiParent.comData.mMaterialGroupList.Add(6);
				}
				this.mMdiParent.project.defaultValues.SaveXmlIni(this.mMdiParent.comData);
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		private void tViewCompTyps_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
		{
			try
			{								
				// A dragged node is only allowed to drop if its TagString is "-1" and it stays
				// under its old parent. Drag and drop can therefore reorder group headers but
				// cannot move entries between groups.
				if(e.Nodes[0].TagString != "-1" || e.NewParentNode != e.OldParentNode)
				{
					e.Cancel = true;
				}
			}
			catch(Exception ex)
			{
				Globals.AddError(ex);
			}
		}

	}

}
