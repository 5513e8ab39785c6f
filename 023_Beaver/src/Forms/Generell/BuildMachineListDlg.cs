using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using System.Collections.Generic;
using DevComponents.DotNetBar.Controls;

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
			this.SetOKButtonText = dq.FindStringByKey("Finish");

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
			this.SetOKButtonText = dq.FindStringByKey("Finish");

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
	}
}
