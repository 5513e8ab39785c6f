using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using System.Collections.Generic;
using DevComponents.DotNetBar.Controls;
using MCppLink;
using BeaverDll.Common;

namespace Beaver.Forms.Generell
{
	public partial class BuildMachineListDlg : BeaverBaseForm
	{
		#region Fields

		MCppLink.NcMachineW mMachine = new MCppLink.NcMachineW();
		private System.Windows.Forms.ListView detailsList;
		private DoubleEdit.DoubleBox doubleBoxRidgeBohrDia;
		private DoubleEdit.DoubleBox doubleBoxDepthKerf;
		private DoubleEdit.DoubleBox dbDrillDiameterKerv;
		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private ArrayList mBasicIDs;
		private ArrayList mSubIDs;
		private string mCheckedBuildNr = "";
		private System.ComponentModel.IContainer components;
		private int mCntSections;
		private bool mChecking;
		private bool mProjectSelected;
		private bool mRenumeration;
		private bool mRebuild;
		private bool mPacket;

		private DevComponents.DotNetBar.TabControl tabControl1;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxMachine;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBox1;
		private DevComponents.DotNetBar.TabItem tabPageMachine;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbBTL;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbAuer;
		private DevComponents.DotNetBar.Controls.CheckBoxX rBtnSchmidlerABB;
		private DevComponents.DotNetBar.Controls.CheckBoxX rBtnKruesiABB;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonHundeggerK2_5;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonHundeggerK2;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonHundeggerK1;
		private DevComponents.DotNetBar.ButtonX buttonSearch;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.Controls.GroupPanel groupHRBTimbers;
		private DevComponents.DotNetBar.Controls.GroupPanel groupBoxMarkings;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnNoKerv;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnAngleMarkKerv;
		private DevComponents.DotNetBar.Controls.CheckBoxX radioBtnAllMarkKerv;
		private DevComponents.DotNetBar.TabItem tabPagePropertys;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbCompleteWork;
		private DevComponents.DotNetBar.Controls.CheckBoxX cBoxAllChipfree;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterRidgeLap;
		private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxRafterBohring;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbBoard_Groove;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLayerBatten;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLayerBoard;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPlate;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPillar;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLogcabin;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cbBasicSections;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbBlockRenumeration;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPacket;
		private DevComponents.DotNetBar.ButtonX btnBuildSelection;
		private DevComponents.DotNetBar.ButtonX btnResetSelection;
		private MCppLink.NCTreeStructW mTree1 = new MCppLink.NCTreeStructW(false);
		private MCppLink.NCTreeStructW mTree2 = new MCppLink.NCTreeStructW(false);
		private AdvTree preSelTree;
		private NodeConnector nodeConnector1;
		private ElementStyle elementStyle1;
		private ProjectData mProjekt;

		private Common.DefaultValues mDefaultValues;
		private Beaver.Forms.Defaults.MachineSelectDlg mDefaults = new Beaver.Forms.Defaults.MachineSelectDlg();
		private string mPrjPath;
		private int mGroupChangesNEM;
		private DevComponents.DotNetBar.Controls.GroupPanel grpCncSettings;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbNoAngleMarking;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.TabItem tabItemLabeling;
		private DevComponents.DotNetBar.Controls.GroupPanel grpLabelSide;
		private DevComponents.DotNetBar.Controls.GroupPanel grpLabelSelection;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLabelPosNum;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLabelNote;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbLabelPckNum;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbLabelOnAutoSide;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbLabelOnMinSide;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbMarkNumbering;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbCambium;
		private DoubleEdit.DoubleBox dbTextDistance;
		private DoubleEdit.DoubleBox dbTextHeight;
		private DevComponents.DotNetBar.LabelX labelX2;
		private DevComponents.DotNetBar.LabelX labelX1;
		private System.Collections.Generic.List<string> mGroupsToDelete;
		private System.Collections.Generic.List<string> mLayersToDelete;
		private DevComponents.DotNetBar.Controls.GroupPanel grpSelection;
		private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
		private DevComponents.DotNetBar.Controls.GroupPanel grpControls;
		private DevComponents.DotNetBar.Controls.GroupPanel grpSettings;
		private DevComponents.DotNetBar.Controls.CheckBoxX chBRafterDoubler;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbPartOffsetValue;
		private DoubleEdit.DoubleBox dbPartOffset;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel4;
		private DevComponents.DotNetBar.LabelX labelX4;
		private DevComponents.DotNetBar.LabelX labelX3;
		private DoubleEdit.DoubleBox dbDeltaContourTyrol;
		private DoubleEdit.DoubleBox dbDeltaLapTyrol;
		private DevComponents.DotNetBar.TabItem tabItem1;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbK2_Macro_Tirol;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbSolidWoodPlate;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbDisplayComplement;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbBTL_4;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbWuP;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel5;
		private DevComponents.DotNetBar.LabelX labelX6;
		private DevComponents.DotNetBar.LabelX labelX5;
		private System.Windows.Forms.NumericUpDown numLastLayer;
		private System.Windows.Forms.NumericUpDown numFirstLayer;
		private DevComponents.DotNetBar.TabItem tabItem2;
		private DoubleEdit.DoubleBox dbToolDiameter;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
		private DoubleEdit.DoubleBox dbMinNailing2;
		private DoubleEdit.DoubleBox dbMinNailing1;
		private DevComponents.DotNetBar.LabelX labelX7;
		private DevComponents.DotNetBar.LabelX labelX8;
		private DevComponents.DotNetBar.LabelX labelX9;
		private DoubleEdit.DoubleBox dbDeltaMilling;
		private DevComponents.DotNetBar.LabelX labelX10;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbJoistGirder;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbDirY;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbSawContour;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbWuP_2;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbRoofEndboards;
		private DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
		private DevComponents.DotNetBar.ButtonX buttonX1;
		private System.Windows.Forms.Label labelWupPath;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbApertureSeparation;
		private DevComponents.DotNetBar.Controls.CheckBoxX chbOutlineMilling;
		private DevComponents.DotNetBar.Controls.CheckBoxX rdbLabelOnMaxSide;

