/*
 * Modifies an eaves point of a manual roof style and recomputes the roof. In the MDI path, step 1
 * picks an eaves-point box, and step 2 walks up the project tree from the pick to find the eaves,
 * section, crease and roof-style nodes. It then copies the roof-style branch into mBufferTree
 * under a helper node and opens a non-modal EavesOffsetDlg. When that dialog closes without
 * cancel, SetModifyfindEavesPoint rebuilds the roof style from the buffer tree and lets TreeRoof
 * compute and replace the roof. ShowDialog_NEM does the same lookup from an eaves point ID with a
 * modal dialog, for use without an MDI parent.
 */
using MCppLink;
using Beaver.Buttons;
using BeaverDll.Common;
using Beaver.Common;
using Beaver.Forms.Roof;
using BeaverDll.View3D.XModel;
using System;
using System.Windows.Forms;
using MCppRoof;
using Beaver.Common.Roof;
using BeaverDll;
using BeaverRes;
using DevComponents.DotNetBar;

namespace Beaver.Commands.Components
{
    public class CmdModifyfindEavesPoint : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Holds a copy of the roof-style branch that SetModifyfindEavesPoint searches for the
        /// section and roof-style nodes; it is recreated on each run.
        /// </summary>
        internal NCTreeStructW mBufferTree;

        /// <summary>
        /// A value of 2 means the command started with a selection already made; after that
        /// selection is processed the command ends instead of returning to step 1.
        /// </summary>
        private int miStartStep = 1;
        /// <summary>
        /// mDlgOpen is true while the non-modal dialog is shown. mEndAfterDlg asks FormClosed to
        /// leave the command once the dialog closes. Both are reset in FormClosed's finally block.
        /// </summary>
        bool mDlgOpen = false;
        private bool mEndAfterDlg = false;

        internal int mTheRefNodeID = -1;
        /// <summary>
        /// Node IDs found by walking up the tree; a negative value means the parent was not found.
        /// </summary>
        internal int mSectionID = -1;
        internal int mSurfaceID = -1;
        internal int mCreaseID = -1;
        internal int mEavesID = -1;

        /// <summary>
        /// The second constructor runs without an mMdiParent, so StringManager and the TreeRoof(bool, tree,
        /// strMan) path are used instead.
        /// </summary>
        private NCTreeStructW tree = new NCTreeStructW(false);
        /// <summary>
        /// Set only by the constructor without a parent, and used for the TreeRoof and dialog calls
        /// in that path.
        /// </summary>
        private StringManager mStringMan;

        #region constructor
        /// <summary>
        /// Without an MDI parent the constructor stops before showing the eaves point lines or
        /// entering a step. A start step of 1 begins with selection; any other value goes straight
        /// to processing the current boxes.
        /// </summary>
        internal CmdModifyfindEavesPoint(MDIParent parent, NCTreeStructW NcTree, int iStartStep)
            : base(parent)
        {
            if (mMdiParent == null) return;

            TreeCNC_Roof.ShowRoofEavesPointLine(mMdiParent);

            miStartStep = iStartStep;
            if (mMdiParent.StrMan != null)
            {
                mTextFunction = mMdiParent.StrMan.FindStringByKey("TraufPt-Anders");
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("TraufPt-Sel");
            }

            tree = NcTree;
            if (miStartStep == 1)
                SetStepOne();
            else
                SetStepTwo();
        }

        public CmdModifyfindEavesPoint(NCTreeStructW projectTree, StringManager strMan)
        {
            tree = projectTree;
            mStringMan = strMan;
        }
        #endregion

        #region methods
        // --------------- step 1: ------------------
        #region setStepOne
        internal void SetStepOne()
        {
            if (mMdiParent == null) return;

            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mStep = 1;
            ShowCurrendStatus();
            // Selection uses single-box picking restricted to three type numbers, with no unpick
            // filter.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = BeaverDll.ePickTypes.Box;
            mMdiParent.currentHowBtns = new HowSelectSingle(this, BeaverDll.eBoxTypes.EavesPointMaterial);
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = null;
            mMdiParent.D3DModelCache.mParameter.mPickFilter = new intCollection(80511, 70011, 70012);
        }
        #endregion
        // --------------- step 2: ------------------

