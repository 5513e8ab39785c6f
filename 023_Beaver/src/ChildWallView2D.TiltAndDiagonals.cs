/*
 * Builds automatic measure objects for the active wall layer of a 2D wall view. CreateTilt adds
 * angle measures at the sloped edges of the layer's plate polygon, and CreatDiagonalWallDim adds
 * dimension chains from two floor points to the polygon's vertices. Both methods first make
 * activeWallLayerID the current tree node, then read its polygon, map it through mGraphics[0]'s
 * transform matrix and scale it by 0.01. They append their results to
 * graphics2D.theAutoMeasureObjs. FindInList lets the diagonal pass drop candidates that coincide
 * with an already drawn contour line. Exceptions are handed to Globals.AddError and do not
 * propagate, so measures added before a failure stay in the list.
 */
using Beaver.Forms;
using Beaver.Forms.Defaults;
using Beaver.Intern.Views;
using MCppLink;
using MCppRoof;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        //Create the measures from the wall to the chamfer angles in the wall edges

        public void CreateTilt()
        {
            // Any exception is logged through Globals.AddError; whatever was already added to
            // theAutoMeasureObjs before the failure is kept.
            try
            {
                BeaverDll.Common.VecXY mPoint00 = null;
                BeaverDll.Common.VecXY mPoint01 = null;
                BeaverDll.Common.VecXY mPoint02 = null;
                BeaverDll.Common.VecXY mPoint03 = null;
                // Nothing happens unless the active wall layer can be made current, because
                // PLATE_GetPolygon reads that layer's polygon.
                if (mMdi.NcTree.NODE_SetAsCurrent(activeWallLayerID))
                {
                    PolygonW p = mMdi.NcTree.PLATE_GetPolygon(activeWallLayerID);
                    double offsetX = 0, offsetY = 0;
                    // With no partial graphics in slot 0 the method adds nothing, since every
                    // point below is mapped through its matrix.
                    if (mGraphics[0] != null)
                    {
                        // Vertex 2, transformed and scaled by 0.01, is the anchor. The offset
                        // moves it onto mWallMeasure.mViewLayerRight, and the same offset is added
                        // to every later point so the whole group lines up with the measured
                        // layer. Example: anchor (3.0, 1.0) and mViewLayerRight (5.0, 1.5) give an
                        // offset of (2.0, 0.5).
                        BeaverDll.Common.VecXYZ point1 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(2).X, p.Item(2).Y, 0));
                        mPoint00 = new BeaverDll.Common.VecXY(point1.X * 0.01, point1.Y * 0.01);

                        offsetX = mWallMeasure.mViewLayerRight.X - mPoint00.X;
                        offsetY = mWallMeasure.mViewLayerRight.Y - mPoint00.Y;

                        BeaverDll.Common.VecXYZ v0 = null;
                        BeaverDll.Common.VecXYZ v2 = null;
                        BeaverDll.Common.VecXYZ v3 = null;

                        // mPoint01 always starts from vertex 0; v0 is kept unscaled for the level
                        // test in the 4-vertex case.
                        v0 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(0).X, p.Item(0).Y, 0));
                        mPoint01 = new BeaverDll.Common.VecXY(v0.X * 0.01, v0.Y * 0.01);
                        mPoint01 = new BeaverDll.Common.VecXY(mPoint01.X + offsetX, mPoint01.Y + offsetY);

                        // The vertex count picks the source of v2 and v3: 5 vertices use items 3
                        // and 4, 4 vertices use items 1 and 3, and 6 vertices use items 3 and 5.
                        // Any other count returns here, before any measure is created.
                        if (p.Count == 5)
                        {
                            v2 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 2).X, p.Item(p.Count - 2).Y, 0));
                            v3 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 1).X, p.Item(p.Count - 1).Y, 0));
                        }
                        else if (p.Count == 4)
                        {
                            v2 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(1).X, p.Item(1).Y, 0));
                            v3 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 1).X, p.Item(p.Count - 1).Y, 0));
                        }
                        else if (p.Count == 6)
                        {
                            v2 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 3).X, p.Item(p.Count - 3).Y, 0));
                            v3 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 1).X, p.Item(p.Count - 1).Y, 0));
                        }
                        else return;

                        mPoint02 = new BeaverDll.Common.VecXY(v2.X * 0.01, v2.Y * 0.01);
                        mPoint03 = new BeaverDll.Common.VecXY(v3.X * 0.01, v3.Y * 0.01);

                        mPoint02 = new BeaverDll.Common.VecXY(mPoint02.X + offsetX, mPoint02.Y + offsetY);
                        mPoint03 = new BeaverDll.Common.VecXY(mPoint03.X + offsetX, mPoint03.Y + offsetY);

                        // First angle measure; its mP4 height is reused by the second measure in
                        // the 5- and 6-vertex cases, so it must be built first.
                        BeaverDll.View2D.Obj2DMeasureAngle d1 = null;
                        if (p.Count == 5)
                        {
                            // A negative mViewSide selects the mirrored layout. Its three points
                            // are the corner at mPoint01 plus one point level with it at
                            // mPoint03.X and one plumb with it at mPoint03.Y. The fourth point's X
                            // lies past mPoint02 by the distance from mPoint01 to mPoint02
                            // (mPoint01.X = 2, mPoint02.X = 3 gives 4). Its Y is mViewBottomL.Y
                            // plus the last vertex's Y, scaled by 0.01 and divided by masure.
                            if (mViewSide < 0)
                            {
                                d1 = new BeaverDll.View2D.Obj2DMeasureAngle(new BeaverDll.Common.VecXY(mPoint03.X, mPoint01.Y), new BeaverDll.Common.VecXY(mPoint01.X, mPoint01.Y), new BeaverDll.Common.VecXY(mPoint01.X, mPoint03.Y),
                                    new BeaverDll.Common.VecXY(mPoint02.X + (mPoint02.X - mPoint01.X), mWallMeasure.mViewBottomL.Y + (p.Item(p.Count - 1).Y * 0.01) / mGraphics[0].masure),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                            else
                            {
                                // The unmirrored layout uses mPoint01, a point at mPoint02.X on
                                // mPoint01's height, and mPoint03. The fourth point sits above
                                // mPoint01 at the same bottom-based height. The final flag is true
                                // when the angle input unit is decimal degrees.
                                d1 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint01, new BeaverDll.Common.VecXY(mPoint02.X, mPoint01.Y), mPoint03, new BeaverDll.Common.VecXY(mPoint01.X, mWallMeasure.mViewBottomL.Y + (p.Item(p.Count - 1).Y * 0.01) / mGraphics[0].masure),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                        }

                        else if (p.Count == 6)
                        {
                            // The fourth X here, mPoint02.X - (mPoint01.X - mPoint02.X), equals
                            // 2·mPoint02.X − mPoint01.X, the same value as in the 5-vertex case.
                            if (mViewSide < 0)
                            {
                                d1 = new BeaverDll.View2D.Obj2DMeasureAngle(new BeaverDll.Common.VecXY(mPoint03.X, mPoint01.Y), new BeaverDll.Common.VecXY(mPoint01.X, mPoint01.Y), new BeaverDll.Common.VecXY(mPoint01.X, mPoint03.Y),
                                    new BeaverDll.Common.VecXY(mPoint02.X - (mPoint01.X - mPoint02.X), mWallMeasure.mViewBottomL.Y + (p.Item(p.Count - 1).Y * 0.01) / mGraphics[0].masure),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                            else
                            {
                                d1 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint01, new BeaverDll.Common.VecXY(mPoint02.X, mPoint01.Y), mPoint03, new BeaverDll.Common.VecXY(mPoint01.X, mWallMeasure.mViewBottomL.Y + (p.Item(p.Count - 1).Y * 0.01) / mGraphics[0].masure),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                        }

                        else if (p.Count == 4)
                        {
                            // A 4-vertex polygon whose vertex 0 and vertex 3 map to the same Y has
                            // no slope to measure, so the method returns before either angle is
                            // added.
                            if (v0.Y == v3.Y) return;

                            if (mViewSide < 0)
                            {
                                // Mirrors mPoint01 and mPoint02 horizontally about mPoint03.X
                                // (mPoint03.X = 5 and mPoint01.X = 7 give 3). The variables keep
                                // these mirrored values, so the second 4-vertex measure below uses
                                // the mirrored mPoint01.
                                mPoint01.X = mPoint03.X - (mPoint01.X - mPoint03.X);
                                mPoint02.X = mPoint03.X - (mPoint02.X - mPoint03.X);
                                // The 0.005 added to Y lifts the fourth point slightly above the
                                // scaled height of vertex 0.
                                d1 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint01, mPoint02, mPoint03,
                                    new BeaverDll.Common.VecXY(mPoint01.X, mWallMeasure.mViewBottomL.Y + (p.Item(0).Y * 0.01) / mGraphics[0].masure + 0.005),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad));
                            }
                            else
                            {
                                d1 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint01, mPoint02, mPoint03,
                                    new BeaverDll.Common.VecXY(mPoint01.X, mWallMeasure.mViewBottomL.Y + (p.Item(0).Y * 0.01) / mGraphics[0].masure + 0.005),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad));
                            }
                        }


                        // Applies the shared measure style: pen and text indices from
                        // mMeasureSetting, black edge and fill, no line to the angle point, and
                        // binding to mGraphics[0] before queuing.
                        if (d1 != null)
                        {
                            d1.mPenIndex = mMeasureSetting.mPenItem;
                            d1.mTextInd = mMeasureSetting.mTextItem;
                            d1.mEdgeColor = d1.mFillColor = Color.Black;
                            d1.mShowLineToAnglePoint = false;
                            d1.partialGraphics = mGraphics[0];
                            graphics2D.theAutoMeasureObjs.Add(d1);
                        }

                        // Second angle measure. In the 5- and 6-vertex cases it takes its fourth
                        // point's Y from d1.mP4, so both angles share one height.
                        BeaverDll.View2D.Obj2DMeasureAngle d2 = null;
                        if (p.Count == 5)
                        {
                            if (mViewSide < 0)
                            {
                                // mPoint01.X + (mPoint02.X - mPoint01.X) reduces to mPoint02.X, so
                                // the fourth point sits above mPoint02.
                                d2 = new BeaverDll.View2D.Obj2DMeasureAngle(new BeaverDll.Common.VecXY(mPoint03.X, mPoint02.Y), mPoint02, new BeaverDll.Common.VecXY(mPoint02.X, mPoint03.Y),
                                    new BeaverDll.Common.VecXY(mPoint01.X + (mPoint02.X - mPoint01.X), d1.mP4.fY),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad));
                            }
                            else
                            {
                                d2 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint02, new BeaverDll.Common.VecXY(mPoint01.X, mPoint02.Y), mPoint03,
                                    new BeaverDll.Common.VecXY(mPoint01.X + (mPoint02.X - mPoint01.X), d1.mP4.fY),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad));
                            }
                        }

                        else if (p.Count == 4)
                        {
                            // For 4 vertices the third point comes from vertex 2 (Count − 2), with
                            // the same scale and offset as the other points. Both view-side
                            // branches below build the same measure; on the mirrored side,
                            // mPoint01 already carries the mirroring done for d1.
                            BeaverDll.Common.VecXYZ v1 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 2).X, p.Item(p.Count - 2).Y, 0));
                            BeaverDll.Common.VecXY mPoint11 = new BeaverDll.Common.VecXY(v1.X * 0.01, v1.Y * 0.01);
                            mPoint11 = new BeaverDll.Common.VecXY(mPoint11.X + offsetX, mPoint11.Y + offsetY);

                            if (mViewSide < 0)
                            {
                                d2 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint03, mPoint01, mPoint11, new BeaverDll.Common.VecXY(mPoint03.X, mWallMeasure.mViewBottomL.Y + (p.Item(p.Count - 1).Y * 0.01) / mGraphics[0].masure + 0.005),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                            else
                            {
                                d2 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint03, mPoint01, mPoint11, new BeaverDll.Common.VecXY(mPoint03.X, mWallMeasure.mViewBottomL.Y + (p.Item(p.Count - 1).Y * 0.01) / mGraphics[0].masure + 0.005),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                        }

                        else if (p.Count == 6)
                        {
                            // For 6 vertices, all three working points are rebuilt: mPoint01 comes
                            // from vertex 3, mPoint02 from vertex 0 and mPoint03 from vertex 4.
                            // Each gets the same 0.01 scale and anchor offset, replacing the
                            // values used for d1.
                            v0 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 3).X, p.Item(p.Count - 3).Y, 0));
                            BeaverDll.Common.VecXYZ v1 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(0).X, p.Item(0).Y, 0));
                            v2 = mGraphics[0].mTransMatrix.MultPoint(new XYZW(p.Item(p.Count - 2).X, p.Item(p.Count - 2).Y, 0));

                            mPoint01 = new BeaverDll.Common.VecXY(v0.X * 0.01, v0.Y * 0.01);
                            mPoint01 = new BeaverDll.Common.VecXY(mPoint01.X + offsetX, mPoint01.Y + offsetY);

                            mPoint02 = new BeaverDll.Common.VecXY(v1.X * 0.01, v1.Y * 0.01);
                            mPoint02 = new BeaverDll.Common.VecXY(mPoint02.X + offsetX, mPoint02.Y + offsetY);

                            mPoint03 = new BeaverDll.Common.VecXY(v2.X * 0.01, v2.Y * 0.01);
                            mPoint03 = new BeaverDll.Common.VecXY(mPoint03.X + offsetX, mPoint03.Y + offsetY);

                            if (mViewSide < 0)
                            {
                                // mPoint02.X - (mPoint02.X - mPoint01.X) reduces to mPoint01.X,
                                // placing the fourth point above the rebuilt mPoint01.
                                d2 = new BeaverDll.View2D.Obj2DMeasureAngle(new BeaverDll.Common.VecXY(mPoint03.X, mPoint01.Y), new BeaverDll.Common.VecXY(mPoint01.X, mPoint01.Y), new BeaverDll.Common.VecXY(mPoint01.X, mPoint03.Y),
                                    new BeaverDll.Common.VecXY(mPoint02.X - (mPoint02.X - mPoint01.X), d1.mP4.fY),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                            else
                            {
                                d2 = new BeaverDll.View2D.Obj2DMeasureAngle(mPoint01, new BeaverDll.Common.VecXY(mPoint02.X, mPoint01.Y), mPoint03, new BeaverDll.Common.VecXY(mPoint01.X, d1.mP4.fY),
                                    (mMdi.mProject.defaultValues.mSelectLengthUnitDlg.mAngleUnitIn == DoubleEdit.eAngleUnit.DezimalGrad))
                                ;
                            }
                        }

                        if (d2 != null)
                        {
                            d2.mPenIndex = mMeasureSetting.mPenItem;
                            d2.mTextInd = mMeasureSetting.mTextItem;
                            d2.mEdgeColor = d2.mFillColor = Color.Black;
                            d2.mShowLineToAnglePoint = false;
                            d2.partialGraphics = mGraphics[0];
                            graphics2D.theAutoMeasureObjs.Add(d2);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are recorded and swallowed, so a caller sees no exception from a bad
                // polygon or missing view data.
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Adds dimension chains from a left and a right floor point to every vertex of the active
        /// layer's polygon, keeping only sloped lines that are not contour edges and have distinct
        /// lengths.
        /// </summary>
        public void CreatDiagonalWallDim(int index)
        {
            try
            {
                BeaverDll.View2D.D2DPartialGraphics g = mGraphics[0];
                // Starts from the default measure format and forces simple dimensioning for every
                // chain created below.
                BeaverDll.MeasureUtils.MeasureFormatPara mf = GetDefaultMeasureFormat(true);

                mf.mMeasureChainType = BeaverDll.eMeasureTypes.DimensioningSimple;
                if (mMdi.NcTree.NODE_SetAsCurrent(activeWallLayerID))
                {
                    mMdi.NcTree.NODE_GetMachineNumber();
                    List<BeaverDll.View2D.Obj2DMeasurementChain> measureChainWall = new List<BeaverDll.View2D.Obj2DMeasurementChain>();
                    // Collects tree IDs in the 40000–40009 range under the active layer and makes
                    // the first one current in the project tree.
                    longArrayW triangleGroup = mProjectTree.BOUGH_GetTreeIDArray(activeWallLayerID, 40000, 40009);
                    mProjectTree.NODE_SetAsCurrent(triangleGroup.ItemVal(0));

                    BeaverDll.Common.Matrix43 mat = g.mTransMatrix;
                    // The extra rotation about Y is applied only for the inside view, after the
                    // view matrix, so the polygon is seen from the other face.
                    BeaverDll.Common.Matrix43 matY = BeaverDll.Common.Matrix43.RotationY(-1, 0);
                    PolygonW p = mMdi.NcTree.PLATE_GetPolygon(activeWallLayerID);
                    p.Trans(mat.ConvertW());
                    if (mViewInside)
                    {
                        p.Trans(matY.ConvertW());
                    }
                    BeaverDll.Common.VecXYZ min = new BeaverDll.Common.VecXYZ();
                    BeaverDll.Common.VecXYZ max = new BeaverDll.Common.VecXYZ();
                    List<BeaverDll.Common.VecXYZ> transPoints = new List<BeaverDll.Common.VecXYZ>();
                    // Stores each transformed vertex, scaled by 0.01, in transPoints and tracks
                    // their bounding min and max. The first vertex seeds both corners; later
                    // vertices widen them.
                    for (int n = 0; n < p.Count; n++)
                    {
                        BeaverDll.Common.VecXYZ point = new BeaverDll.Common.VecXYZ(p.Item(n).X * .01, p.Item(n).Y * .01, 0);
                        transPoints.Add(point);
                        if (n == 0)
                        {
                            min = new BeaverDll.Common.VecXYZ(point.X, point.Y, 0);
                            max = new BeaverDll.Common.VecXYZ(point.X, point.Y, 0);
                        }
                        else
                        {
                            min.Min(new BeaverDll.Common.VecXYZ(point.X, point.Y, 0));
                            max.Max(new BeaverDll.Common.VecXYZ(point.X, point.Y, 0));
                        }
                    }

                    // Drawing lines come from an existing triangle-group object for this layer
                    // when one is present. Otherwise a sectional and hidden-surface drawing is
                    // computed for just this layer ID.
                    BeaverDll.View2D.Obj2DTriangleGroup tri = g.Objs2D.Find(activeWallLayerID) as BeaverDll.View2D.Obj2DTriangleGroup;
                    List<BeaverDll.Common.LineXY> l;

                    if (tri == null)
                    {
                        MCppLink.longCollectionW attVals = new MCppLink.longCollectionW(1);
                        attVals.Add(activeWallLayerID);

                        BeaverDll.Common.DisplayFilter dispFilter = new BeaverDll.Common.DisplayFilter();
                        dispFilter.AddFilter(GetLayerFilter());
                        dispFilter.SetShowContour(0x5, true);
                        BeaverDll.View2D.Obj2DList objs = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, BeaverDll.eDisplayModes.Mode3D_1, attVals,
                            dispFilter, ComputeFrontOrigin(g.mViewAngles), g.mViewAngles, mWallViewProps.depthFrontCut * 0.01);

                        if (objs.Count > 0)
                        {
                            l = objs[0].GetDrawingLines();
                        }
                        else
                        {
                            // When the front computation yields nothing, it is retried with the
                            // origin taken from a view turned 180° about Z. If that also yields
                            // nothing, the method returns without adding chains.
                            objs = beaverMDI.D3DModelCache.ComputeSectionalDrawingAndHiddenSurface(mGraphics, BeaverDll.eDisplayModes.Mode3D_1,
                                attVals, dispFilter, ComputeFrontOrigin(new BeaverDll.Common.VisualAngles(g.mViewAngles.rotX, g.mViewAngles.rotZ + 180)), g.mViewAngles,
                                mWallViewProps.depthFrontCut * 0.01);

                            if (objs.Count > 0)
                            {
                                l = objs[0].GetDrawingLines();
                            }
                            else
                                return;
                        }
                    }
                    else
                    {
                        l = tri.GetDrawingLines();
                    }

                    //left point of wall dim
                    BeaverDll.Common.VecXY wallLeftFloorPoint = new BeaverDll.Common.VecXY();
                    // The left floor point is the layer's left view point, falling back to the
                    // left sill point when none is set.
                    if (mWallMeasure.mViewLayerLeft != null)
                        wallLeftFloorPoint = mWallMeasure.mViewLayerLeft;
                    else
                        wallLeftFloorPoint = mWallMeasure.mViewSillL;



                    // Bounding box of all drawing-line endpoints; the first line seeds it from
                    // both its endpoints. An empty list leaves every bound at 0.
                    double xmin = 0;
                    double xmax = 0;
                    double ymin = 0;
                    double ymax = 0;
                    for (int i = 0; i < l.Count; i++)
                    {
                        if (i == 0)
                        {
                            xmax = l[i].mP1.X;
                            xmin = l[i].mP1.X;
                            ymax = l[i].mP1.Y;
                            ymin = l[i].mP1.Y;

                            xmax = Math.Max(xmax, l[i].mP2.X);
                            xmin = Math.Min(xmin, l[i].mP2.X);
                            ymax = Math.Max(ymax, l[i].mP2.Y);
                            ymin = Math.Min(ymin, l[i].mP2.Y);
                        }
                        else
                        {
                            xmax = Math.Max(xmax, l[i].mP1.X);
                            xmin = Math.Min(xmin, l[i].mP1.X);
                            xmax = Math.Max(xmax, l[i].mP2.X);
                            xmin = Math.Min(xmin, l[i].mP2.X);

                            ymax = Math.Max(ymax, l[i].mP1.Y);
                            ymin = Math.Min(ymin, l[i].mP1.Y);
                            ymax = Math.Max(ymax, l[i].mP2.Y);
                            ymin = Math.Min(ymin, l[i].mP2.Y);
                        }
                    }
                    // The right floor point is taken at the box's xmax, or at xmin in the inside
                    // view, on the left floor point's Y. Only its transformed X is used, so both
                    // floor points share one height.
                    BeaverDll.Common.VecXYZ floorRight = mat.MultPoint(xmax, wallLeftFloorPoint.Y);
                    if (mViewInside)
                    {
                        floorRight = mat.MultPoint(xmin, wallLeftFloorPoint.Y);
                    }
                    BeaverDll.Common.VecXY floorRightVec = new BeaverDll.Common.VecXY(floorRight.X, wallLeftFloorPoint.Y);
                    // minX and minY shift the polygon so its bounding min lands on the reference
                    // floor point: the left one normally, the right one in the inside view.
                    // Example: floor point (1.0, 0.2) and min (0.4, 0.0) give a shift of (0.6,
                    // 0.2).
                    double minX = wallLeftFloorPoint.X - min.X;
                    if (mViewInside)
                    {
                        minX = floorRightVec.X - min.X;
                    }
                    double minY = wallLeftFloorPoint.Y - min.Y;
                    if (mViewInside)
                    {
                        minY = floorRightVec.Y - min.Y;
                    }
                    double deltaXView3D = 0;
                    double deltaYView3D = 0;

                    BeaverDll.Common.RectangleXY m = new BeaverDll.Common.RectangleXY(new BeaverDll.Common.VecXY(xmin, ymin), new BeaverDll.Common.VecXY(xmax, ymax));


                    // deltaXView3D and deltaYView3D measure how far the drawn box lies from
                    // mViewLayerRight. The box's right edge (left in the inside view) and its
                    // bottom edge are divided by mMasure and moved by the matrix origin first.
                    // Both deltas are absolute values and are added to every output line, so the
                    // shift is always toward positive X and Y.
                    if (mViewInside)
                    {
                        deltaXView3D = Math.Abs(mWallMeasure.mViewLayerRight.X - ((m.Left / mGraphics[0].mMasure) + mGraphics[0].transMatrix.GetOrigin().X));
                        deltaYView3D = Math.Abs(mWallMeasure.mViewLayerRight.Y - ((m.Bottom / mGraphics[0].mMasure) + mGraphics[0].transMatrix.GetOrigin().Y));
                    }
                    else
                    {
                        deltaXView3D = Math.Abs(mWallMeasure.mViewLayerRight.X - ((m.Right / mGraphics[0].mMasure) + mGraphics[0].transMatrix.GetOrigin().X));
                        deltaYView3D += Math.Abs(mWallMeasure.mViewLayerRight.Y - ((m.Bottom / mGraphics[0].mMasure) + mGraphics[0].transMatrix.GetOrigin().Y));
                    }

                    // Applies the floor-point shift to every stored vertex.
                    for (int trans = 0; trans < transPoints.Count; trans++)
                    {
                        transPoints[trans].X += minX;
                        transPoints[trans].Y += minY;
                    }
                    List<BeaverDll.View2D.Line2D> line2DPolyline = new List<BeaverDll.View2D.Line2D>();

                    // Maps the contour lines into the same frame as the candidate diagonals so
                    // FindInList can compare them directly.
                    for (int j = 0; j < l.Count; j++)
                    {
                        BeaverDll.Common.VecXYZ point1 = mat.MultPoint(l[j].mP1.X, l[j].mP1.Y);
                        BeaverDll.Common.VecXYZ point2 = mat.MultPoint(l[j].mP2.X, l[j].mP2.Y);
                        BeaverDll.View2D.Line2D line = new BeaverDll.View2D.Line2D(new BeaverDll.Common.VecXY(point1.X + deltaXView3D, point1.Y + deltaYView3D), new BeaverDll.Common.VecXY(point2.X + deltaXView3D, point2.Y + deltaYView3D));
                        line2DPolyline.Add(line);
                    }
                    List<BeaverDll.View2D.Line2D> transformedLines = new List<BeaverDll.View2D.Line2D>();
                    // Each vertex yields two candidates, one from the left floor point and one
                    // from the right. A candidate is kept only if it is not already collected,
                    // does not match a contour line, and differs in both X and Y. Example: a line
                    // from (0, 0) to (0, 2.5) is vertical and dropped.
                    for (int lp = 0; lp < (p.Count); lp++)
                    {
                        BeaverDll.View2D.Line2D line = new BeaverDll.View2D.Line2D(new BeaverDll.Common.VecXY(wallLeftFloorPoint.X + deltaXView3D, wallLeftFloorPoint.Y + deltaYView3D),
                            new BeaverDll.Common.VecXY(transPoints[lp].X + deltaXView3D, transPoints[lp].Y + deltaYView3D));
                        BeaverDll.View2D.Line2D line2 = new BeaverDll.View2D.Line2D(new BeaverDll.Common.VecXY(floorRightVec.X + deltaXView3D, floorRightVec.Y + deltaYView3D),
                            new BeaverDll.Common.VecXY(transPoints[lp].X + deltaXView3D, transPoints[lp].Y + deltaYView3D));

                        if (!transformedLines.Contains(line) && !FindInList(line2DPolyline, line) && (line.mP1.X != line.mP2.X && line.mP1.Y != line.mP2.Y))
                        {
                            transformedLines.Add(line);
                        }
                        if (!transformedLines.Contains(line2) && !FindInList(line2DPolyline, line2) && (line2.mP1.X != line2.mP2.X && line2.mP1.Y != line2.mP2.Y))
                        {
                            transformedLines.Add(line2);
                        }
                    }

                    for (int cl = 0; cl < transformedLines.Count; cl++)
                    {
                        // Each kept line becomes a measurement chain between its endpoints.
                        BeaverDll.View2D.Obj2DMeasurementChain d = new BeaverDll.View2D.Obj2DMeasurementChain(mGraphics[0], transformedLines[cl].mP1,
                        transformedLines[cl].mP2, 0, mf, 81003);

                        // The layer colour, indexed by mWallNum − 1, is used when layer colours
                        // are enabled and upDownActLayer is above zero; otherwise the chain is
                        // blue.
                        if (mWallViewProps.mUseLayerColor && upDownActLayer.Value > 0)
                        {
                            d.mEdgeColor = d.mFillColor = System.Drawing.Color.FromArgb(mWallViewProps.mLayerCol[mWallNum - 1]);
                        }
                        else
                        {
                            d.mEdgeColor = d.mFillColor = System.Drawing.Color.Blue;
                        }
                        d.mTextIndex = CaptionSettings.Index_MES_CHAIN;


                        // A single measure point at the start carries the full line length, and
                        // ArrangeMeasurePoints then lays the chain out.
                        BeaverDll.View2D.MeasurePointChaining m3 = new BeaverDll.View2D.MeasurePointChaining(d,
                           transformedLines[cl].mP1, transformedLines[cl].mP1.GetDistanceTo(transformedLines[cl].mP2));

                        d.AddMeasurePoint(m3);
                        d.ArrangeMeasurePoints();

                        // Chains are deduplicated by view-line length rounded to five decimals,
                        // regardless of position. Example: 2.123456 and 2.123459 both round to
                        // 2.12346, so the second is dropped.
                        bool isExist = false;
                        for (int mch = 0; mch < measureChainWall.Count; mch++)
                        {
                            double len1 = BeaverDll.Common.VecXYZ.GetDistanceXY(new BeaverDll.Common.VecXYZ(
                                measureChainWall[mch].mViewLine.mP1.X, measureChainWall[mch].mViewLine.mP1.Y, 0),
                                new BeaverDll.Common.VecXYZ(measureChainWall[mch].mViewLine.mP2.X, measureChainWall[mch].mViewLine.mP2.Y, 0));

                            double len2 = BeaverDll.Common.VecXYZ.GetDistanceXY(
                                new BeaverDll.Common.VecXYZ(d.mViewLine.mP1.X, d.mViewLine.mP1.Y, 0),
                                new BeaverDll.Common.VecXYZ(d.mViewLine.mP2.X, d.mViewLine.mP2.Y, 0));
                            if (Math.Round(len1, 5) == Math.Round(len2, 5))
                            {
                                isExist = true;
                                break;
                            }
                        }
                        if (!isExist)
                            measureChainWall.Add(d);
                    }

                    // Only the deduplicated chains are queued for drawing.
                    foreach (BeaverDll.View2D.Obj2DMeasurementChain md in measureChainWall)
                    {
                        graphics2D.theAutoMeasureObjs.Add(md);

                    }

                }
            }
            catch (Exception e)
            {
                BeaverDll.Common.Globals.AddError(e);
            }
        }

        /// <summary>
        /// Returns true when some line in the list has exactly the same length as l and its
        /// endpoints coincide with l's within 0.001, in either direction; any error is logged and
        /// yields false.
        /// </summary>
        private bool FindInList(List<BeaverDll.View2D.Line2D> list, BeaverDll.View2D.Line2D l)
        {
            try
            {
                double len2 = l.mP1.GetDistanceTo(l.mP2);
                for (int c = 0; c < list.Count; c++)
                {
                    double len1 = list[c].mP1.GetDistanceTo(list[c].mP2);
                    if (len2 == len1)
                    {
                        double d1 = list[c].mP1.GetDistanceTo(l.mP1);
                        double d2 = list[c].mP1.GetDistanceTo(l.mP2);
                        double d3 = list[c].mP2.GetDistanceTo(l.mP2);
                        double d4 = list[c].mP2.GetDistanceTo(l.mP1);
                        // d1 with d3 matches the same orientation; d2 with d4 matches the reversed
                        // one.
                        if ((d1 < 0.001 && d3 < 0.001) || (d2 < 0.001 && d4 < 0.001))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BeaverDll.Common.Globals.AddError(ex);
            }
            return false;
        }
    }
}