		#endregion Fields

		#region Public Constructors

		public BuildMachineListDlg(bool isCalledFromNemetschek, MCppLink.NCTreeStructW tree, BeaverRes.StringManager strMan, ProjectData projekt, string nemPrjPath) : base(isCalledFromNemetschek, strMan, tree)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// FromStandard runs before mProjekt is assigned, so mProjekt is still null at that
			// point in this constructor.
			FromStandard();
			mProjekt = projekt;
			// The passed project is given the same tree the base form receives, so both refer to
			// one tree object.
			mProjekt.NcTree = tree;
			mPrjPath = nemPrjPath;
			// The DefaultValues instance is built from the project and then stored back on it, so
			// the dialog and the project share that one instance.
			mDefaultValues = new Beaver.Common.DefaultValues(projekt);
			mProjekt.defaultValues = mDefaultValues;
			mbFirstCall = true;
			// Button order is swapped only when the first constructor argument is true.
			if (isCalledFromNemetschek)
			{
				SwapButtons();
			}
			// Cancel is hidden and OK is relabelled "Finish", leaving a single confirming button.
			this.buttonCancelVisible = false;
			this.SetOKButtonText = mStrMan.FindStringByKey("Finish");

			mGroupsToDelete = new System.Collections.Generic.List<string>();
			mLayersToDelete = new System.Collections.Generic.List<string>();
			// Prüfen der Lizenzen, ob der Anwender bestimmte Menüeinträge sehen kann
			if (!mMdiParent.mSounder.IsSoundAvailable(7032) && !mMdiParent.mSounder.IsSoundAvailable(7031) && !mMdiParent.mSounder.IsSoundAvailable(7033) && !mMdiParent.mSounder.IsSoundAvailable(7035))
			{
				// None of the four codes that LicenseMachineTypes checks to enable machine options
				// is available. The machine tab, the CNC settings and the other option panels are
				// therefore disabled together.
				this.tabControlPanel1.Enabled = false;
				this.grpCncSettings.Enabled = false;
				this.tabControlPanel2.Enabled = false;
				this.tabControlPanel3.Enabled = false;
				this.tabControlPanel4.Enabled = false;
			}
		}

        /// <summary>
        /// This constructor takes the default values from the base form and the project from the
        /// parent's current project, not from arguments. It does not create mGroupsToDelete or
        /// mLayersToDelete, so both stay null here.
        /// </summary>
        internal BuildMachineListDlg(MDIParent parent) : base(parent)
        {
            InitializeComponent();
			this.buttonCancelVisible = false;
			this.SetOKButtonText = mStrMan.FindStringByKey("Finish");

			mDefaultValues = defaultValues;
			mProjekt = mMdiParent.mProject;

            // Required for Windows Form Designer support
			FromStandard();
			// This is the same four-code check as in the other constructor. Here groupBoxMarkings
			// is disabled, while tabControlPanel2 stays as the designer left it.
			if (!parent.mSounder.IsSoundAvailable(7032) && !parent.mSounder.IsSoundAvailable(7031) && !parent.mSounder.IsSoundAvailable(7033) && !parent.mSounder.IsSoundAvailable(7035))
			{
				this.tabControlPanel1.Enabled = false;
				this.grpCncSettings.Enabled = false;
				this.groupBoxMarkings.Enabled = false;
				this.tabControlPanel3.Enabled = false;
				this.tabControlPanel4.Enabled = false;
			}
		}
        #endregion Constructors