        #region setStepTwo
        internal void SetStepTwo()
        {
            try
            {
                if (mMdiParent == null) return;

                mStep = 2;
                ShowCurrendStatus();

                mBufferTree = new NCTreeStructW();
  
                // If any box's node cannot be made current, the command returns to selection. With
                // several boxes, mEavesID ends as the last box's eaves parent.
                foreach (MBaseObj item in mMdiParent.D3DModelCache.boxCollection)
                {
                    if(!tree.NODE_SetAsCurrent(item.mTreeID))
                    {
                        SetStepOne();
                        return;
                    }
                    else
                    {
                        //hier setzen
                        mEavesID = TreeCNC.FindParent(tree, item.mTreeID, 80511);
                    }
                }
                mSectionID = TreeCNC.FindParent(tree, mEavesID, 80121);
                mCreaseID = TreeCNC.FindParent(tree, mEavesID, 80004);

                // The roof style is searched from the 80201 parent when one exists, and otherwise
                // from the eaves node itself.
                int i = TreeCNC.FindParent(tree, mEavesID, 80201);
                if (i < 0)
                {
                    i = mEavesID;
                }

                int startID = TreeCNC.FindParent(tree, i, ProjectData.RoofStylesArray());
                // Only surfaces under a manual roof style continue; otherwise the command returns
                // to selection.
                if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(tree, startID, mMdiParent.StrMan))
                {
                    SetStepOne();
                    return;
                }
                // An 80103 ancestor, when one exists, replaces startID as the root of the branch
                // to copy.
                int TMP_NODEID = TreeCNC.FindParent(tree, startID, 80103);
                if (TMP_NODEID > -1)
                    startID = TMP_NODEID;
                if (startID < 0)
                {
                    SetStepOne();
                    return;
                }

                // The helper node takes the matrix of startID's 80002 parent, and the startID
                // branch is inserted beneath it in the buffer tree.
                MCppLink.Matrix43W m43 = tree.NODE_GetMatrix((TreeCNC.FindParent(tree, startID, 80002)));
                int bufferID = mBufferTree.NODE_CreateLogicalClient(0,"HelpNode", m43);
                mBufferTree.BOUGH_InsertNode(bufferID, true, tree, startID);


                // The dialog is non-modal, so the what bar and the Escape key stay disabled until
                // FormClosed restores them.
                EavesOffsetDlg dlg = new EavesOffsetDlg(this);
                dlg.Text = mMdiParent.menuItemModifyfindEavesPoint.Text.ToString();
                mMdiParent.SetWhatBarEnable(false, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = false;
                mDlgOpen = true;
                dlg.FormClosed += dlg_FormClosed;
                dlg.TopMost = true;
                dlg.Show();
            }
            catch (Exception exc)
            {
                // Any failure is logged and the command returns to selection.
                Globals.AddError(exc);
                SetStepOne();
                return;
            }
        }
        #endregion
        // --------------- step 3: ------------------

        #region event form closed
        private void dlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (sender == null) return;

                EavesOffsetDlg dlg = sender as EavesOffsetDlg;
                if (dlg == null) return;

                // On cancel the roof is left unchanged. The finally block below still restores the
                // UI state and flags.
                if (dlg.canceled)
                {
                    // cancel
                    Mdi.view.ClearBoxes();
                    Mdi.view.RefreshBoxes();
                    mMdiParent.SetOneCommandBack(mChildView);
                    return;
                }


                // The return value is not checked, so the flow continues whether or not the
                // replacement succeeded.
                SetModifyfindEavesPoint();

