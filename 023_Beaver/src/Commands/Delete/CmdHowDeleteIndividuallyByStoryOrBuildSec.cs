/*
 * Deletes auxiliary lines chosen in a dialog rather than found by filter. SetStep1 resets the view
 * and calls SetStep2 at once. SetStep2 shows DeleteAuxLinesDlg for the start node, deletes each
 * returned ID under one undo entry, and then either ends the command or loops back through
 * SetStep1, reopening the dialog. Cancelling gives an empty list, which ends the command.
 */
using System;
using System.Linq;
using MCppLink;
using BeaverDll.Common;
using System.Windows.Forms;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Undo;

namespace Beaver.Commands.Delete
{
    public class CmdHowDeleteIndividuallyByStoryOrBuildSec : CmdHowBase
    {
        #region Felder
        private int mStartSearchID;
        private longArrayW mFilter;
        /// <summary>
        /// A new dialog is created for each pass; the field keeps the latest one.
        /// </summary>
        private DeleteAuxLinesDlg dlg;
        /// <summary>
        /// IDs to delete in the current pass: the dialog result on OK, or an empty list otherwise.
        /// </summary>
        private longArrayW lDeleteIDs = new longArrayW();
        #endregion

        #region Konstruktor
        /// <summary>
        /// Without a parent nothing is set up. A negative start ID skips SetStep1, so no dialog
        /// opens.
        /// </summary>
        public CmdHowDeleteIndividuallyByStoryOrBuildSec(CmdMdiBase cmdParent, int treeID)
            : base(cmdParent)
        {
            if (mMdiParent == null)
                return;
            mFilter = new longArrayW();
            SetFilterAndText();
            mStartSearchID = treeID;
            if (mStartSearchID < 0)
                return;
            SetStep1();
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Shows the auxiliary lines and sets the texts. SetStep2's parent mapping applies only
        /// when mTextFunction equals the box, soffit, formwork or prop text.
        /// </summary>
        private void SetFilterAndText()
        {
            try
            {
                Common.TreeCNC.ShowAuxLines(mMdiParent);
                mFilter.Add(70001);
                mFilter.Add(70101);

                mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Aux-Lines");
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
                mTextStep2 = mMdiParent.StrMan.FindStringByKey("Being-Del");
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Calling SetStep2 here opens the dialog as soon as step 1 starts. Because SetStep2 calls
        /// back into SetStep1, the dialog repeats until it yields nothing or the start ID is 0.
        /// </summary>
        private void SetStep1()
        {
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshRunnings();
            mMdiParent.view.RefreshBoxes();
            SetStep2();
        }

        private void SetStep2()
        {
            try
            {
                dlg = new DeleteAuxLinesDlg(mMdiParent, mStartSearchID);
                // ShowDialog blocks until the dialog closes, and only an OK result takes its
                // DeleteIDs.
                if (dlg.ShowDialog() == DialogResult.OK)
                {                    
                    lDeleteIDs = dlg.DeleteIDs;
                }
                else
                {
                    lDeleteIDs = new longArrayW();
                }

                mMdiParent.view.ClearBoxes();
                mMdiParent.view.RefreshBoxes();

                if (lDeleteIDs.Count > 0)
                {
                    UndoNcTreeObj undo = new UndoNcTreeObj(mMdiParent.NcTree, eUndoTyp.Delete);
                    undo.text = mTextFunction;
                    int parentGeskasten = -1;
                    for (int i = 0; i < lDeleteIDs.Count; i++)
                    {
                        int id = lDeleteIDs.ItemVal(i);
                        if (id > 0)
                        {
                            // Uses the same ancestor mapping and repeated-parent skip as the story
                            // or build-section delete command.
                            if (mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-GesKasten") ||
                                mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler") || mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Schalung") ||
                                mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Stuezen"))
                            {
                                int PlaneParent = mMdiParent.NcTree.NODE_GetParentID(id, 2);
                                if (mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler") || mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Schalung") ||
                                    mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Stuezen"))
                                {
                                    PlaneParent = mMdiParent.NcTree.NODE_GetParentID(id, 1);
                                    if (mTextFunction == mMdiParent.StrMan.FindStringByKey("Del-Stuezen"))
                                    {
                                        //Hier soll nur gelöscht werden wenn es auch eine Stütze ist
                                        if (20001 != mMdiParent.NcTree.NODE_GetMachineNumber(PlaneParent))
                                            continue;
                                    }
                                }
                                if (parentGeskasten > 0 && parentGeskasten == PlaneParent)
                                    continue;
                                else
                                {
                                    id = PlaneParent;
                                    parentGeskasten = id;
                                }
                            }

                            // Each bough is copied before deletion and added to the undo only if
                            // DeleteBough succeeds.
                            NCTreeStructW bough = new NCTreeStructW(false);
                            Int32 trashID = bough.BOUGH_InsertNode(0, true, mMdiParent.NcTree, id, true);
                            if (mMdiParent.NcTree.NODE_SetAsCurrent(id))
                            {
                                int parentID = mMdiParent.NcTree.NODE_GetParentID();
                                if (mMdiParent.view.DeleteBough(id, true, true))
                                    undo.AddPartialTree(bough, trashID, parentID);
                            }
                        }                        
                    }
                    if (!undo.disposed)
                        mMdiParent.AddUndo(undo);
                    mMdiParent.view.RefreshSolidModel(false);
                }

                // The command ends on start ID 0 or an empty list; otherwise step 1 restarts and
                // the dialog reopens.
                if (mStartSearchID == 0 || lDeleteIDs.Count < 1) // fuer Ctrl + E
                {
                    mStep = -1;
                    mMdiParent.SetStatusBarText_ToDo("");
                    mMdiParent.SetOneCommandBack(mChildView);
                }
                else
                    SetStep1();
            }
            catch (Exception e)
            {
                Globals.AddError(e.Message);
            }
        }

        public override void ShowCurrendStatus()
        {
            mMdiParent.SetStatusBarText_Function(mTextFunction);
            string s = getStepText(mStep);
            if (s.Length > 0)
                mMdiParent.SetStatusBarText_ToDo(s);
        }

        /// <summary>
        /// A step-1 click reopens the dialog through SetStep2, a right click steps back, and drags
        /// are ignored.
        /// </summary>
        public override void OnContainerClick(object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;
            if (!mChildView.IsBeingDragged && mMouseButtonRigth == true)
            {
                mStep--;
                mMdiParent.SetOneCommandBack(mChildView);
                return;
            }
            if (mChildView.IsBeingDragged == true) // wurde was verschoben
                return;

            if (mStep == 1)
            {
                SetStep2();
                return;
            }
        }        
        #endregion
    }
}