		/// <summary>
		/// Each machine option group is enabled only when its code is available. This method never
		/// sets a machine option to disabled, so without its code a control keeps whatever Enabled
		/// state it already had.
		/// </summary>
		private void LicenseMachineTypes()
		{
			if (mMdiParent.mSounder.IsSoundAvailable(7032))
			{
				radioButtonHundeggerK1.Enabled = true;
				radioButtonHundeggerK2.Enabled = true;
				radioButtonHundeggerK2_5.Enabled = true;
			}
			if (mMdiParent.mSounder.IsSoundAvailable(7031))
			{
				rBtnKruesiABB.Enabled = true;
				rBtnSchmidlerABB.Enabled = true;
				rdbAuer.Enabled = true;
				rdbBTL.Enabled = true;
				rdbBTL_4.Enabled = true;
			}
			if (mMdiParent.mSounder.IsSoundAvailable(7033))
			{
				rdbCambium.Enabled = true;
			}
			if (mMdiParent.mSounder.IsSoundAvailable(7035))
			{
				rdbWuP.Enabled = true;
				rdbWuP_2.Enabled = true;
			}
			// Unlike the codes above, 7020 being available turns options off. The solid-wood-plate
			// box is unchecked as well as disabled, so a value that was checked earlier is
			// dropped, and tabItem2 is hidden.
			if (mMdiParent.mSounder.IsSoundAvailable(7020))
			{
				chbSolidWoodPlate.Enabled = false;
				chbSolidWoodPlate.Checked = false;
				tabItem2.Visible = false;
			}
			// These two buttons are enabled no matter which codes are present.
			btnBuildSelection.Enabled = true;
			btnResetSelection.Enabled = true;
		}

		#region Event handlers