                if (mEndAfterDlg)
                {
                    mStep = 0;
                    GoBack();
                }
                else
                    SetStepOne();
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            finally
            {
                mMdiParent.SetWhatBarEnable(true, true);
                mMdiParent.mIsChildviewEscapeKeyAllowed = true;
                mDlgOpen = false;
                mEndAfterDlg = false;
            }
        }
        #endregion

        /// <summary>
        /// Returns false at the first missing node, failed lookup or exception, and otherwise
        /// returns ComputeAndReplace's result. The section and roof style are located in
        /// mBufferTree, while the upper eaves point is searched in the project tree.
        /// </summary>
        public bool SetModifyfindEavesPoint()
        {
            try
            {
                if (mBufferTree.NODE_SetAsCurrent(mSectionID))
                {
                    int startid = mBufferTree.NODE_GetParentID();
                    if (startid < 0)
                    {
                        return false;
                    }
                    //der obere Punkt der Traufpunktlinie
                    int iUpPTID = TreeCNC.FindParent(tree, mEavesID, 80201);

                    if (iUpPTID < 0) //die Dachlinie
                    {
                        iUpPTID = startid;
                    }
                    //das Dachstil, dass über dem Traufpunkt
                    int roofstylingID = TreeCNC.FindParent(mBufferTree, iUpPTID, ProjectData.RoofStylesArray());

                    /*Roofstil aus dem Segmentbaum*/
                    if (!mBufferTree.NODE_SetAsCurrent(roofstylingID))
                    {
                        return false;
                    }
                    // The roof is treated as gabled when the roof-style node's machine number is
                    // 80102.
                    bool b_gabel = mBufferTree.NODE_GetMachineNumber()  == 80102;

                    RoofStyleArrayW parmArray = ProjectData.CreateRoofStyleArrayFromTree87(mBufferTree, false, roofstylingID);
                    if (parmArray == null)
                    {
                        return false;
                    }
                    // The parameter array is merged into one RoofStyleW, and each item and then
                    // the array are disposed before the replacement runs.
                    RoofStyleW roofStyleW = RoofStyleW.Conflate(parmArray);

                    for (int i = 0; i < parmArray.Count; i++)
                    {
                        parmArray.Item(i).Dispose();
                    }
                    parmArray.Dispose();
                    parmArray = null;


                    // With an MDI parent, TreeRoof is built from it; otherwise it uses the project
                    // tree and the string manager.
                    TreeRoof tReplace;
                    if (mMdiParent != null)
                        tReplace = new TreeRoof(mMdiParent, mTextFunction);
                    else
                        tReplace = new TreeRoof(true, tree, mStringMan);

                    return tReplace.ComputeAndReplace(roofStyleW, roofstylingID, b_gabel);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
                return false;
            }
        }
        #region NEM
        /// <summary>
        /// Starts from an eaves point ID, and its direct parent is taken as the eaves node. The
        /// branch is inserted under node 0 without a helper node. Returns true only when the modal
        /// dialog is not cancelled and the replacement succeeds.
        /// </summary>
        public bool ShowDialog_NEM(int eavesPointID)
        {
            try
            {
                mBufferTree = new NCTreeStructW();
                if (!tree.NODE_SetAsCurrent(eavesPointID))
                {
                    return false;
                }
                else
                {
                    //hier setzen
                    mEavesID = tree.NODE_GetParentID();
                }
                mSectionID = TreeCNC.FindParent(tree, mEavesID, 80121);
                mCreaseID = TreeCNC.FindParent(tree, mEavesID, 80004);

                int i = TreeCNC.FindParent(tree, mEavesID, 80201);
                if (i < 0)
                {
                    i = mEavesID;
                }

                int startID = TreeCNC.FindParent(tree, i, ProjectData.RoofStylesArray());
                if (!RoofStyleFromTree.IsRoofSurfaceUnderRoofStyleManuelle(tree, startID, mStringMan))
                {
                    return false;
                }
                int TMP_NODEID = TreeCNC.FindParent(tree, startID, 80103);
                if (TMP_NODEID > -1)
                    startID = TMP_NODEID;
                if (startID < 0)
                {
                    return false;
                }
                mBufferTree.BOUGH_InsertNode(0, true, tree, startID);
                using (EavesOffsetDlg dlg = new EavesOffsetDlg(this, true, mStringMan, tree))
                {
                    dlg.ShowDialog();
                    if (!dlg.canceled)
                    {
                        if (SetModifyfindEavesPoint())
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
            return false;
        }
        #endregion

        #endregion methods

        #region events
        // --------------- events: ------------------
        /// <summary>
        /// event ruft kommando "back" auf
        /// </summary>

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }

        /// <summary>
        /// A null sender leaves the command at once.
        /// </summary>
        public override void OnCmdComeBack(ChildViewBase sender, CmdMdiBase cmdArgs)
        {
            try
            {
                if (sender == null)
                {
                    GoBack();
                    return;
                }

                mChildView = sender;
                if (!sender.IsBeingDragged)
                {
                    if (cmdArgs.isMouseButtonRigth)
                    {
                        // A right click from step 2 returns to selection, and from step 1 it
                        // leaves the command.
                        switch (--mStep)
                        {
                            case 0:
                                GoBack();
                                break;
                            case 1:
                                SetStepOne();
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // The picked tree ID is stored before step 2 reads the selection.
                        mCurrentTreeID = cmdArgs.currentTreeID;

                        switch (mStep)
                        {
                            case 1:
                                SetStepTwo();
                                // When the command was started at step 2, it ends after this pick.
                                // If SetStepTwo opened the dialog, ending is deferred to
                                // FormClosed; if it fell back to step 1 without a dialog, the
                                // command ends immediately.
                                if (miStartStep == 2)//right click in draw mode
                                {
                                    if (mDlgOpen)
                                        mEndAfterDlg = true;
                                    else
                                    {
                                        mStep = 0;
                                        this.GoBack();
                                    }
                                }
                                break;

                            default:
                                break;
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                Globals.AddError(exc);
            }
        }

        #endregion events
    }
}
