/*
 * Removes one corner point from a wall layer's polygon. The step 1 click takes the picked wall,
 * asks which layer (or all layers) to work on, and remembers the polygon point nearest the cursor.
 * The step 2 click records the cursor point on the layer and passes the replacement to the base
 * class's CoordinateTheReplacement. MakeNewPolygon overrides the base polygon builder and returns
 * a layer's polygon without the point at mPlacePoint. Mouse moves highlight the wall in step 1 and
 * draw a red cursor in step 2.
 */
using System;
using MCppLink;
using BeaverDll.Common;
using SeldeNia.HRBForms.Walls;
using System.Drawing;
using SeldeNia.HrbCommands;
using BeaverDll.View3D.XModel;
using SeldeNia.CommonHRB;

namespace SeldeNia.HrbCommands.Edit
{
    public class CmdDeletePolygonFromLayer : CmdAjustManuelLayerPoint
    {
        public CmdDeletePolygonFromLayer(Plugin parentplug)
            : base(parentplug)
        {
            if (this.mPlugInHRB == null)
                return;

            // The tree is taken once here. SetFirstStep only checks that the host still has a
            // tree, and it keeps using this reference.
            mTree = mPlugInHRB.Raltalia.getNCTreeStruct;

            this.mCommandText = mPlugInHRB.GetStringFromResMan("RemovePoly"); 
            string clickExt = mPlugInHRB.GetStringFromResMan("ClickExt"); 
            this.mStepText1 = mPlugInHRB.GetStringFromResMan("SelectWall") + clickExt; 
            this.mStepText2 = mPlugInHRB.GetStringFromResMan("SelPointToDel") + clickExt;   

            mCmdStep = 1;
        }


        internal override void SetFirstStep()
        {
            try
            {
                // A missing plugin or tree steps back by 2. A missing pick or wall only returns,
                // which leaves mCmdStep at 1 for a new try.
                mTimberFinder = null;
                if (mPlugInHRB == null)
                {
                    this.SetStepsBack(2);
                    return;
                }
                if (this.mPlugInHRB.Raltalia.getNCTreeStruct == null)
                {
                    this.SetStepsBack(2);
                    return;
                }

                mTimberFinder = new TimberFinderFromTree(mTree, mPlugInHRB);

                int wallId = -1;
                mWallID = wallId;
                if (mPlugInHRB.Raltalia.currentPickedObj == null)
                    return;

                wallId = mPlugInHRB.Raltalia.currentPickedObj.mCurrentTreeID;
                if (wallId < 0)
                    return;

                // The layer number of the picked part is read before wallId is replaced by its
                // wall's ID, and it is passed to the dialog.
                int oldLayerNumber = GetPickedWallLayerNumber(wallId);

                // The picked ID may belong to a part inside a wall. This call resolves it to the
                // wall node and fails if no wall is found.
                if (!mTimberFinder.FindHRBWallFromPickedID(ref wallId))
                    return;

                mWallID = wallId;
                mLayers = mTimberFinder.GetWallLayers(mWallID, mTree);
                if (mLayers == null || mLayers.Count < 1)
                    return;


                using (WhatLayerPolygonToAdjustDlg wit = new WhatLayerPolygonToAdjustDlg(mLayers.Count, mPlugInHRB.GetStringFromResMan("RemovePoly"), oldLayerNumber, mChangeTimbers))
                {
                    wit.ShowDialog();

                    if (wit.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        this.SetStepsBack(2);
                        return;
                    }

                    int wallLayerIndex = wit.mLayer;
                    // Dialog value 0 means all layers and uses the first layer as the reference.
                    // Other values are 1-based, so 3 selects item 2 of mLayers.
                    if (wallLayerIndex == 0)
                    {
                        mAllLayers = true;
                        mLayerID = mLayers.ItemVal(0);
                    }
                    else
                    {
                        mAllLayers = false;
                        mLayerID = mLayers.ItemVal(wallLayerIndex - 1);
                    }

                    mChangeTimbers = wit.ChangeTimbers;
                }

                // The point to delete is fixed at this moment, from the cursor position projected
                // onto the chosen layer.
                mPointIndex = GetIndexFromNearestPointOfPolygon(mLayerID, ComputeRunningPointOnLayer(mLayerID, mTree));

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
                mPlacePoint = ComputeRunningPointOnLayer(mLayerID, mTree);

                this.CoordinateTheReplacement(mPlugInHRB.GetStringFromResMan("RemovePoly"));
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
                    this.SetFirstStep();
                    break;
                case 2:
                    this.SetSecondStep();
                    break;
                default:
                    // An unexpected step value resets the command through a large step-back.
                    this.SetStepsBack(40);
                    break;
            }
        }

