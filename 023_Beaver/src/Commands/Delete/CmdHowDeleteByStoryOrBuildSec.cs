/*
 * Deletes, as one undo step, the nodes below a start node whose machine numbers match a filter
 * chosen by delete mode. The constructor builds the filter and status texts and waits in step 1. A
 * left click that is not a drag runs SetStep2, which collects matching IDs, maps some modes to a
 * parent node, copies each bough for undo and deletes it from the view. A start ID of 0, or an
 * empty result, ends the command; otherwise it goes back to step 1. A right click steps back.
 */
using System;
using System.Linq;
using MCppLink;
using BeaverDll.Common;
using System.Windows.Forms;
using BeaverDll.View3D;
using Beaver.Forms;
using Beaver.Undo;
using BeaverDll;
using Beaver.Buttons.Roof;

namespace Beaver.Commands.Delete
{
    public class CmdHowDeleteByStoryOrBuildSec : CmdHowBase
    {
        #region Felder
        /// <summary>
        /// Node below which SetStep2 searches; a value of 0 also ends the command after one pass.
        /// </summary>
        private int mStartSearchID;
        /// <summary>
        /// Machine numbers to search for. If it is empty, step 2 only shows the status.
        /// </summary>
        private longArrayW mFilter;
        #endregion

        #region Konstruktor
        /// <summary>
        /// Returns early without a filter when mMdiParent is null, so no other member may be used in that
        /// case.
        /// </summary>
        public CmdHowDeleteByStoryOrBuildSec(CmdMdiBase cmdParent, int treeID, int delType)
            : base(cmdParent)
        {
            if (mMdiParent == null)
                return;
            mFilter = new longArrayW();
            SetFilterAndText(delType);
            mStartSearchID = treeID;
            if (mStartSearchID < 0)
                return;
            SetStep1();
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Each mode adds its machine numbers, some modes also make their objects visible, and
        /// mTextFunction gets the mode's text. SetStep2 compares mTextFunction against these texts
        /// to choose the parent handling, so the texts and modes must stay paired. The two loops
        /// add 98 numbers (80600 to 80697) and 6 numbers (80459 to 80464). An unknown mode leaves
        /// the filter empty.
        /// </summary>
        private void SetFilterAndText(int delType)
        {
            try
            {
                switch (delType)
                {
                    case (int)eDeleteMode.Walls:
                        Common.TreeCNC.ShowWalls(mMdiParent);
                        mFilter.Add(41000);
                        mFilter.Add(41010);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Walls");
                        break;
                    case (int)eDeleteMode.AuxLine:
                        Common.TreeCNC.ShowAuxLines(mMdiParent);
                        mFilter.Add(70001);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Aux-Lines");
                        break;
                    case (int)eDeleteMode.TimberConnectionSystem:
                        Common.TreeCNC.ShowTimberConnectionSystems(mMdiParent);
                        for (int i = 80600; i < 80698; i++)
                        {
                            mFilter.Add(i);
                        }
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Tim-Con-Sys");
                        break;
                    case (int)eDeleteMode.RoofSurface:
                        Common.Roof.TreeCNC_Roof.ShowRoofLights(mMdiParent, true);
                        mFilter.Add(80205);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-RoofLight");
                        break;
                    case (int)eDeleteMode.Chimney:
                        Common.Roof.TreeCNC_Roof.ShowRoofLights(mMdiParent, true);
                        mFilter.Add(44001);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Chimney");
                        break;
                    case (int)eDeleteMode.RoofArea:
                        for (int i = 80459; i < 80465; i++)
                        {
                            mFilter.Add(i);
                        }
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-DachFl");
                        break;
                    case (int)eDeleteMode.Dormer:
                        mFilter.Add(80201);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Gaube");
                        break;
                    case (int)eDeleteMode.DrilPlane:
                        mFilter.Add(10209);
                        mFilter.Add(10203);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-GesKasten");
                        break;
                    case (int)eDeleteMode.Fort:
                        mFilter.Add(83010);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-FortTeil");
                        break;
                    case (int)eDeleteMode.Prop:
                        mFilter.Add(10001);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Stuezen");
                        break;
                    case (int)eDeleteMode.Formwork:
                        mFilter.Add(10212);
                        mFilter.Add(10209);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Schalung");
                        break;
                    case (int)eDeleteMode.Soffit:
                        mFilter.Add(10111);
                        mTextFunction = mMdiParent.StrMan.FindStringByKey("Del-Aufdoppler");
                        break;
                }
                mTextStep1 = mMdiParent.StrMan.FindStringByKey("CLICK-Best");
                mTextStep2 = mMdiParent.StrMan.FindStringByKey("Being-Del");
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Clears the boxes and running objects so that the next click starts from an empty
        /// display.
        /// </summary>
        private void SetStep1()
        {
            mStep = 1;
            ShowCurrendStatus();
            mMdiParent.view.ClearBoxes();
            mMdiParent.view.ClearRunningObjs();
            mMdiParent.view.RefreshRunnings();
            mMdiParent.view.RefreshBoxes();
        }

        private void SetStep2()
        {
            try
            {
                mStep = 2;
                ShowCurrendStatus();
                // This return leaves step 2 set and skips the end-or-repeat decision below.
                if (mFilter.Count <= 0)
                    return;
                longArrayW ids = mMdiParent.NcTree.BOUGH_GetTreeIDArray(mStartSearchID, mFilter);
                if (ids.Count > 0)
                {
                    // A single undo object gathers every deletion of this pass, so one undo
                    // restores them all.
                    UndoNcTreeObj undo = new UndoNcTreeObj(mMdiParent.NcTree,eUndoTyp.Delete);
                    undo.text = mTextFunction;
                    int parentGeskasten = -1;

                    for (int i = 0; i < ids.Count; i++)
                    {
                        int id = ids.ItemVal(i);
                        if (id > 0)
                        {
                            // In the box, soffit, formwork and prop modes, an ancestor is deleted
                            // instead of the node, fetched with NODE_GetParentID using 2 for box
                            // mode and 1 for the others. In prop mode the ancestor must have
                            // machine number 20001. parentGeskasten remembers the last ancestor
                            // handled, so following IDs under it are skipped.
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

                            // The bough is copied into a separate tree before deletion so the undo
                            // can reinsert it under parentID. The copy is added to the undo only
                            // when DeleteBough succeeds.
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
                    if(!undo.disposed)
                        mMdiParent.AddUndo(undo);
                    mMdiParent.view.RefreshSolidModel(false);
                }
                // This check ends the command with step -1 and steps back when the start ID is 0
                // or nothing was found. Otherwise it returns to step 1 for another click.
                if (mStartSearchID == 0 || ids.Count < 1) // fuer Ctrl + E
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
                // Only the message is logged here, not the exception object.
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
        /// The cast throws if the sender is not a ChildViewBase. A right click without a drag
        /// decrements the step and steps back, a drag is ignored, and a click in step 1 performs
        /// the deletion.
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
