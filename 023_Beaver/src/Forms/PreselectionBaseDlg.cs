/*
 * Lets the user choose the scope of an operation: the whole project, the current storey, the
 * current building section, or the objects on the current layer. EndOK reads the radio buttons and
 * selects the matching node in the parent's NC tree. It also stores the storey, section and layer
 * IDs and changes which storeys, sections or layers the 3D view shows. For the objects option it
 * builds a new tree from the visible cached 3D objects on the current layer. Callers read the
 * results through the properties once the dialog closes.
 */
using System;

namespace Beaver.Forms
{
    public partial class PreselectionBaseDlg : BeaverBaseForm
    {
        /// <summary>
        /// The ID fields stay -1 until EndOK assigns them, and only the chosen branch assigns each
        /// one; for example, mSelectedLayerID is set only for the objects option.
        /// </summary>
        int mSelectedTreeID = -1;
        MCppLink.NCTreeStructW mSelectedTree;
        protected BeaverDll.ePreselectionType mSelectedOption = BeaverDll.ePreselectionType.BLDSECTION;
        int mSelectedStoryID = -1;
        int mSelectedBldSectionID = -1;
        int mSelectedLayerID = -1;
        private DevComponents.DotNetBar.Controls.GroupPanel groupBoxPreselect;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonSelectedObjects;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonBldSection;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonStory;
        private DevComponents.DotNetBar.Controls.CheckBoxX radioButtonProject;

        public PreselectionBaseDlg()
        {
            InitializeComponent();          
        }

        public PreselectionBaseDlg(MDIParent parent)
            : base(parent)
        {
            InitializeComponent();

            this.buttonFromStandardVisible = true;

            // The parameterless constructor does not reach this point, so without a parent the
            // objects option keeps its designer state.
            if (mMdiParent == null) { return; }

            if (mMdiParent.project.countLayers < 1)
            {
                radioButtonSelectedObjects.Checked = false;
                radioButtonSelectedObjects.Enabled = false;
            }
            else
            {
                radioButtonSelectedObjects.Enabled = true;
            }
        }

        protected override bool EndOK()
        {
            // The base result is ignored, and every path below returns true, including the early
            // exits and the caught exception.
            base.EndOK();

            try
            {
                if (mMdiParent == null) { return true; }

                // If node 0 cannot be made current, the dialog returns without setting a tree, and
                // selectedTree keeps its previous value.
                if (!mMdiParent.NcTree.NODE_SetAsCurrent(0)) { return true; }

                // If no radio button is checked, mSelectedOption keeps its last value, which
                // defaults to BLDSECTION.
                if (radioButtonProject.Checked)
                {
                    mSelectedOption = BeaverDll.ePreselectionType.PROJECT;
                }
                else if (radioButtonStory.Checked)
                {
                    mSelectedOption = BeaverDll.ePreselectionType.STORY;
                }
                else if (radioButtonBldSection.Checked)
                {
                    mSelectedOption = BeaverDll.ePreselectionType.BLDSECTION;
                }
                else if (radioButtonSelectedObjects.Checked)
                {
                    mSelectedOption = BeaverDll.ePreselectionType.SELECTION;
                }

                if (radioButtonProject.Checked)
                {               
                    mSelectedTree = mMdiParent.NcTree;
                    mSelectedTreeID = 0;   

                    mMdiParent.project.AllStoreysVisible = true;
                    mMdiParent.project.AllBuildSectionsVisible = true;
                    mMdiParent.view.UpdateSolidModel();
                }
                else if (radioButtonStory.Checked)
                {
                    mSelectedStoryID = mMdiParent.project.CurrentStoreyID;

                    // The current storey ID doubles as its node ID in NcTree. If that node cannot
                    // be selected, the method stops before changing visibility.
                    if (!mMdiParent.NcTree.NODE_SetAsCurrent(mSelectedStoryID)) { return true; }

                    mSelectedTree = mMdiParent.NcTree;
                    mSelectedTreeID = mSelectedStoryID;

                    mMdiParent.project.AllStoreysVisible = false;
                    mMdiParent.project.AllBuildSectionsVisible = true;
                    mMdiParent.view.UpdateSolidModel();
                }
                else if (radioButtonBldSection.Checked)
                {
                    mSelectedStoryID = mMdiParent.project.CurrentStoreyID;
                    mSelectedBldSectionID = mMdiParent.project.CurrentBuildSectionID;

                    if (!mMdiParent.NcTree.NODE_SetAsCurrent(mSelectedBldSectionID)) { return true; }

                    mSelectedTree = mMdiParent.NcTree;
                    mSelectedTreeID = mSelectedBldSectionID;

                    mMdiParent.project.AllStoreysVisible = false;
                    mMdiParent.project.AllBuildSectionsVisible = false;
                    mMdiParent.view.UpdateSolidModel();
                }
                else if (radioButtonSelectedObjects.Checked)
                {
                    ProjectData project = mMdiParent.project;
                    mSelectedStoryID = project.CurrentStoreyID;
                    mSelectedBldSectionID = project.CurrentBuildSectionID;
                    mSelectedLayerID = project.CurrentLayer;

                    project.AllLayersVisible = false;
                    mMdiParent.view.UpdateSolidModel();

                    // A fresh tree is built from the objects, rather than pointing at NcTree.
                    mSelectedTree = new MCppLink.NCTreeStructW(false);
                    mSelectedTreeID = 0;

                    bool top = true;
                    int iLayer = project.CurrentLayer;
                    foreach (BeaverDll.View3D.XModel.MBaseObj obj in mMdiParent.D3DModelCache.objCollection)
                    {
                        // An object is taken only if it has a tree node (ID 0 or more), is active
                        // in the view and lies on the current layer. Each one is copied from
                        // NcTree under node 0 of the new tree.
                        if (obj.mTreeID >= 0 && 
                            obj.mIsActiveToView &&
                            obj.mLayerNumber == iLayer
                            )
                        {
                            mSelectedTree.BOUGH_InsertNode(0, true, mMdiParent.NcTree, obj.mTreeID, top);
                        }
                    }                  
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }

            return true;
        }

        /// <summary>
        /// Expects mMdiParent to be set. It uses the property setter so the radio buttons follow
        /// the blocked option.
        /// </summary>
        protected void SelectBlockedOption()
        {
            if (mMdiParent.project.mBlockingInfo.IsBlockingActive)
            {
                selectedOption = mMdiParent.project.mBlockingInfo.selectedOption;
            }
        }

        /// <summary>
        /// Each handler acts only when its button becomes checked, so unchecking the other buttons
        /// never overwrites the choice.
        /// </summary>
        private void radioButtonProject_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonProject.Checked)
            {
                mSelectedOption = BeaverDll.ePreselectionType.PROJECT;
            }
        }

