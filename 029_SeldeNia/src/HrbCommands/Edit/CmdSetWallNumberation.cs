/*
 * Renumbers the walls the user clicks, in click order, starting from a number chosen in a dialog.
 * Clicks collect wall IDs in mPickedIds, and every wall must have the same parent found with
 * NODE_FindParent and type 80002. In multi-selection mode a click toggles a wall in or out of the
 * list. When multi-selection is off, a click ends the selection and FinishSelection runs.
 * FinishSelection rewrites each wall's name suffix and its WandNr attribute under one undo entry,
 * then reports the parent's name. Its finally block resets the list, the parent ID and the
 * multi-selection flag for the next run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View3D;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;
using SeldeNia.HRBForms.Edit;
using SeldeNia.DraviVio;
namespace SeldeNia.HrbCommands.Edit
{
    class CmdSetWallNumberation : CommandBase
    {
        MCppLink.NCTreeStructW mProjectTree;
        TimberFinderFromTree mTf;
        /// <summary>
        /// Wall IDs in click order, which is also the numbering order; null between runs.
        /// </summary>
        List<int> mPickedIds;
        /// <summary>
        /// Given by ref to HighligthTheWall; a zone box is only drawn when the hovered ID differs
        /// from this value.
        /// </summary>
        int mOldCompoId;
        /// <summary>
        /// Parent of the first picked wall; picks under any other parent are ignored, and the value
        /// is -1 after a run.
        /// </summary>
        int mBuildSecID;
        /// <summary>
        /// Next number to assign, passed to the start dialog and increased per wall; starting at 3
        /// with two walls gives 3 and 4 and leaves 5 here.
        /// </summary>
        int mWallNumber = 1;

        internal CmdSetWallNumberation(Plugin parent, string cmdText)
             : base(parent)
        {
            mCommandText = cmdText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + " / " + mPlugInHRB.GetStringFromResMan("longClick") + " ";
            SetHRBPickFilter();
            // Multi-selection is on when the command starts, so clicks toggle walls until the mode
            // is switched off.
            parent.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            parent.Raltalia.ViewModell.mParameter.mbMultySelection = true;
            mCmdStep = 1;
            ShowCommandAndStatus();
        }

        /// <summary>
        /// The tree and finder are fetched on the first click and reused for the rest of the
        /// command.
        /// </summary>
        private void InitMembers()
        {
            if (mProjectTree == null)
                mProjectTree = mPlugInHRB.Raltalia.getNCTreeStruct;
            if (mTf == null)
                mTf = new TimberFinderFromTree(mProjectTree, mPlugInHRB);
        }

        /// <summary>
        /// Any result other than OK returns false and leaves mWallNumber unchanged.
        /// </summary>
        private bool ShowDialog()
        {
            using (StartWallNumberDlg dlg = new StartWallNumberDlg(mPlugInHRB, mWallNumber))
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    mWallNumber = dlg.Value;
                else
                    return false;
            }
            return true;
        }

        internal override void SetFirstStep()
        {
            InitMembers();
            int foundID = -1;
            PickParameter pickObj = mPlugInHRB.Raltalia.currentPickedObj;
            // An empty click in single-selection mode ends the selection with the walls listed so
            // far.
            if (pickObj == null)
            {
                if (!mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                    FinishSelection();
                return;
            }
            else
                foundID = pickObj.mCurrentTreeID;

            // A negative ID and a failed NODE_SetAsCurrent are handled like an empty click.
            if (foundID < 0 || !mProjectTree.NODE_SetAsCurrent(foundID))
            {
                if (!mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                    FinishSelection();
                return;
            }

            // foundID is replaced by the wall found from the pick; if none is found the click is
            // ignored.
            if (!mTf.FindHRBWallFromPickedID(ref foundID))
                return;

            if (mPickedIds == null)
                mPickedIds = new List<int>();
            // The first wall fixes the parent. With walls A and B under one parent and C under
            // another, picking A and then C leaves C out.
            if (mPickedIds.Count == 0)
                mBuildSecID = mProjectTree.NODE_FindParent(foundID, 80002);
            else
            {
                int buildsecID = mProjectTree.NODE_FindParent(foundID, 80002);
                if (buildsecID != mBuildSecID)
                    return;
            }

            // Picking a listed wall again removes it, so every wall appears at most once.
            if (mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
            {
                int index = GetPickedIdInListIndex(foundID);
                if (index < 0)
                {
                    if (mPickedIds == null)      
                        mPickedIds = new List<int>();
                    mPickedIds.Add(foundID);    
                }                                
                else
                    mPickedIds.RemoveAt(index);
                // Passing null redraws only the boxes of the listed walls, with no hover box.
                HighligthTheWall(null, ref foundID);
            }
            else
            {
                // Single-selection mode adds without toggling and finishes at once.
                mPickedIds.Add(foundID);
                HighligthTheWall(null, ref foundID);
                FinishSelection();
            }
        }

        /// <summary>
        /// Linear search returning the list index, or -1 when the list is null or the ID is absent.
        /// </summary>
        private int GetPickedIdInListIndex(int id)
        {
            if (mPickedIds == null)
                return -1;
            for (int i = 0; i < mPickedIds.Count; i++)
            {
                if (mPickedIds[i] == id)
                    return i;
            }
            return -1;
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            // A click that ends a drag of the view is ignored.
            if (mPlugInHRB.Raltalia.IsBeingDragged())
                return;
            switch (mCmdStep)
            {
                case 1:
                case 2:
                    SetFirstStep();
                    break;
                default:
                    SetStepsBack(40);
                    break;
            }
        }
        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (mCmdStep == 1)
                {
                    PickParameter currPickObj = mPlugInHRB.Raltalia.currentPickedObj;
                    if (currPickObj != null)
                        HighligthTheWall(currPickObj, ref mOldCompoId);
                }
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Clears the box collection on every call. It then adds a zone box for the hovered
        /// component and a timber box for each listed wall that has a tessellated object. A pick
        /// with no model point or a negative ID still counts as visible, so the refresh then clears
        /// the old highlight. With no pick and no boxes it returns false without refreshing.
        /// </summary>
        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            try
            {
                D3DSolidModel vwm = mPlugInHRB.Raltalia.ViewModell;
                vwm.boxCollection.Clear();
                
                bool HasVis = false;
                int compoID = -1;

                if (CurrPickObj != null)
                {
                    compoID = CurrPickObj.mCurrentTreeID;
                    VecXYZ corner = CurrPickObj.mCurModelPoint;
                    if (corner == null || compoID < 0)
                        HasVis = true;

                    if (compoID != oldCompoID && corner != null)
                    {
                        HighlightComponent(eBoxTypes.bt_Zone, corner, compoID);
                        HasVis = true;
                    }
                }

                if (mPickedIds != null)
                {
                    foreach (int id in mPickedIds)
                    {
                        MBaseObj mbao = vwm.FindTesselObj(id);
                        if (mbao != null)
                        {
                            // The box is placed at the origin of the X axis of the object's global
                            // matrix.
                            HighlightComponent(eBoxTypes.bt_Timber, mbao.globalMatrix.GetXAxis(1.0).Org, id);
                            HasVis = true;
                        }
                    }
                }
                if (!HasVis)
                    return false;

                RefreshRaltaLiaBoxes();
                return true;
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        private void FinishSelection()
        {
            try
            {
                // An empty list does nothing, but the finally block still resets the state.
                if (mPickedIds == null || mPickedIds.Count < 1)
                    return;
                // Cancelling clears the highlight boxes, and the list is dropped in finally.
                if (!ShowDialog())
                {
                    mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                    RefreshRaltaLiaBoxes();
                    return;
                }

                // One undo object collects a partial entry per wall and is committed once under
                // the numberationWalls text.
                VelveRix.IUndoRedo undoObj = mPlugInHRB.Raltalia.newUndoObj;
                undoObj.CreateUndoObject(mProjectTree, VelveRix.eInterfaceUndoTyp.iutModify);

                foreach (int id in mPickedIds)
                {
                    mProjectTree.NODE_SetAsCurrent(id);
                    string wallName = mProjectTree.NODE_GetName();
                    int wallNr = TreeHelper.GetAttLong(mProjectTree, id, "WandNr");
                    string actWall_Str = wallNr.ToString();
                    // The current WandNr digits are cut off the node name. Example: "Wand12" with
                    // WandNr 12 gives "Wand", and start number 3 makes "Wand3". A name that does
                    // not end with the number is kept whole.
                    if (wallName.EndsWith(actWall_Str, StringComparison.Ordinal))
                        wallName = wallName.Substring(0, wallName.Length - actWall_Str.Length);
                    // The new number is appended and the counter moves on for the next wall in the
                    // list.
                    actWall_Str = mWallNumber.ToString();
                    wallName = wallName + actWall_Str;
                    mWallNumber++;
                    // ncts2 is filled from the node before NODE_SetName and NODE_AttribSet change
                    // it, and is then registered as that wall's undo part.
                    MCppLink.NCTreeStructW ncts2 = new MCppLink.NCTreeStructW(false);
                    ncts2.BOUGH_InsertNode(0, true, mProjectTree, id);
                    mProjectTree.NODE_SetAsCurrent(id);
                    mProjectTree.NODE_SetName(wallName);
                    mProjectTree.NODE_AttribSet("WandNr", actWall_Str, true);
                    undoObj.AddUndoPartialObj(ncts2, VelveRix.eInterfaceUndoTyp.iutModify, id, id);
                }
                undoObj.AddUndoToBaseObj(mPlugInHRB.GetStringFromResMan("numberationWalls"));

                // The parent node is made current after the loop only to read its name for the
                // message.
                mProjectTree.NODE_SetAsCurrent(mBuildSecID);
                string buildSecName = mProjectTree.NODE_GetName();
                string infoStr = string.Format(mPlugInHRB.GetStringFromResMan("numberationInfo"), buildSecName);
                DevComponents.DotNetBar.MessageBoxEx.Show(infoStr, mPlugInHRB.GetStringFromResMan("numberationWalls"), 
                                                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (System.Exception ex)
            {
                Globals.AddError(ex);
            }
            finally
            {
                // Runs after success, cancel or an exception, so the next click always starts a
                // new run in multi-selection mode.
                mPickedIds = null;
                mBuildSecID = -1;
                mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection = true;
            }
        }
    }
}
