/*
 * Runs a group-creation command. Boxed parts are gathered under a new logical client node, with
 * machine number 20001, in the NC tree. Picking in SetStepOne allows several boxes. A left click
 * opens CreateGroupDlg in SetStepTwo, and CreateGroup87 builds the node and moves each boxed part,
 * or the parent of an 80699 box, under it. After each attempt the boxes are cleared and picking
 * restarts, unless the command started at step 2, in which case it ends after one group.
 */
using System;
using System.Collections.Generic;
using BeaverDll;
using BeaverDll.Common;
using BD = BeaverDll;
using MCppLink;
using BeaverDll.View3D.XModel;
using Beaver.Buttons;
using Beaver.Forms.Generell;

namespace Beaver.Commands.Generell
{
    /// <summary>
    /// Inherits from CmdMdiBaseWithCancel and tracks its step in mStep: 1 while picking, 2 while
    /// the dialog is open.
    /// </summary>
    public class CmdGroupCreate : CmdMdiBaseWithCancel
    {
        /// <summary>
        /// Remembers the start step so that a command started at step 2 ends after creating one
        /// group.
        /// </summary>
        int miStartStep = 1;
        /// <summary>
        /// Name for the next group. A non-empty name typed in the dialog replaces it and stays for
        /// later groups made by this instance.
        /// </summary>
        string mDefaultName = "";


        /// <summary>
        /// Initializes a new instance of the CmdGroupCreate class.
        /// </summary>
        public CmdGroupCreate(MDIParent parent, int iStartStep)
            : base(parent)
        {
            if (mMdiParent == null) { return; }

            miStartStep = iStartStep;
            mTextFunction = mMdiParent.StrMan.FindStringByKey("Bteilgrpe-Anl");
            mTextStep1 = mMdiParent.StrMan.FindStringByKey("BauT-Ausw");
            mTextStep2 = mMdiParent.StrMan.FindStringByKey("Gruppe-Anl");


            // The field starts empty, so at construction this always loads the localized default
            // for the key Gruppe.
            if (mDefaultName.Length < 1)
            {
                mDefaultName = mMdiParent.StrMan.FindStringByKey("Gruppe");
            }

            if (miStartStep == 1)
            {
                SetStepOne();
            }
            else
            {
                SetStepTwo();
            }
        }

        
        public void SetStepOne()
        {
            if (mMdiParent == null) { return; }
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();

            mStep = 1;
            ShowCurrendStatus();

            // Box picking plus the multi-select HowSelect lets several parts be collected before
            // the dialog opens.
            mMdiParent.D3DModelCache.mParameter.mPickTyp = ePickTypes.PickBox;

            mMdiParent.currentHowBtns = new HowSelect(this, eSelectDialogTypes.change, eBoxTypes.BoxMggroup);
            // Both unpick and pick filters are reset on every restart, so a filter changed
            // elsewhere does not carry over into this command.
            mMdiParent.D3DModelCache.mParameter.mUnPickFilter = new intCollection(new int[] { 70001, 70003 });
            mMdiParent.D3DModelCache.mParameter.mPickFilter = null;
        }

