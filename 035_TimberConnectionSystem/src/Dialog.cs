/*
 * A dialog for picking a timber connector, setting how it docks, previewing it, and inserting its
 * parts into the model tree. setDlgMembers must run before the form loads, because InitTreeView
 * reads mTree, mTreeId and StrMan there to build the selection tree from XML. Selecting a leaf
 * node, or changing any option afterwards, rebuilds mDockingInfo, lets mConSys create mPartTree,
 * and shows the result through ShowTheModel, which also raises ToRefreshPreview for the host.
 * btnOK then copies the logical parts of mPartTree into mTree and records their ids for NewIds.
 */
using System;
using System.Windows.Forms;
using BeaverDll;
using MCppLink;
using System.Xml;
using BeaverDll.View3D.XModel;
using BeaverDll.View3D;
using BeaverDll.Common;
using BeaverRes;

namespace TimberConnectionSystem
{
    public partial class Dialog : DevComponents.DotNetBar.Office2007Form
    {
        #region Variables
        /// <summary>
        /// Stays -1 until setDlgMembers sets it; InitTreeView, btnOK and every connector
        /// constructor rely on this id.
        /// </summary>
        private int mTreeId = -1;
        /// <summary>
        /// Stays null until btnOK inserts at least one part, so NewIds returns null when nothing
        /// was added.
        /// </summary>
        private intCollection mTimConSysIds;
        #endregion

        #region Constructor
        public Dialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        #region PrivateMemberMethods
        /// <summary>
        /// Recreated on each InitTreeView; tree_AfterNodeSelect later asks this same instance for
        /// the XML data of a leaf.
        /// </summary>
        private XMLManager mXMan;
        /// <summary>
        /// The host's model; ShowTheModel clears its boxes and refills them with the preview parts.
        /// </summary>
        private D3DSolidModel mRaltaliaModel;
        private MObjCollection mSelObjs;
        /// <summary>
        /// Part tree built by mConSys.Create; ShowTheModel previews it and btnOK inserts parts from
        /// it.
        /// </summary>
        private NCTreeStructW mTree;
        private NCTreeStructW mPartTree;
        public StringManager StrMan;
        /// <summary>
        /// Set when a leaf is selected; while it is null, CreateTimConSys does nothing.
        /// </summary>
        private XmlNode mXmlDataNode;
        private DockingInfo mDockingInfo;
        private SpinInfo mSpinInfo;
        private SideInfo mSideInfo;
        /// <summary>
        /// Chosen by the text of the selected leaf's parent node; btnOK returns early while it is
        /// null.
        /// </summary>
        private ConnectSys.Base mConSys;

        /// <summary>
        /// Setting these checkboxes can fire their CheckedChanged handlers, which rebuild
        /// mDockingInfo; with no node selected yet, those handlers stop before creating a
        /// connector.
        /// </summary>
        private void Dialog_Load(object sender, EventArgs e)
        {
            InitTreeView(false);

            //Set all of the controls to their default state
            checkBoxBegin.Checked = true;
            rbDreh0.Checked = true;
        }

        /// <summary>
        /// Set the members, class MAinPage uses for data exchange
        /// </summary>
        /// <param name="tree">The tree of the whole model</param>
        /// <param name="id">The id of the currently selected object</param>
        /// <param name="objs">A collection of all selected objects</param>
        /// <param name="raltaliaModel">The tree, the visualizer uses</param>
        /// <param name="strMan">An instance of the String-Manager</param>
        public void setDlgMembers(NCTreeStructW tree, int id, MObjCollection objs, D3DSolidModel raltaliaModel, BeaverRes.StringManager strMan)
        {
            // Only stores the references; the tree is not built until the Load event calls
            // InitTreeView.
            this.StrMan = strMan;
            this.mTree = tree;
            this.mTreeId = id;
            this.mSelObjs = objs;
            this.mRaltaliaModel = raltaliaModel;
        }

