/*
 * A dialog for editing the measure settings of a wall view, built on a clone of the
 * ViewPropertieWall it receives. Each of the three constructors runs the same sequence: create the
 * designer controls, clone the properties, fill the measure controls, set control visibility and
 * check states, load standard values, hide the from-standard button, then assign localized
 * tooltips to the ten layer buttons. The second constructor also takes measure chain data and
 * names and fills the controls from them instead. The public third constructor takes a flag and a
 * layer count, and uses them to choose between two visibility routines.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

using MCppLink;

using WW.Cad.Model.Tables;

using Beaver;
using Beaver.Intern.Views;

using Beaver.Forms.Generell;
using Beaver.Commands.Measure;

namespace Beaver.WallSectionDrawing2D
{
	// the form dialog to edit the measure settings of wall views
	public partial class WallMeasureSettings : Beaver.Forms.BeaverBaseForm
    {
        /// <summary>
        /// Copied from the bStandards argument after the measure controls have been filled.
        /// </summary>
        private bool mbStandards;
        /// <summary>
        /// Holds the clone made in the constructor, so changes made in this dialog go to the copy
        /// and not to the caller's object.
        /// </summary>
        private ViewPropertieWall mViewProps;

        /// <summary>
        /// Starts false, while setBaseOnLayer below starts true.
        /// </summary>
        private bool setBaseOnWall = false;
        private DevComponents.AdvTree.Node mNodeCom;
        /// <summary>
        /// Set only by the constructor that takes measure chain data and names; the other
        /// constructors leave it at its default.
        /// </summary>
        public MeasureChainData mDatas;
        /// <summary>
        /// Assigned together with mDatas, and only by the same constructor.
        /// </summary>
        public MeasureChainName mNames;
        private CmdAutoMeasureBase mCmdAM;

        private System.Windows.Forms.CheckBox checkBoxOnVerticalMeasureLine;
        private DevComponents.DotNetBar.TabControl tabControlValues;
        private TabControlPanel tabControlPanelViews;
        private TabItem tabPageViews;
        private GroupPanel groupPanelWallLayer;
        private System.Windows.Forms.Label labelCurrLayer;
        private System.Windows.Forms.Label labelLayer;
        private BeaverMultiButton.MButton mButtonLayer8;
        private BeaverMultiButton.MButton mButtonLayer9;
        private BeaverMultiButton.MButton mButtonLayer1;
        private BeaverMultiButton.MButton mButtonLayer7;
        private BeaverMultiButton.MButton mButtonLayer10;
        private BeaverMultiButton.MButton mButtonLayer2;
        private BeaverMultiButton.MButton mButtonLayer6;
        private BeaverMultiButton.MButton mButtonLayer3;
        private BeaverMultiButton.MButton mButtonLayer5;
        private System.Windows.Forms.NumericUpDown upDownActLayer;
        private BeaverMultiButton.MButton mButtonLayer4;
        private System.Windows.Forms.Label label1;
        private GroupPanel groupPanelColor;
        private CheckBoxX cbUseColor;
        private BeaverMultiButton.MButton btnLayerCol8;
        private BeaverMultiButton.MButton btnLayerCol9;
        private BeaverMultiButton.MButton btnLayerCol1;
        private BeaverMultiButton.MButton btnLayerCol7;
        private BeaverMultiButton.MButton btnLayerCol10;
        private BeaverMultiButton.MButton btnLayerCol2;
        private BeaverMultiButton.MButton btnLayerCol6;
        private BeaverMultiButton.MButton btnLayerCol3;
        private BeaverMultiButton.MButton btnLayerCol5;
        private BeaverMultiButton.MButton btnLayerCol4;
        private CheckBoxX cbShowAllDA;
        private CheckBoxX cbShowAllSA;
        private CheckBoxX chbShowConnectedWalls;
        private CheckBoxX cbCrosses;
        private DoubleEdit.DoubleBox dbValMeasure;
        private CheckBoxX chbSetMeasure;
        private CheckBoxX chbGroundView;
        private CheckBoxX chbSideView;
        private CheckBoxX chbTopView;
        private TabControlPanel tabControlPanelCutView;
        private GroupPanel grpSideCutView;
        private LabelX lbSide2;
        private CheckBoxX chbShowSideCutView;
        private LabelX lbSide1;
        private DoubleEdit.DoubleBox dbDistSideCut;
        private DoubleEdit.DoubleBox dbDepthSideCut;
        private GroupPanel grpTopCutView;
        private LabelX lbTop2;
        private LabelX lbTop1;
        private DoubleEdit.DoubleBox dbDepthTopCut;
        private DoubleEdit.DoubleBox dbDistTopCut;
        private CheckBoxX chbShowTopCutView;
        private TabItem tabCutView;
        private GroupPanel grpFrontCutView;
        private LabelX lbFront2;
        private CheckBoxX chbShowFrontCutView;
        private DoubleEdit.DoubleBox dbDepthFrontCut;
        private System.Windows.Forms.Label lbAddActLayer;
        private System.Windows.Forms.Label lbAddLayer;
        private System.Windows.Forms.NumericUpDown upDownAddActLayer;
        private TabControlPanel tabControlPanelMeasureChains1;
        private TabItem tabPageMeasureChains1;
        private DevComponents.AdvTree.AdvTree tvMeasureChains;
        private DevComponents.AdvTree.ColumnHeader columnTree;
        private DevComponents.AdvTree.ColumnHeader columnLeft;
        private DevComponents.AdvTree.ColumnHeader columnMiddle;
        private DevComponents.AdvTree.ColumnHeader columnRight;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private ExpandablePanel expandablePanel1;
        private ButtonX btnInsertNullRefMC;
        protected DoubleEdit.DoubleBox dbDist;
        private ButtonX btnInsertMC;
        private LabelX labelX3;
        private GroupPanel groupBoxDottedlines;
        private CheckBoxX checkBoxDottedOnSummer;
        private CheckBoxX checkBoxDottedOnWindows;
        private CheckBoxX checkBoxDottedOnTimbers;
        private CheckBoxX cbRotateMeasure;
        private GroupPanel groupBoxSetZerro;
        private CheckBoxX radioButtonLeftWallSide;
        private CheckBoxX radioButtonActivLayer;
        private CheckBoxX checkBoxSummer;
        private TabControlPanel tabControlPanelMeasureChains2;
        private CheckBoxX cbLayerDim;
        private CheckBoxX chbFFB;
        private CheckBoxX cbMeasureInViews;
        private CheckBoxX cbOpening;
        private CheckBoxX cbDiagonalWallDim;
        private TabItem tabPageMeasureChains2;
        private GroupPanel gpLog;
        private CheckBoxX cbProfil;
        private CheckBoxX cbLogLength;
        private CheckBoxX cbPosNumb;
        private GroupPanel groupPanel3;
        private CheckBoxX cbShowTilt;
        private CheckBoxX cbCNC;
        private CheckBoxX cbFiberDirection;
        private CheckBoxX cbLayerInfo;
        private CheckBoxX cbShowLayerArea;
        private CheckBoxX cbDimension;
        private CheckBoxX cbLength;
        private CheckBoxX cb2DViewHeadline;
        private GroupPanel groupPanel2;
        private DevComponents.AdvTree.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip cmsTreeView;
        private System.Windows.Forms.ToolStripMenuItem tsmiRename;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private DevComponents.AdvTree.Node node1;
        private CheckBoxX cbDaemmAreaVol;
        private CheckBoxX cbRotate;
        private CheckBoxX cbSocket;
        private ColorPickerButton cpSocket;
        private CheckBoxX cbTextWinDoor;
        private CheckBoxX chBMoreSheets;
        private System.ComponentModel.IContainer components;

        private bool setBaseOnLayer = true;

        /// <summary>
        /// Ten entries, one for each layer colour button btnLayerCol1 to btnLayerCol10, all
        /// starting with the same int value.
        /// </summary>
        private List<int> LayerCol = new List<int>() { -4144960, -4144960, -4144960, -4144960, -4144960,
                                                       -4144960, -4144960, -4144960, -4144960, -4144960 };
        private string mFilePathMeasureName = "";
        private string mFilePathMeasureData = "";

		// the constructor
		internal WallMeasureSettings(MDIParent parent, ViewPropertieWall viewProps, bool bStandards) : base(parent)
		{
			// The designer controls must exist before any later step reads or writes them, so this
			// runs first.
			InitializeComponent();

			// Only the clone is stored from here on; the viewProps argument itself is not kept.
			mViewProps = viewProps.Clone();

			// If the clone is null, the constructor stops here and the form keeps only its
			// designer state, with no handlers, tooltips or standard values.
			if (mViewProps == null)
				return;

			InitializeMeasureComponents ();

            // The check handler is attached only when the node name is exactly
            // "ViewPropertieWall". For any other node name, checking tree nodes does not reach
            // advTree_Node_AfterCheck.
            if(mViewProps.mNodeName == "ViewPropertieWall")
                tvMeasureChains.AfterCheck += new AdvTreeCellEventHandler(advTree_Node_AfterCheck);

            mbStandards = bStandards;

            // Visibility and check states are set before FromStandard runs, and this constructor
            // keeps that order.
            SetControlsVisebleAndCheck();
            FromStandard();

			// Every constructor hides the from-standard button once loading is done.
			buttonFromStandardVisible = false;

            // Tooltip lookup goes through mMdiParent's string manager, so it runs last, after the
            // base form has been constructed.
            InitLayerButtonTooltips();
		}

        internal WallMeasureSettings(MDIParent parent, ViewPropertieWall viewProps, MeasureChainData datas, MeasureChainName names, bool bStandards) : base(parent)
        {
            InitializeComponent();

            mViewProps = viewProps.Clone();

            if (mViewProps == null)
                return;

            // The chain data and names are stored before InitializeMeasureComponentInformations
            // runs. That call takes the place of the InitializeMeasureComponents call used by the
            // other two constructors.
            mDatas = datas;

            mNames = names;

            InitializeMeasureComponentInformations();

            // This is the same node-name test as in the first constructor, and it has the same
            // effect on the check handler.
            if (mViewProps.mNodeName == "ViewPropertieWall")
                tvMeasureChains.AfterCheck += new AdvTreeCellEventHandler(advTree_Node_AfterCheck);

            mbStandards = bStandards;

            SetControlsVisebleAndCheck();
            FromStandard();

            buttonFromStandardVisible = false;

            InitLayerButtonTooltips();
        }

        
        /// <summary>
        /// This is the only public constructor. It passes the flag to the base form, and it never
        /// attaches the tree AfterCheck handler, whatever the node name is.
        /// </summary>
        public WallMeasureSettings(ViewPropertieWall viewProps, bool bStandards, bool isCalledFromNemetschek, int cntLayers) : base(isCalledFromNemetschek)
        {
            InitializeComponent();
            
            mViewProps = viewProps.Clone();

            if (mViewProps == null)
                return;

            // The measure controls are filled before mbStandards is set, and in this constructor
            // that happens before the visibility routine chosen below.
            InitializeMeasureComponents();
            mbStandards = bStandards;

            // The layer count is used only in this branch. When the flag is false, cntLayers is
            // ignored and the standard visibility routine runs.
            if (isCalledFromNemetschek)
            {
                SetControlsVisebleAndCheckNemetschek(cntLayers);
            }
            else
            {
                SetControlsVisebleAndCheck();
            }
            FromStandard();

            buttonFromStandardVisible = false;

            InitLayerButtonTooltips();
        }

        
        /// <summary>
        /// Looks up the string keys "layer1" to "layer10" and assigns each result to the layer
        /// button with the same number. The keys and buttons match one to one, with no loop and no
        /// fallback for a missing key.
        /// </summary>
        private void InitLayerButtonTooltips()
        {
            mButtonLayer1.ToolTips = mMdiParent.StrMan.FindStringByKey("layer1");
            mButtonLayer2.ToolTips = mMdiParent.StrMan.FindStringByKey("layer2");
            mButtonLayer3.ToolTips = mMdiParent.StrMan.FindStringByKey("layer3");
            mButtonLayer4.ToolTips = mMdiParent.StrMan.FindStringByKey("layer4");
            mButtonLayer5.ToolTips = mMdiParent.StrMan.FindStringByKey("layer5");
            mButtonLayer6.ToolTips = mMdiParent.StrMan.FindStringByKey("layer6");
            mButtonLayer7.ToolTips = mMdiParent.StrMan.FindStringByKey("layer7");
            mButtonLayer8.ToolTips = mMdiParent.StrMan.FindStringByKey("layer8");
            mButtonLayer9.ToolTips = mMdiParent.StrMan.FindStringByKey("layer9");
            mButtonLayer10.ToolTips = mMdiParent.StrMan.FindStringByKey("layer10");
        }

        
        // clean up
        protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here, and only during an explicit dispose
			// when it exists; the base form then does its own cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

    }
}