        /// <summary>
        /// Creates the group node and moves the boxed parts into it. It returns false when nothing
        /// is boxed, when the parent cannot be made current, or on an exception, and true once the
        /// parts are moved.
        /// </summary>
        bool CreateGroup87(string name, bool bList)
        {
            try
            {
                NCTreeStructW ncTree = mMdiParent.project.NcTree;

                // The current build section is the fallback parent when the first box yields no
                // positive parent ID.
                int buildID = mMdiParent.project.CurrentBuildSectionID;

                int boxTreeID1 = mMdiParent.view.GetBoxTreeID(0);
                if (boxTreeID1 < 0) { return false; }

                if (ncTree.NODE_SetAsCurrent(boxTreeID1))
                {
                    bool isAenderLogM = false;
                    // For an 80699 box the group goes one level higher. Example: box B under P
                    // under G gives G; any other box gives P.
                    if (ncTree.NODE_GetMachineNumber() == 80699)
                    {
                        isAenderLogM = true;
                    }

                    int finalParent = ncTree.NODE_GetParentID();
                    if (isAenderLogM && ncTree.NODE_SetAsCurrent(finalParent))
                    {
                        finalParent = ncTree.NODE_GetParentID();
                    }
                    if (finalParent > 0) { buildID = finalParent; }
                }

                if (ncTree.NODE_SetAsCurrent(buildID))
                {
                    // The new client node takes the matrix of its parent node.
                    Matrix43W objMatrix = ncTree.NODE_GetCurrentMatrix();

                    int logClientID = ncTree.NODE_CreateLogicalClient(buildID, mDefaultName, objMatrix);
                    if (ncTree.NODE_SetAsCurrent(logClientID))
                    {
                        // Machine number and List attribute are set while the new node is current
                        // and before the loop, because GetParentTimConSysID changes the current
                        // node.
                        ncTree.NODE_SetMachineNumber(20001);

                        if (bList)
                        {
                            mMdiParent.NcTree.NODE_AttribSet("List", "1", false);
                        }
                        else
                        {
                            mMdiParent.NcTree.NODE_AttribSet("List", "0", false);
                        }

                        // Every boxed object is moved. Only the first box decides where the group
                        // node is placed.
                        int countBox = mMdiParent.countBoxElements;

                        for (int i = 0; i < countBox; i++)
                        {
                            MBaseObj box = mMdiParent.view.GetBoxObj(i);
                            if (box != null)
                            {
                                // An 80699 box moves its parent instead of itself. Two such boxes
                                // sharing a parent move that parent twice.
                                int tcsysID = GetParentTimConSysID(box.mTreeID);
                                if (tcsysID < 0)
                                {
                                    ncTree.BOUGH_MoveLogical(logClientID, box.mTreeID, true);
                                }
                                else
                                {
                                    ncTree.BOUGH_MoveLogical(logClientID, tcsysID, true);
                                }
                            }
                        }
                        return true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                Globals.AddError(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the parent ID of an 80699 node, or -1 for any other node or an ID that cannot be
        /// made current. It leaves that node current.
        /// </summary>
        int GetParentTimConSysID(int id)
        {
            NCTreeStructW ncTree = mMdiParent.project.NcTree;
            if (ncTree.NODE_SetAsCurrent(id))
            {
                int machNr = ncTree.NODE_GetMachineNumber();
                if (machNr == 80699)
                {
                    return ncTree.NODE_GetParentID();
                }
            }
            return -1;
        }

        /// <summary>
        /// Shows the modal group dialog and creates the group. The boxes are always cleared
        /// afterwards and picking restarts.
        /// </summary>
        public void SetStepTwo()
        {
            if (mMdiParent == null) { return; }
            mStep = 2;
            ShowCurrendStatus();

            using (CreateGroupDlg dlgCreateGroup = new CreateGroupDlg(this))
            {
                dlgCreateGroup.ShowDialog();
                if (dlgCreateGroup.canceled == false)
                {
                    // An empty name keeps the previous or default name.
                    if (dlgCreateGroup.groupName.Length > 0)
                    {
                        mDefaultName = dlgCreateGroup.groupName;
                    }
                    // Without the list option at least two boxes are needed. Example: one box with
                    // the option unchecked creates no group and picking restarts.
                    if (dlgCreateGroup.cbMoldsAndPartsList.Checked == false && mMdiParent.countBoxElements < 2)
                    {
                        mMdiParent.view.ClearBoxes();
                        SetStepOne();
                        return;
                    }
                    // The view is updated only when the group was created, and the checkbox value
                    // decides the List attribute.
                    if (CreateGroup87(mDefaultName, dlgCreateGroup.cbMoldsAndPartsList.Checked))
                    {
                        mMdiParent.view.UpdateSolidModel();
                    }
                }
            }

            mMdiParent.view.ClearBoxes();
            SetStepOne();
        }

        private void GoBack()
        {
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.RefreshBoxes();
            mMdiParent.SetOneCommandBack(mChildView);
        }


        #region Events
        /// <summary>
        /// Left clicks at step 1 open the dialog. Right clicks step back: step 1 leaves the command
        /// and step 2 restarts picking. A null sender also leaves the command.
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

                // Clicks that arrive while the view is being dragged are ignored.
                if (sender.IsBeingDragged)
                {
                    return;
                }

                if (cmdArgs.isMouseButtonRigth)
                {
                    switch (--mStep)
                    {
                        case 0:
                            GoBack();
                            break;
                        case 1:
                            SetStepOne();
                            break;
                    }
                    return;
                }
                // Stored before the step check, so it is also updated by clicks at step 2.
                mCurrentTreeID = cmdArgs.currentTreeID;

               
                if (mStep == 1)
                {
                    SetStepTwo();
                    // SetStepTwo has already restarted picking, so a command started at step 2
                    // sets mStep to 0 here and leaves through GoBack after one group.
                    if (miStartStep == 2)
                    {
                        mStep = 0;
                        GoBack();
                    }
                }
            }
            catch (Exception a)
            {
                Globals.AddError(a);
            }
        }
        #endregion
    }
}