        /// <summary>
        /// Show the 3D model
        /// </summary>
        /// <param name="refreshDlgModel">If true, the model in dialog will refresh</param>
        private void ShowTheModel(Boolean refreshDlgModel)
        {
            // Only a new node selection passes true to reload the dialog's own view from
            // mDlgViewTree; option changes pass false and leave that view as it is.
            if (refreshDlgModel)
            {
                beaverView3DControl1.ShowNcTree(mConSys.mDlgViewTree, null, null, 0f);
            }

            // This model is built only to enumerate the objects in mPartTree.
            D3DSolidModel model = new D3DSolidModel();
            model.CreateFromNCTreeStruct(mPartTree);

            // Clearing first removes the previous preview. Only objects with filter number 80699
            // are added back, as transparent boxes with material 0.
            mRaltaliaModel.ClearBoxes();
            foreach (MBaseObj obj in model.objCollection)
            {
                if (obj.filterNumber == 80699)
                {
                    obj.mBoxTyp = eBoxTypes.TRANSPARENT;
                    obj.mMaterialItem = 0;
                    mRaltaliaModel.boxCollection.Add(obj);
                }
            }

            // Without a subscriber the host is not asked to repaint, although its box collection
            // has already changed.
            if (ToRefreshPreview != null)
            {
                this.ToRefreshPreview();
            }
        }