		/// <summary>
		/// Reads the project into the selection tree and the details list, offers the project and
		/// its storeys as basic sections and shows the stored output paths.
		/// </summary>
		private void MachineSelectDlg_Load(object sender, System.EventArgs e)
		{
			try
			{
				mBasicIDs = new ArrayList();
				mSubIDs = new ArrayList();
				CreateDetailsListHeader();
				BuildPreviewSelectionTree();
				BuildDetailsList();
				// Index 0 is the whole project (basic id 0); index i is storey i - 1 of the tree.
				cbBasicSections.Items.Add(mStrMan.FindStringByKey("Project"));
				if (preSelTree.Nodes.Count > 0)
				{
					foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
					{
						cbBasicSections.Items.Add(nodeStorey.Text);
					}
				}
				cbBasicSections.SelectedIndex = 0;
				preSelTree.ExpandAll();
				if (mDefaultValues != null)
				{
					labelWupPath.Text = mDefaultValues.mWupProgramPath;
				}
				radioBtnNoKerv_CheckedChanged(null, null);
				chbEnableTimberType_CheckedChanged(null, null);
				chbSolidWoodPlate_CheckedChanged(null, null);
				// The machine types stay disabled (resx) unless licensed.
				LicenseMachineTypes();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// The wall-layer kinds that take part in the export. Boards with groove only count
		/// together with the boards.
		/// </summary>
		private void chbEnableTimberType_CheckedChanged(object sender, System.EventArgs e)
		{
			chbBoard_Groove.Enabled = chbLayerBoard.Checked;
			mDefaults.mWithLogcabin = chbLogcabin.Checked;
			mDefaults.mWithPillar = chbPillar.Checked;
			mDefaults.mWithPlate = chbPlate.Checked;
			mDefaults.mWithWallBatten = chbLayerBatten.Checked;
			mDefaults.mWithWallBoard = chbLayerBoard.Checked;
			mDefaults.mWithBoard_Groove = chbBoard_Groove.Checked;
			mDefaults.mWithRafterDoubler = chBRafterDoubler.Checked;
		}

		/// <summary>
		/// Solid wood plates, joist girders and roof end boards are plates: the plate settings
		/// (tabItem2) only count while one of them is chosen.
		/// </summary>
		private void chbSolidWoodPlate_CheckedChanged(object sender, System.EventArgs e)
		{
			mDefaults.mWithSolidWoodPlate = chbSolidWoodPlate.Checked;
			tabControlPanel5.Enabled = chbSolidWoodPlate.Checked || chbJoistGirder.Checked || chbRoofEndboards.Checked;
		}

		/// <summary>
		/// Chooses the output file of the machine list (buttonSearch) or the folder of the WuP
		/// program (buttonX1). The folders are kept in the project's default values.
		/// </summary>
		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (sender == buttonX1)
				{
					FolderBrowserDialog folderDlg = new FolderBrowserDialog();
					if (mDefaultValues != null)
						folderDlg.SelectedPath = mDefaultValues.mWupProgramPath;
					if (folderDlg.ShowDialog(this) == DialogResult.OK)
					{
						labelWupPath.Text = folderDlg.SelectedPath;
						if (mDefaultValues != null)
							mDefaultValues.mWupProgramPath = folderDlg.SelectedPath;
					}
					return;
				}
				SaveFileDialog fileDlg = new SaveFileDialog();
				fileDlg.Filter = "*.*|*.*";
				if (mDefaultValues != null)
					fileDlg.InitialDirectory = mDefaultValues.mMachineSavePath;
				if (fileDlg.ShowDialog(this) == DialogResult.OK)
				{
					labelPath.Text = fileDlg.FileName;
					if (mMdiParent != null)
						mMdiParent.OpenFileDlgPath(eDialogsPath.Machine_Save, fileDlg.FileName);
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Side, text height and text distance only count when something is labelled.
		/// </summary>
		private void tabItemLabeling_Click(object sender, System.EventArgs e)
		{
			bool label = chbLabelPosNum.Checked || chbLabelPckNum.Checked || chbLabelNote.Checked;
			grpLabelSide.Enabled = label;
			dbTextHeight.Enabled = label;
			dbTextDistance.Enabled = label;
		}

		/// <summary>
		/// Without the licence for labelling (the panel is disabled) no label is written.
		/// </summary>
		private void tabControlPanel3_EnabledChanged(object sender, System.EventArgs e)
		{
			if (!tabControlPanel3.Enabled)
			{
				chbLabelPosNum.Checked = false;
				chbLabelPckNum.Checked = false;
				chbLabelNote.Checked = false;
				chbMarkNumbering.Checked = false;
			}
		}

		/// <summary>
		/// Without kerfs the kerf depth does not count.
		/// </summary>
		private void radioBtnNoKerv_CheckedChanged(object sender, System.EventArgs e)
		{
			doubleBoxDepthKerf.Enabled = !radioBtnNoKerv.Checked;
			label1.Enabled = !radioBtnNoKerv.Checked;
		}

		/// <summary>
		/// A checked node checks or unchecks all nodes below it. A selection made by hand is a new
		/// build group, not the rebuild of one picked in the list.
		/// </summary>
		private void preSelTree_AfterCheck(object sender, AdvTreeCellEventArgs e)
		{
			if (mChecking || e.Cell == null || e.Cell.Parent == null)
				return;
			try
			{
				mChecking = true;
				mRebuild = false;
				SetNodesChecked(e.Cell.Parent.Nodes, e.Cell.Parent.Checked);
			}
			finally
			{
				mChecking = false;
			}
		}

		private void SetNodesChecked(NodeCollection nodes, bool check)
		{
			foreach (Node node in nodes)
			{
				node.Checked = check;
				SetNodesChecked(node.Nodes, check);
			}
		}

		/// <summary>
		/// A click on a row picks its build group: all sections with that build number are
		/// checked, so the group can be rebuilt or reset.
		/// </summary>
		private void detailsList_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Header rows (storeys) have no sub items.
				if (detailsList.SelectedItems.Count < 1 || detailsList.SelectedItems[0].SubItems.Count < 3)
					return;
				string buildNr = detailsList.SelectedItems[0].SubItems[2].Text;
				if (buildNr.Length == 0)
					return;
				mCheckedBuildNr = buildNr;
				mChecking = true;
				foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
				{
					foreach (Node nodeSection in nodeStorey.Nodes)
					{
						nodeSection.Checked = ((NodeDetails)nodeSection.Tag).mListItems[2] == mCheckedBuildNr;
					}
				}
				mRebuild = true;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				mChecking = false;
			}
		}

		/// <summary>
		/// A part offset of 999 stands for "no offset" (see FromStandard).
		/// </summary>
		private void chbPartOffsetValue_CheckedChanged(object sender, System.EventArgs e)
		{
			dbPartOffset.Enabled = chbPartOffsetValue.Checked;
			if (!chbPartOffsetValue.Checked)
				dbPartOffset.dValue = 999;
			else if (dbPartOffset.dValue == 999)
				dbPartOffset.dValue = 0;
			mDefaults.mPartOffset = dbPartOffset.dValue;
		}

		/// <summary>
		/// Marks in the 3D view the components of the sections that belong to no build group yet.
		/// </summary>
		private void chbDisplayComplement_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				ChildView3D childView3D = (mMdiParent != null) ? mMdiParent.ActiveMdiChild as ChildView3D : null;
				if (childView3D == null)
					return;
				childView3D.SolidDevice.mTheObjectsRef = null;
				if (chbDisplayComplement.Checked && preSelTree.Nodes.Count > 0)
				{
					childView3D.SolidDevice.mTheObjectsRef = new List<BeaverDll.View3D.XDevice.BaseObj>();
					foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
					{
						foreach (Node nodeSection in nodeStorey.Nodes)
						{
							NodeDetails details = (NodeDetails)nodeSection.Tag;
							if (details.mListItems[2] != null)
								continue;
							longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(details.mNodeID, (int)Beaver.Tree.eSlotTree.eInvisible, (int)Beaver.Tree.eTreeType.SD_COMPONENT);
							for (int i = 0; i != ids.Count; i++)
							{
								BeaverDll.View3D.XDevice.BaseObj obj = childView3D.SolidDevice.FindSolidObj(ids.ItemVal(i));
								if (obj != null)
									childView3D.SolidDevice.mTheObjectsRef.Add(obj);
							}
						}
					}
				}
				childView3D.Render();
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		/// <summary>
		/// Resets the build group picked in the list: its sections lose their CNC values and
		/// position numbers (and packets, when chosen).
		/// </summary>
		private void btnResetSelection_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (mCheckedBuildNr == null || mCheckedBuildNr.Length == 0)
					return;
				ResetBuildNodes();
				ResetNcTree();
				if (mIsCalledFromNemetschek)
					mGroupsToDelete.Add(mCheckedBuildNr);
				mCheckedBuildNr = "";
				mRebuild = false;
				mChecking = true;
				SetNodesChecked(preSelTree.Nodes, false);
				mbFirstCall = false;
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
			finally
			{
				mChecking = false;
			}
		}

