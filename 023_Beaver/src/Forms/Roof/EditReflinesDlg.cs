/*
 * A roof dialog that hands reference-line editing to the caller and rewrites reference lines in
 * the shared project tree. Each of the three command buttons stores a command code, hides the
 * dialog and raises DoConstruct. The compute button raises DoComputeRoofStyle and redraws the
 * preview. AdjustReflines replaces up to two reference lines. For each one, mNewRefLine must be
 * set before CreateRefline builds the new line in mBufferTree, and ReplaceRefline then grafts that
 * buffer into the project tree and raises it by mMoveZ_Mat. CoordinatePreview rebuilds the 3D
 * preview from the batten nodes after each change.
 */
namespace Beaver.Forms.Roof
{
    using BeaverDll.Common;
    using BeaverDll.View3D;
    using BeaverDll.View3D.XModel;
    using BeaverExplorer;
    using BeaverRes;
    using BeaverView3DCrtl;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using MCppLink;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EditReflinesDlg : BeaverBaseForm
    {
        private IContainer components;
        private double mRoofdisplace;
        private double mBattenHeight;
        private ButtonX btnEdge;
        private ButtonX btnEdit;
        private ButtonX btnMove;
        private GroupPanel grptyps;
        private bool firstSettedRoofHeight;
        /// <summary>
        /// Scratch tree written by CreateRefline and read by the following ReplaceRefline call; it
        /// is recreated on every CreateRefline call.
        /// </summary>
        private NCTreeStructW mBufferTree;
        /// <summary>
        /// Input ray for CreateRefline. AdjustReflines sets it just before each call and clears it
        /// afterwards.
        /// </summary>
        private EqRay mNewRefLine;
        private ButtonX btnCompute;
        /// <summary>
        /// Command code passed to DoConstruct: 1 for btnEdge, 2 for btnEdit, 3 for btnMove.
        /// </summary>
        private int mCmdTyp;
        /// <summary>
        /// Offset matrix applied to every replaced reference line, so new lines end up at the
        /// height given as startHigh.
        /// </summary>
        private Matrix43W mMoveZ_Mat;

        public event DoConstructHandler DoConstruct;

        /// <summary>
        /// Both places in this class that raise it pass -1.
        /// </summary>
        public event DoConstructHandler DoComputeRoofStyle;

        public EditReflinesDlg(
            NCTreeStructW tree,
            bool isCalledFromDormebex,
            StringManager strMan,
            double startHigh)
            : base(isCalledFromDormebex, strMan, tree)
        {
            this.InitializeComponent();
            this.buttonStandardVisible = false;
            this.buttonFromStandardVisible = false;

            this.mMoveZ_Mat = new Matrix43W();
            mMoveZ_Mat.Init();
            // The origin (0, 0, startHigh) makes this matrix a pure vertical shift when
            // BOUGH_TranslationCoordinates applies it.
            mMoveZ_Mat.SetOrigin(0, 0, startHigh);
            MCppRoof.RoofAssW.SetStandardPath(Globals.mStandardPath);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three command buttons share btnCmd_Click, which tells them apart by Name, so these
        /// names must match the switch cases there.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditReflinesDlg));
            this.btnEdge = new ButtonX();
            this.btnEdit = new ButtonX();
            this.btnMove = new ButtonX();
            this.grptyps = new GroupPanel();
            this.btnCompute = new ButtonX();
            this.grptyps.SuspendLayout();
            base.SuspendLayout();
            this.btnEdge.AccessibleRole = AccessibleRole.PushButton;
            this.btnEdge.ColorTable = eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnEdge, "btnEdge");
            this.btnEdge.Name = "btnEdge";
            this.btnEdge.Click += this.btnCmd_Click;
            this.btnEdit.AccessibleRole = AccessibleRole.PushButton;
            this.btnEdit.ColorTable = eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += this.btnCmd_Click;
            this.btnMove.AccessibleRole = AccessibleRole.PushButton;
            this.btnMove.ColorTable = eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnMove, "btnMove");
            this.btnMove.Name = "btnMove";
            this.btnMove.Click += this.btnCmd_Click;
            this.grptyps.AntiAlias = false;
            this.grptyps.CanvasColor = SystemColors.Control;
            this.grptyps.ColorSchemeStyle = eDotNetBarStyle.Office2007;
            this.grptyps.Controls.Add(this.btnEdge);
            this.grptyps.Controls.Add(this.btnEdit);
            this.grptyps.Controls.Add(this.btnMove);
            resources.ApplyResources(this.grptyps, "grptyps");
            this.grptyps.Name = "grptyps";
            this.grptyps.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.grptyps.Style.BackColorGradientAngle = 90;
            this.grptyps.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.grptyps.Style.BorderBottom = eStyleBorderType.Solid;
            this.grptyps.Style.BorderBottomWidth = 1;
            this.grptyps.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.grptyps.Style.BorderLeft = eStyleBorderType.Solid;
            this.grptyps.Style.BorderLeftWidth = 1;
            this.grptyps.Style.BorderRight = eStyleBorderType.Solid;
            this.grptyps.Style.BorderRightWidth = 1;
            this.grptyps.Style.BorderTop = eStyleBorderType.Solid;
            this.grptyps.Style.BorderTopWidth = 1;
            this.grptyps.Style.Class = "";
            this.grptyps.Style.CornerDiameter = 4;
            this.grptyps.Style.CornerType = eCornerType.Rounded;
            this.grptyps.Style.TextAlignment = eStyleTextAlignment.Center;
            this.grptyps.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.grptyps.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.grptyps.StyleMouseDown.Class = "";
            this.grptyps.StyleMouseOver.Class = "";
            this.btnCompute.AccessibleRole = AccessibleRole.PushButton;
            this.btnCompute.ColorTable = eButtonColor.BlueWithBackground;
            resources.ApplyResources(this.btnCompute, "btnCompute");
            this.btnCompute.Name = "btnCompute";
            this.btnCompute.Click += this.btnCompute_Click;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.btnCompute);
            base.Controls.Add(this.grptyps);
            base.Name = "EditReflinesDlg";
            base.Load += this.EditReflinesDlg_Load;
            this.grptyps.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void EditReflinesDlg_Load(object sender, EventArgs e)
        {
            this.CoordinatePreview();
        }

        private void btnCmd_Click(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }
            ButtonX btnX = sender as ButtonX;
            if (btnX == null)
            {
                return;
            }
            string strName = btnX.Name;
            // An unknown name leaves mCmdTyp at its previous value.
            switch (strName)
            {
                case "btnEdge":
                    this.mCmdTyp = 1;
                    break;
                case "btnEdit":
                    this.mCmdTyp = 2;
                    break;
                case "btnMove":
                    this.mCmdTyp = 3;
                    break;
            }
            // The dialog hides before raising the event. With no subscriber, the code is only
            // stored.
            if (this.DoConstruct != null)
            {
                this.Hide();
                this.DoConstruct(this.mCmdTyp);

            }
        }

        private void btnCompute_Click(object sender, EventArgs e)
        {
            if (this.DoComputeRoofStyle != null)
            {
                // The recompute can take a while, so the wait cursor is shown until the preview
                // has been redrawn.
                Cursor = Cursors.WaitCursor;
                this.DoComputeRoofStyle(-1);
                this.CoordinatePreview();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the roof-style computation one last time on confirm. Errors are logged and true is
        /// still returned, so the dialog closes either way.
        /// </summary>
        protected override bool EndOK()
        {
            try
            {
                if (this.DoComputeRoofStyle != null)
                {
                    this.DoComputeRoofStyle(-1);
                }
                return true;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
            return true;
        }

        /// <summary>
        /// idx1 and idx2 are positions in the list of tree IDs with machine number 80121. For
        /// example, with three such lines, idx1 = 0 and idx2 = 0 replace only the first line. An
        /// idx2 of 5 is out of range and is skipped.
        /// </summary>
        public void AdjustReflines(EqRay r1, EqRay r2, int idx1, int idx2)
        {
            try
            {
                if ((r1 == null) || (r1 == null))
                {
                    return;
                }
                // The ID list is read once, before any replacement, and both indices refer to it.
                longArrayW reflineTreeIDs = base.ProjectTree().BOUGH_GetTreeIDArray(0, 80121, 80121);
                if ((reflineTreeIDs == null) || (reflineTreeIDs.Count < 1))
                {
                    return;
                }
                if (((r1 != null) && (idx1 >= 0)) && (idx1 < reflineTreeIDs.Count))
                {
                    int realRefLineTreeID = reflineTreeIDs.ItemVal(idx1);
                    this.mNewRefLine = r1;
                    if (this.CreateRefline(realRefLineTreeID))
                    {
                        // The project tree changes only when the buffer was built completely.
                        ReplaceRefline(this.mBufferTree, realRefLineTreeID);
                    }
                    this.mNewRefLine = null;


                }

                if (((r2 != null) && (idx2 >= 0)) && (idx2 != idx1) && (idx2 < reflineTreeIDs.Count))
                {
                    int realRefLineTreeID = reflineTreeIDs.ItemVal(idx2);
                    this.mNewRefLine = r2;
                    if (this.CreateRefline(realRefLineTreeID))
                    {
                        ReplaceRefline(this.mBufferTree, realRefLineTreeID);
                    }
                    this.mNewRefLine = null;
                }
                // The preview is redrawn once, after both replacements.
                this.CoordinatePreview();
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
        }

        private void CoordinatePreview()
        {
            D3DSolidModel dsm = new D3DSolidModel();
            longArrayW battenTreeIDs = base.ProjectTree().BOUGH_GetTreeIDArray(0, 80110, 80119); //Latten
            List<int> machNums = new List<int>(2);
            machNums.Add(80400);
            machNums.Add(80121);
            // Each pass moves the built objects into boxCollection and clears objCollection.
            // boxCollection therefore collects every batten, and the next CreateFromNCTreeStruct
            // call starts empty.
            for (int i = 0; i < battenTreeIDs.Count; i++)
            {
                dsm.CreateFromNCTreeStruct(base.ProjectTree(), battenTreeIDs.ItemVal(i), machNums);
                foreach (MBaseObj obj in dsm.objCollection)
                {
                    dsm.boxCollection.Add(obj);
                }
                dsm.objCollection.Clear();
            }
            base.Trigger_ReadyToRefresh(dsm);
        }

        /// <summary>
        /// Returns two global points per client of partialID: the start at local x = 0 and the end
        /// at local x = LX. For example, two clients with LX 300 and 500 give four points in the
        /// order start0, end0, start1, end1. Returns null if the node cannot be made current or an
        /// exception occurs.
        /// </summary>
        private List<VecXYZ> AddReflinePointsGlobal(int partialID)
        {
            try
            {
                if (!base.ProjectTree().NODE_SetAsCurrent(partialID))
                {
                    return null;
                }

                int ptCnt = base.ProjectTree().NODE_ClientGetCnt();
                List<VecXYZ> refLinePts = new List<VecXYZ>(ptCnt * 2);
                for (int i = 0; i < ptCnt; i++)
                {
                    int ptPartialID = base.ProjectTree().NODE_ClientGetID(i);
                    Matrix43 m43 = new Matrix43(base.ProjectTree().NODE_GetMatrix(ptPartialID));

                    // LX is read from the current node, so the client is made current first. The
                    // parent is then restored so that NODE_ClientGetID(i + 1) indexes the parent's
                    // clients again.
                    base.ProjectTree().NODE_SetAsCurrent(ptPartialID);
                    double rlLength = Beaver.Common.TreeCNC.GetAttibuteDouble(base.ProjectTree(), "LX");
                    refLinePts.Add(m43.MultPointX(0));
                    refLinePts.Add(m43.MultPointX(rlLength));
                    base.ProjectTree().NODE_SetAsCurrent(partialID);
                }
                return refLinePts;

            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
            return null;
        }

        /// <summary>
        /// Walks from the root to its first client and that client's first client, then calls
        /// MoveIDs with that index and the project tree's last ID before BOUGH_Replace. The solid
        /// collection is built only when SOLID_Compute succeeds. The return value reports only
        /// whether an exception occurred.
        /// </summary>
        private bool ReplaceRefline(NCTreeStructW refTree, int reflineID)
        {
            try
            {

                refTree.NODE_SetAsCurrent(0);
                int clientIdx = refTree.NODE_ClientSetAsCurrent(0);
                refTree.NODE_SetAsCurrent(clientIdx);
                int stencilIdx = refTree.NODE_ClientSetAsCurrent(0);
                refTree.MoveIDs(stencilIdx, ProjectTree().GetLastID());
                if (ProjectTree().BOUGH_Replace(reflineID, refTree, ProjectTree().GetLastID()))
                {
                    ProjectTree().BOUGH_TranslationCoordinates(reflineID, mMoveZ_Mat);
                    if (ProjectTree().SOLID_Compute(reflineID))
                    {
                        ProjectTree().SOLID_CollectionCreate(reflineID);
                    }
                }
                return true;
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
            return false;
        }

        /// <summary>
        /// Builds mBufferTree as a help node that carries the reference line's parent matrix. The
        /// old line's branch is copied from the project tree into it, and its client IDs are
        /// recorded. The old line is then deleted and a new symbol is placed along mNewRefLine,
        /// with the recorded clients copied again from the project tree beneath it. Returns false
        /// at any failed step.
        /// </summary>
        private bool CreateRefline(int reflineID)
        {
            try
            {
                mBufferTree = new NCTreeStructW(true);
                if (!ProjectTree().NODE_SetAsCurrent(reflineID))
                {
                    return false;
                }

                int helpID = ProjectTree().NODE_GetParentID();
                if (!ProjectTree().NODE_SetAsCurrent(helpID))
                {
                    return false;
                }
                // Using the parent's matrix keeps the copied branch in the same coordinate frame
                // it had in the project tree.
                int helpLogicalClientIdx = mBufferTree.NODE_CreateLogicalClient(0, "HelpNode", ProjectTree().NODE_GetCurrentMatrix());
                int helpLogCliID = mBufferTree.BOUGH_InsertNode(helpLogicalClientIdx, true, ProjectTree(),
                    reflineID, true);
                if (!mBufferTree.NODE_SetAsCurrent(helpLogCliID))
                {
                    return false;
                }

                mBufferTree.SetPlacingTyp(true);
                // The client IDs are collected before BOUGH_Delete removes the copied line. They
                // are used afterwards to fetch the same nodes from the project tree.
                int refClntCnt = mBufferTree.NODE_ClientGetCnt();
                List<int> refLineClntIDs = new List<int>();
                for (int i = 0; i < refClntCnt; i++)
                {
                    refLineClntIDs.Add(mBufferTree.NODE_ClientGetID(i));
                }

                if (!mBufferTree.BOUGH_Delete(reflineID))
                {
                    return false;
                }


                if (!mBufferTree.NODE_SetAsCurrent(helpLogicalClientIdx))
                {
                    return false;
                }

                if (mBufferTree.NODE_SelectComponent("FREE_SYMBOL"))
                {
                    // Both ray ends are scaled by 100. For example, Org (0,0,0) and NewP2 (3,4,0)
                    // give end (300,400,0) and a length of 500.
                    VecXYZ strt = mNewRefLine.Org * 100;
                    VecXYZ end = mNewRefLine.NewP2 * 100;
                    double reflineLength = strt.GetDistanceTo(end);
                    // Rays shorter than 0.001 after scaling are rejected and nothing is placed.
                    if (reflineLength < 0.001)
                    {
                        return false;
                    }
                    mBufferTree.SetPlacingTyp(false);
                    string reflineKey = this.mStrMan.FindStringByKey("Refline");
                    int symbolIDx = mBufferTree.NODE_PlaceComponent(reflineKey, strt.convertW(), end.convertW(),
                        0, 0, 0);

                    if (mBufferTree.NODE_SetAsCurrent(symbolIDx))
                    {
                        // LX is the attribute AddReflinePointsGlobal reads for the end point. The
                        // symbol line runs from (0,0) to (length,0) along local x.
                        mBufferTree.NODE_AttribSet("LX", reflineLength.ToString(), false);
                        mBufferTree.NODE_Symbol3DAddLine(0, 0, reflineLength, 0);
                        // This machine number lets AdjustReflines find the new line again through
                        // its 80121 query.
                        mBufferTree.NODE_SetMachineNumber(80121);
                        foreach (int refLineClntID in refLineClntIDs)
                        {
                            mBufferTree.BOUGH_InsertNode(symbolIDx, true, ProjectTree(), refLineClntID, true);
                        }
                    }

                    return true;
                }
            }
            catch (Exception exp)
            {
                Globals.AddError(exp);
            }
            return false;
        }

        public double RoofDisplace
        {
            get
            {
                return this.mRoofdisplace;
            }
        }

        public double BattenHeight
        {
            get
            {
                return this.mBattenHeight;
            }
        }
    }
}