        /// <summary>
        /// Initialize the Tree for selecting a TimberConnectionSystem
        /// </summary>
        private void InitTreeView(Boolean all)
        {
            // Returns silently if mTreeId cannot be made current. If Wy or Hz is missing, the
            // existing tree is left unchanged. Any exception is passed to Globals.AddError and the
            // dialog stays open.
            try
            {
                if (!mTree.NODE_SetAsCurrent(mTreeId)) return;
                ParameterW parWy = mTree.NODE_ParameterGet("Wy");
                ParameterW parHz = mTree.NODE_ParameterGet("Hz");
                if (parWy != null && parHz != null)
                {
                    // Rounded to one decimal before filtering, e.g. 119.96 and 120.04 both become
                    // 120.0.
                    double dWy = Math.Round(parWy.dVal, 1);
                    double dHz = Math.Round(parHz.dVal, 1);
                    // Clearing lets Show All replace the tree rather than append a second root.
                    if (this.tree.Nodes != null) this.tree.Nodes.Clear();

                    mXMan = new XMLManager();
                    mXMan.Read();
                    DevComponents.AdvTree.Node node = mXMan.XmlToTreeNode(StrMan, dWy, dHz, all);
                    // The root node takes the dialog's caption and is expanded with Toggle.
                    node.Text = this.Text;
                    node.Toggle();
                    this.tree.Nodes.Add(node);
                }

            }
            catch (Exception ex)
            {

                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Abort the Operation
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Executes the operation: Add the TimberConnectionSystem
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no connector created, the click does nothing and the dialog stays open.
            if (mConSys == null) return;

            // Parts are inserted under the nearest ancestor with filter 80002. That ancestor's
            // matrix is inverted through Matrix43 and converted back.
            int parentId = mTree.NODE_FindParent(mTreeId, 80002);
            Matrix43W m = mTree.NODE_GetMatrix(parentId);
            Matrix43 invM = new Matrix43(m);
            m = Matrix43.Invert(invM).ConvertW();

            // Despite its name, this holds the matrix of the selected object, not of the ancestor.
            Matrix43W parentM = mTree.NODE_GetMatrix(mTreeId);

            for (int i = 0; i < mConSys.LogialPartIDs.Count; i++)
            {
                // A negative id means the insert did not happen; that part is skipped without any
                // message.
                int childId = mTree.BOUGH_InsertNode(parentId, false, mPartTree, mConSys.LogialPartIDs[i].mVal);

                if (childId >= 0)
                {
                    if (mTree.NODE_SetAsCurrent(childId))
                    {
                        // First the inverse of the ancestor's matrix is applied, then the selected
                        // object's matrix; this order decides the final placement.
                        mTree.BOUGH_TranslationCoordinates(childId, m);
                        mTree.BOUGH_TranslationCoordinates(childId, parentM);

                        if (this.mTimConSysIds == null)
                        {
                            this.mTimConSysIds = new intCollection();
                        }
                        this.mTimConSysIds.Add(childId);
                    }
                }
            }

            // Closes whether or not any part was inserted.
            this.Close();
        }

        /// <summary>
        /// Reset various checkboxes when a new item is checked
        /// </summary>
        private void checkBoxLeft_CheckedChanged(object sender, EventArgs e)
        {
            // Wired only to checkBoxLeft and checkBoxRight. Checking one clears the other, but
            // both may be cleared. Clearing the other re-enters this handler; in that call the
            // sender is unchecked, so nothing further changes.
            DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;

            //Left
            if (checkBoxX == checkBoxLeft)
            {
                if (checkBoxLeft.Checked)
                {
                    checkBoxRight.Checked = false;
                }
            }
            //Right
            else if (checkBoxX == checkBoxRight)
            {
                if (checkBoxRight.Checked)
                {
                    checkBoxLeft.Checked = false;

                }
            }

            // Top and bottom are made exclusive by checkBoxTop_CheckedChanged.
            initializeDockingInfo();

            // Only leaf nodes stand for a concrete connector, so group nodes never trigger a
            // rebuild.
            if (tree.SelectedNode == null) return;
            if (tree.SelectedNode.Nodes.Count == 0) { CreateTimConSys(); }
        }

        /// <summary>
        /// Mirrors checkBoxLeft_CheckedChanged for top and bottom. Both boxes are disabled while an
        /// angle is selected.
        /// </summary>
        private void checkBoxTop_CheckedChanged(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;

            //Top
            if (checkBoxX == checkBoxTop)
            {
                if (checkBoxTop.Checked)
                {
                    checkBoxBottom.Checked = false;
                }
            }
            //Bottom
            else if (checkBoxX == checkBoxBottom)
            {
                if (checkBoxBottom.Checked)
                {
                    checkBoxTop.Checked = false;
                }
            }

            initializeDockingInfo();

            if (tree.SelectedNode == null) return;
            if (tree.SelectedNode.Nodes.Count == 0) { CreateTimConSys(); }
        }

        /// <summary>
        /// Create one instance of DockingInfo containing all docking infos needed
        /// </summary>
        private void initializeDockingInfo()
        {
            // Spin and side are built first because the DockingInfo constructor takes both.
            initializeSpinInfo();
            initializeSideInfo();

            mDockingInfo = new DockingInfo(checkBoxLeft.Checked, checkBoxRight.Checked, checkBoxTop.Checked, checkBoxBottom.Checked,
                checkBoxBegin.Checked, checkBoxEnd.Checked, mSpinInfo, mSideInfo);
        }

        /// <summary>
        /// Create the spin information
        /// </summary>
        private void initializeSpinInfo()
        {
            mSpinInfo = new SpinInfo(rbDreh0.Checked, rbDreh90.Checked, rbDreh180.Checked, rbDreh270.Checked);
        }

        /// <summary>
        /// Create the side to dock to
        /// </summary>
        private void initializeSideInfo()
        {
            mSideInfo = new SideInfo(checkBoxleftSide.Checked, checkBoxrightSide.Checked, checkBoxTopSide.Checked, checkBoxBottomSide.Checked);
        }

        /// <summary>
        /// Create the TimConSys with all informations that were given
        /// </summary>
        private void CreateTimConSys()
        {
            // Rebuilds the connector from scratch using the current mDockingInfo. Both results are
            // cleared first, so if the parent text matches none of the three localized names,
            // mConSys stays null and btnOK does nothing.
            if (tree.SelectedNode == null) return;
            if (mXmlDataNode == null) return;

            mConSys = null;
            mPartTree = null;

            //JoistHanger
            if (tree.SelectedNode.Parent.Text == StrMan.FindStringByKey("JoistHangers"))
            {
                mConSys = new ConnectSys.JoistHanger(mTreeId, StrMan);
            }
            //Pierfoot
            else if (tree.SelectedNode.Parent.Text == StrMan.FindStringByKey("PierFoot"))
            {
                mConSys = new ConnectSys.PierFoot(mTreeId, StrMan);
            }
            //Angle
            else if (tree.SelectedNode.Parent.Text == StrMan.FindStringByKey("Angles"))
            {
                mConSys = new ConnectSys.Angle(mTreeId, StrMan);
            }

            //First create the 3D-Model from XML
            if (mConSys != null)
            {
                mPartTree = mConSys.Create(mXmlDataNode, mTree, mDockingInfo);
            }


            if (mPartTree != null)
            {
                ShowTheModel(false);
            }

        }

        /// <summary>
        /// Reset various checkboxes when a new item is checked
        /// </summary>
        private void checkBoxBegin_CheckedChanged(object sender, EventArgs e)
        {
            //Check if there is at least one option checked!
            if (!checkBoxBegin.Checked && !checkBoxEnd.Checked)
            {
                // Keeps at least one of Begin or End checked. If Begin is unchecked while End is
                // off, End is set to true. That fires this handler again, so the connector is
                // rebuilt in the nested call and then once more below.
                DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX = (DevComponents.DotNetBar.Controls.CheckBoxX)sender;

                //Begin
                if (checkBoxX == checkBoxBegin)
                {
                    checkBoxEnd.Checked = true;
                }
                //End
                else if (checkBoxX == checkBoxEnd)
                {
                    checkBoxBegin.Checked = true;
                }
            }

            initializeDockingInfo();

            if (tree.SelectedNode == null) return;
            if (tree.SelectedNode.Nodes.Count == 0) { CreateTimConSys(); }
        }

        /// <summary>
        /// A spin change only needs new docking info and a rebuild.
        /// </summary>
        private void rbDreh_CheckedChanged(object sender, EventArgs e)
        {
            initializeDockingInfo();

            if (tree.SelectedNode == null) return;
            if (tree.SelectedNode.Nodes.Count == 0) { CreateTimConSys(); }
        }

        /// <summary>
        /// When all four sides are cleared, left is re-checked. That change re-enters this handler
        /// before the rebuild below runs.
        /// </summary>
        private void checkBoxSide_CheckedChanged(object sender, EventArgs e)
        {
            //Check if there is at least one option checked!
            if (!checkBoxleftSide.Checked && !checkBoxrightSide.Checked && !checkBoxTopSide.Checked && !checkBoxBottomSide.Checked)
            {
                checkBoxleftSide.Checked = true;
            }

            initializeDockingInfo();

            if (tree.SelectedNode == null) return;
            if (tree.SelectedNode.Nodes.Count == 0) { CreateTimConSys(); }
        }

        #endregion

        #region PublicPropertyMethods
        /// <summary>
        /// Gets the ids of the connectors which were added
        /// </summary>
        public intCollection NewIds
        {
            // Null when OK was not used or inserted nothing.
            get { return this.mTimConSysIds; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when selected item changed
        /// </summary>
        private void tree_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
        {          
            // Only leaf nodes carry data. The Tag is unboxed as int, so each leaf must hold an int
            // tag.
            if (e.Node == null) return;
            if (e.Node.Nodes.Count == 0)
            {
                mXmlDataNode = mXMan.GetDataNode(e.Node.Parent.Text, "BMF", (int)e.Node.Tag, StrMan);
                // When no data node is found, mConSys and mPartTree keep their values from the
                // previous selection.
                if (mXmlDataNode == null) return;

                mConSys = null;
                mPartTree = null;

                //JoistHanger
                if (e.Node.Parent.Text == StrMan.FindStringByKey("JoistHangers"))
                {
                    // Each connector type shows its own option group and sets whether top and
                    // bottom are available.
                    this.gbJoistHanger.Visible = true;
                    this.gbAngle.Visible = false;
                    this.checkBoxTop.Enabled = true;
                    this.checkBoxBottom.Enabled = true;
                    mConSys = new ConnectSys.JoistHanger(mTreeId, StrMan);
                }
                //Pierfoot
                else if (e.Node.Parent.Text == StrMan.FindStringByKey("PierFoot"))
                {
                    this.gbJoistHanger.Visible = false;
                    this.gbAngle.Visible = false;
                    this.checkBoxTop.Enabled = true;
                    this.checkBoxBottom.Enabled = true;
                    mConSys = new ConnectSys.PierFoot(mTreeId, StrMan);
                }
                //Angle
                else if (e.Node.Parent.Text == StrMan.FindStringByKey("Angles"))
                {
                    this.gbJoistHanger.Visible = false;
                    this.gbAngle.Visible = true;
                    this.checkBoxTop.Enabled = false;
                    this.checkBoxBottom.Enabled = false;
                    // The angle group takes the joist hanger group's place. Forcing left side on
                    // fires checkBoxSide_CheckedChanged if the box was unchecked.
                    this.gbAngle.Bounds = this.gbJoistHanger.Bounds;
                    this.checkBoxleftSide.Checked = true;
                    mConSys = new ConnectSys.Angle(mTreeId, StrMan);
                }

                //First create the 3D-Model from XML
                if (mConSys != null)
                {
                    // Docking info is rebuilt so that Create sees the state of the controls as
                    // they are now.
                    initializeDockingInfo();
                    mPartTree = mConSys.Create(mXmlDataNode, mTree, mDockingInfo);
                }


                if (mPartTree != null)
                {
                    ShowTheModel(true);
                }
            }
        }

        #region Eventdeclaration
        /// <summary>
        /// The host subscribes to ToRefreshPreview to repaint after ShowTheModel replaces the
        /// preview boxes.
        /// </summary>
        public delegate void RefreshPreview();
        /// <summary>
        /// Notify the observer, that the screen should be refreshed
        /// </summary>
        public event RefreshPreview ToRefreshPreview;
        #endregion

        #endregion

        /// <summary>
        /// Rebuilds the tree unfiltered; the previous tree and its selection are discarded.
        /// </summary>
        private void btnShowAll_Click(object sender, EventArgs e)
        {
            InitTreeView(true);
        }
        #endregion
    }
}
