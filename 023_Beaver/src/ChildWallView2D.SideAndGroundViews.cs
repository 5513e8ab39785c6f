/*
 * Builds the side partial view (slot 2) and the ground top view (slot 3) of the wall drawing,
 * using hidden-surface or sectional 2D objects from beaverMDI.D3DModelCache. Each Add method
 * creates its partial when needed, fits it into a band of the page, and then adds purple marker
 * triangles, hinge-axis polygons, layer texts or stud crosses to mGraphics.theAutoMeasureObjs
 * rather than to the partial's own object list. Both Add methods call SetOrigin before any
 * triangle is placed, because PlaceTriangleLines and the hinge code map points through the
 * partial's mTransMatrix. The two Init methods build the display filters that the side and top
 * views read. Shared state includes mGraphics, mDisplayMode, mWallViewProps, mWallID and the
 * valid-ID lists.
 */
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.View3D.XModel;
using DevComponents.DotNetBar;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using Beaver.Intern.Views;

namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        #region ---------------Partitial Views--------------------

        /// <summary>
        /// Clears slot 2 when the side view is switched off. The view angles (0, rotZ + 90) and the
        /// scale are set only when the slot is created, so later changes to mVisualAngles.rotZ do
        /// not reach an existing partial. A null pageOrigin still creates the partial but computes
        /// no geometry.
        /// </summary>
        protected virtual void AddSideViewPartial(VecXY pageOrigin, Double dWidth, Double dHeight, Double dMasure, Double frontCenterY)
        {
            try
            {
                if (!mWallViewProps.showSideView)
                {
                    mGraphics.mPartials[2] = null;
                    return;
                }

                if (mGraphics[2] == null)
                {
                    mGraphics.mPartials[2] = new D2DPartialGraphics(mGraphics);
                    mGraphics[2].mViewAngles = new VisualAngles(0.0, mVisualAngles.rotZ + 90.0, eViewTypes.round);
                    mGraphics[2].mMasure = mPrintData.mSetMasure;
                }

                if (pageOrigin == null)
                {
                    return;
                }

                // Page band for the side view. With dWidth 0.42, dHeight 0.297 and origin (0,0),
                // the values are hMax = 0.10395, hMin = 0.272 and wkaZ = 0.357. The top of this
                // band, 0.35 * dHeight, is the same value the ground view uses as its hMin.
                Double hMax = 0.35 * dHeight + pageOrigin.Y;
                Double hMin = dHeight - 0.025;
                Double wkaZ = dWidth * 0.85;

                D2DPartialGraphics p = mGraphics[2];

                // The local variable refers to the same filter object, so the Remove(2, 70031)
                // below changes mSideViewFilter, or mLayerFilter when no side filter was
                // initialised, for every later user of that filter.
                DisplayFilter localSideViewFilter = null;

                if (mSideViewFilter != null)
                {
                    localSideViewFilter = mSideViewFilter;
                }
                else
                {
                    localSideViewFilter = mLayerFilter;
                }

                // The fill and hatch flags from project filter item 2 are written to mGraphics as
                // a whole, not only to this partial.
                DisplayFilterItem dFilter = mMdi.project.mFilter.GetDisplayFilterItem(2);

                if (dFilter != null)
                {
                    mGraphics.mbFillColor = dFilter.mShowFillColor;
                    mGraphics.mbHatching = dFilter.mShowHatch;
                }



                // When the cache holds replacement objects, their 2D result is written into
                // p.mObjs2D. This branch sets no screen rectangle, removes no planks, sets no
                // origin and draws no triangle.
                if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
                {
                    // A cut section is drawn only if the cut view is on and both depth and
                    // distance exceed 0.1. Depth is scaled by 0.01, so a depthSideCut of 20 is
                    // passed as 0.2.
                    if (mWallViewProps.showSideCutView && (mWallViewProps.depthSideCut > 0.1 && mWallViewProps.distSideCut > 0.1))
                    {
                        mDisplayMode = eDisplayModes.TOP_CUT_SECTIONAL_DRAWING;
                        beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurfaceOfReplaceObjs(mGraphics, eDisplayModes.TOP_CUT_SECTIONAL_DRAWING, ComputeCutVOrigin(p.mViewAngles), p.mViewAngles, mWallViewProps.depthSideCut * 0.01, p.mObjs2D);
                    }
                    else
                    {
                        mDisplayMode = eDisplayModes.HIDDEN_SURFACE_BODY_EDGE;
                        beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, p.mViewAngles, p.mObjs2D);
                    }
                }
                else
                {
                    p.mScreenRectMeter = new RectangleXY(wkaZ, hMin, dWidth + pageOrigin.X, hMax);

                    localSideViewFilter.Remove(2, 70031);

                    if (mWallViewProps.showSideCutView && mWallViewProps.depthSideCut > 0.1 && mWallViewProps.distSideCut > 0.1)
                    {
                        mDisplayMode = eDisplayModes.TOP_CUT_SECTIONAL_DRAWING;
                        p.mObjs2D = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, eDisplayModes.TOP_CUT_SECTIONAL_DRAWING, mValidIDs, localSideViewFilter, ComputeCutVOrigin(p.mViewAngles), p.mViewAngles, mWallViewProps.depthSideCut * 0.01);

                    }
                    else
                    {
                        mDisplayMode = eDisplayModes.HIDDEN_SURFACE_BODY_EDGE;
                        p.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, p.mViewAngles, localSideViewFilter, null, mValidIDs, false);
                    }

                    // Objects for the second ID set are computed in the same mode and appended.
                    // Their wallLayerNumber is set to -1, so SetStudCrosses draws their crosses
                    // light gray and shows them whatever the layer buttons say.
                    if (mValidIDs2 != null)
                    {
                        Obj2DList objS;
                        if (mWallViewProps.showSideCutView && mWallViewProps.depthSideCut > 0.1 && mWallViewProps.distSideCut > 0.1)
                        {
                            objS = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, eDisplayModes.TOP_CUT_SECTIONAL_DRAWING, mValidIDs2, localSideViewFilter, ComputeCutVOrigin(p.mViewAngles), p.mViewAngles, mWallViewProps.depthSideCut * 0.01);

                        }
                        else
                        {
                            objS = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, p.mViewAngles, localSideViewFilter, null, mValidIDs2, false);

                        }
                        foreach (Obj2D obj in objS)
                        {
                            obj.wallLayerNumber = -1;
                        }
                        p.mObjs2D.Add(objS);
                    }


                    //remove cuttet planks
                    if (p.mObjs2D.Count == 0)
                    {
                        // An empty result leaves the partial without an origin and without a
                        // triangle.
                        return;
                    }

                    // IDs are collected first and removed afterwards, so the list is not changed
                    // while it is being enumerated. Each collected entry triggers one Find and one
                    // Remove by tree ID.
                    if (p.Objs2D != null)
                    {
                        intCollection delIds = new intCollection();

                        foreach (Obj2D o2D in p.Objs2D)
                        {
                            if (o2D.filterNumber == 70001)
                            {
                                delIds.Add(o2D.treeID);
                            }
                            else if (o2D.filterNumber == 70031)
                            {
                                delIds.Add(o2D.treeID);
                            }
                        }

                        foreach (intObj o in delIds)
                        {
                            Obj2D oTmp = p.Objs2D.Find(o.mVal);
                            if (oTmp != null)
                            {
                                p.Objs2D.Remove(oTmp);
                            }
                        }
                    }


                    //x offset
                    RectangleXY b2D = p.Objs2D.GetBox();
                    // hP1 is the drawing's left edge plus 1% of its width, in page units. The new
                    // x origin puts that point 5% into the partial width, and y follows the front
                    // view's centre. For example, Left 2.0, Width 4.0, dMasure 50 and WidthMeter
                    // 0.063 give hP1 = 0.0408 and an x origin of 0.00315 - 0.0408 = -0.03765.
                    Double hP1 = (b2D.Left + 0.01 * b2D.Width) / dMasure; //01% for outside line
                    p.SetOrigin(dMasure, p.WidthMeter * 0.05 - hP1, frontCenterY);
                }

                // The replacement-object branch above has already returned with no origin set, so
                // the triangle is placed only on the normal path.
                if (beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
                {
                    SetSideViewTriangle(p);
                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Builds slot 3 as a view from above (angles 90, 0) of the storey walls in mStoreyWallIds,
        /// with no display filter. mDisplayMode is set to hidden-surface before any early return.
        /// </summary>
        protected virtual void AddGroundTopViewPartial(VecXY pageOrigin, Double dWidth, Double dHeight)
        {
            try
            {
                if (!mWallViewProps.showGroundView)
                {
                    mGraphics.mPartials[3] = null;
                    return;
                }

                mDisplayMode = eDisplayModes.HIDDEN_SURFACE_BODY_EDGE;

                if (mGraphics[3] == null)
                {
                    mGraphics.mPartials[3] = new D2DPartialGraphics(mGraphics);
                    mGraphics[3].mViewAngles = new VisualAngles(90.0, 0.0, eViewTypes.round);
                }

                if (pageOrigin == null)
                {
                    return;
                }

                // The band runs from 0.04 above the page origin up to 0.35 * dHeight, directly
                // under the side view. Its right edge is 0.005 short of the page width.
                Double hMax = pageOrigin.Y + 0.04;
                Double hMin = 0.35 * dHeight + pageOrigin.Y;
                Double wkaZ = dWidth * 0.85;


                D2DPartialGraphics p = null;


                // With replacement objects, only their hidden surface is computed. There is no
                // centring, no hinge polygons and no triangle.
                if (beaverMDI.D3DModelCache.replaceObjCollection.Count != 0)
                {
                    beaverMDI.D3DModelCache.ComputeHiddenSurfaceOfReplaceObjs(mGraphics, mDisplayMode, null, mGraphics[3].mViewAngles, mGraphics[3].mObjs2D);
                    return;
                }


                p = mGraphics[3];
                p.mScreenRectMeter = new RectangleXY(wkaZ, hMin, dWidth + pageOrigin.X - 0.005, hMax);
                p.Objs2D = beaverMDI.D3DModelCache.ComputeHiddenSurface(mGraphics, mDisplayMode, null, p.mViewAngles, null, null, mStoreyWallIds, false);


                // Move Center




                RectangleXY r2D = p.Objs2D.GetBox();
                // A scale below 0.02 falls back to 1.0 before the box is divided by it. The
                // drawing centre is then shifted onto the partial centre. Example: box Left 10,
                // Width 6, Bottom 2, Height 4 at scale 100 gives a centre of (0.13, 0.04). A
                // partial of 0.06 by 0.1 has its middle at (0.03, 0.05), so the shift is (-0.10,
                // 0.01).
                Double masureTmp = p.GetMaximalMasure(0.0001);
                if (masureTmp < 0.02)
                {
                    masureTmp = 1.0;
                }

                VecXY compCM = new VecXY((r2D.Left + 0.5 * r2D.Width) / masureTmp, (r2D.Bottom + 0.5 * r2D.Height) / masureTmp);
                VecXY mpCM = new VecXY(p.WidthMeter * 0.5, p.HeightMeter * 0.5);
                Double deltaX = mpCM.X - compCM.X;
                Double deltaY = mpCM.Y - compCM.Y;

                p.SetOrigin(masureTmp, deltaX, deltaY);



                if (beaverMDI.D3DModelCache.replaceObjCollection.Count == 0)
                {
                    // Draw the triangle on the hinge axis in this view and add the hinge axis x number offset
                    // Select the Storey Wall

                    Polygon2D selWall = null;

                    // Each symbol object in the view gets a hinge-axis band. Only the first line
                    // of the symbol is used, and symbols whose first line is not an Obj2DLine are
                    // skipped.
                    Int32 countP = p.Objs2D.Count;
                    for (Int32 i = 0; i < countP; i++)
                    {
                        Obj2DSymbol auxTextSym = p.Objs2D[i] as Obj2DSymbol;
                        if (auxTextSym != null)
                        {

                            // The band width is the wall's sizeY scaled by 0.01 and divided by the
                            // partial scale. This is the same sizeY-based offset that
                            // SetGroundViewTriangleToCurrentWall uses for the inside axis.
                            Double xOffsetHingeAxis = (new FormularCut(beaverMDI.NcTree, auxTextSym.mTreeID, ePageTypes.ePage_Std)).sizeY * 0.01 / p.mMasure;

                            Obj2DLine auxLine = auxTextSym.Lines[0] as Obj2DLine;
                            //Move points to Y -offest
                            if (auxLine != null)
                            {
                                // Compute Hingeaxis
                                VecXY regP1 = p.mTransMatrix.MultPoint2(auxLine.mP1);
                                // The endpoints are mapped to page coordinates and then moved in
                                // parallel by the negative offset. The four points go P1, P2,
                                // moved P2, moved P1, so the polygon outline runs around the band
                                // without crossing itself.
                                VecXY regP2 = p.mTransMatrix.MultPoint2(auxLine.mP2);
                                LineXY moveAuxLine = LineXY.LineMoveParallel(regP1, regP2, -xOffsetHingeAxis);
                                VecXY[] pos = { regP1, regP2, moveAuxLine.mP2, moveAuxLine.mP1 };
                                Polygon2D auxPolygon = new Polygon2D(p, null, pos);

                                // Colour 41000 comes from the material definitions. The
                                // transparent fill leaves the drawn wall visible underneath, and
                                // the copied filter number and tree ID tie the band to its wall.
                                auxPolygon.mEdgeColor = beaverMDI.project.MatDefs.getColor(41000);
                                auxPolygon.mFillColor = Color.Transparent;
                                auxPolygon.filterNumber = auxTextSym.filterNumber;
                                auxPolygon.mTreeID = auxTextSym.treeID;

                                //if is selected wall
                                if (auxTextSym.treeID == mWallID)
                                {
                                    auxPolygon.mEdgeColor = System.Drawing.Color.Red;
                                    selWall = auxPolygon;
                                }
                                else
                                {
                                    // Auto measure tooltips
                                    mGraphics.theAutoMeasureObjs.Add(auxPolygon);
                                }
                            }
                        }
                    }

                    mGraphics.theAutoMeasureObjs.Add(selWall);
                    SetGroundViewTriangleToCurrentWall(p);
                }

            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Places the purple triangle on the current wall's axis in the ground view. Nothing is
        /// drawn if the wall node cannot be made current. The axis is taken at sizeY with an offset
        /// of -0.003 when viewing from inside, or the default axis with +0.003 when viewing from
        /// outside.
        /// </summary>
        protected virtual void SetGroundViewTriangleToCurrentWall(D2DPartialGraphics p)
        {
            try
            {
                if (p == null)
                {
                    return;
                }

                NCTreeStructW tree = beaverMDI.NcTree;
                if (tree.NODE_SetAsCurrent(mWallID))
                {

                    FormularCut wkaO = new FormularCut(tree, mWallID, ePageTypes.ePage_Std);

                    EqRay wkaE;
                    Double dA;
                    if (mViewInside)
                    {

                        wkaE = wkaO.GetAxis(wkaO.sizeY, 0);
                        dA = -0.003; // Negative = Girder on the external side

                    }
                    else
                    {
                        wkaE = wkaO.GetAxis();
                        dA = 0.003;
                    }

                    // In selection-only mode with selected IDs, the axis is replaced by a ray from
                    // the selection box minimum to its maximum.
                    if (mOnlySelectionTimbers && mValidIDs != null && mValidIDs.GetCount() != 0)
                    {
                        VecXYZ min = null;
                        VecXYZ max = null;
                        GetBox(ref min, ref max, wkaE);

                        wkaE = new EqRay(true, min, max);

                    }


                    VecXY dir = VecXY.Normalize(new VecXY(wkaE.Dir));
                    // The apex is the axis midpoint scaled by 0.01. The base is 0.0015 * masure to
                    // either side of it along the axis and is then moved sideways by dA * masure.
                    // At masure 50 this gives a half-base of 0.075 and a side shift of 0.15, or
                    // -0.15 for the inside view.
                    VecXY mpCM = new VecXY(wkaE.Org + wkaE.Dir * 0.5) * 0.01;

                    VecXY p1 = mpCM - dir * 0.0015 * p.masure;
                    VecXY p2 = mpCM + dir * 0.0015 * p.masure;


                    LineXY aux = LineXY.LineMoveParallel(p1, p2, dA * p.masure);

                    PlaceTriangleLines(p, mpCM, aux.mP1, aux.mP2);
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

        }

        /// <summary>
        /// Places the side-view triangle pointing at the left edge of the drawing, at the vertical
        /// centre of the drawing's box (0 when GetBox returns null). Points are in the partial's
        /// own coordinates, and PlaceTriangleLines maps them to the page.
        /// </summary>
        protected virtual void SetSideViewTriangle(D2DPartialGraphics p)
        {
            try
            {
                if (p == null)
                {
                    return;
                }

                NCTreeStructW tree = beaverMDI.NcTree;
                if (tree.NODE_SetAsCurrent(mWallID))
                {

                    FormularCut wkaO = new FormularCut(tree, mWallID, ePageTypes.ePage_Std);

                    Double dA;
                    
                    Double yCenter = 0;
                    RectangleXY r2D = p.mObjs2D.GetBox();
                    wkaO.GetAxis();
                    if (r2D != null)
                    {
                        yCenter = r2D.centerPt.Y;
                    }
                    VecXY mpG1 = new VecXY(r2D.Left, yCenter);
                    // dA is 0.005 page units times the scale. At mMasure 50, dA is 0.25, so an
                    // apex at (2.0, 1.0) gives base points (1.75, 1.125) and (1.75, 0.875): a
                    // triangle 0.25 deep and 0.25 high.
                    dA = 0.005;
                    dA *= p.mMasure;
                    VecXY p1 = new VecXY(mpG1.X - dA, mpG1.Y + 0.5 * dA);
                    VecXY p2 = new VecXY(mpG1.X - dA, mpG1.Y - 0.5 * dA);


                    PlaceTriangleLines(p, mpG1, p1, p2);
                }
            }
            catch (Exception efe)
            {
                Globals.AddError(efe);
            }

        }

        /// <summary>
        /// Places a triangle below the drawing's bottom edge, pointing up at it. In the top view,
        /// it can also write the layer-value text for each bough of the active layer.
        /// </summary>
        protected virtual void TopSideViewTriangle(D2DPartialGraphics p, Boolean isTopView = false)
        {
            try
            {
                if (p == null)
                {
                    return;
                }

                NCTreeStructW tree = beaverMDI.NcTree;

                if (tree.NODE_SetAsCurrent(mWallID))
                {
                    Double dA;

                    RectangleXY r2D;



                    // The whole box is used in the top view when body contours are hidden, or in
                    // selection-only mode. Otherwise the box is limited by GetBox(40000, 40009).
                    if ((isTopView && !mLayerFilter.GetDisplayFilterItem(5).mShowContour)  || mOnlySelectionTimbers)
                    {
                        r2D = p.mObjs2D.GetBox();
                    }
                    else
                    {
                        r2D = p.mObjs2D.GetBox(40000, 40009);
                    }

                    VecXY mpG1;
                    VecXY centerP = r2D.centerPt;
                    // In the top view, the apex x comes from the centre of partial 0's objects, so
                    // the triangle lines up with that view. The apex y is always this partial's
                    // box bottom.
                    if (isTopView)
                    {
                       centerP = mGraphics[0].mObjs2D.GetBox().centerPt;
                    }
                    mpG1 = new VecXY(centerP.X, r2D.Bottom);
                    dA = 0.005;
                    dA *= p.mMasure;

                    VecXY p1;
                    VecXY p2;


                    if (!mViewInside)
                    {
                        p1 = new VecXY(mpG1.X - 0.5 * dA, mpG1.Y - dA);
                        p2 = new VecXY(mpG1.X + 0.5 * dA, mpG1.Y - dA);

                    }
                    else
                    {
                        p1 = new VecXY(mpG1.X - 0.5 * dA, mpG1.Y - dA);
                        p2 = new VecXY(mpG1.X + 0.5 * dA, mpG1.Y - dA);

                    }

                    // draw the triangle
                    PlaceTriangleLines(p, mpG1, p1, p2);

                    //Draw the side layer informations.
                    if (isTopView && mWallViewProps.mShowLayerInfo)
                    {
                        // The active layer comes from the spinner, rounded and reduced by 1 to
                        // make a zero-based index. A value of 3 selects mLayerIDs[2]. Bough IDs of
                        // type 10506 are read below that layer.
                        longArrayW boughs = mMdi.NcTree.BOUGH_GetTreeIDArray(mLayerIDs[(Int32)Math.Round(upDownActLayer.Value) - 1].mVal, 10506, 10506);

                        for (int i = 0; i < boughs.Count; i++)
                        {
                            // Value of nodeID
                            String value = "";

                            if (!mViewInside)
                            {
                                // Outside views show the user part of the attribute (option 1).
                                // Inside views show the calculated part (option 0).
                                value = getValue(1, (int)boughs.ItemVal(i));
                            }
                            else
                            {
                                value = getValue(0, (int)boughs.ItemVal(i));
                            }

                            // Text is written only for values longer than one character, so the
                            // empty string that getValue returns on failure is skipped. The anchor
                            // is computed from the same box and triangle values on every pass, so
                            // every bough's text gets the same position.
                            if (value.Length > 1)
                            {
                                // The box's left-bottom corner is mapped to the page, moved 0.003
                                // to the right, and set at the triangle's height using p2.Y and
                                // half of the apex-to-base distance. Text is placed right-middle
                                // (ePP_RM) at that point.
                                VecXYZ rP = new VecXYZ(r2D.mPointMin.X, r2D.Bottom, 0);

                                p.mTransMatrix.TransPoint(rP);



                                rP = new VecXYZ(rP.X + 0.003, p2.Y - (mpG1.Y - p1.Y) * 0.5, rP.Z);


                                Obj2DTextMM texto2D = new Obj2DTextMM(value, (Int32)CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.ePP_RM, rP, 0.0, null);
                                // The text is attached to mGraphics[PartialItem], not to the
                                // partial p passed in, and is tagged with filter number 81041.
                                texto2D.partialGraphics = mGraphics[PartialItem];

                                texto2D.mFilterNumber = 81041;
                                if (mWallViewProps.mUseLayerColor)
                                {
                                    // When layer colours are used, the colour uses the same
                                    // zero-based layer index as above. Otherwise the text is blue.
                                    texto2D.mEdgeColor = texto2D.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[(Int32)Math.Round(upDownActLayer.Value) - 1]);
                                }
                                else
                                {
                                    texto2D.mEdgeColor = texto2D.mFillColor = Color.Blue;
                                }
                                //Auto measure tooltip
                                mGraphics.theAutoMeasureObjs.Add(texto2D);
                            }


                        }

                    }




                }
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }

        }

        /// <summary>
        /// Reads the node's LayerValueOption attribute as four semicolon-separated fields:
        /// show-calc flag, show-user flag, calc value, user value. Option 1 uses the user pair and
        /// any other option uses the calc pair. Example: "1;0;12;" with option 0 gives the
        /// "visible" string plus " (12)". With option 1 it gives only the "notVisible" string. A
        /// null attribute, or fewer than four fields (the index error is caught), gives "".
        /// </summary>
        protected String getValue(int option, int nodeID)
        {
            try
            {
                String atrVal = mMdi.NcTree.NODE_AttribGet("LayerValueOption", nodeID);

                if (atrVal != null)
                {
                    String[] atr = atrVal.Split(';');

                    bool show_calc = (atr[0] == "1");
                    bool show_user = (atr[1] == "1");
                    String calc_value = atr[2];
                    String user_value = atr[3];
                    String retval = "";

                    if (option == 1)
                    {
                        if (show_user)
                        {
                            retval = mMdi.StrMan.FindStringByKey("visible");
                        }
                        else
                        {
                            retval = mMdi.StrMan.FindStringByKey("notVisible");
                        }
                        if (user_value != "")
                        {
                            retval += " (" + user_value + ")";
                        }
                    }
                    else
                    {
                        if (show_calc)
                        {
                            retval = mMdi.StrMan.FindStringByKey("visible");
                        }
                        else
                        {
                            retval = mMdi.StrMan.FindStringByKey("notVisible");
                        }
                        if (calc_value != "")
                        {
                            retval += " (" + calc_value + ")";
                        }
                    }
                    return retval;
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }

            return "";
        }

        /// <summary>
        /// Maps the apex and both base points through the partial's transform, then adds three
        /// purple lines (apex to p1, apex to p2, p1 to p2) to theAutoMeasureObjs. Callers must pass
        /// coordinates from before the transform and must call this after the origin is set. Any
        /// null argument means nothing is drawn.
        /// </summary>
        protected void PlaceTriangleLines(D2DPartialGraphics p, VecXY middle, VecXY p1, VecXY p2)
        {
            try
            {
                if (p == null || middle == null || p1 == null || p2 == null)
                {
                    return;
                }
                p.mTransMatrix.TransPoint(p1);
                p.mTransMatrix.TransPoint(p2);
                p.mTransMatrix.TransPoint(middle);

                Line2D l1 = new Line2D(middle, p1);
                l1.mEdgeColor = Color.Purple;
                l1.partialGraphics = p;


                Line2D l2 = new Line2D(middle, p2);
                l2.mEdgeColor = Color.Purple;
                l2.partialGraphics = p;


                Line2D l3 = new Line2D(p1, p2);
                l3.mEdgeColor = Color.Purple;
                l3.partialGraphics = p;

                mGraphics.theAutoMeasureObjs.Add(l1);
                mGraphics.theAutoMeasureObjs.Add(l2);
                mGraphics.theAutoMeasureObjs.Add(l3);

            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Builds filter item 5 for the top view from a fixed list of layer and type numbers. The
        /// list matches InitSideViewFilter's apart from the extra 12000 entry. Contour display is
        /// copied from the main filter's item 5, on only when that item is both shown and
        /// contoured. Each call replaces mTopViewFilter.
        /// </summary>
        protected virtual void InitTopViewFilter()
        {
            try
            {
                DisplayFilterItem dfi = new DisplayFilterItem(5, true);
                dfi.mEntrys.Add(1);
                dfi.mEntrys.Add(2);
                dfi.mEntrys.Add(3);
                dfi.mEntrys.Add(4);
                dfi.mEntrys.Add(5);
                dfi.mEntrys.Add(6);
                dfi.mEntrys.Add(7);
                dfi.mEntrys.Add(8);
                dfi.mEntrys.Add(9);
                dfi.mEntrys.Add(CONST_MAXLAYERCOUNT);
                dfi.mEntrys.Add(10129);
                dfi.mEntrys.Add(10002);
                dfi.mEntrys.Add(10203);
                dfi.mEntrys.Add(10121);
                dfi.mEntrys.Add(10123);
                dfi.mEntrys.Add(10122);
                dfi.mEntrys.Add(10133);
                dfi.mEntrys.Add(10130);
                dfi.mEntrys.Add(10125);
                dfi.mEntrys.Add(10124);
                dfi.mEntrys.Add(10131);
                dfi.mEntrys.Add(40001);
                dfi.mEntrys.Add(10129);
                dfi.mEntrys.Add(40002);
                dfi.mEntrys.Add(10002);

                dfi.mEntrys.Add(10003);
                dfi.mEntrys.Add(40003);
                dfi.mEntrys.Add(10126);
                dfi.mEntrys.Add(40006);
                dfi.mEntrys.Add(10127);
                dfi.mEntrys.Add(40004);
                dfi.mEntrys.Add(10506);
                dfi.mEntrys.Add(40008);
                dfi.mEntrys.Add(40007);


                dfi.mEntrys.Add(12000);

                DisplayFilterItem orgBodyContour = mDisplayFilter.GetDisplayFilterItem(5);
                if (orgBodyContour != null)
                {
                    dfi.mShowContour = orgBodyContour.mShowContour && orgBodyContour.mShow;
                }

                mTopViewFilter = new DisplayFilter();
                mTopViewFilter.AddFilter(dfi);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Builds mSideViewFilter with the same entries as the top-view filter except 12000.
        /// AddSideViewPartial uses it when set and otherwise falls back to mLayerFilter. Each call
        /// replaces the previous filter object.
        /// </summary>
        protected virtual void InitSideViewFilter()
        {
            try
            {
                DisplayFilterItem dfi = new DisplayFilterItem(5, true);

                dfi.mEntrys.Add(1);
                dfi.mEntrys.Add(2);
                dfi.mEntrys.Add(3);
                dfi.mEntrys.Add(4);
                dfi.mEntrys.Add(5);
                dfi.mEntrys.Add(6);
                dfi.mEntrys.Add(7);
                dfi.mEntrys.Add(8);
                dfi.mEntrys.Add(9);
                dfi.mEntrys.Add(CONST_MAXLAYERCOUNT);
                dfi.mEntrys.Add(10129);
                dfi.mEntrys.Add(10002);
                dfi.mEntrys.Add(10203);
                dfi.mEntrys.Add(10121);
                dfi.mEntrys.Add(10123);
                dfi.mEntrys.Add(10122);
                dfi.mEntrys.Add(10133);
                dfi.mEntrys.Add(10130);
                dfi.mEntrys.Add(10125);
                dfi.mEntrys.Add(10124);
                dfi.mEntrys.Add(10131);
                dfi.mEntrys.Add(40001);
                dfi.mEntrys.Add(10129);
                dfi.mEntrys.Add(40002);
                dfi.mEntrys.Add(10002);

                dfi.mEntrys.Add(10003);
                dfi.mEntrys.Add(40003);
                dfi.mEntrys.Add(10126);
                dfi.mEntrys.Add(40006);
                dfi.mEntrys.Add(10127);
                dfi.mEntrys.Add(40004);
                dfi.mEntrys.Add(10506);
                dfi.mEntrys.Add(40008);
                dfi.mEntrys.Add(40007);


                DisplayFilterItem orgBodyContour = mDisplayFilter.GetDisplayFilterItem(5);
                if (orgBodyContour != null)
                {
                    dfi.mShowContour = orgBodyContour.mShowContour && orgBodyContour.mShow;
                }

                mSideViewFilter = new DisplayFilter();
                mSideViewFilter.AddFilter(dfi);
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Draws an X over each tree ID's bounding box in the partial's objects. For each ID, the
        /// box is built from triangle-group drawing lines, line endpoints and polyline points, and
        /// the first matching type check wins. Objects of other types still set the layer and
        /// colour if they come first, but do not count towards OK, and without OK no cross is
        /// drawn.
        /// </summary>
        protected virtual void SetStudCrosses(List<int> ids, D2DPartialGraphics p)
        {
            try
            {

                foreach (int id in ids)
                {

                    // The start values ±10E15 (that is, ±1e16) sit beyond any drawing coordinate,
                    // so the first point replaces them.
                    double minX = 10E15;
                    double minY = 10E15;

                    double maxX = -10E15;
                    double maxY = -10E15;

                    Color col = Color.Blue;
                    short layer = -1;
                    Boolean first = true;
                    Boolean OK = false;

                    foreach (Obj2D o in p.Objs2D)
                    {
                        if (o.treeID == id)
                        {
                            if (first)
                            {
                                layer = o.wallLayerNumber;
                                // Colour and layer come from the first matching object. Layer n
                                // uses mLayerCol[n - 1], so layer 1 reads index 0. Layer 0 or -1
                                // keeps the object's own edge colour.
                                if (mWallViewProps.mUseLayerColor && o.wallLayerNumber > 0)
                                {
                                    col = Color.FromArgb(mWallViewProps.mLayerCol[o.wallLayerNumber - 1]);
                                }
                                else
                                {
                                    col = o.mEdgeColor;
                                }

                                first = false;
                            }
                            if (o is Obj2DTriangleGroup)
                            {
                                List<LineXY> lines = (o as Obj2DTriangleGroup).GetDrawingLines();
                                foreach (LineXY line in lines)
                                {
                                    minX = Math.Min(minX, line.mP1.X);
                                    minX = Math.Min(minX, line.mP2.X);

                                    maxX = Math.Max(maxX, line.mP1.X);
                                    maxX = Math.Max(maxX, line.mP2.X);

                                    minY = Math.Min(minY, line.mP1.Y);
                                    minY = Math.Min(minY, line.mP2.Y);

                                    maxY = Math.Max(maxY, line.mP1.Y);
                                    maxY = Math.Max(maxY, line.mP2.Y);
                                }
                                OK = true;
                            }
                            else if (o is Obj2DLine)
                            {
                                Obj2DLine o1 = o as Obj2DLine;

                                minX = Math.Min(minX, o1.mP1.X);
                                minX = Math.Min(minX, o1.mP2.X);

                                maxX = Math.Max(maxX, o1.mP1.X);
                                maxX = Math.Max(maxX, o1.mP2.X);

                                minY = Math.Min(minY, o1.mP1.Y);
                                minY = Math.Min(minY, o1.mP2.Y);

                                maxY = Math.Max(maxY, o1.mP1.Y);
                                maxY = Math.Max(maxY, o1.mP2.Y);
                                OK = true;
                            }
                            else if (o is Line2D)
                            {
                                Line2D o1 = o as Line2D;

                                minX = Math.Min(minX, o1.mP1.X);
                                minX = Math.Min(minX, o1.mP2.X);

                                maxX = Math.Max(maxX, o1.mP1.X);
                                maxX = Math.Max(maxX, o1.mP2.X);

                                minY = Math.Min(minY, o1.mP1.Y);
                                minY = Math.Min(minY, o1.mP2.Y);

                                maxY = Math.Max(maxY, o1.mP1.Y);
                                maxY = Math.Max(maxY, o1.mP2.Y);
                                OK = true;
                            }
                            else if (o is Obj2DPolyline)
                            {
                                Obj2DPolyline o1 = o as Obj2DPolyline;
                                for (int i = 0; i < o1.mPoints.Count; i++)
                                {
                                    PolyPointW pp = o1.mPoints.Item(i);

                                    minX = Math.Min(minX, pp.X);
                                    minY = Math.Min(minY, pp.Y);

                                    maxX = Math.Max(maxX, pp.X);
                                    maxY = Math.Max(maxY, pp.Y);
                                }
                                OK = true;
                            }

                        }
                    }

                    if (OK)
                    {
                        // Both diagonals of the box are mapped to the page. For a box from (1, 2)
                        // to (3, 5), l1 runs (1, 2) to (3, 5) and l2 runs (1, 5) to (3, 2).
                        Line2D l1 = new Line2D(p.mTransMatrix.MultPoint2(minX, minY), p.mTransMatrix.MultPoint2(maxX, maxY));
                        Line2D l2 = new Line2D(p.mTransMatrix.MultPoint2(minX, maxY), p.mTransMatrix.MultPoint2(maxX, minY));

                        if (layer != -1)
                        {
                            l2.mEdgeColor = l1.mEdgeColor = col;
                        }
                        else
                        {
                            l2.mEdgeColor = l1.mEdgeColor = Color.LightGray;

                        }

                        l1.wallLayerNumber = l2.wallLayerNumber = -1;
                        l1.partialGraphics = l2.partialGraphics = p;

                        l1.treeID = l2.treeID = id;
                        // Crosses for a known layer appear only when that layer's button is
                        // checked or all layers are forced on. Crosses with layer -1 are drawn
                        // light gray and always added.
                        if (layer != -1)
                        {
                            Boolean showLayer = GetLayerButton(layer).Checked;
                            if (mWallViewProps.mShowAllLayerDA)
                            {
                                showLayer = true;
                            }
                            if (showLayer)
                            {
                                mGraphics.theAutoMeasureObjs.Add(l1);
                                mGraphics.theAutoMeasureObjs.Add(l2);

                            }

                        }
                        else
                        {
                            mGraphics.theAutoMeasureObjs.Add(l1);
                            mGraphics.theAutoMeasureObjs.Add(l2);
                        }

                    }
                }
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        #endregion

    }
}
