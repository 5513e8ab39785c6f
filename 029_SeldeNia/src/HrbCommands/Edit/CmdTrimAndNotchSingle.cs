using System;
using System.Collections.Generic;
using System.Linq;
using BeaverDll;
using BeaverDll.Common;
using SeldeNia.CommonHRB;
using MCppLink;
using System.Windows.Forms;
using BeaverDll.View3D.XModel;
using SeldeNia.HRBForms.Edit;

namespace SeldeNia.HrbCommands.Edit
{
    /// <summary>
    /// Single-pick variant of the trim-and-notch command: walls are collected by clicking, then one
    /// dialog applies the trim to every collected wall at once.
    /// </summary>
    internal class CmdTrimAndNotchSingle : CmdTrimAndNotch
    {
        #region --- Members ---
        /// <summary>
        /// Picked wall ids, already resolved to their wall component; null until the first valid
        /// pick and reset to null after each dialog run.
        /// </summary>
        private List<int> mWallIds;
        /// <summary>
        /// Last component highlighted on mouse move, so the same wall is not highlighted again
        /// while the cursor stays on it.
        /// </summary>
        private int mOldCompoID = -1;
        #endregion

        #region constructor
        public CmdTrimAndNotchSingle(Plugin parent, string commandText): base(parent)
        {
            mCommandText = commandText;
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall");

            mCmdStep = 1;
            // Lets the user collect several walls before the dialog opens; whether picks
            // accumulate is decided by mbMultySelection in SetFirstStep.
            mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultyAllowed = true;
            SetHRBPickFilter();
        }
        #endregion

