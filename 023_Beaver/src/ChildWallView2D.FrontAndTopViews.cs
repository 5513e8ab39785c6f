/*
 * Builds the 2D front and top view drawings of a wall on a printed page, each in its own slot of
 * mGraphics. AddFrontViewPartial fills mGraphics[0] from hidden-surface projections of the wall's
 * IDs, included objects and an optional front cut. It then removes opening objects, picks a scale
 * and centers the result in its page rectangle, handing that scale and offset back through its ref
 * parameters. AddAdditionalFrontViewPartial repeats the front view for each other wall layer,
 * starting at slot 4 and stacked one page height apart. AddTopViewPartial fills mGraphics[1] with
 * a plan or horizontal cut, optionally clipping connected walls to a box around this wall. It
 * takes the scale and frontCenterX as given and computes only its own vertical origin. When the
 * model cache holds replace objects, each method computes graphics from those instead and returns
 * before any layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D;
using MCppLink;
using BeaverDll.View3D.XModel;
using Beaver.Intern.Views;
using Beaver.Properties;
using BeaverExplorer;



namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        /// <summary>
        /// Fills mGraphics[0] and returns the chosen scale through dMasure and the page offset used
        /// in SetOrigin through centerX and centerY. On the replace-object path, or when the base
        /// projection is null, the ref values are left as the caller passed them.
        /// </summary>
        protected virtual void AddFrontViewPartial(VecXY pageOrigin, double dWidth, double dHeight, ref double dMasure, ref double centerX, ref double centerY)
        {
            try
            {
                // Starts in no-surface hidden-surface mode. The include branches below switch
                // mDisplayMode to the clipped mode and leave it there, which also sets the mode of
                // the first mValidIDs2 projection further down.
                mDisplayMode = eDisplayModes.SOLID3D_LINES_NOSURFACE_HIDDENSURFACE;

                // Page rectangle in meters: the front band begins at 35% of the page height past
                // pageOrigin.Y and ends 0.025 short of dHeight. Its right edge sits at 80% of the
                // width, leaving a right-hand column.
                double dPageTop = 0.35 * dHeight + pageOrigin.Y;
                double dPageBottom = dHeight - 0.025;
                double dPageLeft = pageOrigin.X + 0.025;
                double dPageRight = dWidth * 0.8 - 0.5 * pageOrigin.X;

                // With neither top nor side view shown, the top value drops by 0.02 and the bottom
                // value grows by 0.005, enlarging the band.
                if (!mWallViewProps.showTopView && !mWallViewProps.showSideView)
                {
                    dPageTop -= 0.02;
                    dPageBottom += 0.005;
                }
                // With neither side nor ground view, the right column is unused, so the front view
                // runs to the full width less half the origin's X offset.
                if (!mWallViewProps.showSideView && !mWallViewProps.showGroundView)
                {
                    dPageRight = dWidth - 0.5 * pageOrigin.X;
                }

                D2DPartialGraphics partialGraphics = null;

                // Replace objects take priority: their hidden-surface result is written straight
                // into mGraphics[0].mObjs2D and the method returns before layout, so dMasure,
                // centerX and centerY keep the caller's values.
                if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
                {
                    beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, mGraphics[0].mViewAngles, mGraphics[0].mObjs2D);
                    return;
                }
                else
                    partialGraphics = mGraphics[0];

                partialGraphics.mScreenRectMeter = new RectangleXY(dPageLeft, dPageBottom, dPageRight, dPageTop);

                // mLayerFilter is also used by the other views, so it is cloned before any removal
                // to keep the changes out of them.
                DisplayFilter displayFilter = mLayerFilter;

                // When mMoreSheets is set and IsSoundAvailable(7001) is true, only the current
                // wall layer keeps its hidden-surface layer entry. AddAdditionalFrontViewPartial
                // draws each of the other layers with a filter holding just that layer.
                if (mWallViewProps.mMoreSheets && mMdi.mSounder.IsSoundAvailable(7001))
                {
                    displayFilter = mLayerFilter.Clone();

                    foreach (int i in mValidLayerIDs)
                        if (i != this.currentWallLayer)
                        {
                            displayFilter.Remove((int)eElementsToDisplay.HSURFACE_WALLLAYERS, i);
                        }
                }

                // Base projection of the IDs in mValidIDs seen from this graphic's angles; every
                // later addition is merged into this list.
                partialGraphics.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraphics.mViewAngles, displayFilter, null, mValidIDs, false);

                //Anmerkungen müssen außerhalb der Wand berücksichtigt werden
                if (mIncludeIDs.Count > 0)
                {
                    // Each include entry is expanded to its tree IDs. The wall itself is skipped,
                    // since its objects are already in the base projection.
                    longCollectionW includeW3dIDs = new longCollectionW(mIncludeIDs.Count);

                    for (int i = 0; i != mIncludeIDs.Count; i++)
                    {
                        if (mIncludeIDs[i].mVal != this.mWallID)
                            includeW3dIDs.Add(mProjectTree.BOUGH_GetTreeIDs(mIncludeIDs[i].mVal));
                    }

                    // The front cut is computed only while mValidIDs2 is null; otherwise the
                    // included objects are projected uncut in the else branch.
                    if (mWallViewProps.showFrontCutView && mValidIDs2 == null)    // fuer vollstaendige wasnde nicht
                    {
                        mDisplayMode = eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE;
                        // Cuts the included objects at ComputeFrontOrigin with the depth scaled by
                        // 0.01 (depthFrontCut 30 gives 0.3). The call is passed the no-surface
                        // mode explicitly, even though mDisplayMode was just set to the clipped
                        // mode.
                        Obj2DList clippedObjs = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, eDisplayModes.SOLID3D_LINES_NOSURFACE_HIDDENSURFACE, includeW3dIDs,
                                                                                                                    null, ComputeFrontOrigin(partialGraphics.mViewAngles),
                                                                                                                    partialGraphics.mViewAngles, mWallViewProps.depthFrontCut * 0.01);
                        if (clippedObjs != null)
                        {
                            for (int i = 0; i < clippedObjs.Count; i++)
                            {
                                Obj2D obj = clippedObjs[i];
                                // Cut pieces belonging to this wall are dropped. Foreign pieces
                                // get filter, layer and wall-layer numbers of -1 and are inserted
                                // at index 0, so they end up ahead of the wall's own objects and
                                // in reverse of their clipped order.
                                if (mMdi.NcTree.NODE_FindParent(obj.treeID, (int)eNcObjectType.WALL) != this.mWallID)
                                {
                                    obj.filterNumber = -1;
                                    obj.layerNumber = -1;
                                    obj.wallLayerNumber = -1;
                                    partialGraphics.Objs2D.Insert(0, obj);
                                }
                            }
                        }
                    }
                    else
                    {
                        mDisplayMode = eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE;
                        // Uncut alternative: the included objects are projected with the shared
                        // mLayerFilter rather than the possibly narrowed displayFilter, and each
                        // is inserted at index 0.
                        Obj2DList objs2D2 = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraphics.mViewAngles, mLayerFilter, null,
                                                                                                includeW3dIDs, false);
                        if (objs2D2 != null)
                        {
                            for (int i = 0; i < objs2D2.Count; i++)
                            {
                                partialGraphics.Objs2D.Insert(0, objs2D2[i]);
                            }
                        }
                    }
                }

                //Spezielles Handling notwendig, da aktuelle Wandschichten ggf in der Hidden-Surface berechnung
                //schon entfernt wurden.
                if (mValidIDs2 != null)
                {
                    // sonst werden wandaussparungen herausgeschnitten und noch nicht eingetragen 
                    // also wird mindestens Schnitt verschoben oder gelöscht
                    // und die Ausschnitte sind weg -> gelöscht
                    Obj2DList objs2DAct = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraphics.mViewAngles, mLayerFilter, null,
                                                                           mValidIDs2, false);

                    // The include IDs are rebuilt here with the same rule as above, again skipping
                    // this wall.
                    longCollectionW includeW3dIDs = new longCollectionW(mIncludeIDs.Count);

                    for (int i = 0; i != mIncludeIDs.Count; i++)
                    {
                        if (mIncludeIDs[i].mVal != this.mWallID)
                            includeW3dIDs.Add(mProjectTree.BOUGH_GetTreeIDs(mIncludeIDs[i].mVal));
                    }

                    // Included objects are projected in clipped mode and prepended, while the
                    // mValidIDs2 result from the call above is appended at the end.
                    mDisplayMode = eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE;
                    Obj2DList objs2D2 = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraphics.mViewAngles, mLayerFilter, null,
                                                                                            includeW3dIDs, false);
                    if (objs2D2 != null)
                    {
                        for (int i = 0; i < objs2D2.Count; i++)
                        {
                            partialGraphics.Objs2D.Insert(0, objs2D2[i]);
                        }
                    }

                    // Setting wallLayerNumber to -1 marks these objects as belonging to no wall
                    // layer, the same marking given to foreign cut pieces above.
                    foreach (Obj2D obj in objs2DAct)
                    {
                        obj.wallLayerNumber = -1;
                    }
                    partialGraphics.mObjs2D.Add(objs2DAct);
                }

                // A null base projection ends the method before opening removal and scaling,
                // leaving the ref outputs unchanged.
                if (partialGraphics.Objs2D == null)
                    return;

                // Openings are removed in two passes, collecting IDs first so the list is not
                // changed while it is walked. Plain wall openings always go. Walls used as
                // openings go only when they have no WALL_FLAT_OPENING ancestor, that is, when
                // FindParent returns -1.
                intCollection del2DList = new intCollection();
                for (int i = partialGraphics.mObjs2D.Count - 1; i >= 0; i--)
                {
                    Obj2D obj = partialGraphics.mObjs2D[i];
                    if (obj.filterNumber == (int)eElementsToDisplay.DISPLAY_WALLS_OPENINGS)
                    {
                        del2DList.Add(obj.treeID);
                    }
                    else if (obj.filterNumber == (int)eElementsToDisplay.DISPLAY_WALLS_USED_AS_OPENING && mMdi.NcTree.NODE_FindParent(obj.treeID, (int)ProjectTree.eTreeIDs.WALL_FLAT_OPENING) == -1)
                    {
                        del2DList.Add(obj.treeID);
                    }
                }

                // Find returns one object per ID, so each listed ID removes at most one object; an
                // ID collected twice removes a second match if one is present.
                foreach (intObj id in del2DList)
                {
                    Obj2D obj = partialGraphics.Objs2D.Find(id.mVal);
                    if (obj != null)
                        partialGraphics.Objs2D.Remove(obj);
                }

                // The bounding box is taken after the openings are gone, so they do not affect the
                // centering.
                RectangleXY objsBox = partialGraphics.Objs2D.GetBox();

                // A manual scale from the wall view properties is used as is, and printManager
                // records that it was manual along with its value.
                if (mWallViewProps.mSetMeasure)
                {
                    dMasure = mWallViewProps.mValMeasure;
                    printManager.mManSet = mWallViewProps.mSetMeasure;
                    printManager.mManSetWert = mWallViewProps.mValMeasure;
                }
                else
                {
                    // Automatic scale: dz is the difference between the Get43 entries of the
                    // active layer's matrix and the wall's matrix. It is scaled by 0.01 and passed
                    // with 0.008 to GetMaximalMasure.
                    Matrix43W matWall = mProjectTree.NODE_GetMatrix(mWallID);
                    double dz = mProjectTree.NODE_GetMatrix(this.activeWallLayerID).Get43() - matWall.Get43();
                    dMasure = partialGraphics.GetMaximalMasure(0.008, dz * 0.01);
                    // Rounds to a multiple of 5 above the value: 23 gives 28.01/5 = 5.6, truncated
                    // to 5, so 25. An exact 25 gives 30.01/5 = 6.0, truncated to 6, so 30.
                    int k = (int)((dMasure + 5.01) / 5.0);
                    dMasure = k * 5.0;
                    printManager.mManSet = false;
                    printManager.mManSetWert = dMasure;
                }

                // Dividing the box center by the scale gives its position on paper, and the offset
                // moves it onto the center of the page rectangle. For example, a box centered at x
                // 5.0 with scale 25 sits at 0.2, so on a rectangle 0.4 wide centerX is 0.2 − 0.2 =
                // 0.
                VecXY objsBoxCenter = new VecXY((objsBox.Left + 0.5 * objsBox.Width) / dMasure, (objsBox.Bottom + 0.5 * objsBox.Height) / dMasure);
                VecXY pageCenter = new VecXY(partialGraphics.WidthMeter * 0.5, partialGraphics.HeightMeter * 0.5);

                centerX = pageCenter.X - objsBoxCenter.X;
                centerY = pageCenter.Y - objsBoxCenter.Y;
                partialGraphics.SetOrigin(dMasure, centerX, centerY);

                // The symbol object is removed and mSymbolID reset to -1, so the same check in
                // AddAdditionalFrontViewPartial does not fire again until mSymbolID is set
                // positive.
                if (this.mSymbolID > 0) //Symbol entfernen
                {
                    Obj2D obj = partialGraphics.Objs2D.Find(mSymbolID);
                    if (obj != null)
                        partialGraphics.Objs2D.Remove(obj);

                    this.mSymbolID = -1;
                }


                // upDownActLayer holds a 1-based layer number; it is rounded and reduced by one to
                // index mLayerIDs.
                int layerID = this.mLayerIDs[(int)System.Math.Round(this.upDownActLayer.Value) - 1].mVal;
                // Fibre direction info is added only for a wood-plate layer, and only when the
                // property asks for it.
                if ((mMdi.NcTree.NODE_GetMachineNumber(layerID) == (int)eNcObjectType.PLATE_WOOD) && mWallViewProps.mShowFiberDirection)
                {
                    this.SetWoodPlateInfos(layerID, partialGraphics);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed; mGraphics[0] and the ref outputs keep
                // whatever state they had reached.
                Globals.AddError(e);
            }
        }


        /// <summary>
        /// Draws one extra front sheet for each of the first mGraphics.mSheetCount entries of
        /// mValidLayerIDs that is not the current wall layer. dMasure is a value parameter, so
        /// scales chosen here do not reach the caller. mValidLayerIDs needs at least mSheetCount
        /// entries, and mGraphics must reach index 3 plus the number of extra sheets.
        /// </summary>
        private void AddAdditionalFrontViewPartial(VecXY pageOrigin, double dWidth, double dHeight, double dMasure, double dMargingHeigt)
        {
            try
            {
                mDisplayMode = eDisplayModes.SOLID3D_LINES_NOSURFACE_HIDDENSURFACE;

                // iterate counts only the sheets that are drawn, so skipping the current layer
                // leaves no gap in slot indices or page offsets.
                int iterate = 0;

                for (int i = 0; i < mGraphics.mSheetCount; i++)
                {
                    int layId = this.mValidLayerIDs[i];

                    if (layId != currentWallLayer)
                    {
                        iterate += 1;
                        // Each sheet repeats the main band, shifted by one page height plus margin
                        // per step. With dHeight 0.297 and a margin of 0.02, the second extra
                        // sheet is shifted by 2 × 0.317 = 0.634.
                        double dPageTop = 0.35 * dHeight + pageOrigin.Y - (dHeight + dMargingHeigt) * iterate;
                        double dPageBottom = dHeight - 0.025 - (dHeight + dMargingHeigt) * iterate;
                        double dPageLeft = pageOrigin.X + 0.025;
                        double dPageRight = dWidth * 0.8 - 0.5 * pageOrigin.X;

                        if (!mWallViewProps.showTopView && !mWallViewProps.showSideView)
                        {
                            dPageTop -= 0.02;
                            dPageBottom += 0.005;
                        }
                        if (!mWallViewProps.showSideView && !mWallViewProps.showGroundView)
                        {
                            dPageRight = dWidth - 0.5 * pageOrigin.X;
                        }

                        // Each sheet gets a fresh clone of the shared filter: hidden-surface layer
                        // entries 1 to 10 are removed and only this sheet's layer is added back,
                        // so each sheet shows the surfaces of a single layer.
                        DisplayFilter displayFilter = mLayerFilter.Clone();

                        for (int j = 1; j < 11; j++)
                            displayFilter.Remove((int)eElementsToDisplay.HSURFACE_WALLLAYERS, j);

                        displayFilter.AddFilter((int)eElementsToDisplay.HSURFACE_WALLLAYERS, layId);

                        D2DPartialGraphics partialGraph = null;

                        // With a non-empty replace collection, only the first extra slot is
                        // computed; the return then ends the loop for all remaining sheets.
                        if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
                        {
                            beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, mGraphics[3 + iterate].mViewAngles, mGraphics[3 + iterate].mObjs2D);
                            return;
                        }
                        else
                            partialGraph = mGraphics[3 + iterate];

                        partialGraph.mScreenRectMeter = new RectangleXY(dPageLeft, dPageBottom, dPageRight, dPageTop);

                        // Unlike the main view, no included objects or mValidIDs2 objects are
                        // merged here, and the no-surface mode is passed explicitly.
                        partialGraph.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, eDisplayModes.SOLID3D_LINES_NOSURFACE_HIDDENSURFACE, null, partialGraph.mViewAngles, displayFilter, null, mValidIDs, false);

                        // A null projection returns from the method, so later sheets are not drawn
                        // either.
                        if (partialGraph.Objs2D != null)
                        {
                            intCollection del2DList = new intCollection();
                            for (int o = partialGraph.mObjs2D.Count - 1; o >= 0; o--)
                            {
                                Obj2D obj = partialGraph.mObjs2D[o];
                                if (obj.filterNumber == (int)eElementsToDisplay.DISPLAY_WALLS_OPENINGS)
                                {
                                    del2DList.Add(obj.treeID);
                                }
                                else if (obj.filterNumber == (int)eElementsToDisplay.DISPLAY_WALLS_USED_AS_OPENING && mMdi.NcTree.NODE_FindParent(obj.treeID, (int)ProjectTree.eTreeIDs.WALL_FLAT_OPENING) == -1)
                                {
                                    del2DList.Add(obj.treeID);
                                }
                            }

                            foreach (intObj id in del2DList)
                            {
                                Obj2D obj = partialGraph.Objs2D.Find(id.mVal);
                                if (obj != null)
                                    partialGraph.Objs2D.Remove(obj);
                            }

                            RectangleXY objsBox = partialGraph.Objs2D.GetBox();

                            // The scale is chosen per sheet with the same rule as the main view
                            // but only overwrites the local dMasure. printManager is updated by
                            // every sheet, so the values of the last drawn sheet remain.
                            if (mWallViewProps.mSetMeasure)
                            {
                                dMasure = mWallViewProps.mValMeasure;
                                printManager.mManSet = mWallViewProps.mSetMeasure;
                                printManager.mManSetWert = mWallViewProps.mValMeasure;
                            }
                            else
                            {
                                Matrix43W matWall = mProjectTree.NODE_GetMatrix(mWallID);
                                double dz = mProjectTree.NODE_GetMatrix(this.activeWallLayerID).Get43() - matWall.Get43();
                                dMasure = partialGraph.GetMaximalMasure(0.008, dz * 0.01);
                                int k = (int)((dMasure + 5.01) / 5.0);
                                dMasure = k * 5.0;
                                printManager.mManSet = false;
                                printManager.mManSetWert = dMasure;
                            }

                            VecXY objsBoxCenter = new VecXY((objsBox.Left + 0.5 * objsBox.Width) / dMasure, (objsBox.Bottom + 0.5 * objsBox.Height) / dMasure);
                            VecXY pageCenter = new VecXY(partialGraph.WidthMeter * 0.5, partialGraph.HeightMeter * 0.5);

                            // The offsets are local here, unlike the ref outputs of
                            // AddFrontViewPartial.
                            double centerX = pageCenter.X - objsBoxCenter.X;
                            double centerY = pageCenter.Y - objsBoxCenter.Y;
                            partialGraph.SetOrigin(dMasure, centerX, centerY);

                            // Runs only while mSymbolID is still positive, for example when the
                            // main view returned before reaching its own removal.
                            if (this.mSymbolID > 0) //Symbol entfernen
                            {
                                Obj2D obj = partialGraph.Objs2D.Find(mSymbolID);
                                if (obj != null)
                                    partialGraph.Objs2D.Remove(obj);

                                this.mSymbolID = -1;
                            }

                            // The wood-plate check looks at the layer selected in upDownActLayer,
                            // not at layId, and pairs it with this sheet's graphic.
                            int layerID = this.mLayerIDs[(int)System.Math.Round(this.upDownActLayer.Value) - 1].mVal;
                            if ((mMdi.NcTree.NODE_GetMachineNumber(layerID) == (int)eNcObjectType.PLATE_WOOD) && mWallViewProps.mShowFiberDirection)
                            {
                                this.SetWoodPlateInfos(layerID, partialGraph);
                            }
                        }
                        else
                            return;
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are logged and swallowed; sheets already drawn keep their content.
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Fills mGraphics[1] using the scale dMasure and horizontal origin frontCenterX supplied
        /// by the caller; only the vertical origin is computed here. Nothing is done when the top
        /// view is switched off.
        /// </summary>
        protected virtual void AddTopViewPartial(VecXY pageOrigin, double dWidth, double dHeight, double dMasure, double frontCenterX)
        {
            try
            {
                if (!this.mWallViewProps.showTopView)
                    return;

                // Replace objects bypass layout. The cut variant is used only when the top cut is
                // enabled and both its depth and distance exceed 0.1, the same test applied below.
                if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
                {
                    if (mWallViewProps.showTopCutView && mWallViewProps.depthTopCut > 0.1 && mWallViewProps.distTopCut > 0.1)
                    {
                        beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurfaceOfReplaceObjs(mGraphics, eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE,
                                                                                                ComputeCutHOrigin(), mGraphics[1].mViewAngles, mWallViewProps.depthTopCut * 0.01, 
                                                                                                mGraphics[1].mObjs2D);
                    }
                    else
                    {
                        beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, eDisplayModes.SOLID3D_LINES_NOSURFACE_HIDDENSURFACE, null, mGraphics[1].mViewAngles, mGraphics[1].mObjs2D);
                    }

                    return;
                }
                // The top band spans page Y from pageOrigin.Y to 20% of the page height past it,
                // ahead of the front band, which begins at 35%.
                double dPageTop = pageOrigin.Y;
                double dPageBottom = 0.2 * dHeight + pageOrigin.Y;
                double dPageLeft = pageOrigin.X + 0.025;
                double dPageRight = dWidth * 0.8 - 0.5 * pageOrigin.X;

                if (!mWallViewProps.showSideView && !mWallViewProps.showGroundView)
                {
                    dPageRight = dWidth - 0.5 * pageOrigin.X;
                }

                // mHasManualClippedObjs is reset on each call and set again only when connected
                // walls are clipped below.
                D2DPartialGraphics partialGraph = mGraphics[1];
                partialGraph.mHasManualClippedObjs = false;
                partialGraph.mScreenRectMeter = new RectangleXY(dPageLeft, dPageBottom, dPageRight, dPageTop);

                // A dedicated top-view filter takes precedence over the shared layer filter.
                DisplayFilter FilterTopView = null;
                if (mTopViewFilter != null)
                {
                    FilterTopView = mTopViewFilter;
                }
                else
                {
                    FilterTopView = mLayerFilter;
                }

                // Fill and hatching switches come from the project's top-view filter item and are
                // set on mGraphics as a whole, not on this partial graphic.
                DisplayFilterItem oItem2D = mMdi.project.mFilter.GetDisplayFilterItem((int)eElementsToDisplay.DISPLAY_TOPVIEW);
                if (oItem2D != null)
                {
                    mGraphics.mbFillColor = oItem2D.mShowFillColor;
                    mGraphics.mbHatching = oItem2D.mShowHatch;
                }

                // Horizontal cut at ComputeCutHOrigin with depthTopCut scaled by 0.01, otherwise a
                // plain hidden-surface plan; mDisplayMode records which was used.
                if (mWallViewProps.showTopCutView && mWallViewProps.depthTopCut > 0.1 && mWallViewProps.distTopCut > 0.1)
                {
                    mDisplayMode = eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE;
                    partialGraph.mObjs2D = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE, mValidIDs,
                                                                                                                FilterTopView, ComputeCutHOrigin(), partialGraph.mViewAngles, mWallViewProps.depthTopCut * 0.01);
                }
                else
                {
                    mDisplayMode = eDisplayModes.SOLID3D_LINES_NOSURFACE_HIDDENSURFACE;
                    partialGraph.mObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraph.mViewAngles,
                                                                                            FilterTopView, null, mValidIDs, false);
                }

                // Connected walls stay enabled only while IsSoundAvailable(7001) is true. The
                // property itself is overwritten, so a false result also turns the option off for
                // later calls.
                if (mWallViewProps.mShowConnectedWalls)
                {
                    mWallViewProps.mShowConnectedWalls = beaverMDI.mSounder.IsSoundAvailable(7001);
                }

                // Without connected walls, the mValidIDs2 objects are projected the same way as
                // the base view and appended with wall-layer number -1.
                if (mValidIDs2 != null && !mWallViewProps.mShowConnectedWalls)//mValidIDs kann null sein, dann auch mValidIDs2
                {
                    Obj2DList tmpObjs2D;
                    if (mWallViewProps.showTopCutView && mWallViewProps.depthTopCut > 0.1 && mWallViewProps.distTopCut > 0.1)
                    {

                        tmpObjs2D = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE, mValidIDs2,
                                                                                                FilterTopView, ComputeCutHOrigin(), partialGraph.mViewAngles, mWallViewProps.depthTopCut * 0.01);
                    }
                    else
                    {
                        tmpObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraph.mViewAngles,
                                                                            FilterTopView, null, mValidIDs2, false);
                    }

                    foreach (Obj2D obj in tmpObjs2D)
                    {
                        obj.wallLayerNumber = -1;
                    }
                    partialGraph.mObjs2D.Add(tmpObjs2D);
                }
                else if (mValidIDs != null && mWallViewProps.mShowConnectedWalls)
                {
                    Obj2DList tmpObjs2D;
                    if (mWallViewProps.showTopCutView && mWallViewProps.depthTopCut > 0.1 && mWallViewProps.distTopCut > 0.1)
                    {
                        tmpObjs2D = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, eDisplayModes.SOLID3D_LINES_CLIPPED_HIDDENSURFACE, mValidIDs,
                                                                                                mCrossWallsFilter, ComputeCutHOrigin(), partialGraph.mViewAngles, mWallViewProps.depthTopCut * 0.01);
                    }
                    else
                    {
                        tmpObjs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, partialGraph.mViewAngles,
                                                                                mCrossWallsFilter, null, mValidIDs, false);
                    }

                    //alle benutzten Objekte entfernen
                    for (int i = tmpObjs2D.Count - 1; i >= 0; i--)
                    {
                        // Walking backwards keeps indices valid while removing. Objects of this
                        // wall, and objects whose tree ID is already in the base projection, are
                        // dropped; the rest are marked with wall-layer number -1 before being
                        // appended.
                        Obj2D obj = tmpObjs2D[i];
                        if (mProjectTree.NODE_FindParent(obj.mTreeID, (int)eNcObjectType.WALL) == this.mWallID)
                        {
                            tmpObjs2D.Remove(obj);
                            continue;
                        }

                        foreach (Obj2D obj2D in partialGraph.mObjs2D)
                        {
                            if (obj2D.mTreeID == obj.treeID)
                            {
                                tmpObjs2D.Remove(obj);
                                break;
                            }
                        }

                        obj.wallLayerNumber = -1;
                    }
                    partialGraph.mObjs2D.Add(tmpObjs2D);
                }

                // An empty list ends the method before scaling, crosses and the triangle.
                if (partialGraph.mObjs2D.Count == 0)
                    return;

                // Unlike the front view, every wall used as an opening is removed here, with no
                // WALL_FLAT_OPENING check.
                intCollection del2DList = new intCollection();

                for (int i = partialGraph.mObjs2D.Count - 1; i >= 0; i--)
                {
                    Obj2D obj = partialGraph.mObjs2D[i];

                    if (obj.filterNumber == (int)eElementsToDisplay.DISPLAY_WALLS_OPENINGS)
                    {
                        del2DList.Add(obj.treeID);
                    }
                    else if (obj.filterNumber == (int)eElementsToDisplay.DISPLAY_WALLS_USED_AS_OPENING)
                    {
                        del2DList.Add(obj.treeID);
                    }
                }

                foreach (intObj id in del2DList)
                {
                    Obj2D obj = partialGraph.Objs2D.Find(id.mVal);
                    if (obj != null)
                        partialGraph.Objs2D.Remove(obj);
                }

                Obj2DList clipObjs2D = null;
                RectangleXY objsBox;
                if (mWallViewProps.mShowConnectedWalls)
                {
                    // Connected walls are clipped by hand below, and this flag on the partial
                    // graphic records that.
                    partialGraph.mHasManualClippedObjs = true;

                    // IDs in the wall's own subtree are kept whole; all other objects are clipped
                    // to a box around the wall.
                    longArrayW subTreeIDs = mProjectTree.BOUGH_GetComNodeIDs(mWallID);

                    // The wall is made current before the following NODE_ calls that pass -1; keep
                    // this order.
                    mProjectTree.NODE_SetAsCurrent(mWallID);

                    // Clip box in view coordinates: it starts at the wall's axis point, spans
                    // parameter 0 along X, is scaled by 0.01 and is padded by 0.3 on every side.
                    // An axis x of 200 with parameter 0 of 600 gives X from 1.7 to 8.3.
                    VecXY clipminVec = partialGraph.mViewAngles.GetViewMatrix().MultPoint2(mProjectTree.NODE_GetAxisPoint(-1, mViewInside, false, true));
                    VecXY clipmaxVec = new VecXY(clipminVec.X + mProjectTree.NODE_ParameterGet(-1, 0), clipminVec.Y);
                    clipminVec.X = clipminVec.X * 0.01 - 0.3;
                    clipminVec.Y = clipminVec.Y * 0.01 - 0.3;
                    clipmaxVec.X = clipmaxVec.X * 0.01 + 0.3;
                    clipmaxVec.Y = clipmaxVec.Y * 0.01 + 0.3;
                    // Parameter 1, also scaled by 0.01, widens the box on one side only: below the
                    // minimum Y when mViewInside is set, above the maximum Y otherwise.
                    if (mViewInside)
                    {
                        clipminVec.Y -= mProjectTree.NODE_ParameterGet(-1, 1) * 0.01;
                    }
                    else
                    {
                        clipmaxVec.Y += mProjectTree.NODE_ParameterGet(-1, 1) * 0.01;
                    }

                    clipObjs2D = new Obj2DList();
                    // Own-subtree objects are kept only if their wall layer is in mValidLayerIDs
                    // or all layers are requested. Clipped pieces of other objects inherit filter
                    // number, material and tree ID and get wall-layer number -1.
                    foreach (Obj2D obj in partialGraph.mObjs2D)
                    {
                        if (subTreeIDs.Contains(obj.mTreeID))
                        {
                            if (this.mValidLayerIDs.Contains(obj.wallLayerNumber) || mWallViewProps.mShowAllLayerDA)
                                clipObjs2D.Add(obj);
                        }
                        else
                        {
                            Obj2DList res = obj.Clip(clipminVec, clipmaxVec);
                            if (res != null)
                            {
                                foreach (Obj2D obj2D in res)
                                {
                                    obj2D.wallLayerNumber = -1;
                                    obj2D.mFilterNumber = obj.mFilterNumber;
                                    obj2D.mMaterialItem = obj.mMaterialItem;
                                    obj2D.mTreeID = obj.mTreeID;
                                }
                                clipObjs2D.Add(res);
                            }
                        }
                    }
                    // The box, and with it the vertical centering, uses only the kept and clipped
                    // objects.
                    objsBox = clipObjs2D.GetBox();
                }
                else
                {
                    objsBox = partialGraph.mObjs2D.GetBox();
                }
                // Same centering rule as the front view but in Y only; X uses frontCenterX as
                // passed.
                partialGraph.SetOrigin(dMasure, frontCenterX, partialGraph.HeightMeter * 0.5 - (objsBox.Bottom + 0.5 * objsBox.Height) / dMasure);

                // The clipped list replaces the projection only after the origin has been set from
                // its box.
                if (clipObjs2D != null)
                {
                    partialGraph.mObjs2D = clipObjs2D;
                }

                // Objects from the three crossing filters are gathered by unique tree ID and
                // handed to SetStudCrosses together with this graphic.
                if (mWallViewProps.mShowCrosses)
                {
                    List<int> idList = new List<int>();
                    foreach (Obj2D val in partialGraph.mObjs2D)
                    {
                        if (val.mFilterNumber == (int)eElementsToDisplay.DISPLAY_CROSSING_MID || val.mFilterNumber == (int)eElementsToDisplay.DISPLAY_CROSSING_LEFT || val.mFilterNumber == (int)eElementsToDisplay.DISPLAY_CROSSING_RIGHT)
                        {
                            if (!idList.Contains(val.mTreeID))
                                idList.Add(val.mTreeID);
                        }
                    }

                    if (idList != null && idList.Count > 0)
                        this.SetStudCrosses(idList, partialGraph);
                }

                //nur wenn kein Replace vorhanden ist, weil erzeugte Grafik nicht zum Replace passt.
                if (beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
                    this.TopSideViewTriangle(partialGraph, true);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }
    }
}
