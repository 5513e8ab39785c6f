/*
 * Shows the options dialog that picks a list type, the storeys and building sections (or layers)
 * and the materials, and turns those choices into a ProjInfo when it closes with OK. Construction
 * fills the controls from the stored defaults or from the project's saved selection, builds the
 * project tree from mProj's model tree and derives the material tree from model nodes under the
 * checked sections. mFromStart decides whether trees start fully checked or reapply saved checks.
 * Changes to list type, checks or visibility recompute the matching model ids and pass them to
 * HiTim. Load also adds missing entries to the defaults XML, and AsStandard writes settings back.
 */
using System;
using System.ComponentModel;

using BeaverDll.Common;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using System.Collections.Generic;

using BeaverLists.Starting;
using BeaverLists.CommonList;
using BeaverLists.Bases;
using BeaverDll.Sounds;
using MCppLink;
using VelveRix;

namespace BeaverLists.ListForms.GenerellDialogs
{
	/// <summary>
	/// Overrides btnOK_Click, AsStandard and FromStandard of ListsBaseDlg; the remaining members
	/// build and read the two tree views and the settings controls declared below.
	/// </summary>
	public class OptionsDlg : ListsBaseDlg
	{
        /// <summary>
        /// Result built in OptionsDlg_Closing when the dialog closes with OK and the material tree
        /// exists; it stays null otherwise, so callers should read ProjectInfoObj only after an OK
        /// result.
        /// </summary>
        private ProjInfo mProjInfo ;
		/// <summary>
		/// Material names checked in treeViewMats, gathered at close. A fresh collection is created
		/// in ExtendConstruction and OptionsDlg_Closing appends to it before handing it to
		/// mProjInfo.
		/// </summary>
		private stringCollection mMats;
		/// <summary>
		/// Whether the model tree has a layer container with at least one child, as reported by
		/// LayerExist; when false, cmbBoxListType_SelectedIndexChanged leaves checkBoxLayers
		/// untouched.
		/// </summary>
		private bool mbLayerFound;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBoxPreSel;
		/// <summary>
		/// Debounce timer: treeViewProject_MouseUp starts it and Wait_Tick stops it before
		/// reloading, so several clicks inside one interval lead to a single reload.
		/// </summary>
		private System.Windows.Forms.Timer Wait;
		private System.Windows.Forms.ToolTip mytTip;
		private System.Windows.Forms.Label lblTest2;
		private System.Windows.Forms.Label lblTest;
		/// <summary>
		/// List type in force before the latest combo change; cmbBoxListType_SelectedIndexChanged
		/// compares it with the new type to decide whether the material tree has to be rebuilt.
		/// </summary>
		private BeaverLists.CommonList.eListTypes myLastListType;
		private System.Windows.Forms.TabControl tabCtrl;
		private System.Windows.Forms.TabPage tabPageSelection;
		private System.Windows.Forms.ComboBox cmbBoxMeasureKind;
		private System.Windows.Forms.GroupBox groupBoxListType;
		private System.Windows.Forms.ComboBox cmbBoxListType;
		private System.Windows.Forms.CheckBox checkBoxAll;
		private System.Windows.Forms.GroupBox grbxManSel;
		private System.Windows.Forms.Button btnSelectAreaList;
		private System.Windows.Forms.CheckBox cbLayerInRemark;
		private System.Windows.Forms.CheckBox cbVisibleFromView;

        /// <summary>
        /// Current list type used by the material scan and the highlight refresh; it starts at
        /// massesHRB until the combo, checkBoxAll or the close handler sets it.
        /// </summary>
        private BeaverLists.CommonList.eListTypes myListType = eListTypes.massesHRB ;

		/// <summary>
		/// Start-mode constructor: mFromStart keeps its initial true, so ExtendConstruction loads
		/// the stored defaults and checks every tree node, and checkBoxAll stays usable.
		/// </summary>
		public OptionsDlg(ListProjekt proj, int currStorey, int currBuildSecID, int currLayNum)
			: base(proj)
		{
			// The designer controls must exist before ExtendConstruction reads or changes any of
			// them.
			InitializeComponent();
            checkBoxAll.Enabled = true;
		    ExtendConstruction(currStorey, currBuildSecID, currLayNum);
		}
        /// <summary>
        /// True when the dialog starts from stored defaults, false when it edits an existing list
        /// selection. Field initializers run before any constructor body, so the constructors that
        /// assign it do so before ExtendConstruction branches on it.
        /// </summary>
        private bool mFromStart = true;
        /// <summary>
        /// Ids of the current storey and building section and the current layer number, passed by
        /// the caller; the tree builders colour the matching nodes and the close handler stores
        /// them in ProjInfo.
        /// </summary>
        private int mCurrStry = -1;
        private int mCurrBldSecID = -1;
        private int mCurrLayNum = -1;