        #region public functions
        /// <summary>
        /// In this Eventhandler the on click window event will check which step is to be done. Will do
        /// that steps.
        /// </summary>
        /// <param name="sender">RaltaliaWin32WrapReferenz</param>
        /// <param name="e">null</param>
        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1: //Select Wall
                    SetFirstStep();
                    break;
                case 2: //Select sides to cut
                    // A click in step 2 with nothing collected drops back to step 1 instead of
                    // opening an empty dialog.
                    if(mWallIds != null)
                        SetSecondStep();
                    else
                        mCmdStep = 1;
                    break;
                default:
                    SetStepsBack(11); // ENTER HRB Notch and Chamfer Command ID
                    break;
            }
        }

        /// <summary>
        /// In this Eventhandler the OnMouseMove event will check which step is to be done. Will do
        /// that steps.
        /// </summary>
        /// <param name="sender">RaltaliaWin32Wrap- Referenz</param>
        /// <param name="e">null.</param>
        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            switch (mCmdStep)
            {
                case 1: //Select Walls
                    // Mouse over empty space or a non-tree object leaves the current highlight
                    // untouched.
                    if (mPlugInHRB.Raltalia.currentPickedObj == null || mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID < 0)
                        return;
                    HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Create the first step of the command. The function already should be knowing that the picked id is of the
        /// wanted hrb comp.
        /// </summary>
        internal override void SetFirstStep()
        {
            try
            {
                mTree = mPlugInHRB.Raltalia.getNCTreeStruct;
                // Init members
                if (mTF == null) mTF = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                // Check if there was even picked a wall
                var currPick = mPlugInHRB.Raltalia.currentPickedObj;
                if (currPick == null) return;
                int pickedId = currPick.mCurrentTreeID;
                // Check if the picked id is from the right component
                if (pickedId < 0) return;
                // The raw pick may be a child part of a wall; this maps it to the owning wall id,
                // and picks outside any wall are ignored.
                if (!mTF.FindHRBWallFromPickedID(ref pickedId)) return;

                if (mWallIds == null) mWallIds = new List<int>();
                // Clicking an already collected wall deselects it, so a second click toggles
                // instead of adding a duplicate.
                if (mWallIds.Contains(pickedId)) mWallIds.Remove(pickedId);
                else mWallIds.Add(pickedId);
                int oldCompoID = -1;
                // A throwaway id of -1 is passed so only the collected walls are redrawn and the
                // hover tracker mOldCompoID is left as is.
                HighligthTheWall(null, ref oldCompoID);

                // Deselecting the last wall leaves nothing to trim, so the dialog is not opened.
                if(mWallIds.Count == 0) return;

                // Without multi-selection every pick opens the dialog right away with that single
                // wall.
                if (!mPlugInHRB.Raltalia.ViewModell.mParameter.mbMultySelection)
                {
                    SetSecondStep();
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Create the second step of the command without the dialog.
        /// </summary>
        internal override void SetSecondStep()
        {
            try
            {
                if (mWallIds == null || mWallIds.Count == 0)
                {
                    mCmdStep = 1;
                    ShowCommandAndStatus();
                    return;
                }
                // Each run builds a fresh dialog; a previous instance is disposed first so its
                // handles are not leaked.
                if(mDlg != null) mDlg.Dispose(); // making sure there is no instance running
                mDlg = new TrimAndNotchDlg(mPlugInHRB);
                if (mDlg.ShowDialog() == DialogResult.OK)
                {
                    // The base command's FindLayerToTrim works on the array, so the list is copied
                    // only after the user confirms with OK.
                    mWallsArray = new int[mWallIds.Count];
                    for (int i = 0; i < mWallIds.Count; i++)
                        mWallsArray[i] = mWallIds[i];
                    FindLayerToTrim();
                }
                // Whether confirmed or cancelled, the command returns to step 1 with an empty
                // selection and no highlight boxes.
                mCmdStep = 1;
                ShowCommandAndStatus();

                mWallIds = null;
                mWallsArray = null;
                mOldCompoID = -1;
                mPlugInHRB.Raltalia.ViewModell.boxCollection.Clear();

                RefreshRaltaLiaBoxes();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// This function highlights the by parameter of the function given wall. It adds 
        /// a new selectObj to the boxcollection and sets the oldComp.
        /// The pickedObject should be the first obj to be highlighted.
        /// </summary>
        /// <param name="CurrPickObj"></param>
        /// <param name="oldCompoID"></param>
        /// <returns></returns>
        internal override bool HighligthTheWall(PickParameter CurrPickObj, ref int oldCompoID)
        {
            try
            {
                // The box collection is rebuilt from scratch on every call, so the hover box and
                // the collected walls are always redrawn together.
                this.mPlugInHRB.Raltalia.ViewModell.boxCollection.Clear();
                bool retVal = false;
                int pickID = -1;
                if (CurrPickObj != null)
                {
                    pickID = CurrPickObj.mCurrentTreeID;
                    VecXYZ ptSurface = CurrPickObj.mCurModelPoint;
                    if (ptSurface == null || pickID < 0)
                        retVal = true;
                    // The hover box is drawn only when the cursor moved to a different component
                    // than last time.
                    if (pickID != oldCompoID && ptSurface != null)
                    {
                        HighlightComponent(eBoxTypes.SELECTED, ptSurface, pickID);
                        retVal = true;
                    }
                }

                // Drawing other walls
                if (mWallIds != null)
                {
                    foreach (var id in mWallIds)
                    {
                        if (AddObjToBoxCollection(id, false))
                            retVal = true;
                        // Child parts of each collected wall are highlighted too, but only those
                        // currently shown in the view.
                        longCollectionW childids = mTree.BOUGH_GetTreeIDs(id);
                        int cnt = childids.GetCount();
                        for (int i = 0; i < cnt; i++)
                            AddObjToBoxCollection(childids.GetItem(i), true);
                    }
                }

                // Skips the view refresh when nothing was added, which keeps mouse moves over
                // empty space cheap.
                if (!retVal) return false;
                RefreshRaltaLiaBoxes();
                return true;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return false;
            }
        }

        /// <summary>
        /// Adds a highlight copy of a tree object; the stored tessellation is cloned so retyping it
        /// as a request box does not alter the drawn model.
        /// </summary>
        private bool AddObjToBoxCollection(int id, bool checkActiveToView)
        {
            var tesselObj = mPlugInHRB.Raltalia.ViewModell.FindTesselObj(id);
            if (tesselObj != null)
            {
                if (checkActiveToView)
                {
                    if(!tesselObj.mIsActiveToView)
                        return false;
                }
                tesselObj = tesselObj.Clone();
                tesselObj.mBoxTyp = eBoxTypes.REQUEST_BOX;
                tesselObj.mMaterialItem = 0;
                mPlugInHRB.Raltalia.ViewModell.boxCollection.Add(tesselObj);
                return true;
            }
            return false;
        }
        #endregion
    }
}