        internal override void OnRightClick_Window()
        {
            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
        }

        internal override void OnMouseMove_Window(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                switch (mCmdStep)
                {
                    case 1:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                            this.HighligthTheWall(mPlugInHRB.Raltalia.currentPickedObj, ref mOldCompoID);
                        break;
                    case 2:
                        if (mPlugInHRB.Raltalia.currentPickedObj != null)
                        {
                            // Without a model point under the cursor nothing is redrawn, so the
                            // previous cursor stays on screen.
                            if (this.mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint == null)
                                return;

                            mPlugInHRB.Raltalia.ClearBoxesFromPlugin();
                            mModel.AddRuningCursorObj(mPlugInHRB.Raltalia.ViewModell.mParameter.mCurModelPoint, mPlugInHRB.Raltalia.GetRunningCursorWidth(), Color.Red);
                            this.RefreshRaltaLiaBoxes();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        protected override PolygonW MakeNewPolygon(int layerId)
        {
            try
            {
                // Returns null when the layer node cannot be made current, so callers must handle
                // a missing polygon.
                if (!mTree.NODE_SetAsCurrent(layerId))
                    return null;

                PolygonW oldPoly = mTree.PLATE_GetPolygon(-1);
                // The polygon's direction is reversed before filtering. A polygon of three or
                // fewer points is returned unchanged, since removing a point would leave fewer
                // than three.
                oldPoly.ChangeSenseOfRotation();
                if (oldPoly.Count <= 3)
                    return oldPoly;

                PolygonW newPoly = new PolygonW();
                newPoly.Flag = oldPoly.Flag;

                double oldZLevelTemp = 0;
                double oldZLevel, oldYLevel, oldXLevel;
                oldXLevel = oldYLevel = oldZLevel = oldZLevelTemp; ;
                double newXLevel, newYLevel, newZLevel;
                newZLevel = newYLevel = newXLevel = oldZLevelTemp;

                // The point offsets of the reference layer and of the layer being rebuilt are
                // compared, so that the click made on the reference layer is shifted into this
                // layer's coordinates: X by the X difference and Y by the Z difference. For
                // example, X offsets of 0 on the reference and 10 here move the compared X from
                // 500 to 490.
                mTimberFinder.GetPointMovements(ref oldXLevel, ref oldYLevel, ref oldZLevel, mLayerID);

                mTimberFinder.GetPointMovements(ref newXLevel, ref newYLevel, ref newZLevel, layerId);

                for (int i = 0; i < oldPoly.Count; i++)
                {
                    // Every point that matches the shifted click within IsEqualOne's tolerance is
                    // left out; all other points are copied in their order.
                    if (StaticHelperMethods.IsEqualOne(oldPoly.Item(i).X, mPlacePoint.X - (newXLevel - oldXLevel)) &&
                        StaticHelperMethods.IsEqualOne(oldPoly.Item(i).Y, mPlacePoint.Y - (newZLevel - oldZLevel)))
                    {
                    }
                    else
                        newPoly.Add(oldPoly.Item(i));
                }
                return newPoly;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
                return null;
            }
        }
    }
}
