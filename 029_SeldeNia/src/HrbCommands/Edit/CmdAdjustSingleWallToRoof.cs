/*
 * Runs a two-click command that adjusts one picked wall to the roof. OnClick_Window dispatches on
 * mCmdStep. The first click resolves the current pick to a wall ID through a TimberFinderFromTree
 * built from the current tree, then moves to step 2. The second click puts that ID in mWall_IDs,
 * runs the dialog and the layer adjustment, and returns to step 1. Ground and surface polygons
 * from the out-overload of CoordinateTheLayersAdjustment are kept in fields and reused on later
 * runs for the same storey.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverView3DCrtl;
using SeldeNia.HRBForms;
using SeldeNia.CommonHRB;
using MCppLink;
using SeldeNia.HRBForms.Generell;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdAdjustSingleWallToRoof :
        CmdAdjustWallToRoof
    {
        public CmdAdjustSingleWallToRoof(Plugin parentPlug)
            : base(parentPlug)
        {
            // Without the plug-in the constructor leaves the texts and step unset and applies no
            // filters.
            if (mPlugInHRB == null) return;
            mCommandText = mPlugInHRB.GetStringFromResMan("SingleWallToRoof");
            string strClick = mPlugInHRB.GetStringFromResMan("ClickExt");
            mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + strClick;
            mStepText2 = strClick;
            mCmdStep = 1;

            // The wall display filter is switched on before the pick filter is set, and both stay
            // in place for the whole command.
            parentPlug.Raltalia.SetWallDisplayFilter(true);
            SetHRBPickFilter();
        }

        internal override void SetFirstStep()
        {
            try
            {
                // reset the timber finder for this command
                mTimberFinder = null;
                if (mPlugInHRB == null)
                {
                    // With no plug-in or tree no wall can be resolved, so the command steps back
                    // instead of advancing.
                    SetStepsBack(2);
                    return;
                }
                if (mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    SetStepsBack(2);
                    return;
                }
                // create timber finder
                mTimberFinder = new TimberFinderFromTree(mPlugInHRB.Raltalia.getNCTreeStruct, mPlugInHRB);
                int treeID = -1;
                // take current pick
                mPickedID = -1;
                // With no pick or a negative tree ID the step stays at 1 and mPickedID at -1, so
                // the next click simply retries.
                if (mPlugInHRB.Raltalia.currentPickedObj == null) return;
                treeID = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (treeID < 0) return;
                // get timber ID from tree data, has the picked a wall in it ?
                if (!mTimberFinder.FindHRBWallFromPickedID(ref treeID)) return;
                mPickedID = treeID;
                mCmdStep = 2;
                ShowCommandAndStatus();

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void SetSecondStep()
        {
            try
            {
                // all pickings initialized, store them in wall list
                mWall_IDs = new longArrayW();
                // The list always holds exactly this one wall, which is what makes the adjustment
                // single-wall.
                mWall_IDs.Add(mPickedID);
                if (!InitializeMembersFromDialog())
                {
                    // cancelled in dialog
                    SetStepsBack(2);
                    ShowCommandAndStatus();
                    return;
                }
                // remember for undo
                mOrigTree =
                    mPlugInHRB.Raltalia.getNCTreeStruct;
                mUndoText = mCommandText; // undo name from command
                // new polygon layers for the current storey arise
                // -> refresh them all
                if (mSurfaceStoreyID < 0 || mNoSurfaces != mWithoutRoof)
                {
                    // initial
                    mSurfaceStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                    CoordinateTheLayersAdjustment(out mNoSurfaces, out mGroundPolys,
                        out mSurPolys);
                }
                else
                {
                    // The cache belongs to one storey: after switching storeys it is rebuilt and
                    // mSurfaceStoreyID is set to the new storey.
                    if (mSurfaceStoreyID == mPlugInHRB.Raltalia.getCurrentStorey.StoreyID)
                        CoordinateTheLayersAdjustment((WaitWhileComputeDlg)null, mNoSurfaces, mGroundPolys,
                            mSurPolys);
                    else
                    {
                        mSurfaceStoreyID = mPlugInHRB.Raltalia.getCurrentStorey.StoreyID;
                        CoordinateTheLayersAdjustment(out mNoSurfaces, out mGroundPolys,
                            out mSurPolys);
                    }
                }

                // After the adjustment the command returns to step 1, so further walls can be
                // adjusted without restarting it.
                RefreshRaltaLiaBoxes();
                // go back to initial
                mCmdStep = 1;
                ShowCommandAndStatus();
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        internal override void OnClick_Window(object sender, EventArgs e)
        {
            switch (mCmdStep)
            {
                case 1:
                    SetFirstStep();
                    break;
                case 2:
                    SetSecondStep();
                    break;
                default:
                    // Any step other than 1 or 2 is treated as invalid and stepped back.
                    SetStepsBack(40);
                    break;
            }
        }

        internal override void OnMouseMove_Window(object sender, MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        // Highlighting happens only while choosing a wall; mOldCompoID carries the
                        // previously highlighted ID between moves.
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj,
                                ref mOldCompoID);
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        #region private members

        /// <summary>
        /// This is the flag the last full computation returned; when it differs from mWithoutRoof,
        /// the cache is rebuilt.
        /// </summary>
        private bool mNoSurfaces;

        private PolygonArrayW mGroundPolys;

        /// <summary>
        /// Each cached surface polygon is paired with its own list of polygons.
        /// </summary>
        private List<BeaverDll.Common.KeyValue<PolygonW, List<PolygonW>>> mSurPolys;

        private int mPickedID = -1;

        private int mOldCompoID = -1;


        /// <summary>
        /// The storey the cached polygons belong to; -1 means nothing has been computed yet.
        /// </summary>
        private int mSurfaceStoreyID = -1;

        #endregion private members
    }

}