        private void radioButtonStory_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonStory.Checked)
            {
                mSelectedOption = BeaverDll.ePreselectionType.STORY;
            }
        }

        private void radioButtonBldSection_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonBldSection.Checked)
            {
                mSelectedOption = BeaverDll.ePreselectionType.BLDSECTION;
            }
        }

        private void radioButtonSelectedObjects_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSelectedObjects.Checked)
            {
                mSelectedOption = BeaverDll.ePreselectionType.SELECTION;
            }
        }

        private void PreselectionBaseDlg_Load(object sender, EventArgs e)
        {

        }

        #region Properties

        public MCppLink.NCTreeStructW selectedTree
        {
            get { return mSelectedTree; }
        }
        public int selectedTreeID
        {
            get { return mSelectedTreeID; }
        }
        public int selectedStoryID
        {
            get { return mSelectedStoryID; }
        }
        public int selectedBldSectionID
        {
            get { return mSelectedBldSectionID; }
        }
        public int selectedLayerID
        {
            get { return mSelectedLayerID; }
        }

        /// <summary>
        /// Checks exactly the button that matches the value and unchecks the other three. The
        /// CheckedChanged handlers then write back the same value.
        /// </summary>
        public BeaverDll.ePreselectionType selectedOption
        {
            get{return mSelectedOption;}
            set
            {
                mSelectedOption = value;
                radioButtonProject.Checked = mSelectedOption == BeaverDll.ePreselectionType.PROJECT;
                radioButtonStory.Checked = mSelectedOption == BeaverDll.ePreselectionType.STORY;
                radioButtonBldSection.Checked = mSelectedOption == BeaverDll.ePreselectionType.BLDSECTION;
                radioButtonSelectedObjects.Checked = mSelectedOption == BeaverDll.ePreselectionType.SELECTION;
            }
        }

        /// <summary>
        /// These properties let callers restrict which scopes the user may choose before the dialog
        /// is shown.
        /// </summary>
        public bool radioProjectEnabled
        {
            get { return radioButtonProject.Enabled; }
            set { radioButtonProject.Enabled = value; }
        }

        public bool radioStoryEnabled
        {
            get { return radioButtonStory.Enabled; }
            set { radioButtonStory.Enabled = value; }
        }

        public bool radioBldSectionEnabled
        {
            get { return radioButtonBldSection.Enabled; }
            set { radioButtonBldSection.Enabled = value; }
        }

        public bool radioSelectedElementsEnabled
        {
            get { return radioButtonSelectedObjects.Enabled; }
            set { radioButtonSelectedObjects.Enabled = value; }
        }

        #endregion
    }
}
