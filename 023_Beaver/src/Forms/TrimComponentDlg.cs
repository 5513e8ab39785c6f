/*
 * A preview dialog that trims the selected components against one or two target planes taken from
 * the solid model's boxes, with an optional added cut, an allowance and an optional marking. On
 * load, and again after each control change, it rebuilds a working copy of the NC tree
 * (CreateNcTreeBuffer), trims the components in that copy (TrimComponents) and redraws the
 * preview; load and the add-cut box also refill the cuts tree. The ID and direction arrays filled
 * by the buffer build are shared by every later step, so a rebuild must come before each trim.
 * ReplaceComponents copies the trimmed branches from the buffer into the project tree, recording
 * undo only when an MDI parent exists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Beaver.Common;
using Beaver.Intern.Plugin;
using Beaver.Undo;

using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using BeaverRes;
using MCppLink;
using DoubleEdit;

using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

namespace Beaver.Forms
{
    public partial class TrimComponentDlg : ComponentPreviewBaseDlg
    {
        /// <summary>
        /// Number of target slots appended after the component slots in mCompoIDs and mCompoDirs: 2
        /// when a second box plane exists, otherwise 1; stays 0 if the first box yields no plane.
        /// </summary>
        private int mCntTrim;
        /// <summary>
        /// Stored unscaled and multiplied by 100 where it is used; mTargetPlane2, by contrast, is
        /// already scaled in the constructors.
        /// </summary>
        private EqPlane mTargetPlane1;
        private EqPlane mTargetPlane2;

        /// <summary>
        /// Static, so the allowance and the marking choice carry over from one dialog instance to
        /// the next.
        /// </summary>
        private static double mdZugabe = 0;
        private static bool mbMark = false;
        private bool mbAddCut;

        /// <summary>
        /// The checkbox's original caption, kept so that TrimComponents can prefix it anew each
        /// time instead of stacking prefixes.
        /// </summary>
        private string mAddCheckBoxText;

        /// <summary>
        /// Image indexes into imageListCuts for the nodes built in ShowCutsTreeView.
        /// </summary>
        private const int CUTS_IMAGE = 0;
        private const int BEAM_IMAGE = 1;
        private const int CNC_IMAGE = 2;
        private const int CON_SECTION_IMAGE = 3;
        private const int ROOF_CON_IMAGE = 4;
        private const int PURLIN_IMAGE = 5;

        #region Objekt - Methoden

        /// <summary>
        /// Constructor used inside the main window: it reads box planes through the parent's view,
        /// and the standard-value buttons are hidden.
        /// </summary>
        public TrimComponentDlg(MDIParent parent, ChildViewBase ChildView, int cntCompo)
            : base(parent, ChildView)
        {
            InitializeComponent();

            mAddCheckBoxText = checkBoxAdd.Text;

            // Duplizieren Buttons nicht sichtbar
            buttonFromStandard.Visible = false;
            buttonAsStandard.Visible = false;

            mCntCompo = cntCompo;
            mTargetPlane1 = mMdiParent.view.GetBoxIndentPoint(cntCompo);
            // Leaves mCntTrim at 0 when there is no first target plane.
            if (mTargetPlane1 == null)
                return;
            // A second target needs at least two boxes from cntCompo on; e.g. 5 boxes and cntCompo
            // 3 gives 5 - 3 = 2 and tries box 4, while 4 boxes gives 1 and keeps a single target.
            if (mSolidModel.boxCollection.Count - cntCompo > 1)
            {
                // If the second box yields no plane, only the first target slot is reserved.
                mTargetPlane2 = mMdiParent.view.GetBoxIndentPoint(cntCompo + 1) * 100;
                if (mTargetPlane2 != null)
                    mCntTrim = 2;
                else
                    mCntTrim = 1;
            }
            else
                mCntTrim = 1;
        }

        /// <summary>
        /// Constructor without a main window: planes come from ViewManager using the given model,
        /// and mMdiParent stays unset, which later skips view updates and undo.
        /// </summary>
        public TrimComponentDlg(D3DSolidModel model, NCTreeStructW tree, StringManager stringMan, int cntCompo)
            : base(model, tree, stringMan)
        {
            InitializeComponent();

            SetStandardButtonsVisible(false, false);

            mAddCheckBoxText = checkBoxAdd.Text;

            mCntCompo = cntCompo;
            mTargetPlane1 = ViewManager.GetBoxIndentPoint(cntCompo, mSolidModel);
            if (mTargetPlane1 == null)
                return;
            if (mSolidModel.boxCollection.Count - cntCompo > 1)
            {
                mTargetPlane2 = ViewManager.GetBoxIndentPoint(cntCompo + 1, mSolidModel) * 100;
                if (mTargetPlane2 != null)
                    mCntTrim = 2;
                else
                    mCntTrim = 1;
            }
            else
                mCntTrim = 1;
        }

        #endregion Objekt - Methoden

        /// <summary>
        /// Writes the add-cut flag and allowance into the stored defaults; returns false when there
        /// are no defaults to write to.
        /// </summary>
        protected override bool SaveAsStandard()
        {
            if (defaultValues == null)
                return false;
            defaultValues.mTrimComponentDlg.mbAddCut = mbAddCut;
            defaultValues.mTrimComponentDlg.mdZugabe = mdZugabe;

            return true;
        }

        /// <summary>
        /// The chained assignments update both the field and its control; the recompute is skipped
        /// during the first call because Dlg_Load computes everything itself afterwards.
        /// </summary>
        protected override void FromStandard()
        {
            if (defaultValues != null)
            {
                doubleBoxZugabe.dValue =
                    mdZugabe = defaultValues.mTrimComponentDlg.mdZugabe;
                checkBoxAdd.Checked =
                    mbAddCut = defaultValues.mTrimComponentDlg.mbAddCut;
                if (!mbFirstCall)
                    InvalidateBuffer();
            }
        }

        /// <summary>
        /// Trimming runs only on a freshly built buffer; if the build fails, the previous preview
        /// stays as it is.
        /// </summary>
        protected override void InvalidateBuffer()
        {
            if (CreateNcTreeBuffer())
            {
                TrimComponents();
                GeneratePreview(false);
            }
        }

        /// <summary>
        /// Sizes the ID and direction arrays to components plus target slots, e.g. 3 components and
        /// 2 targets give length 5, with indexes 0 to 2 for components and 3 and 4 for targets. It
        /// passes every box's tree ID and ident plane, in collection order, to TreeCNC, which fills
        /// both arrays by ref. On any exception it logs the error and returns false, so callers
        /// skip trimming.
        /// </summary>
        protected override bool CreateNcTreeBuffer()
        {
            try
            {
                mCompoIDs = new int[mCntCompo + mCntTrim];
                mCompoDirs = new EqPlane[mCntCompo + mCntTrim];
                longArrayW selCompoIDs = new longArrayW();
                EqPlane[] targetPlanes = new EqPlane[mSolidModel.boxCollection.Count];
                int i = 0;
                foreach (MBaseObj obj in mSolidModel.boxCollection)
                {
                    selCompoIDs.Add(obj.mTreeID);
                    targetPlanes[i] = obj.mIdentPoint;
                    ++i;
                }
                SetBufferTree(TreeCNC.CreateNcTreeBufferCutHalfAngle(ProjectTree(),
                        ref mCompoIDs, ref mCompoDirs, selCompoIDs, targetPlanes, mCntCompo));
                return true;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Trims each component in the buffer against the target planes. Only the last component's
        /// result is kept in trimErrorValue, and it decides the caption of the add-cut checkbox.
        /// </summary>
        private void TrimComponents()
        {
            try
            {
                int outerbondType;
                int trimErrorValue = 0;
                PluginManager PlugInMan = null;
                if (mMdiParent != null)
                {
                    PlugInMan = mMdiParent.PlugInMan;
                }
                TreeCNC trimmer = new TreeCNC(TBuffer(), PlugInMan);
                int treeIDMarkingPage = 0;
                // The slot right after the components holds the marking target; -1 there turns
                // marking off, and because mbMark is static this also stays off for later dialogs.
                mbMark &= mCompoIDs[mCntCompo] != -1;
                if (mbMark)
                    treeIDMarkingPage = TreeCNC.GetNearestRefPage(TBuffer(), mCompoIDs[mCntCompo],
                       mTargetPlane1.P * 100, 0.01);
                for (int i = 0; i != mCntCompo; ++i)
                {
                    TBuffer().NODE_SetAsCurrent(mCompoIDs[i]);
                    int ObjTyp = TBuffer().NODE_GetMachineNumber();
                    // Machine numbers 40000 to 40009 are excluded; for all other objects, end cuts
                    // are added only when the node has no clients yet.
                    if (ObjTyp > 40009 || ObjTyp < 40000)
                    { // wenn kein alwaysCut dann evtl. Träger schneiden (ever cut bei Platte nicht, bei Raster schon
                        if (TBuffer().NODE_ClientGetCnt() == 0) // bereits Schnitte vorhanden? Dann nix schneiden
                            TreeCNC.PlaceAlwaysCutsOnTheEnd(TBuffer(), mCompoIDs[i]);
                    }
                    // Direction and first target are scaled by 100 here; mTargetPlane2 is passed
                    // as it is because the constructors already scaled it.
                    trimErrorValue = trimmer.TrimComponent(mCompoIDs[i], mCompoDirs[i] * 100,
                        mTargetPlane1 * 100, mTargetPlane2, mbAddCut, mdZugabe, out outerbondType);

                    if (mbMark)
                        TBuffer().CNC_PlaceMarking(mCompoIDs[mCntCompo], treeIDMarkingPage, mCompoIDs[i]);
                }
                // Error values other than 0 and 1 leave the caption unchanged from the previous
                // run.
                switch (trimErrorValue)
                {
                    case 0:
                        checkBoxAdd.Text = mStringMan.genRL.SaegeSchn + " " + mAddCheckBoxText;
                        break;
                    case 1:       // zweite Schräge nicht gefunden
                        checkBoxAdd.Text = mStringMan.genRL.HexSchn + " " + mAddCheckBoxText;
                        break;
                    default:
                        break;
                }

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }                  
        }

        /// <summary>
        /// Saves the full ID list in mBufferIDs, then overwrites the target slots with -1 so that
        /// the loops over mCompoIDs stop at the first negative entry and touch only components.
        /// This assumes component IDs are non-negative.
        /// </summary>
        protected override void ReplaceComponents()
        {
            try
            {
                mBufferIDs = new int[mCompoIDs.Length];
                mCompoIDs.CopyTo(mBufferIDs, 0);
                mCompoIDs[mCntCompo] = -1;			// keine Kennzeichnung
                if (mTargetPlane2 != null)
                    mCompoIDs[mCntCompo + 1] = -1;

                foreach (int compoID in mCompoIDs)
                {
                    if (compoID < 0) break;
                    // Clears old outer CNC units of each component in the buffer, using a 0.01
                    // tolerance.
                    TBuffer().CNC_DeleteOuterCNCUnits(compoID, 0.01); // Alte Nachbearbeitung entleeren
                }

                NCTreeStructW nodeTree = null;
                UndoNcTreeObj undo = null;
                if (mMdiParent != null)
                {
                    undo = new UndoNcTreeObj(ProjectTree(), eUndoTyp.Replace);
                    undo.text = this.Text;
                }
                List<Int32> compoIDs = new List<Int32>();
                // Goes over the saved list including target slots; the Contains check handles each
                // ID once even if it appears several times.
                foreach (int compoID in mBufferIDs)
                {
                    if (!compoIDs.Contains(compoID))
                    {
                        compoIDs.Add(compoID);
                        if (!(mMdiParent is null))
                        {
                            // With a main window, the component's view objects are removed and its
                            // current branch is copied into nodeTree before replacement, so undo
                            // can restore it.
                            mMdiParent.view.DeleteBoughObjects(compoID);
                            nodeTree = new NCTreeStructW(false);
                            nodeTree.BOUGH_InsertNode(0, true, ProjectTree(), compoID);
                        }
                        // Copies the trimmed branch from the buffer into the project tree; solid
                        // computation, view refresh and undo entry follow only when this succeeds.
                        if (ProjectTree().BOUGH_Replace(compoID, TBuffer(), compoID))
                        {
                            if (ProjectTree().SOLID_Compute(compoID))
                            {
                                if (!(mMdiParent is null))
                                {
                                    int cntObj = ProjectTree().SOLID_CollectionCreate(compoID);
                                    for (int i = 0; i != cntObj; ++i)
                                        mMdiParent.view.AddTesselObj(
                                               MBaseObj.CreateFromSolid(ProjectTree(), i));
                                }
                            }
                            if (!(mMdiParent is null))
                                undo.AddPartialTree(nodeTree, compoID, compoID);
                        }

                    }
                }

                // Without a main window there is no undo object and no project, so roof numbering
                // and undo registration are skipped.
                if (mMdiParent == null)
                    return;
                foreach (int compoID in mCompoIDs)
                {
                    if (compoID < 0)
                        break;
                    mMdiParent.mProject.RoofNumbersAutoCut(compoID);
                }
                // An undo that reports itself disposed is not registered.
                if (!undo.disposed)
                    mMdiParent.AddUndo(undo);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #region "WindowsForm Designer generated code"


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelZugabe;
        private DoubleEdit.DoubleBox doubleBoxZugabe;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxAdd;
        private System.Windows.Forms.ImageList imageListCuts;
        private AdvTree treeViewCutCNCs;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.Splitter splitter1;
        private CheckBoxX chbMark;
        private NodeConnector nodeConnector1;

        /// <summary>
        /// Builds the controls and wires chbMark, checkBoxAdd, the Leave event of doubleBoxZugabe
        /// and the form's Load event to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrimComponentDlg));
            this.panelTop = new System.Windows.Forms.Panel();
            this.chbMark = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxAdd = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.doubleBoxZugabe = new DoubleEdit.DoubleBox();
            this.labelZugabe = new System.Windows.Forms.Label();
            this.treeViewCutCNCs = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.imageListCuts = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCutCNCs)).BeginInit();
            this.SuspendLayout();
            // 
            // beaverView3DControl1
            // 
            resources.ApplyResources(this.beaverView3DControl1, "beaverView3DControl1");
            this.beaverView3DControl1.displayMode = BeaverDll.eDisplayModes.eReducedDetail;
            this.beaverView3DControl1.objectOrigin = new BeaverDll.Common.fXYZ();
            this.beaverView3DControl1.visualDirection = new BeaverDll.Common.VisualAngles();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.chbMark);
            this.panelTop.Controls.Add(this.checkBoxAdd);
            this.panelTop.Controls.Add(this.doubleBoxZugabe);
            this.panelTop.Controls.Add(this.labelZugabe);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // chbMark
            // 
            // 
            // 
            // 
            this.chbMark.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            resources.ApplyResources(this.chbMark, "chbMark");
            this.chbMark.Name = "chbMark";
            this.chbMark.CheckedChanged += new System.EventHandler(this.chbMark_CheckedChanged);
            // 
            // checkBoxAdd
            // 
            // 
            // 
            // 
            this.checkBoxAdd.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            resources.ApplyResources(this.checkBoxAdd, "checkBoxAdd");
            this.checkBoxAdd.Name = "checkBoxAdd";
            this.checkBoxAdd.CheckedChanged += new System.EventHandler(this.AddCut_CheckStateChanged);
            // 
            // doubleBoxZugabe
            // 
            this.doubleBoxZugabe.decimalPlaces = 0;
            this.doubleBoxZugabe.dValue = 0;
            resources.ApplyResources(this.doubleBoxZugabe, "doubleBoxZugabe");
            this.doubleBoxZugabe.MeasureTyp = DoubleEdit.eMeasureTyp.eLength;
            this.doubleBoxZugabe.Name = "doubleBoxZugabe";
            this.doubleBoxZugabe.Leave += new System.EventHandler(this.Zugabe_Leave);
            // 
            // labelZugabe
            // 
            resources.ApplyResources(this.labelZugabe, "labelZugabe");
            this.labelZugabe.Name = "labelZugabe";
            // 
            // treeViewCutCNCs
            // 
            this.treeViewCutCNCs.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeViewCutCNCs.AllowDrop = true;
            resources.ApplyResources(this.treeViewCutCNCs, "treeViewCutCNCs");
            this.treeViewCutCNCs.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeViewCutCNCs.BackgroundStyle.Class = "TreeBorderKey";
            this.treeViewCutCNCs.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.treeViewCutCNCs.DragDropEnabled = false;
            this.treeViewCutCNCs.ImageIndex = 0;
            this.treeViewCutCNCs.ImageList = this.imageListCuts;
            this.treeViewCutCNCs.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.treeViewCutCNCs.Name = "treeViewCutCNCs";
            this.treeViewCutCNCs.NodesConnector = this.nodeConnector1;
            this.treeViewCutCNCs.NodeStyle = this.elementStyle1;
            this.treeViewCutCNCs.PathSeparator = ";";
            this.treeViewCutCNCs.Styles.Add(this.elementStyle1);
            // 
            // imageListCuts
            // 
            this.imageListCuts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCuts.ImageStream")));
            this.imageListCuts.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCuts.Images.SetKeyName(0, "");
            this.imageListCuts.Images.SetKeyName(1, "");
            this.imageListCuts.Images.SetKeyName(2, "");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // TrimComponentDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.treeViewCutCNCs);
            this.Name = "TrimComponentDlg";
            this.Load += new System.EventHandler(this.Dlg_Load);
            this.Controls.SetChildIndex(this.beaverView3DControl1, 0);
            this.Controls.SetChildIndex(this.treeViewCutCNCs, 0);
            this.Controls.SetChildIndex(this.panelTop, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeViewCutCNCs)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Eigene Methoden

        /// <summary>
        /// Rebuilds the tree of cuts: a root node, one child per component that has a direction
        /// plane and a name, and under each child the client CNC units that are cutting units on
        /// the trimmed end.
        /// </summary>
        private void ShowCutsTreeView()
        {
            treeViewCutCNCs.Nodes.Clear();

            Node node0 = new Node();
            node0.Text = mStringMan.FindStringByKey("Abschnitte");
            node0.ImageIndex = CUTS_IMAGE;
            treeViewCutCNCs.Nodes.Add(node0);

            // Scales the plane point by 100 into tree units; the normal stays unscaled because it
            // is a direction.
            const float VWERT = 100.0f;
            for (int i = 0; i != mCntCompo; ++i)
            {
                EqPlane plane = mCompoDirs[i];
                if (plane != null)
                {
                    EqRayW ray = new EqRayW(plane.P.X * VWERT, plane.P.Y * VWERT,
                               plane.P.Z * VWERT, plane.N.X, plane.N.Y, plane.N.Z);
                    int compoId;
                    // When the first target plane carries a Tag, that ID is used for every
                    // component instead of the component's own ID.
                    if (mTargetPlane1.Tag == null)
                        compoId = mCompoIDs[i];
                    else
                        compoId = (Int32)mTargetPlane1.Tag;
                    // A negative side skips the component; side 0 is passed on as true to choose
                    // the cutting units at the beginning.
                    int side = TBuffer().NODE_ComponentIsPointOnBegin(compoId, ray);
                    if (side >= 0 && TBuffer().NODE_SetAsCurrent(compoId))
                    {		// Trägernummer auslesen
                        string text = TBuffer().NODE_GetName();
                        if (text != null)
                        {
                            Node node1 = new Node();
                            node1.Text = text;
                            node1.ImageIndex = BEAM_IMAGE;
                            node0.Nodes.Add(node1);

                            int cntCNC = TBuffer().NODE_ClientGetCnt();
                            for (int j = 0; j < cntCNC; ++j)
                            {
                                if (TBuffer().NODE_ClientSetAsCurrent(j) >= 0)
                                {
                                    string text2 = TBuffer().NODE_GetName();
                                    if (TBuffer().NODE_Client_CNC_IsCuttingUnit(j, side == 0))
                                    {
                                        // Strips a leading "CNC_", e.g. "CNC_Cut" becomes "Cut".
                                        if (text2.IndexOf("CNC_", 0) == 0)
                                            text2 = text2.Remove(0, 4);
                                        Node node2 = new Node();
                                        node2.Text = text2;
                                        node2.ImageIndex = CNC_IMAGE;
                                        node1.Nodes.Add(node2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Expands all three levels so the full tree is visible without clicking.
            foreach (Node node1 in treeViewCutCNCs.Nodes)
            {
                node1.EnsureVisible();
                foreach (Node node2 in node1.Nodes)
                {
                    node2.EnsureVisible();
                    foreach (Node node3 in node2.Nodes)
                    {
                        node3.EnsureVisible();
                    }
                }
            }
        }

        #endregion Methods

        /// <summary>
        /// Order matters: the controls are loaded first, then the buffer is built so mCompoIDs
        /// exists before the marking slot is checked, then trimming, the tree and the initial
        /// preview run, and only then is mbFirstCall cleared.
        /// </summary>
        private void Dlg_Load(object sender, EventArgs e)
        {
            doubleBoxZugabe.dValue = mdZugabe;
            if (defaultValues != null)
                checkBoxAdd.Checked = mbAddCut = defaultValues.mTrimComponentDlg.mbAddCut;
            else checkBoxAdd.Checked = mbAddCut;
            CreateNcTreeBuffer();
            // Marking can be enabled only when a marking target exists; the checkbox stays checked
            // only if it is enabled and marking was on before.
            chbMark.Enabled = mCompoIDs[mCntCompo] != -1;
            chbMark.Checked = chbMark.Enabled & mbMark;
            TrimComponents();
            ShowCutsTreeView();
            GeneratePreview(true);
            mbFirstCall = false;
        }

        /// <summary>
        /// Recomputes only when the edited allowance differs from the stored one, so leaving the
        /// field unchanged does no work.
        /// </summary>
        private void Trim()
        {
            if (!doubleBoxZugabe.IsEqual(mdZugabe))
            {
                mdZugabe = doubleBoxZugabe.dValue;
                InvalidateBuffer();
            }
        }

        private void Zugabe_Leave(object sender, EventArgs e)
        {
            Trim();
        }

        private void AddCut_CheckStateChanged(object sender, EventArgs e)
        {
            mbAddCut = checkBoxAdd.Checked;
            InvalidateBuffer();
            ShowCutsTreeView();
        }

        /// <summary>
        /// Picks up an allowance that was typed but never committed through Leave, and trims
        /// without a preview; it always returns true, even when the rebuild fails.
        /// </summary>
        protected override bool EndOK()
        {
            if (!doubleBoxZugabe.IsEqual(mdZugabe))
            {
                mdZugabe = doubleBoxZugabe.dValue;
                if (CreateNcTreeBuffer())
                    TrimComponents();
            }
            return true;
        }

        /// <summary>
        /// Ignored during load, where Dlg_Load sets Checked itself; otherwise the static flag is
        /// updated and the trim and preview are redone. TrimComponents may switch the flag back off
        /// if there is no marking target.
        /// </summary>
        private void chbMark_CheckedChanged(object sender, EventArgs e)
        {
            if (!mbFirstCall)
            {
                mbMark = chbMark.Checked;
                if (CreateNcTreeBuffer())
                {
                    TrimComponents();
                    GeneratePreview(false);
                }
            }
        }
    }
}