        /// <summary>
        /// fromAddList true means the dialog edits an existing selection: mFromStart becomes false,
        /// checkBoxAll is disabled and ExtendConstruction reapplies the project's saved choices.
        /// </summary>
        public OptionsDlg(ListProjekt proj, int currStorey, int currBuildSecID, int currLayNum, bool fromAddList )
			: base(proj)
		{
			InitializeComponent();
			// Must be set before ExtendConstruction, which chooses between defaults and project
			// values on it.
			mFromStart = !fromAddList;
            checkBoxAll.Enabled = false;
			ExtendConstruction(currStorey, currBuildSecID, currLayNum);
		}
		/// <summary>
		/// Same as the previous constructor, with an extra caller flag passed to the base; when
		/// that flag is set the roof tab may be removed and the layer captions are replaced by the
		/// Packages string.
		/// </summary>
		public OptionsDlg(ListProjekt proj, int currStorey, int currBuildSecID, int currLayNum, bool fromAddList, bool isCalledFromNemetschek)
			: base(proj,isCalledFromNemetschek)
		{
			InitializeComponent();
			mFromStart = !fromAddList;
            checkBoxAll.Enabled = false;
			ExtendConstruction(currStorey, currBuildSecID, currLayNum);
			if (isCalledFromNemetschek)
			{
				// The roof tab stays only if at least one of the two SoundControl checks passes;
				// the page is taken out of the tab control before it is disposed.
				if (!SoundControl.s_IsSoundListed(7100) && !SoundControl.s_IsSoundListed(7104))
				{
					this.tabCtrl.Controls.Remove((Control)this.tabPageRoofPts);
					this.tabPageRoofPts.Dispose();
				}
				ListsStringManager stringMan = new ListsStringManager();
				string packages = stringMan.FindStringByKey("Packages");
                this.checkBoxLayers.Text = packages;
                string tmp = this.groupBoxBSecsLayers.Text;
                // Keeps the caption up to and including the first slash and appends the packages
                // string: a caption "X/Y" becomes "X/" plus packages. Without a slash pos is -1,
                // Substring(0, 0) is empty and the caption becomes the packages string alone.
                int pos = tmp.IndexOf('/');
                string prefix = tmp.Substring(0, pos + 1);
                this.groupBoxBSecsLayers.Text = prefix + packages;
			}
		}
		/// <summary>
		/// Shared second half of the constructors: trims tabs, stores the current ids, fills the
		/// combos, loads settings from defaults or project, then builds the project tree and the
		/// material tree in that order. Returns true on success, or ListError.AddErrorToList's
		/// result when a step throws, which skips the remaining steps.
		/// </summary>
		bool ExtendConstruction(int currStorey, int currBuildSecID, int currLayNum)
		{
			try
			{
				// The mass tab is kept if either SoundControl check passes; CheckSounds repeats
				// the same test when the form loads.
				if (!SoundControl.s_IsSoundListed(7001) && !SoundControl.s_IsSoundListed(7101))
				{
                    tabCtrl.TabPages.Remove(tabPageMass);
                    tabPageMass.Dispose();
				}
				// A failure while setting the font is only logged, so construction goes on, unlike
				// a failure in the later steps.
				try
				{
                    DecimalsUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				}
				catch
				{
					ListError.AddErrorToList("Error in mscorlib");
				}

				// Stored before any tree is built, because InitTreeViewProject, AddSubNodesToNode
				// and InitTreeViewLayers colour the nodes that match these ids.
				mCurrStry = currStorey;
				mCurrBldSecID = currBuildSecID;
				mCurrLayNum = currLayNum;

				// Computed before any list type is selected, because
				// cmbBoxListType_SelectedIndexChanged reads mbLayerFound to decide whether
				// checkBoxLayers may be enabled.
				mbLayerFound = checkBoxLayers.Enabled = LayerExist();
				// Both combos are filled before FromStandard or FromProject try to select an item
				// in them.
				LoadComboBoxItems();
				// A new collection per dialog; only the close handler adds to it.
				mMats = new stringCollection();
				// Start mode: stored defaults, then a storey and section tree whose checks follow
				// checkBoxAllNoth.
				if (mFromStart)
				{
					FromStandard();
					this.InitTreeViewProject();
				}
				else
				{
					// Edit mode: FromProject loads the saved values and builds the project tree,
					// the list type is locked, the default buttons are hidden and the saved
					// section checks are reapplied.
					FromProject();
                    groupBoxListType.Enabled = false;
					StandardButtonsVisible(false, eVisibleBtns.both);
					this.CheckTreeViewFromProject();
				}
				// Must run after the project tree exists, because the materials are read from the
				// model nodes under its checked sections.
				LoadMaterialsFromTreeToNodes();
				// In edit mode the freshly built material list starts fully checked and is then
				// narrowed to the materials saved in the project.
				if (!mFromStart)
				{
					this.CheckTreeViewMatFromProject();
				}
				// Gives the project tree a selected node when it has any storey or layer; an empty
				// tree is left without selection.
				if (this.treeViewProject.Nodes != null && this.treeViewProject.Nodes.Count > 0)
				{
					this.treeViewProject.SelectedNode = this.treeViewProject.Nodes[0];
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}
		#region "Windows Form Designer generated code"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds the Wait timer and the tooltip, both constructed with it in
			// InitializeComponent, so disposing it releases them as well.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDlg));
			this.lblTest2 = new System.Windows.Forms.Label();
			this.lblTest = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabCtrl = new System.Windows.Forms.TabControl();
			this.tabPageSelection = new System.Windows.Forms.TabPage();
			this.cmbBoxMeasureKind = new System.Windows.Forms.ComboBox();
			this.groupBoxListType = new System.Windows.Forms.GroupBox();
			this.cmbBoxListType = new System.Windows.Forms.ComboBox();
			this.checkBoxAll = new System.Windows.Forms.CheckBox();
			this.grbxManSel = new System.Windows.Forms.GroupBox();
			this.btnSelectAreaList = new System.Windows.Forms.Button();
			this.cbLayerInRemark = new System.Windows.Forms.CheckBox();
			this.cbVisibleFromView = new System.Windows.Forms.CheckBox();
			this.cbCNCSilent = new System.Windows.Forms.CheckBox();
			this.cboFittingsWith = new System.Windows.Forms.CheckBox();
			this.btnSelectArea = new System.Windows.Forms.Button();
			this.checkBoxCreateSums = new System.Windows.Forms.CheckBox();
			this.chbSwitchDim = new System.Windows.Forms.CheckBox();
			this.btnSelectComps = new System.Windows.Forms.Button();
			this.checkBoxSelMats = new System.Windows.Forms.CheckBox();
			this.groupBoxBSecsLayers = new System.Windows.Forms.GroupBox();
			this.treeViewProject = new ElreRel.CalmevexSelectionTreeView();
			this.checkBoxAllNoMat = new System.Windows.Forms.CheckBox();
			this.checkBoxAllNoth = new System.Windows.Forms.CheckBox();
			this.checkBoxLayers = new System.Windows.Forms.CheckBox();
			this.groupBoxMats = new System.Windows.Forms.GroupBox();
			this.treeViewMats = new ElreRel.CalmevexSelectionTreeView();
			this.groupBoxSettings = new System.Windows.Forms.GroupBox();
			this.DecimalsUpDown = new System.Windows.Forms.NumericUpDown();
			this.lblDecimals = new System.Windows.Forms.Label();
			this.dblBoxAddLen = new DoubleEdit.DoubleBox();
			this.lblAdd = new System.Windows.Forms.Label();
			this.lblTol = new System.Windows.Forms.Label();
			this.dblBoxTol = new DoubleEdit.DoubleBox();
			this.labelMeasureKind = new System.Windows.Forms.Label();
			this.tabPageRoofPts = new System.Windows.Forms.TabPage();
			this.cbShowPictures = new System.Windows.Forms.CheckBox();
			this.labelMinusOpen = new System.Windows.Forms.Label();
			this.groupBoxSummarize = new System.Windows.Forms.GroupBox();
			this.checkBoxKehlCollect = new System.Windows.Forms.CheckBox();
			this.checkBoxGratCollect = new System.Windows.Forms.CheckBox();
			this.checkBoxFirstCollect = new System.Windows.Forms.CheckBox();
			this.groupBoxAdds = new System.Windows.Forms.GroupBox();
			this.dblBoxIns = new DoubleEdit.DoubleBox();
			this.labelInsSur = new System.Windows.Forms.Label();
			this.dblBoxVis = new DoubleEdit.DoubleBox();
			this.labelVisSur = new System.Windows.Forms.Label();
			this.dblBoxRough = new DoubleEdit.DoubleBox();
			this.labelRoughSur = new System.Windows.Forms.Label();
			this.dblBoxMinusApert = new DoubleEdit.DoubleBox();
			this.tabPageMass = new System.Windows.Forms.TabPage();
			this.dblBoxMinusWinDoor = new DoubleEdit.DoubleBox();
			this.labelApertsMinus = new System.Windows.Forms.Label();
			this.groupBoxSummarizeMasses = new System.Windows.Forms.GroupBox();
			this.radioBtnMat = new System.Windows.Forms.RadioButton();
			this.radioBtnCompName = new System.Windows.Forms.RadioButton();
			this.tabPage3DArea = new System.Windows.Forms.TabPage();
			this.dblBoxMinusApert3D = new DoubleEdit.DoubleBox();
			this.labelMinusOpen3D = new System.Windows.Forms.Label();
			this.groupBoxPreSel = new System.Windows.Forms.GroupBox();
			this.Wait = new System.Windows.Forms.Timer(this.components);
			this.mytTip = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.tabCtrl.SuspendLayout();
			this.tabPageSelection.SuspendLayout();
			this.groupBoxListType.SuspendLayout();
			this.grbxManSel.SuspendLayout();
			this.groupBoxBSecsLayers.SuspendLayout();
			this.groupBoxMats.SuspendLayout();
			this.groupBoxSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DecimalsUpDown)).BeginInit();
			this.tabPageRoofPts.SuspendLayout();
			this.groupBoxSummarize.SuspendLayout();
			this.groupBoxAdds.SuspendLayout();
			this.tabPageMass.SuspendLayout();
			this.groupBoxSummarizeMasses.SuspendLayout();
			this.tabPage3DArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTest2
			// 
			resources.ApplyResources(this.lblTest2, "lblTest2");
			this.lblTest2.Name = "lblTest2";
			// 
			// lblTest
			// 
			resources.ApplyResources(this.lblTest, "lblTest");
			this.lblTest.Name = "lblTest";
			this.lblTest.TextChanged += new System.EventHandler(this.lblTest_TextChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabCtrl);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// tabCtrl
			// 
			this.tabCtrl.Controls.Add(this.tabPageSelection);
			this.tabCtrl.Controls.Add(this.tabPageRoofPts);
			this.tabCtrl.Controls.Add(this.tabPageMass);
			this.tabCtrl.Controls.Add(this.tabPage3DArea);
			resources.ApplyResources(this.tabCtrl, "tabCtrl");
			this.tabCtrl.Name = "tabCtrl";
			this.tabCtrl.SelectedIndex = 0;
			// 
			// tabPageSelection
			// 
			this.tabPageSelection.Controls.Add(this.cmbBoxMeasureKind);
			this.tabPageSelection.Controls.Add(this.groupBoxListType);
			this.tabPageSelection.Controls.Add(this.grbxManSel);
			this.tabPageSelection.Controls.Add(this.groupBoxSettings);
			this.tabPageSelection.Controls.Add(this.labelMeasureKind);
			resources.ApplyResources(this.tabPageSelection, "tabPageSelection");
			this.tabPageSelection.Name = "tabPageSelection";
			// 
			// cmbBoxMeasureKind
			// 
			this.cmbBoxMeasureKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbBoxMeasureKind, "cmbBoxMeasureKind");
			this.cmbBoxMeasureKind.Name = "cmbBoxMeasureKind";
			// 
			// groupBoxListType
			// 
			this.groupBoxListType.Controls.Add(this.cmbBoxListType);
			this.groupBoxListType.Controls.Add(this.checkBoxAll);
			resources.ApplyResources(this.groupBoxListType, "groupBoxListType");
			this.groupBoxListType.Name = "groupBoxListType";
			this.groupBoxListType.TabStop = false;
			// 
			// cmbBoxListType
			// 
			this.cmbBoxListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cmbBoxListType, "cmbBoxListType");
			this.cmbBoxListType.Name = "cmbBoxListType";
			this.cmbBoxListType.SelectedIndexChanged += new System.EventHandler(this.cmbBoxListType_SelectedIndexChanged);
			// 
			// checkBoxAll
			// 
			resources.ApplyResources(this.checkBoxAll, "checkBoxAll");
			this.checkBoxAll.Name = "checkBoxAll";
			this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
			// 
			// grbxManSel
			// 
			this.grbxManSel.Controls.Add(this.btnSelectAreaList);
			this.grbxManSel.Controls.Add(this.cbLayerInRemark);
			this.grbxManSel.Controls.Add(this.cbVisibleFromView);
			this.grbxManSel.Controls.Add(this.cbCNCSilent);
			this.grbxManSel.Controls.Add(this.cboFittingsWith);
			this.grbxManSel.Controls.Add(this.btnSelectArea);
			this.grbxManSel.Controls.Add(this.checkBoxCreateSums);
			this.grbxManSel.Controls.Add(this.chbSwitchDim);
			this.grbxManSel.Controls.Add(this.btnSelectComps);
			this.grbxManSel.Controls.Add(this.checkBoxSelMats);
			this.grbxManSel.Controls.Add(this.groupBoxBSecsLayers);
			this.grbxManSel.Controls.Add(this.checkBoxAllNoMat);
			this.grbxManSel.Controls.Add(this.checkBoxAllNoth);
			this.grbxManSel.Controls.Add(this.checkBoxLayers);
			this.grbxManSel.Controls.Add(this.groupBoxMats);
			resources.ApplyResources(this.grbxManSel, "grbxManSel");
			this.grbxManSel.Name = "grbxManSel";
			this.grbxManSel.TabStop = false;
			// 
			// btnSelectAreaList
			// 
			resources.ApplyResources(this.btnSelectAreaList, "btnSelectAreaList");
			this.btnSelectAreaList.Name = "btnSelectAreaList";
			this.btnSelectAreaList.Click += new System.EventHandler(this.btnSelectAreaList_Click);
			// 
			// cbLayerInRemark
			// 
			resources.ApplyResources(this.cbLayerInRemark, "cbLayerInRemark");
			this.cbLayerInRemark.Name = "cbLayerInRemark";
			// 
			// cbVisibleFromView
			// 
			this.cbVisibleFromView.Checked = true;
			this.cbVisibleFromView.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.cbVisibleFromView, "cbVisibleFromView");
			this.cbVisibleFromView.Name = "cbVisibleFromView";
			this.cbVisibleFromView.CheckedChanged += new System.EventHandler(this.cbVisibleFromView_CheckedChanged);
			// 
			// cbCNCSilent
			// 
			resources.ApplyResources(this.cbCNCSilent, "cbCNCSilent");
			this.cbCNCSilent.Name = "cbCNCSilent";
			// 
			// cboFittingsWith
			// 
			this.cboFittingsWith.Checked = true;
			this.cboFittingsWith.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.cboFittingsWith, "cboFittingsWith");
			this.cboFittingsWith.Name = "cboFittingsWith";
			// 
			// btnSelectArea
			// 
			resources.ApplyResources(this.btnSelectArea, "btnSelectArea");
			this.btnSelectArea.Name = "btnSelectArea";
			this.btnSelectArea.Click += new System.EventHandler(this.btnSelectArea_Click);
			// 
			// checkBoxCreateSums
			// 
			this.checkBoxCreateSums.Checked = true;
			this.checkBoxCreateSums.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBoxCreateSums, "checkBoxCreateSums");
			this.checkBoxCreateSums.Name = "checkBoxCreateSums";
			// 
			// chbSwitchDim
			// 
			this.chbSwitchDim.Checked = true;
			this.chbSwitchDim.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chbSwitchDim, "chbSwitchDim");
			this.chbSwitchDim.Name = "chbSwitchDim";
			// 
			// btnSelectComps
			// 
			resources.ApplyResources(this.btnSelectComps, "btnSelectComps");
			this.btnSelectComps.Name = "btnSelectComps";
			this.btnSelectComps.Click += new System.EventHandler(this.btnSelectComps_Click);
			// 
			// checkBoxSelMats
			// 
			this.checkBoxSelMats.Checked = true;
			this.checkBoxSelMats.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBoxSelMats, "checkBoxSelMats");
			this.checkBoxSelMats.Name = "checkBoxSelMats";
			this.checkBoxSelMats.CheckedChanged += new System.EventHandler(this.checkBoxSelMats_CheckedChanged);
			// 
			// groupBoxBSecsLayers
			// 
			this.groupBoxBSecsLayers.Controls.Add(this.treeViewProject);
			resources.ApplyResources(this.groupBoxBSecsLayers, "groupBoxBSecsLayers");
			this.groupBoxBSecsLayers.Name = "groupBoxBSecsLayers";
			this.groupBoxBSecsLayers.TabStop = false;
			// 
			// treeViewProject
			// 
			this.treeViewProject.AllowCollapsing = false;
			this.treeViewProject.CheckBoxes = true;
			resources.ApplyResources(this.treeViewProject, "treeViewProject");
			this.treeViewProject.ItemHeight = 16;
			this.treeViewProject.Name = "treeViewProject";
			this.treeViewProject.ShowLines = false;
			this.treeViewProject.ShowPlusMinus = false;
			this.treeViewProject.ShowRootLines = false;
			this.mytTip.SetToolTip(this.treeViewProject, resources.GetString("treeViewProject.ToolTip"));
			this.treeViewProject.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProject_AfterSelect);
			this.treeViewProject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeViewProject_MouseUp);
			// 
			// checkBoxAllNoMat
			// 
			resources.ApplyResources(this.checkBoxAllNoMat, "checkBoxAllNoMat");
			this.checkBoxAllNoMat.Checked = true;
			this.checkBoxAllNoMat.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAllNoMat.Name = "checkBoxAllNoMat";
			this.checkBoxAllNoMat.Click += new System.EventHandler(this.checkBoxAllNoMat_Click);
			// 
			// checkBoxAllNoth
			// 
			resources.ApplyResources(this.checkBoxAllNoth, "checkBoxAllNoth");
			this.checkBoxAllNoth.Checked = true;
			this.checkBoxAllNoth.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAllNoth.Name = "checkBoxAllNoth";
			this.checkBoxAllNoth.Click += new System.EventHandler(this.buttSelAll_Nothing_Click);
			// 
			// checkBoxLayers
			// 
			resources.ApplyResources(this.checkBoxLayers, "checkBoxLayers");
			this.checkBoxLayers.Name = "checkBoxLayers";
			this.checkBoxLayers.Click += new System.EventHandler(this.checkBoxLayers_Click);
			// 
			// groupBoxMats
			// 
			this.groupBoxMats.Controls.Add(this.treeViewMats);
			resources.ApplyResources(this.groupBoxMats, "groupBoxMats");
			this.groupBoxMats.Name = "groupBoxMats";
			this.groupBoxMats.TabStop = false;
			// 
			// treeViewMats
			// 
			this.treeViewMats.AllowCollapsing = false;
			this.treeViewMats.CheckBoxes = true;
			resources.ApplyResources(this.treeViewMats, "treeViewMats");
			this.treeViewMats.ItemHeight = 16;
			this.treeViewMats.Name = "treeViewMats";
			this.treeViewMats.ShowLines = false;
			this.treeViewMats.ShowPlusMinus = false;
			this.treeViewMats.ShowRootLines = false;
			this.mytTip.SetToolTip(this.treeViewMats, resources.GetString("treeViewMats.ToolTip"));
			this.treeViewMats.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMats_AfterCheck);
			// 
			// groupBoxSettings
			// 
			this.groupBoxSettings.Controls.Add(this.DecimalsUpDown);
			this.groupBoxSettings.Controls.Add(this.lblDecimals);
			this.groupBoxSettings.Controls.Add(this.dblBoxAddLen);
			this.groupBoxSettings.Controls.Add(this.lblAdd);
			this.groupBoxSettings.Controls.Add(this.lblTol);
			this.groupBoxSettings.Controls.Add(this.dblBoxTol);
			resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
			this.groupBoxSettings.Name = "groupBoxSettings";
			this.groupBoxSettings.TabStop = false;
			// 
			// DecimalsUpDown
			// 
			resources.ApplyResources(this.DecimalsUpDown, "DecimalsUpDown");
			this.DecimalsUpDown.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.DecimalsUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.DecimalsUpDown.Name = "DecimalsUpDown";
			this.DecimalsUpDown.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// lblDecimals
			// 
			resources.ApplyResources(this.lblDecimals, "lblDecimals");
			this.lblDecimals.Name = "lblDecimals";
			// 
			// dblBoxAddLen
			// 
			this.dblBoxAddLen.CreateMeasureText = true;
			this.dblBoxAddLen.decimalPlaces = 0;
			this.dblBoxAddLen.dValue = 0;
			resources.ApplyResources(this.dblBoxAddLen, "dblBoxAddLen");
			this.dblBoxAddLen.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxAddLen.Name = "dblBoxAddLen";
			// 
			// lblAdd
			// 
			resources.ApplyResources(this.lblAdd, "lblAdd");
			this.lblAdd.Name = "lblAdd";
			// 
			// lblTol
			// 
			resources.ApplyResources(this.lblTol, "lblTol");
			this.lblTol.Name = "lblTol";
			// 
			// dblBoxTol
			// 
			this.dblBoxTol.CreateMeasureText = true;
			this.dblBoxTol.decimalPlaces = 0;
			this.dblBoxTol.dValue = 0;
			resources.ApplyResources(this.dblBoxTol, "dblBoxTol");
			this.dblBoxTol.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxTol.Name = "dblBoxTol";
			// 
			// labelMeasureKind
			// 
			resources.ApplyResources(this.labelMeasureKind, "labelMeasureKind");
			this.labelMeasureKind.Name = "labelMeasureKind";
			// 
			// tabPageRoofPts
			// 
			this.tabPageRoofPts.Controls.Add(this.cbShowPictures);
			this.tabPageRoofPts.Controls.Add(this.labelMinusOpen);
			this.tabPageRoofPts.Controls.Add(this.groupBoxSummarize);
			this.tabPageRoofPts.Controls.Add(this.groupBoxAdds);
			this.tabPageRoofPts.Controls.Add(this.dblBoxMinusApert);
			resources.ApplyResources(this.tabPageRoofPts, "tabPageRoofPts");
			this.tabPageRoofPts.Name = "tabPageRoofPts";
			// 
			// cbShowPictures
			// 
			resources.ApplyResources(this.cbShowPictures, "cbShowPictures");
			this.cbShowPictures.Name = "cbShowPictures";
			// 
			// labelMinusOpen
			// 
			resources.ApplyResources(this.labelMinusOpen, "labelMinusOpen");
			this.labelMinusOpen.Name = "labelMinusOpen";
			// 
			// groupBoxSummarize
			// 
			this.groupBoxSummarize.Controls.Add(this.checkBoxKehlCollect);
			this.groupBoxSummarize.Controls.Add(this.checkBoxGratCollect);
			this.groupBoxSummarize.Controls.Add(this.checkBoxFirstCollect);
			resources.ApplyResources(this.groupBoxSummarize, "groupBoxSummarize");
			this.groupBoxSummarize.Name = "groupBoxSummarize";
			this.groupBoxSummarize.TabStop = false;
			// 
			// checkBoxKehlCollect
			// 
			resources.ApplyResources(this.checkBoxKehlCollect, "checkBoxKehlCollect");
			this.checkBoxKehlCollect.Name = "checkBoxKehlCollect";
			// 
			// checkBoxGratCollect
			// 
			resources.ApplyResources(this.checkBoxGratCollect, "checkBoxGratCollect");
			this.checkBoxGratCollect.Name = "checkBoxGratCollect";
			// 
			// checkBoxFirstCollect
			// 
			resources.ApplyResources(this.checkBoxFirstCollect, "checkBoxFirstCollect");
			this.checkBoxFirstCollect.Name = "checkBoxFirstCollect";
			// 
			// groupBoxAdds
			// 
			this.groupBoxAdds.Controls.Add(this.dblBoxIns);
			this.groupBoxAdds.Controls.Add(this.labelInsSur);
			this.groupBoxAdds.Controls.Add(this.dblBoxVis);
			this.groupBoxAdds.Controls.Add(this.labelVisSur);
			this.groupBoxAdds.Controls.Add(this.dblBoxRough);
			this.groupBoxAdds.Controls.Add(this.labelRoughSur);
			resources.ApplyResources(this.groupBoxAdds, "groupBoxAdds");
			this.groupBoxAdds.Name = "groupBoxAdds";
			this.groupBoxAdds.TabStop = false;
			// 
			// dblBoxIns
			// 
			this.dblBoxIns.CreateMeasureText = true;
			this.dblBoxIns.decimalPlaces = 0;
			this.dblBoxIns.dValue = 0;
			resources.ApplyResources(this.dblBoxIns, "dblBoxIns");
			this.dblBoxIns.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxIns.Name = "dblBoxIns";
			// 
			// labelInsSur
			// 
			resources.ApplyResources(this.labelInsSur, "labelInsSur");
			this.labelInsSur.Name = "labelInsSur";
			// 
			// dblBoxVis
			// 
			this.dblBoxVis.CreateMeasureText = true;
			this.dblBoxVis.decimalPlaces = 0;
			this.dblBoxVis.dValue = 0;
			resources.ApplyResources(this.dblBoxVis, "dblBoxVis");
			this.dblBoxVis.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxVis.Name = "dblBoxVis";
			// 
			// labelVisSur
			// 
			resources.ApplyResources(this.labelVisSur, "labelVisSur");
			this.labelVisSur.Name = "labelVisSur";
			// 
			// dblBoxRough
			// 
			this.dblBoxRough.CreateMeasureText = true;
			this.dblBoxRough.decimalPlaces = 0;
			this.dblBoxRough.dValue = 0;
			resources.ApplyResources(this.dblBoxRough, "dblBoxRough");
			this.dblBoxRough.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxRough.Name = "dblBoxRough";
			// 
			// labelRoughSur
			// 
			resources.ApplyResources(this.labelRoughSur, "labelRoughSur");
			this.labelRoughSur.Name = "labelRoughSur";
			// 
			// dblBoxMinusApert
			// 
			this.dblBoxMinusApert.CreateMeasureText = true;
			this.dblBoxMinusApert.decimalPlaces = 0;
			this.dblBoxMinusApert.dValue = 0;
			resources.ApplyResources(this.dblBoxMinusApert, "dblBoxMinusApert");
			this.dblBoxMinusApert.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxMinusApert.Name = "dblBoxMinusApert";
			// 
			// tabPageMass
			// 
			this.tabPageMass.Controls.Add(this.dblBoxMinusWinDoor);
			this.tabPageMass.Controls.Add(this.labelApertsMinus);
			this.tabPageMass.Controls.Add(this.groupBoxSummarizeMasses);
			resources.ApplyResources(this.tabPageMass, "tabPageMass");
			this.tabPageMass.Name = "tabPageMass";
			// 
			// dblBoxMinusWinDoor
			// 
			this.dblBoxMinusWinDoor.CreateMeasureText = true;
			this.dblBoxMinusWinDoor.decimalPlaces = 0;
			this.dblBoxMinusWinDoor.dValue = 0;
			resources.ApplyResources(this.dblBoxMinusWinDoor, "dblBoxMinusWinDoor");
			this.dblBoxMinusWinDoor.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxMinusWinDoor.Name = "dblBoxMinusWinDoor";
			// 
			// labelApertsMinus
			// 
			resources.ApplyResources(this.labelApertsMinus, "labelApertsMinus");
			this.labelApertsMinus.Name = "labelApertsMinus";
			// 
			// groupBoxSummarizeMasses
			// 
			this.groupBoxSummarizeMasses.Controls.Add(this.radioBtnMat);
			this.groupBoxSummarizeMasses.Controls.Add(this.radioBtnCompName);
			resources.ApplyResources(this.groupBoxSummarizeMasses, "groupBoxSummarizeMasses");
			this.groupBoxSummarizeMasses.Name = "groupBoxSummarizeMasses";
			this.groupBoxSummarizeMasses.TabStop = false;
			// 
			// radioBtnMat
			// 
			this.radioBtnMat.Checked = true;
			resources.ApplyResources(this.radioBtnMat, "radioBtnMat");
			this.radioBtnMat.Name = "radioBtnMat";
			this.radioBtnMat.TabStop = true;
			// 
			// radioBtnCompName
			// 
			resources.ApplyResources(this.radioBtnCompName, "radioBtnCompName");
			this.radioBtnCompName.Name = "radioBtnCompName";
			// 
			// tabPage3DArea
			// 
			this.tabPage3DArea.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage3DArea.Controls.Add(this.dblBoxMinusApert3D);
			this.tabPage3DArea.Controls.Add(this.labelMinusOpen3D);
			resources.ApplyResources(this.tabPage3DArea, "tabPage3DArea");
			this.tabPage3DArea.Name = "tabPage3DArea";
			// 
			// dblBoxMinusApert3D
			// 
			this.dblBoxMinusApert3D.CreateMeasureText = true;
			this.dblBoxMinusApert3D.decimalPlaces = 0;
			this.dblBoxMinusApert3D.dValue = 0;
			resources.ApplyResources(this.dblBoxMinusApert3D, "dblBoxMinusApert3D");
			this.dblBoxMinusApert3D.MeasureTyp = DoubleEdit.eMeasureTyp.mmStar;
			this.dblBoxMinusApert3D.Name = "dblBoxMinusApert3D";
			// 
			// labelMinusOpen3D
			// 
			resources.ApplyResources(this.labelMinusOpen3D, "labelMinusOpen3D");
			this.labelMinusOpen3D.Name = "labelMinusOpen3D";
			// 
			// groupBoxPreSel
			// 
			resources.ApplyResources(this.groupBoxPreSel, "groupBoxPreSel");
			this.groupBoxPreSel.Name = "groupBoxPreSel";
			this.groupBoxPreSel.TabStop = false;
			// 
			// Wait
			// 
			this.Wait.Tick += new System.EventHandler(this.Wait_Tick);
			// 
			// OptionsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblTest);
			this.Controls.Add(this.lblTest2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "OptionsDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OptionsDlg_Closing);
			this.Load += new System.EventHandler(this.OptionsDlg_Load);
			this.Controls.SetChildIndex(this.lblTest2, 0);
			this.Controls.SetChildIndex(this.lblTest, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.tabCtrl.ResumeLayout(false);
			this.tabPageSelection.ResumeLayout(false);
			this.groupBoxListType.ResumeLayout(false);
			this.grbxManSel.ResumeLayout(false);
			this.groupBoxBSecsLayers.ResumeLayout(false);
			this.groupBoxMats.ResumeLayout(false);
			this.groupBoxSettings.ResumeLayout(false);
			this.groupBoxSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DecimalsUpDown)).EndInit();
			this.tabPageRoofPts.ResumeLayout(false);
			this.tabPageRoofPts.PerformLayout();
			this.groupBoxSummarize.ResumeLayout(false);
			this.groupBoxAdds.ResumeLayout(false);
			this.groupBoxAdds.PerformLayout();
			this.tabPageMass.ResumeLayout(false);
			this.tabPageMass.PerformLayout();
			this.groupBoxSummarizeMasses.ResumeLayout(false);
			this.tabPage3DArea.ResumeLayout(false);
			this.tabPage3DArea.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Stored as createSilentCNC and copied to ProjInfo.mbCreateSilentCNC; CheckSounds clears
		/// and disables it when none of its six checks pass.
		/// </summary>
		private System.Windows.Forms.CheckBox cbCNCSilent;

		/// <summary>
		/// Stored as fittingWidth; checkFile turns it on when that attribute is missing from the
		/// defaults, and CheckSounds can clear and disable it.
		/// </summary>
		private System.Windows.Forms.CheckBox cboFittingsWith;

		/// <summary>
		/// Opens SelectCompsDlg with its area flag; CheckSounds can disable it.
		/// </summary>
		private System.Windows.Forms.Button btnSelectArea;

		/// <summary>
		/// Copied to ProjInfo.mbCreateSums. Unchecking checkBoxSelMats clears it, and layer mode
		/// clears and disables it.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxCreateSums;

		/// <summary>
		/// Read through MinIsWidth and stored in the defaults as switchDim.
		/// </summary>
		private System.Windows.Forms.CheckBox chbSwitchDim;

		/// <summary>
		/// Enabled only while the carpenter list type is selected, through
		/// SetComponentSelectionActive.
		/// </summary>
		private System.Windows.Forms.Button btnSelectComps;

		/// <summary>
		/// Unchecking it also unchecks checkBoxCreateSums; the close handler clears it when no
		/// material is checked and the list type is not threeDArea.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxSelMats;
		#region Properties

		/// <summary>
		/// True means treeViewProject lists layers instead of storeys with their building sections.
		/// </summary>
		public bool LayerSelection
		{
			get
			{ return this.checkBoxLayers.Checked;}
		}
		/// <summary>
		/// Proxy for DecimalsUpDown, whose range is 1 to 5 with default 2; a value outside that
		/// range makes NumericUpDown throw ArgumentOutOfRangeException from the setter.
		/// </summary>
		public int DecimalsCount
		{
			get
			{ return (int)DecimalsUpDown.Value; }
			set
			{
				DecimalsUpDown.Value = (decimal)value;
			}
		}
		/// <summary>
		/// Null until OptionsDlg_Closing runs with an OK result and a non-null material tree.
		/// </summary>
		public ProjInfo ProjectInfoObj
		{
			get
			{ return mProjInfo; }
		}
		#endregion

		#region Events

		#region BtnOK

		/// <summary>
		/// The result is set before closing so OptionsDlg_Closing sees OK and builds mProjInfo; any
		/// other result skips that work.
		/// </summary>
		protected override void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		#endregion

		#region Standard

		/// <summary>
		/// Writes the current controls into the defaults XML: the list type into settingsDlg, the
		/// options into optsDlg, the 3D and mass opening deductions, and the roof values through
		/// RoofPartsParam. Booleans are stored as "1" or "0"; an exception is logged and stops the
		/// remaining writes.
		/// </summary>
		protected override void AsStandard()
		{
			try
			{
                // Without defaults or an XML manager there is nowhere to write, so the method
                // returns without a message.
                if (mProj.ProjDefaults == null || mProj.ProjDefaults.XmlMan == null)
                    return;
                XmlManager man = mProj.ProjDefaults.XmlMan;
                XmlNode optsNode = this.GetMyStandardNode("optsDlg");
                XmlNode dlgNode = this.GetMyStandardNode("settingsDlg");
                // Both nodes have to exist; the user is told the save failed rather than getting
                // only part of the settings written.
                if (optsNode == null || dlgNode == null)
                {
                    MessageBox.Show("Error, cannot save");
                    return;
                }

                // Stores the enum name of the selected list rather than its display text;
                // FromStandard reads the selection back through Listhelper.
                man.ChangeAttributeValue(dlgNode, "stdList", ListDefaults.ListNameToEnum(this.cmbBoxListType.Text, mProj.StringMan).ToString());

                // The two arrays are paired by position: the nth name receives the nth value, so
                // both must keep the same order and the same length of eleven. Example: a checked
                // checkBoxCreateSums writes createSum="1".
                man.ChangeAttributeValues(optsNode,
                    new string[] { "addLen", "tol", "decs", "createSum", "createSumAll", "createSilentCNC", "selMat", "switchDim", "fittingWidth", "visibleFromView", "layerInRemark" },
                    new string[] { this.dblBoxAddLen.dValue.ToString(), this.dblBoxTol.dValue.ToString(), this.DecimalsUpDown.Value.ToString(),
                    this.checkBoxCreateSums.Checked ? "1" : "0",
                    this.checkBoxAll.Checked ? "1" : "0",
                    this.cbCNCSilent.Checked ? "1" : "0",
                    this.checkBoxSelMats.Checked ? "1" : "0",
                    this.chbSwitchDim.Checked ? "1" : "0",
                    this.cboFittingsWith.Checked ?  "1" : "0",
                    this.cbVisibleFromView.Checked ? "1" : "0",
                    this.cbLayerInRemark.Checked ? "1" : "0"});

                // subOpen3D is passed as a double through a separate call rather than through the
                // string arrays.
                man.ChangeAttributeValue(optsNode, "subOpen3D", this.dblBoxMinusApert3D.dValue);

                // The masses child is optional; without it the window and door deduction is not
                // saved.
                XmlNode node = optsNode.SelectSingleNode("masses");
                if (node != null)
                {
                    man.ChangeAttributeValue(node, "subOpen", dblBoxMinusWinDoor.dValue);
                }

                // Roof settings live in RoofPartsParam, not in optsDlg; they are saved only when
                // it initialised and SetValues reports success.
                RoofPartsParam prms = new RoofPartsParam(mProj);
                if (prms.mbIsInit)
                {
                    if (prms.SetValues(this.dblBoxMinusApert.dValue, this.cbShowPictures.Checked, this.dblBoxRough.dValue, this.dblBoxIns.dValue, this.dblBoxVis.dValue, this.checkBoxFirstCollect.Checked, this.checkBoxGratCollect.Checked, this.checkBoxKehlCollect.Checked))
                        prms.Save();
                }

                // Persists both edited nodes after every attribute has been changed; optsNode is
                // saved with the extra true flag that checkFile also passes.
                man.SaveIndividualNodeToXmlDocument(dlgNode);
                man.SaveIndividualNodeToXmlDocument(optsNode, true);

			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}
		}
		#endregion

		#region FromStandard

		/// <summary>
		/// Loads the controls from the defaults XML, mirroring AsStandard: the list type through
		/// Listhelper, the optsDlg attributes, the masses child and the roof values from
		/// RoofPartsParam. An exception is logged and leaves the later controls unchanged.
		/// </summary>
		protected override void FromStandard()
		{
			try
			{
                // Missing defaults or a missing optsDlg node leave every control as it is.
                if (mProj.ProjDefaults == null || mProj.ProjDefaults.XmlMan == null)
                    return;
                XmlManager man = mProj.ProjDefaults.XmlMan;
                XmlNode optsNode = this.GetMyStandardNode("optsDlg");
                if (optsNode == null)
                    return;

                Listhelper.SetListNameComboBoxSelectedItem(this.cmbBoxListType, mProj.ProjDefaults, mProj.StringMan);
                // myListType follows the combo only when an item got selected; otherwise it keeps
                // its previous value, massesHRB on a fresh dialog.
                if (this.cmbBoxListType.SelectedItem != null)
                    this.myListType = ListDefaults.ListNameToEnum(this.cmbBoxListType.Text, mProj.StringMan);

                dblBoxAddLen.dValue = man.GetNamedDoubleFromAttributes(optsNode, "addLen");
                dblBoxTol.dValue = man.GetNamedDoubleFromAttributes(optsNode, "tol");
                // The stored decs must lie within DecimalsUpDown's range of 1 to 5; a value such
                // as 0 makes this assignment throw, and the catch then skips every field below.
                DecimalsUpDown.Value = (decimal)man.GetNamedIntFromAttributes(optsNode, "decs");
                this.dblBoxMinusApert3D.dValue = man.GetNamedDoubleFromAttributes(optsNode, "subOpen3D");
                checkBoxCreateSums.Checked = man.GetNamedBoolFromAttributes(optsNode, "createSum");
                // Changing checkBoxAll here runs its handler, which disables the list-type combo
                // and refreshes the highlight.
                checkBoxAll.Checked = man.GetNamedBoolFromAttributes(optsNode, "createSumAll");
                this.cbCNCSilent.Checked = man.GetNamedBoolFromAttributes(optsNode, "createSilentCNC");
                // Because selMat is applied after createSum, a stored selMat of 0 unchecks the
                // material filter and, through its handler, also unchecks checkBoxCreateSums.
                checkBoxSelMats.Checked = man.GetNamedBoolFromAttributes(optsNode, "selMat");
                chbSwitchDim.Checked = man.GetNamedBoolFromAttributes(optsNode, "switchDim");
                this.cboFittingsWith.Checked = man.GetNamedBoolFromAttributes(optsNode, "fittingWidth");
                // When this changes the box, its handler reloads the material list and refreshes
                // the highlight.
                this.cbVisibleFromView.Checked = man.GetNamedBoolFromAttributes(optsNode, "visibleFromView");
                this.cbLayerInRemark.Checked = man.GetNamedBoolFromAttributes(optsNode, "layerInRemark");

                XmlNode node = optsNode.SelectSingleNode("masses");
                if (node != null)
                    this.dblBoxMinusWinDoor.dValue = man.GetNamedDoubleFromAttributes(node, "subOpen");
                // If the roof parameter object did not initialise, the roof controls keep their
                // current values.
                RoofPartsParam prms = new RoofPartsParam(mProj);
                if (prms.mbIsInit)
                {
                    this.dblBoxVis.dValue = prms.mdPercentSight;
                    this.dblBoxRough.dValue = prms.mdPercentRough;
                    this.dblBoxIns.dValue = prms.mdPercentInsul;
                    this.dblBoxMinusApert.dValue = prms.mdSubstractOpenSqm;
                    this.cbShowPictures.Checked = prms.mdShowPicture;
                    this.checkBoxFirstCollect.Checked = prms.mbCombineRigdeAndPent;
                    this.checkBoxGratCollect.Checked = prms.mbCombineHipAndHalfHip;
                    this.checkBoxKehlCollect.Checked = prms.mbCombineValleyAndVBoard;
                }
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}
		}
		#endregion

		#region From Project

		/// <summary>
		/// Edit-mode loading: starts from the stored defaults, then overrides list type, add
		/// length, tolerance, decimals, material filter and visibility with the values saved in
		/// mProj.ProjectInfo, and builds treeViewProject as layers or as storeys according to the
		/// saved layer flag.
		/// </summary>
		private void FromProject()
		{
			try
			{
				// Defaults come first so settings the project does not keep, such as sums, CNC,
				// fittings and roof values, still get values.
				this.FromStandard();
                if (mProj.ProjDefaults == null && mProj.ProjectInfo == null)
					return;

				// Looks for the combo entry whose text equals the saved list name; assigning
				// SelectedItem raises SelectedIndexChanged when the index changes, which updates
				// myListType. With no match the selection from FromStandard remains.
				string comboSel = ListDefaults.EnumToListName(mProj.ProjectListType, mProj.StringMan, true);
				foreach(object obj in this.cmbBoxListType.Items)
				{
					string item = obj.ToString();
					if (item == comboSel)
					{
						this.cmbBoxListType.SelectedItem = comboSel;
						break;
					}
				}

                // LIST CONFIG
                dblBoxAddLen.dValue = mProj.ProjectInfo.mdAddLen;
                dblBoxTol.dValue = mProj.ProjectInfo.mdTol;
                // Decimals come from ProjDefaults rather than ProjectInfo and have to be within 1
                // to 5, as in FromStandard.
                this.DecimalsUpDown.Value = (decimal)mProj.ProjDefaults.DecimalPoints;

				this.checkBoxSelMats.Checked = mProj.ProjectInfo.mbListByMats;
                this.cbVisibleFromView.Checked = mProj.ProjectInfo.mbVisibleFromView;
				// The layer list is built first; checkBoxLayers is then set in code, which raises
				// no Click, so ReloadTreeViews does not rebuild the tree a second time.
				if (mProj.ProjectInfo.mbLayer == true)
				{
					this.InitTreeViewLayers();
					this.checkBoxLayers.Checked = mProj.ProjectInfo.mbLayer;
				}
				else
				{
					// Storey and section tree; ExtendConstruction applies the saved section checks
					// to it afterwards through CheckTreeViewFromProject.
					this.InitTreeViewProject();
				}
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Moves the model tree to its root and then to the layer container, which is client 2 of
		/// the root normally and client 1 when mProj's caller flag is set, and reports whether that
		/// container has at least one client. The tree's current node is changed as a side effect.
		/// </summary>
		bool LayerExist()
		{
			try
			{
				NCTreeStructW tree = mProj.TheTree;
				if (tree == null || tree.NODE_SetAsCurrent(0) == false)
					return false;
				int layID = -1;
				if (!mProj.mIsCalledFromNemetschek)
					layID = tree.NODE_ClientGetID(2);
				else
					layID = tree.NODE_ClientGetID(1);
				if (tree.NODE_SetAsCurrent(layID) == false)
					return false;
				if (tree.NODE_ClientGetCnt() < 1)
					return false;
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Rebuilds treeViewMats with the distinct material names of the model nodes under the
		/// checked sections whose machine numbers fit the selected list, then checks and selects
		/// them. In layer mode the work goes to FillTreeViewMatsFromLayers. Returns false when the
		/// root is unavailable, nothing was found or a step threw.
		/// </summary>
		bool LoadMaterialsFromTreeToNodes()
		{
			try
			{
				// Cleared first, so every early return leaves an empty material list rather than
				// stale entries.
				this.treeViewMats.Nodes.Clear();
				if (this.checkBoxLayers.Checked == true)
				{
					return this.FillTreeViewMatsFromLayers();
				}

				NCTreeStructW tree = mProj.TheTree;
				if (tree == null || tree.NODE_SetAsCurrent(0) == false)
					return false;

				stringCollection matsInPro = new stringCollection();

				// The base numbers depend on myListType; the branches below add the numbers
				// configured in the defaults for the list shown in the combo.
				longArrayW machNos = this.getMashineNumbersSolidsOr3DArea();
				// The combo needs a selection here; a null SelectedItem throws, and the method
				// logs it and returns false.
				if (cmbBoxListType.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("threeDArea"))
				{
					for (int i = 0; i < mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea.Count; i++)
					{
						machNos.Add(mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea[i].mVal);
					}
				}
				else if (cmbBoxListType.SelectedItem.ToString() == mProj.StringMan.FindStringByKey("areaList"))
				{
					// The area list replaces the base numbers instead of extending them. Example:
					// configured collections holding 80400 and 80462 give the numbers 80400,
					// 80462, 80415 and 80464.
					machNos = new longArrayW();
					foreach (intCollection col in mProj.ProjDefaults.XmlMan.StandardMachineNumbersAreaList)
					{
						for (int j = 0; j < col.Count; j++)
							machNos.Add(col[j].mVal);
					}
					// 80415 joins whenever 80400 is present and 80464 whenever 80462 is; the
					// highlight refresh applies the same pairing.
					if (machNos.Contains(80400))
						machNos.Add(80415);
                    if (machNos.Contains(80462))
                        machNos.Add(80464);
				}
				else
				{
					for (int i = 0; i < mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers.Count; i++)
					{
						machNos.Add(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers[i].mVal);
					}
				}
                // set the certain check box selectable and checked or not
                setCheckboxSelectByMaterialEnableChecked(myListType);
                
				// Only checked storeys with children are visited, and inside them only checked
				// sections with a Tag; that Tag is the section's model id set by
				// AddSubNodesToNode.
				foreach (TreeNode node in this.treeViewProject.Nodes)
				{
					if (node.Checked == false || node.Nodes == null || node.Nodes.Count < 1)
						continue;
					foreach (TreeNode subNode in node.Nodes)
					{
						if (subNode.Checked == false || subNode.Tag == null)
							continue;
						// Asks the model tree for the ids below the section that carry one of the
						// machine numbers; a null result skips the section.
						intCollection ids = new intCollection(tree.BOUGH_GetTreeIDArray((int)subNode.Tag, machNos));

						if (ids != null)
							foreach (intObj id in ids)
							{
								if (tree.NODE_SetAsCurrent(id.mVal) == false)
									continue;
								// With cbVisibleFromView checked, nodes that mProj.mHIsActiv
								// reports as inactive contribute no material.
								if (this.cbVisibleFromView.Checked == true && mProj.mHIsActiv(id.mVal) == false)
									continue;
								// The material comes from the Material attribute, else BauteilMat,
								// else the localized string for key NULL, so all nodes without a
								// material share one entry.
								AttributeW att = tree.NODE_AttribGet("Material");
								if (att == null)
									att = tree.NODE_AttribGet("BauteilMat");
								string material = mProj.StringMan.FindStringByKey("NULL");
								if (att != null)
									material = att.cVal;
								// matsInPro keeps the list distinct in first-seen order: nodes
								// with materials A, B, A yield the entries A and B.
								if (matsInPro.Contains(material) == false)
								{
									matsInPro.Add(material);
									this.treeViewMats.Nodes.Add(new TreeNode(material));
								}
							}
					}
				}
				// An empty list returns false with nothing selected; otherwise every material
				// starts checked, which CheckTreeViewMatFromProject may narrow afterwards.
				if (this.treeViewMats.Nodes.Count < 1)
					return false;
                treeViewMats.CheckAllNodes(true);

                this.treeViewMats.SelectedNode = this.treeViewMats.Nodes[0];
				return true;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}
        /// <summary>
        /// Enables both the material filter checkbox and its all/none checkbox, whatever list type
        /// is passed.
        /// </summary>
        private void setCheckboxSelectByMaterialEnableChecked(eListTypes listType)
        {
            checkBoxSelMats.Enabled =  checkBoxAllNoMat.Enabled = true;
        }
		/// <summary>
		/// Base machine numbers for the material scan: for any list type other than threeDArea,
		/// 10000 through 10201 (202 numbers) plus seven single numbers, 209 in total; for
		/// threeDArea three numbers.
		/// </summary>
		private longArrayW getMashineNumbersSolidsOr3DArea()
		{
			longArrayW machNos = new longArrayW();
			if (this.myListType != eListTypes.threeDArea)
			{
				for (int i = 10000; i <= 10201; i++)
				{
					machNos.Add(i);
				}
				machNos.Add(10206); //Stufe
                machNos.Add(10203); //BauteilKappe2
                machNos.Add(10204); //BauteilKappe2
				machNos.Add(10208); //BauteilKappe2
				machNos.Add(10205); // Laufbahn
                machNos.Add(10209); // Laufbahn CNC
                machNos.Add(10506); //BauteilDach
			}
			else
			{
				machNos.Add(83010);
                machNos.Add(10502);
				machNos.Add(10503);
			}
			return machNos;
		}

		/// <summary>
		/// Layer-mode counterpart of LoadMaterialsFromTreeToNodes: the top-level nodes of
		/// treeViewProject are layers whose Tag is a layer number, so it scans the configured
		/// timber nodes of the whole model, keeps those on a checked layer and lists their distinct
		/// materials as TreeManager reports them.
		/// </summary>
		bool FillTreeViewMatsFromLayers()
		{
			try
			{
				this.treeViewMats.Nodes.Clear();
				NCTreeStructW tree = mProj.TheTree;
				if (tree == null)
					return false;
				if (tree.NODE_SetAsCurrent(0) == false)
					return false;

                // Every node below the root that carries one of the configured timber numbers;
                // none means no materials and a false result, with the material list already
                // cleared.
                longArrayW carpLs = tree.BOUGH_GetTreeIDArray(0, Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers));

				if (carpLs == null || carpLs.Count < 1)
					return false;

				TreeManager manager = new TreeManager(mProj);

				stringCollection matsInPro = new stringCollection();

				// Layer numbers of the checked layer nodes. Example: checked tags 3 and 5 keep
				// model nodes on layers 3 and 5 and drop one on layer 4.
				List<int> matIDx = new List<int>();

				foreach (TreeNode node in this.treeViewProject.Nodes)
				{
					if (node.Checked == true && node.Tag != null)
						matIDx.Add((int)node.Tag);
				}


				for (int i = 0; i < carpLs.Count; i++)
				{
					int id = carpLs.ItemVal(i);
					if (tree.NODE_SetAsCurrent(id) == false)
						continue;

					if (matIDx.Contains(tree.NODE_GetLayerNumber()) == false)
						continue;


					string mat = manager.GetNodeMaterial(id);
					if (matsInPro.Contains(mat) == false)
					{
						matsInPro.Add(mat);
						this.treeViewMats.Nodes.Add(new TreeNode(mat));
					}
				}
				// Start mode checks every material; edit mode reapplies the saved names. The
				// method returns true even when no material was added.
				if (mFromStart)
					this.treeViewMats.CheckAllNodes(true);
				else
				{
					this.CheckTreeViewMatFromProject();
				}
				if (this.treeViewMats.Nodes != null && this.treeViewMats.Nodes.Count > 0)
				{
					this.treeViewMats.SelectedNode = this.treeViewMats.Nodes[0];
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Fills the list-type and measure-system combos from ListDefaults through the string
		/// manager, then enables component selection as for the carpenter list until a list type is
		/// chosen.
		/// </summary>
		private void LoadComboBoxItems()
		{
			try
			{	
				stringCollection listNms = ListDefaults.ListNames(mProj.StringMan);
				Listhelper.FillComboBox(this.cmbBoxListType, listNms);

				stringCollection measNms =  ListDefaults.MeasureSystemNames(mProj.StringMan);
				Listhelper.FillComboBox(this.cmbBoxMeasureKind, measNms);
				SetComponentSelectionActive(eListTypes.carpenter);
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// The component selection button is usable only for the carpenter list.
		/// </summary>
		private void SetComponentSelectionActive(eListTypes typ)
		{
			this.btnSelectComps.Enabled = typ == eListTypes.carpenter;
		}


		#region Tree handling

		/// <summary>
		/// Builds treeViewProject as storeys with their building sections: storeys are the model
		/// nodes found under the root for 80001, sections those found under each storey for 80002.
		/// Tags hold model ids; the current storey is drawn blue and the current section red.
		/// Storeys without sections are left out.
		/// </summary>
		private bool InitTreeViewProject()
		{
			try
			{
				NCTreeStructW tree = mProj.TheTree;
				// A null tree throws here; the catch logs it and returns false.
				if (tree.NODE_SetAsCurrent(0) == false)
					return false;
				int sublID = 80001;
				longArrayW subLs = tree.BOUGH_GetTreeIDArray(0, sublID, sublID);
				// This return comes before Clear, so a model without storeys leaves the previous
				// nodes in place.
				if (subLs == null || subLs.Count < 1)
					return false;

				this.treeViewProject.Nodes.Clear();
				sublID = 80002;
				for (int i = 0; i < subLs.Count; i++)
				{
					int id = subLs.ItemVal(i);
					if (tree.NODE_SetAsCurrent(id) == false)
						continue;

					string name = tree.NODE_GetName();
					longArrayW bldSecs = tree.BOUGH_GetTreeIDArray(id, sublID, sublID);
					// A storey with no section id is skipped entirely.
					if (bldSecs == null || bldSecs.Count < 1)
						continue;

					TreeNode node = new TreeNode(name);
					node.Tag = id;
					if (id == this.mCurrStry)
						node.ForeColor = System.Drawing.Color.Blue;
					// AddSubNodesToNode returns true unless the node is null or it throws, so a
					// storey is added even when none of its section ids could be made current.
					if (this.AddSubNodesToNode(ref node, bldSecs, false) == true)
						this.treeViewProject.Nodes.Add(node);
				}
				// In start mode the checks follow checkBoxAllNoth; in edit mode the caller
				// reapplies the saved selection.
				if (mFromStart)
					this.treeViewProject.CheckAllNodes(this.checkBoxAllNoth.Checked);
				// The tree hides plus/minus signs and disallows collapsing, so expanding here is
				// what makes the sections visible at all.
				this.treeViewProject.ExpandAll();
				return true;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}
		/// <summary>
		/// Re-applies the saved selection. In layer mode the top-level nodes are layers and are
		/// matched directly. Otherwise every section found in the saved ids is checked, and the
		/// tree view checks a storey when any of its sections is.
		/// </summary>
		bool CheckTreeViewFromProject()
		{
			try
			{
				// Without project info or without saved ids every check stays as it is and the
				// method returns false.
				if (mProj == null || mProj.ProjectInfo == null)
					return false;
				intCollection bldSecCol = mProj.ProjectInfo.UserSel_BuildIDs;
				if (bldSecCol == null || bldSecCol.Count < 1)
					return false;
				foreach (TreeNode whiteStryNode in this.treeViewProject.Nodes)
				{
					if (whiteStryNode.Tag == null)
						continue;
					// In layer mode the Tag is the layer number and is matched against the saved
					// ids directly.
					if (mProj.ProjectInfo.mbLayer == true)
					{
						this.CheckNode(whiteStryNode, bldSecCol, (int)whiteStryNode.Tag);
						continue;
					}

					int stryID = (int)whiteStryNode.Tag;
					// In storey mode only section nodes are matched; the storey's own Tag is not
					// compared.
					foreach (TreeNode subNode in whiteStryNode.Nodes)
					{
						if (subNode.Tag == null)
							continue;
						this.CheckNode(subNode, bldSecCol, (int)subNode.Tag);
					}

				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}
		/// <summary>
		/// Reapplies the saved materials: a node ends up checked when its text equals one of
		/// ProjectInfo.SelectedMaterials and unchecked otherwise. Example: saved A and C with nodes
		/// A, B, C gives A checked, B unchecked, C checked. With an empty saved list the inner loop
		/// never runs and nodes keep their current checks.
		/// </summary>
		bool CheckTreeViewMatFromProject()
		{
			try
			{
				if (mProj == null || mProj.ProjectInfo.SelectedMaterials == null)
					return false;
				if (this.treeViewMats.Nodes == null || this.treeViewMats.Nodes.Count < 1)
					return false;
				foreach (TreeNode whiteMat in this.treeViewMats.Nodes)
				{
					foreach (string proStr in mProj.ProjectInfo.SelectedMaterials)
					{
						if (whiteMat.Text != null)
						{
							if (whiteMat.Text == proStr)
							{
								// The break stops a later, non-matching saved name from unchecking
								// the node again.
								whiteMat.Checked = true;
								break;
							}
							else
								whiteMat.Checked = false;
						}
					}
				}
				return true;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// The node is first cleared, then checked when id is in col. The parent is left to the
		/// tree view, which checks it while any of its children is checked.
		/// </summary>
		bool CheckNode(TreeNode nd, intCollection col, int id)
		{
			try
			{
				nd.Checked = false;
				// Linear scan; the first match checks the node and returns true, so duplicate ids
				// in col change nothing.
				foreach (intObj obj in col)
				{
					if (obj.mVal == id)
					{
						nd.Checked = true;
						return true;
					}
				}
				return false;
			}
			catch(Exception e)
			{
				return ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Appends one child per id that can be made current in the model tree, named after that
		/// model node and tagged with its id; the child matching mCurrBldSecID is drawn red.
		/// </summary>
		bool  AddSubNodesToNode(ref TreeNode node, longArrayW ids, bool isLayer)
		{
			try
			{
				// A null node returns false, and InitTreeViewProject then leaves the storey out.
				if (node == null)
					return false;
				for (int i = 0; i < ids.Count; i++)
				{
					int id = ids.ItemVal(i);
					if (mProj.TheTree.NODE_SetAsCurrent(id) == false)
						continue;
					TreeNode newNode = new TreeNode(mProj.TheTree.NODE_GetName());
					newNode.Tag = id;
					if (id == this.mCurrBldSecID)
						newNode.ForeColor = System.Drawing.Color.Red;
					node.Nodes.Add(newNode);
				}
				return true;
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
				return false;
			}
		}

		/// <summary>
		/// Rebuilds treeViewProject as a flat list of layers, one node per client of the layer
		/// container found as in LayerExist. Normally the Tag is the integer parsed from the node's
		/// first attribute; with mProj's caller flag set it is the Nr attribute, and layers without
		/// it are skipped. Checks then follow checkBoxAllNoth in start mode or the saved ids in
		/// edit mode.
		/// </summary>
		void InitTreeViewLayers()
		{
			try
			{
				NCTreeStructW tree = mProj.TheTree;
				if (tree == null || tree.NODE_SetAsCurrent(0) == false)
					return;
				// Client 2 of the root normally, client 1 under the caller flag, the same
				// navigation LayerExist uses.
				int layID = -1;
				if (!mProj.mIsCalledFromNemetschek)
					layID = tree.NODE_ClientGetID(2);
				else
					layID = tree.NODE_ClientGetID(1);
				if (tree.NODE_SetAsCurrent(layID) == false)
					return;
				int cnt = tree.NODE_ClientGetCnt();
				// No layers leaves the previous tree content in place.
				if (cnt < 1)
					return;

				this.treeViewProject.Nodes.Clear();
				for (int i = 0; i < cnt; i++)
				{
					// Clients that cannot be made current are skipped, so a layer's position in
					// the tree can differ from its client index.
					if (tree.NODE_ClientSetAsCurrent(i) > -1)
					{
						TreeNode node = new TreeNode(tree.NODE_GetName());
                        if (!mProj.mIsCalledFromNemetschek)
                        {
                            // int.Parse throws on a non-numeric value; the catch then ends the
                            // loop and keeps the layers added so far.
                            node.Tag = int.Parse(tree.NODE_AttribGet(0).cVal);
                        }
                        else
                        {
                            AttributeW layNumberAtt = tree.NODE_AttribGet("Nr");
                            if (layNumberAtt == null)
                                continue;
                            node.Tag = Convert.ToInt32(layNumberAtt.cVal);
                        }

						// The colour test compares the client index i, not the Tag, with
						// mCurrLayNum: with mCurrLayNum 2 the third client of the container is
						// drawn red.
						if (i == this.mCurrLayNum)
							node.ForeColor = System.Drawing.Color.Red;
						this.treeViewProject.Nodes.Add(node);
					}
				}
                if (mFromStart)
                    this.treeViewProject.CheckAllNodes(this.checkBoxAllNoth.Checked);
                else
                {
                    this.CheckTreeViewFromProject();
                }
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}
		}

		#endregion

		/// <summary>
		/// The caption states the opposite of the current state: unchecked shows the text for key
		/// AllCaptl, checked the text for None, so it names what the next click does to the tree.
		/// </summary>
		void SetBtnText(CheckBox box)
		{
			if (box.Checked == false)
				box.Text = mProj.StringMan.FindStringByKey("AllCaptl");
			else
				box.Text = mProj.StringMan.FindStringByKey("None");
		}

		/// <summary>
		/// Sets every control in the group box to the given state; each one is cast to CheckBox, so
		/// a control of another type throws InvalidCastException and the catch stops at that
		/// control.
		/// </summary>
		void CheckAllCheckboxes(bool check, GroupBox box)
		{
			try
			{
				foreach (object obj in box.Controls)
				{
					CheckBox b = (CheckBox)obj;
					b.Checked = check;
				}
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}

		}

		#region Form Events

		/// <summary>
		/// Finishes setup once the form loads: selects the first measure system, resets the
		/// all/none checkboxes, trims tabs and options in CheckSounds and brings the defaults file
		/// up to date.
		/// </summary>
		private void OptionsDlg_Load(object sender, System.EventArgs e)
		{
			// With no list type available the user gets a message and the rest of this setup,
			// checkFile included, is skipped; the dialog still opens.
			if (this.cmbBoxListType.Items.Count < 1)
			{
				mProj.StringMan.ShowMessageBox("NoFitLicsForLst", "ListOutPut", 2, 5);
				return;
			}
			if (this.cmbBoxMeasureKind.Items != null && this.cmbBoxMeasureKind.Items.Count > 0)
			{
				this.cmbBoxMeasureKind.SelectedItem = this.cmbBoxMeasureKind.Items[0];
			}
			// Both all/none checkboxes start checked, so their captions show the None text.
			checkBoxAllNoth.Checked = checkBoxAllNoMat.Checked = true;
			SetBtnText(checkBoxAllNoth);
			SetBtnText(checkBoxAllNoMat);
			// From here on mFromStart is true even in an edit-mode dialog, so later rebuilds
			// through checkBoxLayers or the all/none box check nodes by checkBoxAllNoth instead of
			// reapplying the saved selection.
			mFromStart = true;

			this.CheckSounds();
            // Forces the material filter on after FromStandard or FromProject may have turned it
            // off.
            checkBoxSelMats.Checked = true;
            checkFile();
		}
        /// <summary>
        /// Brings the defaults XML up to the layout that this dialog and the list code read: each
        /// block looks for a node or attribute and, when it is missing, creates it with defaults
        /// and saves it; existing values are left alone. List definitions share one shape: a list
        /// node with children caps, width, visi and units, where each column is an attribute of the
        /// same name on all four holding caption, width, visibility flag and unit.
        /// </summary>
        private void checkFile()
        {
            try
            {
                #region Check File :o)
                if (mProj.ProjDefaults == null || mProj.ProjDefaults.XmlMan == null)
                    return;
                XmlManager man = mProj.ProjDefaults.XmlMan;

                //Check excel Settings
                XmlNode DataSettings = this.GetMyStandardNode("excelSettings");

                // The colour and index settings node is created with eight attributes and inserted
                // in front of optsDlg inside the dialogs node, so the dialogs node has to exist.
                if (DataSettings == null)
                {
                    XmlNode dialogsNode = this.GetMyStandardNode("dialogs");
                    DataSettings = man.doc.CreateElement("excelSettings");
                    XmlAttribute attr;

                    attr = man.doc.CreateAttribute("ShowAdress");
                    attr.Value = "0";
                    DataSettings.Attributes.SetNamedItem(attr);
                    attr = man.doc.CreateAttribute("StartIDx");
                    attr.Value = "1";
                    DataSettings.Attributes.SetNamedItem(attr);
                    attr = man.doc.CreateAttribute("ShowNotAllCols");
                    attr.Value = "0";
                    DataSettings.Attributes.SetNamedItem(attr);
                    //Color
                    attr = man.doc.CreateAttribute("Color");
                    attr.Value = "-3355393";
                    DataSettings.Attributes.SetNamedItem(attr);
                    //RowColor
                    attr = man.doc.CreateAttribute("Row1Color");
                    attr.Value = "-1";
                    DataSettings.Attributes.SetNamedItem(attr);
                    attr = man.doc.CreateAttribute("Row2Color");
                    attr.Value = "-1";
                    DataSettings.Attributes.SetNamedItem(attr);
                    //SumColor
                    attr = man.doc.CreateAttribute("UseSumColor");
                    attr.Value = "0";
                    DataSettings.Attributes.SetNamedItem(attr);
                    attr = man.doc.CreateAttribute("SumColor");
                    attr.Value = "-1";
                    DataSettings.Attributes.SetNamedItem(attr);

                    dialogsNode.InsertBefore(DataSettings, this.GetMyStandardNode("optsDlg"));
                    man.SaveIndividualNodeToXmlDocument(dialogsNode, true);
                }
                else 
                { // Check if an Attribute is existig
                    // For an existing node only the four row and sum colour attributes are added
                    // when absent; the node is saved even when nothing was added.
                    List<string> atts = new List<string>();
                    for (int i = 0; i < DataSettings.Attributes.Count; i++)
                    {
                        atts.Add(DataSettings.Attributes.Item(i).Name);
                    }
                    XmlAttribute attr = null;
                    if (!atts.Contains("Row1Color"))
                    {
                        attr = man.doc.CreateAttribute("Row1Color");
                        attr.Value = "-1";
                        DataSettings.Attributes.SetNamedItem(attr);
                    } 
                    if (!atts.Contains("Row2Color"))
                    {
                        attr = man.doc.CreateAttribute("Row2Color");
                        attr.Value = "-1";
                        DataSettings.Attributes.SetNamedItem(attr);
                    }
                    if (!atts.Contains("UseSumColor"))
                    {
                        attr = man.doc.CreateAttribute("UseSumColor");
                        attr.Value = "0";
                        DataSettings.Attributes.SetNamedItem(attr);
                    }
                    if (!atts.Contains("SumColor"))
                    {
                        attr = man.doc.CreateAttribute("SumColor");
                        attr.Value = "-1";
                        DataSettings.Attributes.SetNamedItem(attr);
                    }
                    man.SaveIndividualNodeToXmlDocument(DataSettings, true);

                }
                //Check Arealiste
                XmlNode areaListNode;
                // A missing areaList node is created under lists with two columns, Part and
                // Picture. Example for Part: caption from the string manager, width 566,
                // visibility 1, empty unit.
                if ((areaListNode = this.GetMyStandardNode("areaList")) == null)
                {
                    XmlNode ListsNode = this.GetMyStandardNode("lists");

                    XmlNode head = ListsNode.AppendChild(man.doc.CreateElement("areaList"));
                    XmlNode caps = head.AppendChild(man.doc.CreateElement("caps"));
                    XmlNode width = head.AppendChild(man.doc.CreateElement("width"));
                    XmlNode visible = head.AppendChild(man.doc.CreateElement("visi"));
                    XmlNode unit = head.AppendChild(man.doc.CreateElement("units"));
                    XmlAttribute attribute;

                    //Part
                    attribute = man.doc.CreateAttribute("Part");
                    attribute.Value = mProj.StringMan.FindStringByKey("Part");
                    caps.Attributes.SetNamedItem(attribute);
                    attribute = man.doc.CreateAttribute("Part");
                    attribute.Value = "566";
                    width.Attributes.SetNamedItem(attribute);
                    attribute = man.doc.CreateAttribute("Part");
                    attribute.Value = "1";
                    visible.Attributes.SetNamedItem(attribute);
                    attribute = man.doc.CreateAttribute("Part");
                    attribute.Value = "";
                    unit.Attributes.SetNamedItem(attribute);

                    //Bild
                    attribute = man.doc.CreateAttribute("Picture");
                    attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                    caps.Attributes.SetNamedItem(attribute);
                    attribute = man.doc.CreateAttribute("Picture");
                    attribute.Value = "188";
                    width.Attributes.SetNamedItem(attribute);
                    attribute = man.doc.CreateAttribute("Picture");
                    attribute.Value = "1";
                    visible.Attributes.SetNamedItem(attribute);
                    attribute = man.doc.CreateAttribute("Picture");
                    attribute.Value = "";
                    unit.Attributes.SetNamedItem(attribute);

                    man.SaveIndividualNodeToXmlDocument(ListsNode, true);
                   
                }
                //Check Settings
                XmlNode selectArea = this.GetMyStandardNode("selectAreaList");

                // A missing selectAreaList node is created under dialogs with children filter1 to
                // filter8; only filter1 and filter2 get an flt1 attribute, holding 80400 and
                // 10504, and filters 3 to 8 start empty.
                if (selectArea == null)
                {
                    XmlNode settingsNode = this.GetMyStandardNode("dialogs");
                    selectArea = man.doc.CreateElement("selectAreaList");
                    XmlNode filter1 = man.doc.CreateElement("filter1");
                    XmlAttribute attribut = man.doc.CreateAttribute("flt1");
                    attribut.Value = "80400";
                    filter1.Attributes.SetNamedItem(attribut);
                    selectArea.AppendChild(filter1);
                    XmlNode filter2 = selectArea.AppendChild(man.doc.CreateElement("filter2"));
                    attribut = man.doc.CreateAttribute("flt1");
                    attribut.Value = "10504";
                    filter2.Attributes.SetNamedItem(attribut);
                    selectArea.AppendChild(filter2);
                    XmlNode filter3 = selectArea.AppendChild(man.doc.CreateElement("filter3"));
                    selectArea.AppendChild(filter3);
                    XmlNode filter4 = selectArea.AppendChild(man.doc.CreateElement("filter4"));
                    selectArea.AppendChild(filter4);
                    XmlNode filter5 = selectArea.AppendChild(man.doc.CreateElement("filter5"));
                    selectArea.AppendChild(filter5);
                    XmlNode filter6 = selectArea.AppendChild(man.doc.CreateElement("filter6"));
                    selectArea.AppendChild(filter6);
                    XmlNode filter7 = selectArea.AppendChild(man.doc.CreateElement("filter7"));
                    selectArea.AppendChild(filter7);
                    XmlNode filter8 = selectArea.AppendChild(man.doc.CreateElement("filter8"));
                    selectArea.AppendChild(filter8);
                    settingsNode.AppendChild(selectArea);
                    man.SaveIndividualNodeToXmlDocument(settingsNode, true);
                }
                else // Check Filter 3 - 8 vorhanden
                {
                    // Older files are upgraded in two steps: without filter3, filters 3 to 8 are
                    // appended; with filter3 but without filter8, only filter8 is appended. A node
                    // with both is left as it is.
                    bool exist = false;
                    for (int i = 0; i < selectArea.ChildNodes.Count;i++)
                    {
                        if (selectArea.ChildNodes[i].Name == "filter3")
                            exist = true;
                    }
                    if (!exist)
                    {
                        XmlNode filter3 = selectArea.AppendChild(man.doc.CreateElement("filter3"));
                        selectArea.AppendChild(filter3);
                        XmlNode filter4 = selectArea.AppendChild(man.doc.CreateElement("filter4"));
                        selectArea.AppendChild(filter4);
                        XmlNode filter5 = selectArea.AppendChild(man.doc.CreateElement("filter5"));
                        selectArea.AppendChild(filter5);
                        XmlNode filter6 = selectArea.AppendChild(man.doc.CreateElement("filter6"));
                        selectArea.AppendChild(filter6);
                        XmlNode filter7 = selectArea.AppendChild(man.doc.CreateElement("filter7"));
                        selectArea.AppendChild(filter7);
                        XmlNode filter8 = selectArea.AppendChild(man.doc.CreateElement("filter8"));
                        selectArea.AppendChild(filter8);
                        man.SaveIndividualNodeToXmlDocument(selectArea, true);
                    } else
                    {
                        exist = false;
                        for (int i = 0; i < selectArea.ChildNodes.Count;i++)
                        {
                            if (selectArea.ChildNodes[i].Name == "filter8")
                                exist = true;
                        }
                        if (!exist)
                        {
                            XmlNode filter8 = selectArea.AppendChild(man.doc.CreateElement("filter8"));
                            selectArea.AppendChild(filter8);
                            man.SaveIndividualNodeToXmlDocument(selectArea, true);
                        }
                    }
               }


                // settingsDlg has to exist; each missing attribute is added with its default and
                // the node is saved right away, so up to five saves can happen in this block.
                XmlNode Settings = this.GetMyStandardNode("settingsDlg");

                List<string> settingsAttributeNames = new List<string>();
                for (int i = 0; i < Settings.Attributes.Count; i++)
                {
                    settingsAttributeNames.Add(Settings.Attributes.Item(i).Name);
                }
                if (!settingsAttributeNames.Contains("sumCol"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("sumCol");
                    attribute.Value = "-6320969";
                    Settings.Attributes.SetNamedItem(attribute);
                    man.SaveIndividualNodeToXmlDocument(Settings, true);
                }
                if (!settingsAttributeNames.Contains("compWith"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("compWith");
                    attribute.Value = "0";
                    Settings.Attributes.SetNamedItem(attribute);
                    man.SaveIndividualNodeToXmlDocument(Settings, true);
                }
                if (!settingsAttributeNames.Contains("row1Col"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("row1Col");
                    attribute.Value = "-1";
                    Settings.Attributes.SetNamedItem(attribute);
                    man.SaveIndividualNodeToXmlDocument(Settings, true);
                }
                if (!settingsAttributeNames.Contains("row2Col"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("row2Col");
                    attribute.Value = "-1";
                    Settings.Attributes.SetNamedItem(attribute);
                    man.SaveIndividualNodeToXmlDocument(Settings, true);
                }
                if (!settingsAttributeNames.Contains("winOrDoorViewInside"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("winOrDoorViewInside");
                    attribute.Value = "0";
                    Settings.Attributes.SetNamedItem(attribute);
                    man.SaveIndividualNodeToXmlDocument(Settings, true);
                }
                //Check OptsDlg
                XmlNode OptsDlg = this.GetMyStandardNode("optsDlg");

                // optsDlg gets the attributes FromStandard reads and AsStandard writes, each
                // defaulting to 0, and is saved once after all checks.
                List<string> optsAttributeNames = new List<string>();
                for (int i = 0; i < OptsDlg.Attributes.Count; i++)
                {
                    optsAttributeNames.Add(OptsDlg.Attributes.Item(i).Name);
                }
                if (!optsAttributeNames.Contains("fittingWidth"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("fittingWidth");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                    // FromStandard has already run during construction, so for a file without
                    // fittingWidth the checkbox is switched on here directly while the stored
                    // default becomes 0.
                    cboFittingsWith.Checked = true;
                }
                if (!optsAttributeNames.Contains("createSilentCNC"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("createSilentCNC");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                }
                if (!optsAttributeNames.Contains("visibleFromView"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("visibleFromView");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                }
                if (!optsAttributeNames.Contains("layerInRemark"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("layerInRemark");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                }
                if (!optsAttributeNames.Contains("selMat"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("selMat");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                }
                if (!optsAttributeNames.Contains("switchDim"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("switchDim");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                }
                if (!optsAttributeNames.Contains("createSumAll"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("createSumAll");
                    attribute.Value = "0";
                    OptsDlg.Attributes.SetNamedItem(attribute);
                }
                man.SaveIndividualNodeToXmlDocument(OptsDlg, true);

                //Check List 

                XmlNode ListNode = this.GetMyStandardNode("lists");

                // The lists node itself carries CreateRoofOnOneSide, added as 0 when absent.
                List<string> listsAttributeNames = new List<string>();
                for (int i = 0; i < ListNode.Attributes.Count; i++)
                {
                    listsAttributeNames.Add(ListNode.Attributes.Item(i).Name);
                }
                if (!listsAttributeNames.Contains("CreateRoofOnOneSide"))
                {
                    XmlAttribute attribute = man.doc.CreateAttribute("CreateRoofOnOneSide");
                    attribute.Value = "0";
                    ListNode.Attributes.SetNamedItem(attribute);
                    man.SaveIndividualNodeToXmlDocument(ListNode, true);
                }

                //Check WinsDoorsNode

                XmlNode WinDoorNode = this.GetMyStandardNode("winsDoors");
                // winsDoors is optional. Positions are taken from child 0 and reused for children
                // 1 to 3, so the caption, width, visibility and unit rows have to keep the same
                // attribute order.
                if (WinDoorNode != null)
                {
                    List<string> winDoorAttributeNames = new List<string>();
                    for (int i = 0; i < WinDoorNode.ChildNodes[0].Attributes.Count; i++)
                    {
                        winDoorAttributeNames.Add(WinDoorNode.ChildNodes[0].Attributes[i].Name);
                    }
                    if (!winDoorAttributeNames.Contains("Sil"))
                    {
                        // Sil goes in front of the Typ column in all four rows: if Typ is at
                        // position 3, Sil takes position 3 and Typ moves to 4. Its defaults are
                        // the caption text, width 90, visibility 1 and unit cm.
                        int index = winDoorAttributeNames.IndexOf("Typ");
                        XmlAttribute attribute = man.doc.CreateAttribute("Sil");
                        attribute.Value = mProj.StringMan.FindStringByKey("Sil");
                        WinDoorNode.ChildNodes[0].Attributes.InsertBefore(attribute, WinDoorNode.ChildNodes[0].Attributes[index]);
                        attribute = man.doc.CreateAttribute("Sil");
                        attribute.Value = "90";
                        WinDoorNode.ChildNodes[1].Attributes.InsertBefore(attribute, WinDoorNode.ChildNodes[1].Attributes[index]);
                        attribute = man.doc.CreateAttribute("Sil");
                        attribute.Value = "1";
                        WinDoorNode.ChildNodes[2].Attributes.InsertBefore(attribute, WinDoorNode.ChildNodes[2].Attributes[index]);
                        attribute = man.doc.CreateAttribute("Sil");
                        attribute.Value = "cm";
                        WinDoorNode.ChildNodes[3].Attributes.InsertBefore(attribute, WinDoorNode.ChildNodes[3].Attributes[index]);
                        man.SaveIndividualNodeToXmlDocument(WinDoorNode, true);
                    }

                    // Picture is appended as the last column of every row; OptionsDlg_Closing
                    // reads the visibility of the last column of these lists to set the picture
                    // flags.
                    if (!winDoorAttributeNames.Contains("Picture"))
                    {
                        XmlAttribute attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        WinDoorNode.ChildNodes[0].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        WinDoorNode.ChildNodes[1].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        WinDoorNode.ChildNodes[2].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        WinDoorNode.ChildNodes[3].Attributes.Append(attribute);
                        man.SaveIndividualNodeToXmlDocument(WinDoorNode, true);
                    }
                }

                // A missing wallList is built under lists with fourteen columns, Picture last; a
                // failure while building it is swallowed so the checks that follow still run.
                XmlNode Wall = this.GetMyStandardNode("wallList");
                if (Wall == null)
                {
                    try
                    {
                        XmlNode ListsNode = this.GetMyStandardNode("lists");

                        Wall = ListsNode.AppendChild(man.doc.CreateElement("wallList"));
                        XmlNode caps = Wall.AppendChild(man.doc.CreateElement("caps"));
                        XmlNode width = Wall.AppendChild(man.doc.CreateElement("width"));
                        XmlNode visible = Wall.AppendChild(man.doc.CreateElement("visi"));
                        XmlNode unit = Wall.AppendChild(man.doc.CreateElement("units"));
                        XmlAttribute attribute;

                        //Schhicht Nr
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = mProj.StringMan.FindStringByKey("SchichtNr");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //BezDerSchicht
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = mProj.StringMan.FindStringByKey("Description");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = "200";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //BRTFL
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = mProj.StringMan.FindStringByKey("BRTFL");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = "90";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = "sqMtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //NETFL
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = mProj.StringMan.FindStringByKey("NETFL");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = "90";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = "sqMtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //WD
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("InsulAreaShort");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = "sqMtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //Fenster
                        attribute = man.doc.CreateAttribute("ApertWin");
                        attribute.Value = mProj.StringMan.FindStringByKey("Win");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("ApertWin");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("ApertWin");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("ApertWin");
                        attribute.Value = "sqMtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //FFairt
                        attribute = man.doc.CreateAttribute("WinFlashShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("WinFlashShort");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("WinFlashShort");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("WinFlashShort");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("WinFlashShort");
                        attribute.Value = "mtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //Doors
                        attribute = man.doc.CreateAttribute("ApertDoor");
                        attribute.Value = mProj.StringMan.FindStringByKey("Doors");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("ApertDoor");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("ApertDoor");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("ApertDoor");
                        attribute.Value = "sqMtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //DoorsClen

                        attribute = man.doc.CreateAttribute("DoorFlashShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("DoorFlashShort");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("DoorFlashShort");
                        attribute.Value = "88";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("DoorFlashShort");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("DoorFlashShort");
                        attribute.Value = "mtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //AperFree
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = mProj.StringMan.FindStringByKey("AperFree");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = "sqMtr";
                        unit.Attributes.SetNamedItem(attribute);

                        //Material
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = mProj.StringMan.FindStringByKey("Material");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //WallWith
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = mProj.StringMan.FindStringByKey("LayerWidth");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = "cm";
                        unit.Attributes.SetNamedItem(attribute);

                        //Bemerkungen
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = mProj.StringMan.FindStringByKey("Remark");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //Bild
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        man.SaveIndividualNodeToXmlDocument(ListsNode, true);
                    }
                    catch (Exception ) { }
                }
                else
                {
                    // For an existing wallList, AperFree is inserted in front of Material in all
                    // four rows and the node is looked up again before Picture is appended.
                    List<string> wallListAttributeNames = new List<string>();
                    for (int i = 0; i < Wall.ChildNodes[0].Attributes.Count; i++)
                    {
                        wallListAttributeNames.Add(Wall.ChildNodes[0].Attributes[i].Name);
                    }
                    if (!wallListAttributeNames.Contains("AperFree"))
                    {
                        int index = wallListAttributeNames.IndexOf("Material");
                        XmlAttribute attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = mProj.StringMan.FindStringByKey("AperFree");
                        Wall.ChildNodes[0].Attributes.InsertBefore(attribute, Wall.ChildNodes[0].Attributes[index]);
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = "70";
                        Wall.ChildNodes[1].Attributes.InsertBefore(attribute, Wall.ChildNodes[1].Attributes[index]);
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = "1";
                        Wall.ChildNodes[2].Attributes.InsertBefore(attribute, Wall.ChildNodes[2].Attributes[index]);
                        attribute = man.doc.CreateAttribute("AperFree");
                        attribute.Value = "sqMtr";
                        Wall.ChildNodes[3].Attributes.InsertBefore(attribute, Wall.ChildNodes[3].Attributes[index]);
                        man.SaveIndividualNodeToXmlDocument(Wall, true);
                        Wall = this.GetMyStandardNode("wallList");
                    }

                    if (!wallListAttributeNames.Contains("Picture"))
                    {
                        XmlAttribute attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        Wall.ChildNodes[0].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        Wall.ChildNodes[1].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        Wall.ChildNodes[2].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        Wall.ChildNodes[3].Attributes.Append(attribute);
                        man.SaveIndividualNodeToXmlDocument(Wall, true);
                    }
                }
                // A missing coverList is built under lists with twelve columns, Picture last; as
                // with wallList, a failure while building it is swallowed.
                XmlNode Cover = this.GetMyStandardNode("coverList");
                if (Cover == null)
                {
                    try
                    {
                        XmlNode ListsNode = this.GetMyStandardNode("lists");

                        Cover = ListsNode.AppendChild(man.doc.CreateElement("coverList"));
                        XmlNode caps = Cover.AppendChild(man.doc.CreateElement("caps"));
                        XmlNode width = Cover.AppendChild(man.doc.CreateElement("width"));
                        XmlNode visi = Cover.AppendChild(man.doc.CreateElement("visi"));
                        XmlNode units = Cover.AppendChild(man.doc.CreateElement("units"));
                        XmlAttribute attribute;

                        //LENGTH NR
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = mProj.StringMan.FindStringByKey("PolyNr");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = "60";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerNum");
                        attribute.Value = "";
                        units.Attributes.SetNamedItem(attribute);

                        //BEZEICHN
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = mProj.StringMan.FindStringByKey("Description");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = "120";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Name");
                        attribute.Value = "";
                        units.Attributes.SetNamedItem(attribute);

                        //BRTFl
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = mProj.StringMan.FindStringByKey("BRTFL");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("BRTFL");
                        attribute.Value = "sqMtr";
                        units.Attributes.SetNamedItem(attribute);

                        //NETFL
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = mProj.StringMan.FindStringByKey("NETFL");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("NETFL");
                        attribute.Value = "sqMtr";
                        units.Attributes.SetNamedItem(attribute);
                        //WD
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("InsulAreaShort");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = "60";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulAreaShort");
                        attribute.Value = "sqMtr";
                        units.Attributes.SetNamedItem(attribute);

                        //WDVOL
                        attribute = man.doc.CreateAttribute("InsulVolShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("InsulVolShort");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulVolShort");
                        attribute.Value = "60";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulVolShort");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("InsulVolShort");
                        attribute.Value = "volMtr";
                        units.Attributes.SetNamedItem(attribute);

                        //CIRCUMF
                        attribute = man.doc.CreateAttribute("Circumf");
                        attribute.Value = mProj.StringMan.FindStringByKey("Circumf");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Circumf");
                        attribute.Value = "60";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Circumf");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Circumf");
                        attribute.Value = "mtr";
                        units.Attributes.SetNamedItem(attribute);

                        //APERT
                        attribute = man.doc.CreateAttribute("Apert");
                        attribute.Value = mProj.StringMan.FindStringByKey("Apert");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Apert");
                        attribute.Value = "70";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Apert");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Apert");
                        attribute.Value = "sqMtr";
                        units.Attributes.SetNamedItem(attribute);

                        //MAT
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = mProj.StringMan.FindStringByKey("Material");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Material");
                        attribute.Value = "";
                        units.Attributes.SetNamedItem(attribute);

                        //LAYERW
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = mProj.StringMan.FindStringByKey("LayerWidth");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = "60";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("LayerWidth");
                        attribute.Value = "cm";
                        units.Attributes.SetNamedItem(attribute);

                        //REMARK
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = mProj.StringMan.FindStringByKey("Remark");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "80";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "1";
                        visi.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "";
                        units.Attributes.SetNamedItem(attribute);
                        //Bild Elemnrt
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        // ChildNodes 0 to 3 are the caps, width, visi and units elements appended
                        // just above, in that order.
                        Cover.ChildNodes[0].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        Cover.ChildNodes[1].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        Cover.ChildNodes[2].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        Cover.ChildNodes[3].Attributes.Append(attribute);

                        man.SaveIndividualNodeToXmlDocument(ListsNode, true);
                    }
                    catch (Exception) { }
                }

                else // Picture Add
                {
                    // An existing coverList only receives a Picture column when it has none.
                    List<string> coverAttributeNames = new List<string>();
                    for (int i = 0; i < Cover.ChildNodes[0].Attributes.Count; i++)
                    { coverAttributeNames.Add(Cover.ChildNodes[0].Attributes[i].Name); }
               
                    if (!coverAttributeNames.Contains("Picture"))
                    {
                        XmlAttribute attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        Cover.ChildNodes[0].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        Cover.ChildNodes[1].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        Cover.ChildNodes[2].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        Cover.ChildNodes[3].Attributes.Append(attribute);
                        man.SaveIndividualNodeToXmlDocument(Cover, true);
                    }
                }
                //Komponentenliste
                if (this.GetMyStandardNode("wallComp") == null)
                {
                    // A missing wallComp list is built under lists with fifteen columns; six of
                    // them (Length, Right, Left, MachAng, Top_ and Bottom_) start with visibility
                    // 0, and the Bottom_ caption reuses the Bottom string.
                    try
                    {
                        XmlNode ListsNode = this.GetMyStandardNode("lists");

                        XmlNode wall = ListsNode.AppendChild(man.doc.CreateElement("wallComp"));
                        XmlNode caps = wall.AppendChild(man.doc.CreateElement("caps"));
                        XmlNode width = wall.AppendChild(man.doc.CreateElement("width"));
                        XmlNode visible = wall.AppendChild(man.doc.CreateElement("visi"));
                        XmlNode unit = wall.AppendChild(man.doc.CreateElement("units"));
                        XmlAttribute attribute;

                        //PosNr
                        attribute = man.doc.CreateAttribute("PosNum");
                        attribute.Value = mProj.StringMan.FindStringByKey("PosNum");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("PosNum");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("PosNum");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("PosNum");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //WallCompName
                        attribute = man.doc.CreateAttribute("PartName");
                        attribute.Value = mProj.StringMan.FindStringByKey("Description");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("PartName");
                        attribute.Value = "97";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("PartName");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("PartName");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //Pieces
                        attribute = man.doc.CreateAttribute("Pieces");
                        attribute.Value = mProj.StringMan.FindStringByKey("Pieces");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Pieces");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Pieces");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Pieces");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //CNCNr
                        attribute = man.doc.CreateAttribute("CncNum");
                        attribute.Value = mProj.StringMan.FindStringByKey("CncNum");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("CncNum");
                        attribute.Value = "55";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("CncNum");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("CncNum");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //Length
                        attribute = man.doc.CreateAttribute("Length");
                        attribute.Value = mProj.StringMan.FindStringByKey("Length");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Length");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Length");
                        attribute.Value = "0";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Length");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //RIGHT
                        attribute = man.doc.CreateAttribute("Right");
                        attribute.Value = mProj.StringMan.FindStringByKey("Right");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Right");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Right");
                        attribute.Value = "0";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Right");
                        attribute.Value = "cm";
                        unit.Attributes.SetNamedItem(attribute);

                        //LEFT
                        attribute = man.doc.CreateAttribute("Left");
                        attribute.Value = mProj.StringMan.FindStringByKey("Left");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Left");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Left");
                        attribute.Value = "0";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Left");
                        attribute.Value = "cm";
                        unit.Attributes.SetNamedItem(attribute);

                        //SketchAng
                        attribute = man.doc.CreateAttribute("SketchAng");
                        attribute.Value = mProj.StringMan.FindStringByKey("SketchAng");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("SketchAng");
                        attribute.Value = "22";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("SketchAng");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("SketchAng");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //TOP
                        attribute = man.doc.CreateAttribute("Top");
                        attribute.Value = mProj.StringMan.FindStringByKey("Top");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Top");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Top");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Top");
                        attribute.Value = "degree";
                        unit.Attributes.SetNamedItem(attribute);

                        //BOTTOM
                        attribute = man.doc.CreateAttribute("Bottom");
                        attribute.Value = mProj.StringMan.FindStringByKey("Bottom");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Bottom");
                        attribute.Value = "48";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Bottom");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Bottom");
                        attribute.Value = "degree";
                        unit.Attributes.SetNamedItem(attribute);

                        //MachAng
                        attribute = man.doc.CreateAttribute("MachAng");
                        attribute.Value = mProj.StringMan.FindStringByKey("MachAng");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("MachAng");
                        attribute.Value = "90";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("MachAng");
                        attribute.Value = "0";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("MachAng");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //Top_
                        attribute = man.doc.CreateAttribute("Top_");
                        attribute.Value = mProj.StringMan.FindStringByKey("Top_");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Top_");
                        attribute.Value = "50";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Top_");
                        attribute.Value = "0";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Top_");
                        attribute.Value = "degree";
                        unit.Attributes.SetNamedItem(attribute);

                        //Bottom
                        attribute = man.doc.CreateAttribute("Bottom_");
                        attribute.Value = mProj.StringMan.FindStringByKey("Bottom");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Bottom_");
                        attribute.Value = "56";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Bottom_");
                        attribute.Value = "0";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Bottom_");
                        attribute.Value = "degree";
                        unit.Attributes.SetNamedItem(attribute);

                        //WallPrtlNameShort
                        attribute = man.doc.CreateAttribute("WallPrtlNameShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("WallPrtlNameShort");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("WallPrtlNameShort");
                        attribute.Value = "264";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("WallPrtlNameShort");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("WallPrtlNameShort");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        //Remark
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = mProj.StringMan.FindStringByKey("Remark");
                        caps.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "69";
                        width.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "1";
                        visible.Attributes.SetNamedItem(attribute);
                        attribute = man.doc.CreateAttribute("Remark");
                        attribute.Value = "";
                        unit.Attributes.SetNamedItem(attribute);

                        man.SaveIndividualNodeToXmlDocument(ListsNode, true);
                    }
                    catch (Exception) { }
                }
                //3DFlächenListe
                //Check 2 Bild
                XmlNode Sur3DNode = this.GetMyStandardNode("threeDArea");
                // threeDArea is optional. With eight children the width, visibility and unit rows
                // are taken at positions 2, 4 and 6, otherwise at 1, 2 and 3; the caption row is
                // child 0 in both layouts.
                if (Sur3DNode != null) // Picture Add
                {
                    List<string> sur3DAttributeNames = new List<string>();
                    for (int i = 0; i < Sur3DNode.ChildNodes[0].Attributes.Count; i++)
                    {
                        sur3DAttributeNames.Add(Sur3DNode.ChildNodes[0].Attributes[i].Name);
                    }
                    if (!sur3DAttributeNames.Contains("Picture"))
                    {
                        XmlAttribute attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        Sur3DNode.ChildNodes[0].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        if (Sur3DNode.ChildNodes.Count == 8)
                            Sur3DNode.ChildNodes[2].Attributes.Append(attribute);
                        else
                            Sur3DNode.ChildNodes[1].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        if (Sur3DNode.ChildNodes.Count == 8)
                            Sur3DNode.ChildNodes[4].Attributes.Append(attribute);
                        else
                            Sur3DNode.ChildNodes[2].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        if (Sur3DNode.ChildNodes.Count == 8)
                            Sur3DNode.ChildNodes[6].Attributes.Append(attribute);
                        else
                            Sur3DNode.ChildNodes[3].Attributes.Append(attribute);
                        man.SaveIndividualNodeToXmlDocument(Sur3DNode, true);
                    }
                }
              
                //Wände
                XmlNode WallNode = this.GetMyStandardNode("walls");

                // The walls node has to exist; FreeAreaShort goes in front of Remark in all four
                // rows.
                List<string> wallsAttributeNames = new List<string>();
                for (int i = 0; i < WallNode.ChildNodes[0].Attributes.Count; i++)
                {
                    wallsAttributeNames.Add(WallNode.ChildNodes[0].Attributes[i].Name);
                }
                if (!wallsAttributeNames.Contains("FreeAreaShort"))
                {
                    int index = wallsAttributeNames.IndexOf("Remark");
                    XmlAttribute attribute = man.doc.CreateAttribute("FreeAreaShort");
                    attribute.Value = mProj.StringMan.FindStringByKey("FreeAreaShort");
                    WallNode.ChildNodes[0].Attributes.InsertBefore(attribute, WallNode.ChildNodes[0].Attributes[index]);
                    attribute = man.doc.CreateAttribute("FreeAreaShort");
                    attribute.Value = "80";
                    WallNode.ChildNodes[1].Attributes.InsertBefore(attribute, WallNode.ChildNodes[1].Attributes[index]);
                    attribute = man.doc.CreateAttribute("FreeAreaShort");
                    attribute.Value = "1";
                    WallNode.ChildNodes[2].Attributes.InsertBefore(attribute, WallNode.ChildNodes[2].Attributes[index]);
                    attribute = man.doc.CreateAttribute("FreeAreaShort");
                    attribute.Value = "sqMtr";
                    WallNode.ChildNodes[3].Attributes.InsertBefore(attribute, WallNode.ChildNodes[3].Attributes[index]);
                    man.SaveIndividualNodeToXmlDocument(WallNode, true);
                }

                //Dach
                XmlNode RoofNode = this.GetMyStandardNode("roofArea");
                // roofArea is optional. InsulCollarsAreaShort goes after InsulAreaWithoutBeam and
                // InsulCollarsAreaWithoutBeam after that, giving the order InsulAreaWithoutBeam,
                // InsulCollarsAreaShort, InsulCollarsAreaWithoutBeam.
                if (RoofNode != null)
                {
                    List<string> roofAttributeNames = new List<string>();
                    for (int i = 0; i < RoofNode.ChildNodes[0].Attributes.Count; i++)
                    {
                        roofAttributeNames.Add(RoofNode.ChildNodes[0].Attributes[i].Name);
                    }
                    //Check ob vorhanden
                    if (!roofAttributeNames.Contains("InsulCollarsAreaShort"))
                    {
                        int index = roofAttributeNames.IndexOf("InsulAreaWithoutBeam");
                        XmlAttribute attribute = man.doc.CreateAttribute("InsulCollarsAreaShort");
                        attribute.Value = mProj.StringMan.FindStringByKey("InsulCollarsAreaShort");
                        RoofNode.ChildNodes[0].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[0].Attributes[index]);
                        attribute = man.doc.CreateAttribute("InsulCollarsAreaShort");
                        attribute.Value = "70";
                        RoofNode.ChildNodes[1].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[1].Attributes[index]);
                        attribute = man.doc.CreateAttribute("InsulCollarsAreaShort");
                        attribute.Value = "1";
                        RoofNode.ChildNodes[2].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[2].Attributes[index]);
                        attribute = man.doc.CreateAttribute("InsulCollarsAreaShort");
                        attribute.Value = "sqMtr";
                        RoofNode.ChildNodes[3].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[3].Attributes[index]);
                        man.SaveIndividualNodeToXmlDocument(RoofNode, true);

                        // The names are read again so the next IndexOf finds the column just
                        // inserted; the old list would give -1 for it.
                        RoofNode = this.GetMyStandardNode("roofArea");
                        roofAttributeNames = new List<string>();
                        for (int i = 0; i < RoofNode.ChildNodes[0].Attributes.Count; i++)
                        {
                            roofAttributeNames.Add(RoofNode.ChildNodes[0].Attributes[i].Name);
                        }
                    }
                        if (!roofAttributeNames.Contains("InsulCollarsAreaWithoutBeam"))
                        {
                            int index = roofAttributeNames.IndexOf("InsulCollarsAreaShort");
                            XmlAttribute attribute = man.doc.CreateAttribute("InsulCollarsAreaWithoutBeam");
                            attribute.Value = mProj.StringMan.FindStringByKey("InsulCollarsAreaWithoutBeam");
                            RoofNode.ChildNodes[0].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[0].Attributes[index]);
                            attribute = man.doc.CreateAttribute("InsulCollarsAreaWithoutBeam");
                            attribute.Value = "80";
                            RoofNode.ChildNodes[1].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[1].Attributes[index]);
                            attribute = man.doc.CreateAttribute("InsulCollarsAreaWithoutBeam");
                            attribute.Value = "1";
                            RoofNode.ChildNodes[2].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[2].Attributes[index]);
                            attribute = man.doc.CreateAttribute("InsulCollarsAreaWithoutBeam");
                            attribute.Value = "sqMtr";
                            RoofNode.ChildNodes[3].Attributes.InsertAfter(attribute, RoofNode.ChildNodes[3].Attributes[index]);
                            man.SaveIndividualNodeToXmlDocument(RoofNode, true);

                            RoofNode = this.GetMyStandardNode("roofArea");
                    }
                }
                //Zimmermannsliste
                //Check 2 Bilder
                XmlNode CarpenterNode = this.GetMyStandardNode("carpenter");
                // The carpenter list receives a Picture column with the same eight-child layout
                // rule as threeDArea.
                if (CarpenterNode != null) // Picture Add
                {
                    List<string> carpenterAttributeNames = new List<string>();
                    for (int i = 0; i < CarpenterNode.ChildNodes[0].Attributes.Count; i++)
                    {
                        carpenterAttributeNames.Add(CarpenterNode.ChildNodes[0].Attributes[i].Name);
                    }
                    if (!carpenterAttributeNames.Contains("Picture"))
                    {
                        XmlAttribute attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = mProj.StringMan.FindStringByKey("Picture");
                        CarpenterNode.ChildNodes[0].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "110";
                        if (CarpenterNode.ChildNodes.Count == 8)
                            CarpenterNode.ChildNodes[2].Attributes.Append(attribute);
                        else
                            CarpenterNode.ChildNodes[1].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "1";
                        if (CarpenterNode.ChildNodes.Count == 8)
                            CarpenterNode.ChildNodes[4].Attributes.Append(attribute);
                        else
                            CarpenterNode.ChildNodes[2].Attributes.Append(attribute);
                        attribute = man.doc.CreateAttribute("Picture");
                        attribute.Value = "";
                        if (CarpenterNode.ChildNodes.Count == 8)
                            CarpenterNode.ChildNodes[6].Attributes.Append(attribute);
                        else
                            CarpenterNode.ChildNodes[3].Attributes.Append(attribute);
                        man.SaveIndividualNodeToXmlDocument(CarpenterNode, true);
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                // An exception ends the remaining checks and is logged through Globals; blocks
                // saved before it stay saved.
                Globals.AddError(e);
            }
        }
		#endregion

		#region Options Dlg Events

		/// <summary>
		/// Turns the dialog state into mProjInfo when closing with OK: list type, checked
		/// materials, storey nodes, numeric settings and picture flags, plus roof parameters and
		/// the measure system on mProj. Any other result only passes an empty id list to HiTim.
		/// </summary>
		private void OptionsDlg_Closing(object sender, CancelEventArgs e)
		{
			try
			{
				// Without a project there is nothing to build, so the result is forced to Cancel
				// and the OK path below is skipped.
				if (this.mProj == null)
				{
					DialogResult = DialogResult.Cancel; 
				}
				// The highlight handler gets an empty id list first, whatever the dialog result.
				if (HiTim != null)
				{
					List<int> ids = new List<int>();
                    HiTim(ids);
				}
				if (this.DialogResult != DialogResult.OK)
					return;
				// checkBoxAll overrides the combo with eListTypes.all.
				if (this.checkBoxAll.Checked == true)
					myListType = eListTypes.all;
				else
					myListType = ListDefaults.ListNameToEnum(this.cmbBoxListType.Text, mProj.StringMan);

				// A missing material tree turns the filter off and ends the close without building
				// mProjInfo.
				if (this.treeViewMats == null || this.treeViewMats.Nodes == null)
				{
					this.checkBoxSelMats.Checked = false;
					return;
				}
				// Checked material names are collected in tree order.
				foreach (TreeNode node in this.treeViewMats.Nodes)
				{
					if (node.Checked == true)
						this.mMats.Add(node.Text);
				}
				// No checked material turns the material filter off, except for threeDArea, which
				// keeps it as it was.
				if (this.mMats.Count < 1 && this.myListType != eListTypes.threeDArea)
					this.checkBoxSelMats.Checked = false;

                // Roof parameters are saved on each OK close, separately from AsStandard.
                RoofPartsParam roofPrms = new RoofPartsParam(mProj);
                if (roofPrms.SetValues(this.dblBoxMinusApert.dValue, this.cbShowPictures.Checked, this.dblBoxRough.dValue, this.dblBoxIns.dValue, this.dblBoxVis.dValue, this.checkBoxFirstCollect.Checked, this.checkBoxGratCollect.Checked, this.checkBoxKehlCollect.Checked))
                    roofPrms.Save();

					// The roof opening deduction is also put on the project defaults before
					// ProjInfo is built.
					this.mProj.ProjDefaults.SubstractRoofOpen = this.dblBoxMinusApert.dValue;
					this.mProjInfo = new ProjInfo(mProj);
					this.mProjInfo.mMinIsWidth = MinIsWidth;
                    if (this.myListType == eListTypes.threeDArea)
                        this.mProjInfo.mWasTreeDArea = true;
                    else
                        this.mProjInfo.mWasTreeDArea = false;

					this.mProjInfo.SelectedMaterials = this.mMats;
					// Passes the tree view's own node collection rather than a list of ids.
					this.mProjInfo.SelectedStoreys = this.treeViewProject.Nodes;
					this.mProjInfo.SetValues(dblBoxAddLen.dValue, dblBoxTol.dValue, this.dblBoxMinusWinDoor.dValue, this.dblBoxMinusApert3D.dValue, this.mCurrStry, this.mCurrBldSecID, this.mCurrLayNum, this.LayerSelection, this.checkBoxSelMats.Checked, myListType, cbVisibleFromView.Checked);
					this.mProjInfo.mbCreateSums = checkBoxCreateSums.Checked;
					this.mProjInfo.mbCreateSilentCNC = this.cbCNCSilent.Checked;
					this.mProjInfo.mbFittingWith = this.cboFittingsWith.Checked;
					this.mProjInfo.mbLayerInRemark = this.cbLayerInRemark.Checked;

					this.mProjInfo.showImageRoofArea = this.cbShowPictures.Checked;
					// For each list the picture flag is set from the visibility of the last column
					// in its print defaults, where checkFile places Picture; these lines only ever
					// set flags to true.
					ListPrintingDefaultsObject printPars = new ListPrintingDefaultsObject(eListTypes.carpenter, this.mProj.ProjDefaults.XmlMan);
					if (printPars.ColumnsVisible[ printPars.ColumnsVisible.Count-1 ].mVal == 1)
						this.mProjInfo.showImageCarpenter = true;
					printPars = new ListPrintingDefaultsObject(eListTypes.areaList, this.mProj.ProjDefaults.XmlMan);
					if (printPars.ColumnsVisible[ printPars.ColumnsVisible.Count-1 ].mVal == 1)
						this.mProjInfo.showImageAreaList = true;
					printPars = new ListPrintingDefaultsObject(eListTypes.coverList, this.mProj.ProjDefaults.XmlMan);
					if (printPars.ColumnsVisible[ printPars.ColumnsVisible.Count-1 ].mVal == 1)
						this.mProjInfo.showImageCoverList = true;

                    this.mProjInfo.showImageAreaList = true;

					printPars = new ListPrintingDefaultsObject(eListTypes.threeDArea, this.mProj.ProjDefaults.XmlMan);
					if (printPars.ColumnsVisible[ printPars.ColumnsVisible.Count-1 ].mVal == 1)
						this.mProjInfo.showImageTreeDArea = true;
					printPars = new ListPrintingDefaultsObject(eListTypes.wallList, this.mProj.ProjDefaults.XmlMan);
					if (printPars.ColumnsVisible[ printPars.ColumnsVisible.Count-1 ].mVal == 1)
						this.mProjInfo.showImageWallList = true;
					printPars = new ListPrintingDefaultsObject(eListTypes.winsDoors, this.mProj.ProjDefaults.XmlMan);
					if (printPars.ColumnsVisible[ printPars.ColumnsVisible.Count-1 ].mVal == 1)
						this.mProjInfo.showImageWinDoor = true;
                    //Sys
                    this.mProj.mMeasureSystem = ListDefaults.EnumMeasureSystemFromBabylon(mProj.StringMan, this.cmbBoxMeasureKind.SelectedItem.ToString());
			}
			catch(Exception ex)
			{
				ListError.AddErrorToList(ex);
			}
		}
		/// <summary>
		/// While checkBoxAll is checked the list-type combo is disabled; checking it refreshes the
		/// highlight, which switches myListType to all.
		/// </summary>
		private void checkBoxAll_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cmbBoxListType.Enabled = !this.checkBoxAll.Checked;
            if (this.checkBoxAll.Checked == true )
			    this.treeViewProject_AfterSelect(null, null);
		}
		/// <summary>
		/// Toggles every storey or layer, rebuilds both trees through checkBoxLayers_Click and
		/// refreshes the highlight. After Load mFromStart is true, so the rebuilt nodes take the
		/// checked state of checkBoxAllNoth.
		/// </summary>
		private void buttSelAll_Nothing_Click(object sender, System.EventArgs e)
		{
			SetBtnText(this.checkBoxAllNoth);
			this.treeViewProject.CheckAllNodes(this.checkBoxAllNoth.Checked);
			this.checkBoxLayers_Click(null, null);
			treeViewProject_AfterSelect(null, null);

		}
		private void checkBoxLayers_Click(object sender, System.EventArgs e)
		{
            ReloadTreeViews();
		}
        /// <summary>
        /// Rebuilds treeViewProject in layer or storey mode, then the material list. Layer mode
        /// forces the material filter on and turns sums off and disables them; storey mode
        /// re-enables sums without checking them again.
        /// </summary>
        private void ReloadTreeViews()
        {
            if (this.checkBoxLayers.Checked == true)
            {
                this.InitTreeViewLayers();
                this.checkBoxSelMats.Checked = true;
                this.checkBoxCreateSums.Checked = false;
                this.checkBoxCreateSums.Enabled = false;
            }
            else
            {
                this.InitTreeViewProject();
                this.checkBoxCreateSums.Enabled = true;
            }
            LoadMaterialsFromTreeToNodes();
        }

		/// <summary>
		/// Checks or unchecks every material, then refreshes the highlight explicitly so the new
		/// material set is applied at once.
		/// </summary>
		private void checkBoxAllNoMat_Click(object sender, System.EventArgs e)
		{
			SetBtnText(this.checkBoxAllNoMat);
			this.treeViewMats.CheckAllNodes(this.checkBoxAllNoMat.Checked);
			treeViewProject_AfterSelect(null, null);
		}

		/// <summary>
		/// Stopping first keeps the timer from firing again during the reload; the material list is
		/// rebuilt from the new section checks before the highlight, because the highlight filters
		/// by the checked materials.
		/// </summary>
		private void Wait_Tick(object sender, System.EventArgs e)
		{
			Wait.Stop();
			LoadMaterialsFromTreeToNodes();
			treeViewProject_AfterSelect(null, null);
		}

		/// <summary>
		/// Mouse-ups while the timer runs are ignored, so a burst of clicks gives one reload;
		/// Interval is not set in InitializeComponent, so the Timer default of 100 ms applies.
		/// </summary>
		private void treeViewProject_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Wait.Enabled)
				return;
			this.Wait.Start();
		}

		/// <summary>
		/// Keeps myListType, the component button, the material list and the layer option in line
		/// with the list selected in the combo.
		/// </summary>
		private void cmbBoxListType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			myListType = ListDefaults.ListNameToEnum(this.cmbBoxListType.Text, mProj.StringMan);
			SetComponentSelectionActive(myListType);

			// The material scan uses different machine numbers for threeDArea and areaList, so the
			// list is rebuilt when switching to or away from either; between other types it is
			// kept.
			if ( myLastListType == eListTypes.threeDArea || myListType == eListTypes.threeDArea || myListType == eListTypes.areaList || myLastListType == eListTypes.areaList)
				LoadMaterialsFromTreeToNodes();
			this.treeViewMats.Enabled = true;

			// For wallList the material filter is fixed: every material is checked and the tree is
			// disabled.
			if (this.myListType == eListTypes.wallList)
			{
				treeViewMats.Enabled = false;
				treeViewMats.CheckAllNodes(true);
			}


			treeViewProject_AfterSelect(null, null);
			// Updated after the comparisons above so the next change sees this type as the
			// previous one.
			myLastListType = myListType;

			// Without layers in the model checkBoxLayers keeps the disabled state set in
			// ExtendConstruction.
			if (!this.mbLayerFound)
				return;
			bool layersAllowed;
			switch (myListType)
			{
				case eListTypes.carpenter:
				case eListTypes.steels:
				case eListTypes.threeDArea:
					layersAllowed = true;
					break;
				default:
					layersAllowed = false;
					break;
			}
			// Unchecking in code raises no Click, so treeViewProject keeps its current nodes until
			// the next rebuild.
			if (!layersAllowed)
				this.checkBoxLayers.Checked = false;
			this.checkBoxLayers.Enabled = layersAllowed;
		}
		#endregion

		/// <summary>
		/// Any text change of lblTest writes a fixed message into lblTest2.
		/// </summary>
		private void lblTest_TextChanged(object sender, System.EventArgs e)
		{
			string Test = "Test: ";
			this.lblTest2.Text = Test + "Yes";
		}

		/// <summary>
		/// After the component dialog closes with OK the material list and highlight are rebuilt;
		/// any other result changes nothing here.
		/// </summary>
		void btnSelectComps_Click(object sender, System.EventArgs e)
		{
			SelectCompsDlg f = new SelectCompsDlg(mProj);
			if (f.ShowDialog() == DialogResult.OK)
			{
				LoadMaterialsFromTreeToNodes();
				treeViewProject_AfterSelect(null, null);
			}
		}

		/// <summary>
		/// Removes or disables options depending on SoundControl checks by number. The first
		/// condition reads, by C# precedence, (not 7015 and (7005 or 7006)) or (7500 and not 7512):
		/// with only 7005 listed, for example, the roof tab is removed.
		/// </summary>
		void CheckSounds()
		{
			try
			{
				if (!SoundControl.s_IsSoundListed(7015) && (SoundControl.s_IsSoundListed(7005) || SoundControl.s_IsSoundListed(7006)) || SoundControl.s_IsSoundListed(7500) && !SoundControl.s_IsSoundListed(7512))
				{
                    tabCtrl.TabPages.Remove(tabPageRoofPts);
                    tabPageRoofPts.Dispose();
				}
                // Same test as in ExtendConstruction; a page already removed there is no longer in
                // the tab control.
                if (!SoundControl.s_IsSoundListed(7001) && !SoundControl.s_IsSoundListed(7101))
				{
                    tabCtrl.TabPages.Remove(tabPageMass);
                    tabPageMass.Dispose();
				}
				// Without 7000 and 7001 the fittings and layer-in-remark options are cleared and
				// disabled and the 3D tab is removed.
				if (!SoundControl.s_IsSoundListed(7000) && !SoundControl.s_IsSoundListed(7001))
				{
					cboFittingsWith.Enabled = cboFittingsWith.Checked = false;
                    this.cbLayerInRemark.Enabled = this.cbLayerInRemark.Checked = false;
					this.tabCtrl.TabPages.Remove(this.tabPage3DArea);
					this.tabPage3DArea.Dispose();
				}
				// Area selection and silent CNC are turned off only when none of the six numbers
				// is listed.
				if (!SoundControl.s_IsSoundListed(7000) && !SoundControl.s_IsSoundListed(7001) && !SoundControl.s_IsSoundListed(7004) && !SoundControl.s_IsSoundListed(7005) && !SoundControl.s_IsSoundListed(7006) && !SoundControl.s_IsSoundListed(7019))
				{
					this.btnSelectArea.Enabled = false;
					this.cbCNCSilent.Enabled = this.cbCNCSilent.Checked = false;
				}
			}
			catch(Exception e)
			{
				ListError.AddErrorToList(e);
			}
		}

		/// <summary>
		/// Exposes chbSwitchDim; the close handler copies it into mProjInfo.mMinIsWidth.
		/// </summary>
		public bool MinIsWidth
		{
			get { return this.chbSwitchDim.Checked; }
		}

        
		/// <summary>
		/// Besides handling tree selection, this is the shared refresh the other handlers call with
		/// null arguments: it works out the model ids that match the list type, the checked
		/// sections or layers, visibility and, for some list types, the checked materials, and
		/// passes them to HiTim. Exceptions are swallowed, leaving the previous highlight.
		/// </summary>
		private void treeViewProject_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				// checkBoxAll overrides the type, so the all case below gathers numbers of every
				// list.
				if (this.checkBoxAll.Checked)
					myListType = eListTypes.all;
				List<string> matNames = new List<string>();
				foreach (TreeNode matNode in this.treeViewMats.Nodes)
				{
					if (matNode.Checked == true)
						matNames.Add(matNode.Text);
				} 
				longArrayW machNrs = null;
				// Machine numbers per list type. Example: fittings gives 80600 to 80697 (98
				// numbers) plus three more, 101 in total; wallList gives 40000 to 40008 and
				// coverList 90000 to 90005. sawList, massesOther and opti leave machNrs null.
				switch (myListType)
				{
					case eListTypes.carpenter:
                         if (this.checkBoxLayers.Checked == true)
                            machNrs = Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers);
                        else
                            machNrs = Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers);
						break;
					case eListTypes.shifters:
						machNrs = new longArrayW();
						machNrs.Add(10007);
						machNrs.Add(10011);
						break;
					case eListTypes.steels:
						machNrs = new longArrayW();
						machNrs.Add(10201);
						machNrs.Add(10206);
						break;
					case eListTypes.hardware:
						machNrs = new longArrayW();
						machNrs.Add(70005);
						break;
					case eListTypes.fittings:
						machNrs = new longArrayW();
						for (int i = 80600; i < 80698; i++)
						{
							machNrs.Add(i);
						}
						machNrs.Add(70005);
						machNrs.Add(20001);
						machNrs.Add(80260);
						break;
					// For threeDArea an empty configured set falls back to 83010, and 80415 and
					// 80464 follow 80400 and 80462 as in the material scan.
					case eListTypes.threeDArea:
						machNrs = Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea);
						if (machNrs.Contains(80400))
							machNrs.Add(80415);
						if (machNrs.Count == 0)
							machNrs.Add(83010);
                        if (machNrs.Contains(80462))
                            machNrs.Add(80464);
						break;
					case eListTypes.areaList:
						machNrs = new longArrayW();
						foreach (intCollection col in mProj.ProjDefaults.XmlMan.StandardMachineNumbersAreaList)
						{
							for (int j = 0; j < col.Count; j++)
								machNrs.Add(col[j].mVal);
						}
						if (machNrs.Contains(80400))
							machNrs.Add(80415);
                        if (machNrs.Contains(80462))
                            machNrs.Add(80464);
                        break;
					case eListTypes.roofTiles:
						machNrs = new longArrayW();
						machNrs.Add(80513);
						machNrs.Add(80512);
						break;
					case eListTypes.wallList:
						machNrs = new longArrayW();
						for (int i = 40000; i < 40009; i++)
						{
							machNrs.Add(i);
						}
						break;
					case eListTypes.coverList:
						machNrs = new longArrayW();
						for (int i = 90000; i < 90006; i++)
						{
							machNrs.Add(i);
						}
						break;
					case eListTypes.roofParts:
                    case eListTypes.roofArea:
						machNrs = new longArrayW();
						machNrs.Add(80400);
						machNrs.Add(80415);
						break;
                    case eListTypes.wallComp:
                    case eListTypes.massesHRB:
                        machNrs = ListDefaults.MachNosHRB_Solid_Coms();
						break;
					// all joins the configured timber and area numbers with those of the
					// single-type cases, adding 80415 when 80400 was configured and 83010
					// otherwise.
					case eListTypes.all:
						if (this.checkBoxLayers.Checked == true)
							machNrs = Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers);
                        else
                            machNrs = Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers);
						if (machNrs == null)
							machNrs = new longArrayW();
						foreach (int nr in Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersArea).mArray)
						{
							machNrs.Add(nr);
						}
                        if (machNrs.Contains(80462))
                            machNrs.Add(80464);
						machNrs.Add(10201); //Flanschflåsche
						machNrs.Add(10206); //Stufe
						machNrs.Add(70005); //Schraube
						for (int i = 80600; i < 80698; i++)
						{
							machNrs.Add(i);
						}
						machNrs.Add(70005);//Nagel
						machNrs.Add(20001);//Anker
						machNrs.Add(80260); //Hakengestell
						if (machNrs.Contains(80400))
							machNrs.Add(80415);//3DArea nur komponennten
						else
							machNrs.Add(83010); // normale 3D-Foläche
						machNrs.Add(80513); // Dußklammer
                        machNrs.Add(80512); // Dachdoppelstein
                        for (int i = 40000; i < 40009; i++) // wandListen
                        {
                            machNrs.Add(i);
                        }
                        for (int i = 90000; i < 90006; i++)//Deckenliste
                        {
                            machNrs.Add(i);
                        }
                        machNrs.Add(80400); //DachfZiegelNetto
                        longArrayW solidComNrs = ListDefaults.MachNosHRB_Solid_Coms();
                        for (int i = 0; i < solidComNrs.Count; i++)
                        {
                            machNrs.Add(solidComNrs.ItemVal(i));
                        }
						break;
                    case eListTypes.sawList:
						break;
					case eListTypes.massesOther:
						break;
					case eListTypes.opti:
						break;

				}
				// Layer mode: ids are the configured timber nodes from the root whose layer number
				// belongs to a checked layer node, as in FillTreeViewMatsFromLayers.
				longArrayW ids = new longArrayW();
				if (this.checkBoxLayers.Checked == true)
				{
					List<int> layNums = new List<int>();
					foreach (TreeNode layNode in this.treeViewProject.Nodes)
					{
						if (layNode.Checked == true && layNode.Tag != null)
							layNums.Add((int)layNode.Tag);
					}
					longArrayW layIDs = this.mProj.TheTree.BOUGH_GetTreeIDArray(0, Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers));
					for (int k = 0; layIDs != null && k < layIDs.Count; k++)
					{
						int layID = layIDs.ItemVal(k);
						if (this.mProj.TheTree.NODE_SetAsCurrent(layID) && layNums.Contains(this.mProj.TheTree.NODE_GetLayerNumber()))
							ids.Add(layID);
					}
				}
				// Storey mode: ids below each checked section of a checked storey. Layer nodes
				// have no children, so this loop adds nothing in layer mode.
				foreach (TreeNode node in this.treeViewProject.Nodes)
				{
					if (node.Checked == true)
					{
						foreach (TreeNode subNode in node.Nodes)
						{
							if (subNode.Checked == true)
							{
								int subID = int.Parse(subNode.Tag.ToString());
								// In layer mode the section ids are fetched again with the timber
								// numbers, replacing those of the list type.
								longArrayW subIDs = this.mProj.mRaltaLiaTree.BOUGH_GetTreeIDArray(subID, machNrs);
                                if (this.checkBoxLayers.Checked == true)
                                    subIDs = this.mProj.mRaltaLiaTree.BOUGH_GetTreeIDArray(subID, Listhelper.IntCollectionToArrayW(mProj.ProjDefaults.XmlMan.StandardMachineNumbersTimbers));

								ids.Add(subIDs);
							}
						}
					}
				}
				// Visibility is tested first; then, for enum value 0, massesHRB, shifters,
				// wallComp and threeDArea, the material. Example: a massesHRB node with material A
				// is kept only while A is checked in treeViewMats, and a node with neither
				// material attribute is dropped. Other types keep every visible id.
				List<int> fltIDsArr = new List<int>();
				for (int i = 0; i < ids.Count; i++)
				{
					if (cbVisibleFromView.Checked)
						if (!mProj.mHIsActiv(ids.ItemVal(i)))
							continue;
					if ((int)myListType == 0 || myListType == eListTypes.massesHRB || myListType == eListTypes.shifters || myListType == eListTypes.wallComp || myListType == eListTypes.threeDArea)
					{
						if (this.mProj.mRaltaLiaTree.NODE_SetAsCurrent( ids.ItemVal(i) ) == false)
							continue;
						AttributeW att = this.mProj.mRaltaLiaTree.NODE_AttribGet("Material");
						if (att == null)
							att = this.mProj.mRaltaLiaTree.NODE_AttribGet("BauteilMat");
						if (att == null)
							continue;
						if (!matNames.Contains( att.cVal ))
							continue;
						fltIDsArr.Add( ids.ItemVal(i) );
					}
					else
					{
						fltIDsArr.Add( ids.ItemVal(i) );
					}
				}
				// Without a handler the computed ids go nowhere.
				if (HiTim == null)
					return;
                HiTim(fltIDsArr);
                
			}
			catch(Exception)
			{
			}
		}
        
		/// <summary>
		/// Only user actions trigger a refresh; checks set in code arrive with
		/// TreeViewAction.Unknown, so bulk checking does not run the refresh once per node.
		/// </summary>
		private void treeViewMats_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Action != TreeViewAction.Unknown)
				treeViewProject_AfterSelect(null, null);
		}

		/// <summary>
		/// Also fires when FromStandard or FromProject change the box during construction.
		/// Reloading matters because the material scan drops inactive nodes while the box is
		/// checked.
		/// </summary>
		private void cbVisibleFromView_CheckedChanged(object sender, EventArgs e)
		{
            try
            {
                LoadMaterialsFromTreeToNodes();
                treeViewProject_AfterSelect(null, null);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
		}

        /// <summary>
        /// Opens the component dialog with eight groups, each a machine-number list matched by
        /// position with a list of names; the two outer lists must keep the same order, so index 6
        /// pairs the seven stair numbers with the seven stair names.
        /// </summary>
        private void btnSelectAreaList_Click(object sender, EventArgs e)
        {
            longArrayW mArea = new longArrayW();
            List<string> mSightName = new List<string>();
            mSightName.Add("ROOF_SURFACE");
            mSightName.Add("ROOF_SURFACE_CURVED");
            mArea.Add(80400);
            mArea.Add(80416);
            mSightName.Add("ROOF_QUANTITY_SURFACE_UNPLANED");
            mSightName.Add("ROOF_QUANTITY_SURFACE_TILE");
            mSightName.Add("ROOF_QUANTITY_SURFACE_ISOLATION");
            mSightName.Add("ROOF_QUANTITY_SURFACE_VISIBLE");
            mSightName.Add("ROOF_SURFACE_SIGHT_ROOF");
            mArea.Add(80460);
            mArea.Add(80461);
            mArea.Add(80462);
            mArea.Add(80463);
            mArea.Add(80469);

           longArrayW TreeArea = new longArrayW();
          TreeArea.Add(10504);
          List<string> mSightTimberName = new List<string>();
          mSightTimberName.Add("SOLID_COM_PLATE_ROOM");

          longArrayW TreeArea3D = new longArrayW();
          TreeArea3D.Add(83010);
          List<string> mSightTimberName3D = new List<string>();
          mSightTimberName3D.Add("FLAECHE_3D");

          longArrayW TreeArea3DWood = new longArrayW();
          TreeArea3DWood.Add(10506);
          List<string> mSightTimberNameWood = new List<string>();
          mSightTimberNameWood.Add("SOLID_COM_TIMBER_WOODPLATE");

          longArrayW TreeArea3DCom = new longArrayW();
          TreeArea3DCom.Add(10502);
          List<string> mSightTimberName3DCom = new List<string>();
          mSightTimberName3DCom.Add("SOLID_COM_TIMBER_PLATE");

          longArrayW TreeArea3DFreeCom = new longArrayW();
          TreeArea3DFreeCom.Add(10503);
          List<string> mSightTimberName3DFreeCom = new List<string>();
          mSightTimberName3DFreeCom.Add("SOLID_COM_TIMBER_FREE_PLATE");

          longArrayW TreeAreaStair = new longArrayW();
          TreeAreaStair.Add(10511);
          TreeAreaStair.Add(10512);
          TreeAreaStair.Add(10513);
          TreeAreaStair.Add(10514);
          TreeAreaStair.Add(10515);
          TreeAreaStair.Add(10210);
          TreeAreaStair.Add(10211);
          List<string> mSightTimberNameStair = new List<string>();
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_STRING");
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_STEP");
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_SETSTEP");
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_HANDRAIL");
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_STRING_WREATH");
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_STUD");
          mSightTimberNameStair.Add("SOLID_COM_TIMBER_STAIR_RIME");

          longArrayW TreeAreaCV = new longArrayW();
          TreeAreaCV.Add(10505);
          List<string> mSightTimberNameCV = new List<string>();
          mSightTimberNameCV.Add("SOLID_COM_CURVED_SHEET");

          SelectCompsDlg selectCompDlg = new SelectCompsDlg(mProj, new List<longArrayW>() {mArea,TreeArea,TreeArea3D,TreeArea3DWood,TreeArea3DCom,TreeArea3DFreeCom,TreeAreaStair,TreeAreaCV}, new List<List<string>>() { mSightName, mSightTimberName, mSightTimberName3D, mSightTimberNameWood, mSightTimberName3DCom, mSightTimberName3DFreeCom, mSightTimberNameStair, mSightTimberNameCV});
          if (selectCompDlg.ShowDialog() == DialogResult.OK)
          {
              LoadMaterialsFromTreeToNodes();
              treeViewProject_AfterSelect(null, null);
          }
        }

        /// <summary>
        /// Opens SelectCompsDlg with its area flag; OK rebuilds the material list and the
        /// highlight.
        /// </summary>
        private void btnSelectArea_Click(object sender, EventArgs e)
        {
            SelectCompsDlg DlgArea = new SelectCompsDlg(mProj, true);
            if (DlgArea.ShowDialog() == DialogResult.OK)
            {
                LoadMaterialsFromTreeToNodes();
                treeViewProject_AfterSelect(null, null);
            }
        }

        /// <summary>
        /// Sums depend on the material filter: turning the filter off turns sums off, while turning
        /// it on leaves sums as they are.
        /// </summary>
        private void checkBoxSelMats_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.checkBoxSelMats.Checked)
                this.checkBoxCreateSums.Checked = false;
        }

		private System.Windows.Forms.GroupBox groupBoxBSecsLayers;
		/// <summary>
		/// Holds storeys with section children, or a flat list of layers in layer mode; Tags are
		/// model ids for storeys and sections and layer numbers for layers.
		/// </summary>
		private ElreRel.CalmevexSelectionTreeView treeViewProject;
		private System.Windows.Forms.CheckBox checkBoxAllNoMat;
		private System.Windows.Forms.CheckBox checkBoxAllNoth;
		private System.Windows.Forms.CheckBox checkBoxLayers;
		private System.Windows.Forms.GroupBox groupBoxMats;
		/// <summary>
		/// Distinct material names of the selected model nodes; its checks feed the highlight
		/// filter and mMats.
		/// </summary>
		private ElreRel.CalmevexSelectionTreeView treeViewMats;
		private System.Windows.Forms.GroupBox groupBoxSettings;
		/// <summary>
		/// Range 1 to 5, default 2; loaded from decs in the defaults or from
		/// ProjDefaults.DecimalPoints in edit mode.
		/// </summary>
		private System.Windows.Forms.NumericUpDown DecimalsUpDown;
		private System.Windows.Forms.Label lblDecimals;
		private DoubleEdit.DoubleBox dblBoxAddLen;
		private System.Windows.Forms.Label lblAdd;
		private System.Windows.Forms.Label lblTol;
		private DoubleEdit.DoubleBox dblBoxTol;
		private System.Windows.Forms.Label labelMeasureKind;
		private System.Windows.Forms.TabPage tabPageRoofPts;
		private System.Windows.Forms.CheckBox cbShowPictures;
		private System.Windows.Forms.Label labelMinusOpen;
		private System.Windows.Forms.GroupBox groupBoxSummarize;
		private System.Windows.Forms.CheckBox checkBoxKehlCollect;
		private System.Windows.Forms.CheckBox checkBoxGratCollect;
		private System.Windows.Forms.CheckBox checkBoxFirstCollect;
		private System.Windows.Forms.GroupBox groupBoxAdds;
		private DoubleEdit.DoubleBox dblBoxIns;
		private System.Windows.Forms.Label labelInsSur;
		private DoubleEdit.DoubleBox dblBoxVis;
		private System.Windows.Forms.Label labelVisSur;
		private DoubleEdit.DoubleBox dblBoxRough;
		private System.Windows.Forms.Label labelRoughSur;
		/// <summary>
		/// Roof opening deduction; an OK close also writes it to ProjDefaults.SubstractRoofOpen.
		/// </summary>
		private DoubleEdit.DoubleBox dblBoxMinusApert;
		private System.Windows.Forms.TabPage tabPageMass;
		/// <summary>
		/// Stored as subOpen on the masses child of optsDlg and passed to ProjInfo.SetValues.
		/// </summary>
		private DoubleEdit.DoubleBox dblBoxMinusWinDoor;
		private System.Windows.Forms.Label labelApertsMinus;
		private System.Windows.Forms.GroupBox groupBoxSummarizeMasses;
		private System.Windows.Forms.RadioButton radioBtnMat;
		private System.Windows.Forms.RadioButton radioBtnCompName;
		private System.Windows.Forms.TabPage tabPage3DArea;
		/// <summary>
		/// Stored as subOpen3D in optsDlg and passed to ProjInfo.SetValues.
		/// </summary>
		private DoubleEdit.DoubleBox dblBoxMinusApert3D;
		private System.Windows.Forms.Label labelMinusOpen3D;
		#region fields

        /// <summary>
        /// Receives the filtered model ids after each refresh and an empty list when the dialog
        /// closes; while it is null, refreshes have no effect.
        /// </summary>
        public IHighlightTimbersHandler HiTim;
		#endregion
	}
}
