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
    /// <summary>
    /// Like the story/section delete, but for auxiliary lines chosen in a dialog, with no mode
    /// switch.
    /// </summary>
    public class CmdHowDeleteIndividuallyByStoryOrBuildSec : CmdHowBase
    {
        #region Felder
        private int mStartSearchID;
        private longArrayW mFilter;
        private DeleteAuxLinesDlg dlg;
        /// <summary>
        /// IDs from the dialog; replaced by an empty list on cancel so the delete loop is skipped.
        /// </summary>
        private longArrayW lDeleteIDs = new longArrayW();
        #endregion

        #region Konstruktor
        public CmdHowDeleteIndividuallyByStoryOrBuildSec(CmdMdiBase cmdParent, int treeID)
            : base(cmdParent)
        {
            if (eg == null)
                return;
            mFilter = new longArrayW();
            // Always sets up the auxiliary-line filter; the filter is not used further on, since
            // the IDs come from the dialog.
            SetFilterAndText();
            mStartSearchID = treeID;
            if (mStartSearchID < 0)
                return;
            SetStep1();
        }
        #endregion

        #region Methoden
        private void SetFilterAndText()
        {
            try
            {
                Common.TreeCNC.ShowAuxLines(eg);
                mFilter.Add(70001);
                mFilter.Add(70101);

                mTextFunction = eg.StrMan.FindStringByKey("Del-Aux-Lines");
                mTextStep1 = eg.StrMan.FindStringByKey("CLICK-Best");
                mTextStep2 = eg.StrMan.FindStringByKey("Being-Del");
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Unlike the story/section variant, step 1 opens the dialog at once through SetStep2, so
        /// no click is needed.
        /// </summary>
        private void SetStep1()
        {
            mStep = 1;
            ShowCurrendStatus();
            eg.view.ClearBoxes();
            eg.view.ClearRunningObjs();
            eg.view.RefreshRunnings();
            eg.view.RefreshBoxes();
            SetStep2();
        }

        private void SetStep2()
        {
            try
            {
                // Modal; blocks until the user confirms or cancels.
                dlg = new DeleteAuxLinesDlg(eg, mStartSearchID);
                if (dlg.ShowDialog() == DialogResult.OK)
                {                    
                    lDeleteIDs = dlg.DeleteIDs;
                }
                else
                {
                    lDeleteIDs = new longArrayW();
                }

                eg.view.ClearBoxes();
                eg.view.RefreshBoxes();

                if (lDeleteIDs.Count > 0)
                {
                    UndoNcTreeObj undo = new UndoNcTreeObj(eg.NcTree, eUndoTyp.Delete);
                    undo.text = mTextFunction;
                    int parentGeskasten = -1;
                    for (int i = 0; i < lDeleteIDs.Count; i++)
                    {
                        int id = lDeleteIDs.ItemVal(i);
                        if (id > 0)
                        {
                            // With the fixed auxiliary-line text these checks only match when the
                            // localised texts compare equal.
                            if (mTextFunction == eg.StrMan.FindStringByKey("Del-GesKasten") ||
                                mTextFunction == eg.StrMan.FindStringByKey("Del-Aufdoppler") || mTextFunction == eg.StrMan.FindStringByKey("Del-Schalung") ||
                                mTextFunction == eg.StrMan.FindStringByKey("Del-Stuezen"))
                            {
                                int PlaneParent = eg.NcTree.NODE_GetParentID(id, 2);
                                if (mTextFunction == eg.StrMan.FindStringByKey("Del-Aufdoppler") || mTextFunction == eg.StrMan.FindStringByKey("Del-Schalung") ||
                                    mTextFunction == eg.StrMan.FindStringByKey("Del-Stuezen"))
                                {
                                    PlaneParent = eg.NcTree.NODE_GetParentID(id, 1);
                                    if (mTextFunction == eg.StrMan.FindStringByKey("Del-Stuezen"))
                                    {
                                        //Hier soll nur gelöscht werden wenn es auch eine Stütze ist
                                        if (20001 != eg.NcTree.NODE_GetMachineNumber(PlaneParent))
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

                            NCTreeStructW bough = new NCTreeStructW(false);
                            Int32 trashID = bough.BOUGH_InsertNode(0, true, eg.NcTree, id, true);
                            if (eg.NcTree.NODE_SetAsCurrent(id))
                            {
                                int parentID = eg.NcTree.NODE_GetParentID();
                                if (eg.view.DeleteBough(id, true, true))
                                    undo.AddPartialTree(bough, trashID, parentID);
                            }
                        }                        
                    }
                    if (!undo.disposed)
                        eg.AddUndo(undo);
                    eg.view.RefreshSolidModel(false);
                }

                // Cancel or an empty choice ends the command; otherwise SetStep1 reopens the
                // dialog, repeating until cancelled when the start node is not 0.
                if (mStartSearchID == 0 || lDeleteIDs.Count < 1) // fuer Ctrl + E
                {
                    mStep = -1;
                    eg.SetStatusBarText_ToDo("");
                    eg.SetOneCommandBack(mChildView);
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
            eg.SetStatusBarText_Function(mTextFunction);
            string s = getStepText(mStep);
            if (s.Length > 0)
                eg.SetStatusBarText_ToDo(s);
        }

        public override void OnContainerClick(object sender, EventArgs e)
        {
            mChildView = (ChildViewBase)sender;
            if (mChildView == null)
                return;
            if (!mChildView.IsBeingDragged && mMouseButtonRigth == true)
            {
                mStep--;
                eg.SetOneCommandBack(mChildView);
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