		/// <summary>
		/// Gives the checked sections the chosen basic section and a new build number (or keeps
		/// them on a rebuild) and writes their machine list. Without a checked section, the parts
		/// of the checked layers are written as they are numbered.
		/// </summary>
		private void btnBuildSelection_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (preSelTree.Nodes.Count < 1)
					return;
				mSubIDs.Clear();
				foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
				{
					foreach (Node nodeSection in nodeStorey.Nodes)
					{
						if (nodeSection.Checked)
							mSubIDs.Add(((NodeDetails)nodeSection.Tag).mNodeID);
					}
				}
				mBasicIDs.Clear();
				mRenumeration = !chbBlockRenumeration.Checked;
				mPacket = chbPacket.Checked;
				if (mSubIDs.Count > 0)
				{
					int basic = cbBasicSections.SelectedIndex;
					mBasicIDs.Add(basic > 0 ? ((NodeDetails)preSelTree.Nodes[0].Nodes[basic - 1].Tag).mNodeID : 0);
					BuildSelectedProjectNodes();
					mbFirstCall = false;
					if (CreateMachineFile() && mPacket)
						CompletePreviewSelectionTree();
				}
				else if (preSelTree.Nodes.Count > 1)
				{
					// Negative basic id: MachineListDlg writes the collected parts themselves.
					mBasicIDs.Add(-1);
					if (BuildSelectedLayerNodes() && mSubIDs.Count > 0)
						CreateMachineFile();
				}
			}
			catch (Exception ex)
			{
				Globals.AddError(ex);
			}
		}

		#endregion Event handlers

		#region Machine list

		/// <summary>
		/// Hands the options to the machine and runs MachineListDlg, which numbers the parts and
		/// writes the file chosen with buttonSearch. False when no licensed machine type or no file
		/// is chosen.
		/// </summary>
		private bool CreateMachineFile()
		{
			// Only a machine type that the licence enables (LicenseMachineTypes) is written.
			bool licensed = false;
			foreach (Control machineType in groupBoxMachine.Controls)
			{
				CheckBoxX box = machineType as CheckBoxX;
				if (box != null && box.Checked && box.Enabled)
					licensed = true;
			}
			if (!licensed)
				return false;
			if (labelPath.Text.Length == 0)
				buttonSearch_Click(buttonSearch, System.EventArgs.Empty);
			if (labelPath.Text.Length == 0)
				return false;

			mMachine.MarkingsToKerfs = radioBtnAllMarkKerv.Checked;
			mMachine.AngleMarkingsToKerfs = radioBtnAngleMarkKerv.Checked;
			mMachine.mNoAngleMarking = chbNoAngleMarking.Checked;
			mMachine.DepthKerf = doubleBoxDepthKerf.dValue;
			mMachine.AllChipFree = cBoxAllChipfree.Checked;
			mMachine.mCompleteWork = chbCompleteWork.Checked;
			mMachine.BohrRidge = checkBoxRafterRidgeLap.Checked;
			mMachine.AllBohrRidgeLap = checkBoxRafterRidgeLap.Checked ? doubleBoxRidgeBohrDia.dValue : 0.0;
			mMachine.AllBohrRafterKerfs = checkBoxRafterBohring.Checked ? dbDrillDiameterKerv.dValue : 0.0;
			mMachine.mDrillDiameterKerv = dbDrillDiameterKerv.dValue;
			mMachine.mDrillDistKerv = mDefaults.mDrillDistKerv;
			mMachine.mPartOffset = dbPartOffset.dValue;
			mMachine.dCu = dbDeltaContourTyrol.dValue;
			mMachine.dCv = dbDeltaLapTyrol.dValue;
			mMachine.mUse_K2_Mac_Tirol = chbK2_Macro_Tirol.Checked;
			mMachine.mLabelPosNumber = chbLabelPosNum.Checked;
			mMachine.mLabelPckNumber = chbLabelPckNum.Checked;
			mMachine.mLabelNote = chbLabelNote.Checked;
			mMachine.mLabelOnMinSide = rdbLabelOnMinSide.Checked;
			mMachine.mLabelOnMaxSide = rdbLabelOnMaxSide.Checked;
			mMachine.mTextHeight = dbTextHeight.dValue;
			mMachine.mTextDistance = dbTextDistance.dValue;

			MachineListDlg dlg;
			if (mIsCalledFromNemetschek)
			{
				int lastLayerNr = 0;
				if (preSelTree.Nodes.Count > 1)
				{
					foreach (Node nodeLayer in preSelTree.Nodes[1].Nodes)
						lastLayerNr = Math.Max(lastLayerNr, ((NodeDetails)nodeLayer.Tag).mListIndex);
				}
				dlg = new MachineListDlg(this, ProjectTree(), mMachine, mTree1, mBasicIDs, mSubIDs, GetMachineExportType(), labelPath.Text,
					mRenumeration, mRebuild, mPacket, true, mStrMan, mProjekt, lastLayerNr, true);
			}
			else
			{
				dlg = new MachineListDlg(this, mMdiParent, mMachine, mTree1, mBasicIDs, mSubIDs, GetMachineExportType(), labelPath.Text,
					mRenumeration, mRebuild, mPacket, true);
			}
			dlg.mMarkNum = chbMarkNumbering.Checked;
			dlg.ShowDialog(this);
			return true;
		}

		/// <summary>
		/// The timber kinds of the timber frame that the dialog can switch off, by machine number.
		/// Rafter doublers, grooved boards and roof end boards have no machine number in the
		/// source, so they are not filtered.
		/// </summary>
		private Dictionary<int, CheckBoxX> HrbTimberTypes()
		{
			Dictionary<int, CheckBoxX> types = new Dictionary<int, CheckBoxX>();
			types.Add(40001, chbPillar);
			types.Add(40002, chbPlate);
			types.Add(40003, chbLogcabin);
			types.Add(40004, chbLayerBoard);
			types.Add(40006, chbLayerBatten);
			types.Add(40008, chbSolidWoodPlate);
			types.Add(10212, chbJoistGirder);
			return types;
		}

		/// <summary>
		/// Deletes from the bough of id all timbers whose kind is switched off in the dialog.
		/// </summary>
		internal void DeleteTimbersFromHRB(NCTreeStructW tree, int id)
		{
			foreach (KeyValuePair<int, CheckBoxX> type in HrbTimberTypes())
			{
				if (!type.Value.Checked)
					tree.BOUGH_Delete_CNC(id, type.Key, type.Key);
			}
		}

		/// <summary>
		/// True when the timbers of this class are switched off. For a class that is no single
		/// kind (the CNC timbers as a whole) this holds when no kind is chosen.
		/// </summary>
		internal bool IsDisableCncTimber(int nodeClass)
		{
			CheckBoxX box;
			if (HrbTimberTypes().TryGetValue(nodeClass, out box))
				return !box.Checked;
			foreach (CheckBoxX kind in HrbTimberTypes().Values)
			{
				if (kind.Checked)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Sorts the numbers ascending.
		/// </summary>
		internal static void SortNumbersEffective(ArrayList numbers)
		{
			numbers.Sort();
		}

		/// <summary>
		/// The next build number: one above the highest of the project's sections.
		/// </summary>
		private int GetBuildNumber()
		{
			int max = 0, nr;
			foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
			{
				foreach (Node nodeSection in nodeStorey.Nodes)
				{
					if (int.TryParse(((NodeDetails)nodeSection.Tag).mListItems[2], out nr) && nr > max)
						max = nr;
				}
			}
			return max + 1;
		}

		/// <summary>
		/// Collects into mSubIDs the parts that lie on the layer with this "Nr".
		/// </summary>
		private bool BuildLayerCncTree(int layerNr, string layerName)
		{
			int cnt = mSubIDs.Count;
			longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(0, (int)eNodeClass.constNCObject, (int)eNodeClass.constNCSurface);
			for (int i = 0; i != ids.Count; i++)
			{
				if (ProjectTree().NODE_SetAsCurrent(ids.ItemVal(i)) && ProjectTree().NODE_GetLayerNumber() == layerNr)
					mSubIDs.Add(ids.ItemVal(i));
			}
			if (mSubIDs.Count == cnt)
			{
				MessageBox.Show(this, layerName + ": " + mStrMan.msgs.Mash_Exp_NoPart, mStrMan.genRL.Mash_Ansteu, MessageBoxButtons.OK);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Removes the packet layers of the sections in mSubIDs: their parts leave the layer and
		/// the layer node is deleted.
		/// </summary>
		private void ResetPacket()
		{
			int layersID = mIsCalledFromNemetschek ? -1 : mProjekt.GoToLayers();
			if (mIsCalledFromNemetschek)
			{
				ProjectTree().NODE_SetAsCurrent(0);
				for (int i = 0; i < ProjectTree().NODE_ClientGetCnt(); i++)
				{
					if (ProjectTree().NODE_GetMachineNumber(ProjectTree().NODE_ClientGetID(i)) == 80011)
						layersID = ProjectTree().NODE_ClientGetID(i);
				}
			}
			if (layersID == -1 || !ProjectTree().NODE_SetAsCurrent(layersID))
				return;
			longArrayW layerIDs = new longArrayW();
			for (int i = 0; i != ProjectTree().NODE_ClientGetCnt(); i++)
			{
				layerIDs.Add(ProjectTree().NODE_ClientGetID(i));
			}
			for (int i = 0; i != layerIDs.Count; i++)
			{
				ProjectTree().NODE_SetAsCurrent(layerIDs.ItemVal(i));
				AttributeW attribPacket = ProjectTree().NODE_AttribGet("CNC_Packet");
				if (attribPacket == null || !mSubIDs.Contains(int.Parse(attribPacket.cVal)))
					continue;
				int laynr = int.Parse(ProjectTree().NODE_AttribGet("Nr").cVal);
				string layerName = ProjectTree().NODE_GetName();
				longArrayW ids = ProjectTree().BOUGH_GetTreeIDArray(int.Parse(attribPacket.cVal), (int)eNodeClass.constNCObject, (int)eNodeClass.constNCSurface);
				for (int j = 0; j != ids.Count; j++)
				{
					if (ProjectTree().NODE_SetAsCurrent(ids.ItemVal(j)) && ProjectTree().NODE_GetLayerNumber() == laynr)
						ProjectTree().NODE_SetLayerNumber(-1);
				}
				ProjectTree().BOUGH_Delete(layerIDs.ItemVal(i));
				if (mIsCalledFromNemetschek)
					mLayersToDelete.Add(layerName);
			}
		}

		/// <summary>
		/// Deletes the position numbers (CNC_Pos) in the bough of the node.
		/// </summary>
		private void DeleteCncTreePosNumbers(int nodeID)
		{
			ProjectTree().BOUGH_DeleteAttrib(nodeID, "CNC_Pos");
		}

		#endregion Machine list

		#region External host files

		// Only reached when the dialog is called from the external host (mIsCalledFromNemetschek).
		// TBGroup.xml in the host's project folder holds the build groups and the packet layers,
		// contents.xml the project tree with the numbers as last saved.

		private string GroupFileNEM()
		{
			return Path.Combine(mPrjPath ?? "", "TBGroup.xml");
		}

		private XmlDocument LoadGroupFileNEM()
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(GroupFileNEM()))
				doc.Load(GroupFileNEM());
			else
				doc.AppendChild(doc.CreateElement("TBGroups"));
			return doc;
		}

		/// <summary>
		/// Writes the build groups of the sections and the packet layers to TBGroup.xml; groups
		/// and layers of the file that the dialog does not show stay.
		/// </summary>
		private void WriteTBGroupFileNEM()
		{
			XmlDocument doc = LoadGroupFileNEM();
			foreach (Node nodeStorey in preSelTree.Nodes[0].Nodes)
			{
				foreach (Node nodeSection in nodeStorey.Nodes)
				{
					NodeDetails details = (NodeDetails)nodeSection.Tag;
					if (details.mListItems[2] == null)
						continue;
					XmlElement group = (XmlElement)doc.DocumentElement.SelectSingleNode("Group[@Number='" + details.mListItems[2] + "']");
					if (group == null)
					{
						group = doc.CreateElement("Group");
						group.SetAttribute("Number", details.mListItems[2]);
						doc.DocumentElement.AppendChild(group);
					}
					group.SetAttribute("Basic", details.mListItems[1] ?? "");
					group.SetAttribute("Packet", details.mListItems[3] ?? "");
					if (group.SelectSingleNode("Section[@ID='" + details.mNodeID + "']") == null)
					{
						XmlElement section = doc.CreateElement("Section");
						section.SetAttribute("ID", details.mNodeID.ToString());
						section.InnerText = nodeStorey.Text + "." + nodeSection.Text;
						group.AppendChild(section);
					}
				}
			}
			if (preSelTree.Nodes.Count > 1)
			{
				foreach (Node nodeLayer in preSelTree.Nodes[1].Nodes)
				{
					if (doc.DocumentElement.SelectSingleNode("Layer[@Name='" + nodeLayer.Text + "']") != null)
						continue;
					XmlElement layer = doc.CreateElement("Layer");
					layer.SetAttribute("Name", nodeLayer.Text);
					layer.SetAttribute("Nr", ((NodeDetails)nodeLayer.Tag).mListIndex.ToString());
					doc.DocumentElement.AppendChild(layer);
				}
			}
			doc.Save(GroupFileNEM());
		}

		/// <summary>
		/// Removes the build group with this number from TBGroup.xml.
		/// </summary>
		private void DeleteGroupTreeXmlFileNEM(string group)
		{
			XmlDocument doc = LoadGroupFileNEM();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("Group[@Number='" + group + "']"))
			{
				doc.DocumentElement.RemoveChild(node);
			}
			doc.Save(GroupFileNEM());
		}

		/// <summary>
		/// Removes the packet layer with this name from TBGroup.xml.
		/// </summary>
		private void DeleteLayerFromFileNEM(string layer)
		{
			XmlDocument doc = LoadGroupFileNEM();
			foreach (XmlNode node in doc.DocumentElement.SelectNodes("Layer[@Name='" + layer + "']"))
			{
				doc.DocumentElement.RemoveChild(node);
			}
			doc.Save(GroupFileNEM());
		}

		/// <summary>
		/// The highest build number stored in TBGroup.xml, 0 without one.
		/// </summary>
		private int GetMaxGroupNumNEM()
		{
			int max = 0, nr;
			foreach (XmlElement group in LoadGroupFileNEM().DocumentElement.SelectNodes("Group"))
			{
				if (int.TryParse(group.GetAttribute("Number"), out nr) && nr > max)
					max = nr;
			}
			return max;
		}

		private void SaveGroupTreeAsXmlNEM()
		{
			ProjectTree().SaveAsXML(Path.Combine(mPrjPath ?? "", "contents.xml"));
		}

		private void LoadGroupTreeFromXmlNEM()
		{
			string path = Path.Combine(mPrjPath ?? "", "contents.xml");
			if (File.Exists(path))
				mTree1.LoadFromXML(path);
		}

		#endregion External host files
	}
}
