/*
 * Builds vertical dimension chains for a 2D wall view and appends each finished chain to
 * mVerticalMeasureChain. Both methods first choose an anchor point on the wall (the right layer
 * line when index is odd, the sill or drawing-box bottom when it is even) and an offset from the
 * wall line. The ref dist carries that offset from one call to the next, so successive chains on
 * the same side step further out. When bBundMass is set, the chain is a short base line and its
 * points are attached afterwards through MakeMP and the MeasureOnVertical helpers. Otherwise Y
 * positions from components, openings, sockets and Riegel objects are collected, sorted and turned
 * into consecutive MeasurePointChaining segments along the anchor's X. Any exception is caught and
 * reported through Globals.AddError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WW.Math;
using BeaverRes;
using BeaverDll.View2D;
using BeaverDll.Common;
using DoubleEdit;
using System.Drawing;
using MCppLink;
using System.Drawing.Text;
using Beaver.Forms.Generell;
using Beaver.Intern.Views;
using BeaverDll.MeasureUtils;
using Microsoft.Win32;

namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        /// <summary>
        /// 创建竖向尺寸链
        /// </summary>
        /// <param name="bComp">是否有部件</param>
        /// <param name="bCompL">是否左部件</param>
        /// <param name="bCompM">是否中部件</param>
        /// <param name="bCompR">是否右部件</param>
        /// <param name="bWinDoor">是否门窗洞口尺寸</param>
        /// <param name="bSocket">是否排风扇</param>
        /// <param name="bAusweitung">是否扩大尺寸</param>
        /// <param name="bStandard">是否标准尺寸</param>
        protected virtual void CreateVerticalMeasureChain(int index, bool bBundMass,
            bool bComp, bool bCompL, bool bCompM, bool bCompR, bool bWinDoor, bool bSocket,
            bool bStandard, bool bAusweitung,
            bool bDotted, ref double dist, int idx, bool bRiegel, bool bRiegelBottom, bool bRiegelMiddel, bool bRiegelTop)
        {
            // Any exception ends the build here and goes to Globals.AddError instead of the
            // caller. In the bBundMass path the chain is added to mVerticalMeasureChain before its
            // anchor point, so an exception after that add leaves a partly built chain in the
            // list.
            try
            {
                VecXY mPointOnWall = null;
                VecXY mPointOnWall1 = null;
                // Starting offset is the configured distance for this chain scaled by 0.01 and
                // negated, e.g. mDistances[idx] = 50 gives -0.5. The odd branch always replaces
                // it. The even branch reuses it, negated back, when dist is already set.
                double mMasureOffset = -((double)mDatas.mDistances[idx] * 0.01);
                double mTextHeight = ((D2DGraphics)mGraphics).theDevice.normTableStyles.mFontList[(int)CaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;
                string format = "0000,0";
                int mTextLen = format.Length;
                VecXY socketPt = null;
                // Only used when components are off but sockets are on. It holds the top-right
                // corner of the whole drawing box, later attached as an extra point in the
                // bBundMass path.
                if (!bComp && bSocket)
                {
                    RectangleXY box = this.mGraphics[0].mObjs2D.GetBox();
                    // Box values are divided by mMasure and shifted by the view origin. For
                    // example Right = 300, mMasure = 100 and origin X = 1.0 give X = 4.0. The same
                    // conversion is applied to every box-derived point in both methods.
                    socketPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                        box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                }
                double offsetMove = 0;
                MeasureFormatPara formatPara = null;
                Obj2DMeasurementChain mVertMeasurement = null;
                List<VecXY> points = new List<VecXY>();
                // Odd index measures along the right layer line, even index along the sill side.
                // If the needed wall point is null the method returns with no chain added and dist
                // unchanged.
                if (index % 2 == 1)
                {
                    if (this.mWallMeasure.mViewLayerRight == null)
                    {
                        return;
                    }
                    mPointOnWall = new VecXY(this.mWallMeasure.mViewLayerRight);
                    // The anchor X is moved to the top layer's X when that lies further out. For
                    // negative mViewSide the smaller X wins, otherwise the larger. E.g. mViewSide
                    // = 1, right X 2.0, top X 2.1 gives 2.1.
                    if (this.mViewSide < 0)
                    {
                        if (this.mWallMeasure.mViewLayerTop.X < mPointOnWall.X)
                        {
                            mPointOnWall.X = this.mWallMeasure.mViewLayerTop.X;
                        }
                    }
                    else
                    {
                        if (this.mWallMeasure.mViewLayerTop.X > mPointOnWall.X)
                        {
                            mPointOnWall.X = this.mWallMeasure.mViewLayerTop.X;
                        }
                    }
                    // The second point lies 0.001 above the first and gives the chain its vertical
                    // direction. The next line puts it on the adjusted anchor X so both points
                    // stay on one vertical line.
                    mPointOnWall1 = new VecXY(this.mWallMeasure.mViewLayerRight.X, this.mWallMeasure.mViewLayerRight.Y + 0.001);
                    //测量点均在左右墙面线上
                    mPointOnWall1.X = mPointOnWall.X;
                    // A nonzero dist means an earlier chain on this side already set the offset.
                    // This one steps a further mDistances[idx]*0.01 toward -mViewSide and stores
                    // the result back. E.g. dist -0.307, distance 50, mViewSide 1 gives -0.807.
                    if (dist != 0)
                    {
                        mMasureOffset = mDatas.mDistances[idx] * 0.01;
                        dist = dist - mMasureOffset * this.mViewSide;
                        mMasureOffset = dist;
                    }
                    else
                    {
                        // For the first chain on this side, the offset is a fixed 0.007 plus the
                        // gap between the right wall line and the edge of the drawing box, so the
                        // chain clears the whole drawing. Box values are divided by mMasure and
                        // shifted by the origin to reach view coordinates. For example, a wall
                        // line at X = 2.0 and a box edge at 2.3 give 0.007 + 0.3 = 0.307, times
                        // -mViewSide.
                        mMasureOffset = -0.007 * this.mViewSide;
                        RectangleXY box = this.mGraphics[0].mObjs2D.GetBox();
                        // For an inside view the gap is measured to the box's Left edge instead of
                        // its Right edge. Math.Abs keeps the gap positive whichever side of the
                        // wall line the edge lies on.
                        if (mViewInside)
                        {
                            offsetMove = System.Math.Abs(-this.mWallMeasure.mViewLayerRight.X + (box.Left / this.mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().X));
                        }
                        else
                        {
                            offsetMove = System.Math.Abs(-this.mWallMeasure.mViewLayerRight.X + (box.Right / this.mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().X));
                        }
                        mMasureOffset -= offsetMove * this.mViewSide;
                        dist = mMasureOffset;
                    }
                }
                else
                {
                    // Even index: the anchor comes from the drawing box, but the method still
                    // returns when the sill's left point is missing, since dormer walls read its X
                    // below.
                    RectangleXY box = this.mGraphics[0].mObjs2D.GetBox();
                    if (this.mWallMeasure.mViewSillL == null)
                    {
                        return;
                    }
                    // The anchor is the box's bottom-left corner mapped through mTransMatrix, or
                    // the bottom-right corner for an inside view.
                    mPointOnWall = this.mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Left, box.Bottom, 0));
                    if (mViewInside)
                    {
                        mPointOnWall = this.mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(box.Right, box.Bottom, 0));
                    }
                    // On a dormer wall the anchor X comes from the left sill point, while Y stays
                    // at the box bottom converted to view coordinates.
                    if (this.mIsDormerWall)
                    {
                        box = this.mGraphics[0].mObjs2D.GetBox();
                        mPointOnWall = new VecXY(this.mWallMeasure.mViewSillL.X, box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                    }
                    if (this.mWallMeasure.mViewSillL == null)
                    {
                        return;
                    }
                    mPointOnWall1 = new VecXY(mPointOnWall.X, mPointOnWall.Y + 0.001);
                    if (this.mIsDormerWall)
                    {
                        mPointOnWall1 = new VecXY(mPointOnWall.X, mPointOnWall.Y + 0.001);
                    }
                    // This mirrors the odd branch with the opposite sign. The negated starting
                    // offset is added with +mViewSide, e.g. dist 0.207, distance 50, mViewSide 1
                    // gives 0.707.
                    if (dist != 0)
                    {
                        mMasureOffset = -mMasureOffset;
                        dist = dist + mMasureOffset * this.mViewSide;
                        mMasureOffset = dist;
                    }
                    else
                    {
                        // First chain on this side: 0.007 plus the gap between the sill X and a
                        // box edge (Right for inside views, Left otherwise), signed by +mViewSide.
                        // E.g. sill X 0.0 and box edge -0.2 give 0.207.
                        mMasureOffset = 0.007 * this.mViewSide;
                        RectangleXY box1 = mGraphics[0].mObjs2D.GetBox();

                        if (mViewInside)
                        {
                            offsetMove = System.Math.Abs(-this.mWallMeasure.mViewSillL.X + (box1.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X));
                        }
                        else
                        {
                            offsetMove = System.Math.Abs(-this.mWallMeasure.mViewSillL.X + (box1.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X));
                        }
                        mMasureOffset += offsetMove * this.mViewSide;
                        dist = mMasureOffset;
                    }
                }
                // The format depends on the mode. The same bBundMass flag picks the chain layout
                // below.
                formatPara = GetDefaultMeasureFormat(bBundMass);
                mVertMeasurement = null;
                points = new List<VecXY>();
                // In this mode the chain is only the two anchor points 0.001 apart. Its real
                // measure points are attached further down through MeasureOnVertical and MakeMP.
                if (bBundMass)//木料的竖向标注
                {
                    mVertMeasurement = new Obj2DMeasurementChain(this.mGraphics[0], mPointOnWall, mPointOnWall1, mMasureOffset, formatPara, 81003, bDotted);
                    mVertMeasurement.mPara.mMeasureChainType = BeaverDll.eMeasureTypes.VertMess;
                }

                else
                {
                    // Component points are collected for the requested positions and sorted. The
                    // last entry's Y then becomes the upper end of the chain.
                    points = getMeasureOnVertical(index, bCompL, bCompM, bCompR);
                    double newY = 0;
                    points = this.SortVecXYLis(points, false);
                    // With no component points, the end Y is taken from the top of GetBox(40008,
                    // false) when the active layer's node has machine number 40008. Otherwise it
                    // falls back to the anchor's own Y, which gives a chain of zero length.
                    if (points.Count == 0)
                    {
                        // The active layer's node ID is looked up at round(upDownActLayer.Value) -
                        // 1 in mLayerIDs.
                        if (mMdi.NcTree.NODE_GetMachineNumber((int)mLayerIDs[(int)System.Math.Round(this.upDownActLayer.Value) - 1].mVal) == 40008)
                        {
                            newY = this.mGraphics[0].mObjs2D.GetBox(40008, false).Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y;
                        }
                        else
                        {
                            newY = mPointOnWall.Y;
                        }
                    }
                    else
                    {
                        newY = points[points.Count - 1].Y;
                    }
                    // The chain runs from the anchor straight up or down to newY on the anchor's
                    // X, at the side offset computed above.
                    mVertMeasurement = new Obj2DMeasurementChain(this.mGraphics[0], mPointOnWall, new VecXY(mPointOnWall.X, newY), mMasureOffset, formatPara, 81003, bDotted);
                    // Without bComp the component points served only to fix the chain end. They
                    // are dropped here so that only openings, sockets and Riegel points form the
                    // segments.
                    if (!bComp)
                    {
                        points = new List<VecXY>();
                    }
                    if (bWinDoor)
                    {
                        // Each node returned for the active wall in the 30002–30003 range is
                        // treated as an opening whose top and bottom are measured.
                        longArrayW winList = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeWallID, 30002, 30003);
                        if (winList.Count > 0)
                        {
                            for (int i = 0; i < winList.Count; i++)
                            {
                                int winID = winList.ItemVal(i);

                                int actLayer = this.currentWallLayer;
                                string enlargeString = beaverMDI.NcTree.NODE_AttribGet("Enlarge", winID);
                                // Enlarge holds one ':'-separated group per layer, and each group
                                // has ';'-separated fields. The third and fourth fields are tx and
                                // ty. If there are fewer groups than the active layer number, or
                                // fewer than four fields, tx and ty stay 0.
                                string[] enlargeStringArr = enlargeString.Split(new char[] { ':' });
                                double tx = 0;
                                double ty = 0;

                                // Groups are picked by currentWallLayer, one-based. A field that
                                // is not a number makes double.Parse throw, which ends the whole
                                // method through the outer catch.
                                if (actLayer > 0 && enlargeStringArr.Length >= actLayer)
                                {
                                    string[] forEnlarges = enlargeStringArr[actLayer - 1].Split(new char[] { ';' });
                                    if (forEnlarges.Length >= 4)
                                    {
                                        double.Parse(forEnlarges[0]);
                                        double.Parse(forEnlarges[1]);
                                        tx = double.Parse(forEnlarges[2]);
                                        ty = double.Parse(forEnlarges[3]);
                                    }
                                }


                                // This call fills the mViewWin fields of mWallMeasure for this
                                // opening, shifted by tx and ty, and they are read right after.
                                this.mWallMeasure.GetWindowRaysOnVertical(this, winID, tx, ty);
                                // An opening adds points only when both top and bottom were found.
                                // bAusweitung takes precedence over bStandard, and with neither
                                // set the opening adds nothing.
                                if (this.mWallMeasure.mViewWinTop != null && this.mWallMeasure.mViewWinBottom != null)
                                {
                                    if (bAusweitung)
                                    {
                                        points.Add(this.mWallMeasure.mViewWinTopEnlarge);
                                        points.Add(this.mWallMeasure.mViewWinBottomEnlarge);
                                    }
                                    else if (bStandard)
                                    {
                                        points.Add(this.mWallMeasure.mViewWinTop);
                                        points.Add(this.mWallMeasure.mViewWinBottom);
                                    }
                                }
                            }
                        }
                        // Sorting after each group keeps the list ordered, though it is sorted
                        // once more before the segments are built.
                        points = this.SortVecXYLis(points, false);
                    }
                    if (bSocket)
                    {
                        // Socket objects come from the 12000 range. A node with no 2D object in
                        // mGraphics[0] is skipped.
                        longArrayW socketList = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeWallID, 12000, 12000);
                        if (socketList.Count > 0)
                        {
                            for (int i = 0; i < socketList.Count; i++)
                            {
                                int socketID = socketList.ItemVal(i);
                                Obj2D socketObj = this.mGraphics[0].Objs2D.Find(socketID);
                                if (socketObj != null)
                                {
                                    RectangleXY box = socketObj.GetBox();
                                    // Odd index or an inside view takes the box's right edge,
                                    // otherwise the left. The bottom edge always gives the Y.
                                    if (index % 2 == 1 || mViewInside)
                                    {
                                        points.Add(new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y));
                                    }
                                    else
                                    {
                                        points.Add(new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y));
                                    }

                                }
                            }
                        }
                        points = this.SortVecXYLis(points, false);
                    }
                    //添加区域
                    if (bRiegel)
                    {
                        // Nodes in the 10133 range give up to three points each, at top, bottom
                        // and centre Y, as selected by bRiegelTop, bRiegelBottom and
                        // bRiegelMiddel. The edge choice follows the same side rule as sockets.
                        longArrayW winList = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeWallID, 10133, 10133);
                        if (winList.Count > 0)
                        {
                            for (int i = 0; i < winList.Count; i++)
                            {
                                int winID = winList.ItemVal(i);

                                Obj2D winObj = this.mGraphics[0].mObjs2D.Find(winID); 
                                if (winObj != null)
                                {
                                    RectangleXY box = winObj.GetBox();
                                    if (bRiegelTop)
                                    {
                                        VecXY snapPt = new VecXY();
                                        if (index % 2 == 1 || mViewInside)
                                        {
                                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                                box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        else
                                        {
                                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                                box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        points.Add(snapPt);
                                    }
                                    if (bRiegelBottom)
                                    {
                                        VecXY snapPt = new VecXY();
                                        if (index % 2 == 1 || mViewInside)
                                        {
                                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        else
                                        {
                                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                            points.Add(snapPt);
                                    }
                                    if (bRiegelMiddel)
                                    {
                                        VecXY snapPt = new VecXY();
                                        if (index % 2 == 1 || mViewInside)
                                        {
                                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.centerPt.Y / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        else
                                        {
                                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                                box.centerPt.Y / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        points.Add(snapPt);
                                    }
                                }
                                else//如果是分布线
                                {

                                    // With no 2D object, the point is found from the node's cut
                                    // geometry. The XY plane at sizeZ and the YZ plane at 0, both
                                    // scaled by 0.01, are intersected. The ray's origin, mapped
                                    // through mMatPartialView, gives the point. When no ray is
                                    // returned, nothing is added.
                                    FormularCut FC = new FormularCut(beaverMDI.NcTree, winID, ePageTypes.PT_OBJECTED);
                                    EqPlane dividing = FC.GetPlaneXY(FC.sizeZ) * 0.01;
                                    EqPlane leftOut = FC.GetPlaneYZ(0) * 0.01;
                                    EqRay l1 = EqPlane.GetInterRay(dividing, leftOut);
                                    if (l1 != null)
                                    {
                                        VecXY l1Org = new VecXY(mMatPartialView.MultPoint(l1.Org));
                                        points.Add(new VecXY(l1Org.X, l1Org.Y));

                                    }
                                }
                            }
                        }
                        points = this.SortVecXYLis(points, false);
                    }
                }
                // The colour follows the active layer's entry in mLayerCol (layer value minus one)
                // when layer colours are on and a layer is selected. Otherwise the chain is blue.
                mVertMeasurement.mTextIndex = CaptionSettings.Index_MES_CHAIN;
                if (this.mWallViewProps.mUseLayerColor && this.upDownActLayer.Value > 0)
                {
                    List<int> list = this.mWallViewProps.mLayerCol;
                    decimal value = this.upDownActLayer.Value;
                    mVertMeasurement.mEdgeColor = mVertMeasurement.mFillColor = Color.FromArgb(list[int.Parse(value.ToString()) - 1]);
                }
                else
                {
                    mVertMeasurement.mEdgeColor = mVertMeasurement.mFillColor = Color.Blue;
                }
                // bBundMass path: points are attached straight onto the chain instead of being
                // gathered in the list. Components go through MeasureOnVertical, and everything
                // else through MakeMP in the same order as the list path.
                if (bBundMass)
                {
                    if (bComp)
                    {
                        this.MeasureOnVertical(mVertMeasurement, index, bCompL, bCompM, bCompR);
                    }
                    if (bWinDoor)
                    {
                        longArrayW winList = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeWallID, 30002, 30003);
                        if (winList.Count > 0)
                        {
                            // Enlarge is parsed exactly as in the list path. The opening's tx and
                            // ty therefore shift it the same way in both modes.
                            int actLayer = this.currentWallLayer;
                            for (int i = 0; i < winList.Count; i++)
                            {
                                int winID = winList.ItemVal(i);
                                string enlargeString = beaverMDI.NcTree.NODE_AttribGet("Enlarge", winID);
                                string[] enlargeStringArr = enlargeString.Split(new char[] { ':' });
                                double tx = 0;
                                double ty = 0;
                                if (actLayer > 0 && enlargeStringArr.Length >= actLayer)
                                {
                                    string[] forEnlarges = enlargeStringArr[actLayer - 1].Split(new char[] { ';' });
                                    if (forEnlarges.Length >= 4)
                                    {
                                        double.Parse(forEnlarges[0]);
                                        double.Parse(forEnlarges[1]);
                                        tx = double.Parse(forEnlarges[2]);
                                        ty = double.Parse(forEnlarges[3]);
                                    }
                                }

                                this.mWallMeasure.GetWindowRaysOnVertical(this, winID, tx, ty);
                                if (this.mWallMeasure.mViewWinTop != null && this.mWallMeasure.mViewWinBottom != null)
                                {
                                    if (bAusweitung)
                                    {
                                        // The same precedence holds: the enlarged top and bottom
                                        // win over the standard ones. An opening missing either
                                        // ray adds nothing.
                                        this.MakeMP(mVertMeasurement, this.mWallMeasure.mViewWinTopEnlarge);
                                        this.MakeMP(mVertMeasurement, this.mWallMeasure.mViewWinBottomEnlarge);
                                    }
                                    else if (bStandard)
                                    {
                                        this.MakeMP(mVertMeasurement, this.mWallMeasure.mViewWinTop);
                                        this.MakeMP(mVertMeasurement, this.mWallMeasure.mViewWinBottom);
                                    }
                                }
                            }
                        }
                    }
                    if (bSocket)
                    {
                        longArrayW socketList = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeWallID, 12000, 12000);
                        if (socketList.Count > 0)
                        {
                            for (int i = 0; i < socketList.Count; i++)
                            {
                                int socketID = socketList.ItemVal(i);
                                Obj2D socketObj = this.mGraphics[0].Objs2D.Find(socketID);
                                if (socketObj != null)
                                {
                                    RectangleXY box = socketObj.GetBox();
                                    // The socket's bottom corner is taken on the right for odd
                                    // index or inside views and on the left otherwise, matching
                                    // the list path.
                                    if (index % 2 == 1 || mViewInside)
                                    {
                                        this.MakeMP(mVertMeasurement, new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y));
                                    }
                                    else
                                    {
                                        this.MakeMP(mVertMeasurement, new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y));
                                    }
                                }
                            }
                        }
                    }
                            //添加区域
                    if (bRiegel)
                    {
                        longArrayW winList = beaverMDI.NcTree.BOUGH_GetTreeIDArray(this.activeWallID, 10133, 10133);
                        if (winList.Count > 0)
                        {
                            for (int i = 0; i < winList.Count; i++)
                            {
                                int winID = winList.ItemVal(i);
                                // The same top/bottom/centre selection and side rule as in the
                                // list path, with MakeMP taking the place of points.Add.
                                Obj2D winObj = this.mGraphics[0].mObjs2D.Find(winID);
                                if (winObj != null)
                                {
                                    RectangleXY box = winObj.GetBox();
                                    if (bRiegelTop)
                                    {
                                        VecXY snapPt = new VecXY();
                                        if (index % 2 == 1 || mViewInside)
                                        {
                                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                                box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        else
                                        {
                                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                                box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        this.MakeMP(mVertMeasurement, snapPt);
                                    }
                                    if (bRiegelBottom)
                                    {
                                        VecXY snapPt = new VecXY();
                                        if (index % 2 == 1 || mViewInside)
                                        {
                                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        else
                                        {
                                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.Bottom / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        this.MakeMP(mVertMeasurement, snapPt);
                                    }
                                    if (bRiegelMiddel)
                                    {
                                        VecXY snapPt = new VecXY();
                                        if (index % 2 == 1 || mViewInside)
                                        {
                                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                            box.centerPt.Y / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        else
                                        {
                                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                               box.centerPt.Y / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                                        }
                                        this.MakeMP(mVertMeasurement, snapPt);
                                    }
                                }
                                else//如果是分布线
                                {

                                    // An entry with no 2D object falls back to the plane
                                    // intersection, exactly as above.
                                    FormularCut FC = new FormularCut(beaverMDI.NcTree, winID, ePageTypes.PT_OBJECTED);
                                    EqPlane dividing = FC.GetPlaneXY(FC.sizeZ) * 0.01;
                                    EqPlane leftOut = FC.GetPlaneYZ(0) * 0.01;
                                    EqRay l1 = EqPlane.GetInterRay(dividing, leftOut);
                                    if (l1 != null)
                                    {
                                        VecXY l1Org = new VecXY(mMatPartialView.MultPoint(l1.Org));
                                        this.MakeMP(mVertMeasurement, new VecXY(l1Org.X, l1Org.Y));
                                    }
                                }
                            }
                        }
                    }
                    // When the active layer's node has machine number 40007 or 40008, the top
                    // corner of GetBox(40008, false) is added on the side chosen by the usual
                    // rule.
                    if (mMdi.NcTree.NODE_GetMachineNumber((int)mLayerIDs[(int)System.Math.Round(this.upDownActLayer.Value) - 1].mVal) == 40008
                        || mMdi.NcTree.NODE_GetMachineNumber((int)mLayerIDs[(int)System.Math.Round(this.upDownActLayer.Value) - 1].mVal) == 40007)
                    {
                        RectangleXY box = this.mGraphics[0].mObjs2D.GetBox(40008, false);
                        VecXY snapPt;
                        if (index % 2 == 1 || mViewInside)
                        {
                            snapPt = new VecXY(box.Right / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                        }
                        else
                        {
                            snapPt = new VecXY(box.Left / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().X,
                                box.Top / this.mGraphics[0].mMasure + this.mGraphics[0].transMatrix.GetOrigin().Y);
                        }
                        this.MakeMP(mVertMeasurement, snapPt);
                    }
                    // Only set when bComp is off and bSocket is on. It adds the top-right corner
                    // of the whole drawing box.
                    if (socketPt != null)
                    {
                        this.MakeMP(mVertMeasurement, socketPt);
                    }
                    // The chain goes into the list first, then a MeasurePointVertical at the
                    // anchor is attached to it. AddMeasurePoint is used only when
                    // AddMeasurePointNullExt returns false.
                    mVerticalMeasureChain.Add(mVertMeasurement);
                    MeasurePointVertical l2 = new MeasurePointVertical(mVerticalMeasureChain[mVerticalMeasureChain.Count - 1], mPointOnWall);
                    if (!mVerticalMeasureChain[mVerticalMeasureChain.Count - 1].AddMeasurePointNullExt(l2))
                    {
                        mVerticalMeasureChain[mVerticalMeasureChain.Count - 1].AddMeasurePoint(l2);
                    }
                }
                else
                {
                    // Without components, openings or sockets, the list path has nothing to split.
                    // That holds even when Riegel points were collected.
                    if (!bComp && !bWinDoor && !bSocket)
                    {
                        // With neither components, openings nor sockets, the chain is a single segment from
                        // the wall point to the chain end.
                        MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, mPointOnWall, mPointOnWall.GetDistanceTo(mVertMeasurement.getViewLine.mP2));
                        mVertMeasurement.AddMeasurePoint(mpc);
                    }
                    else
                    {
                        // Segments are built from the sorted list along the anchor's X. Each new
                        // distinct Y closes a segment from the previous Y. Repeated Ys add no
                        // zero-length segment. E.g. anchor Y 0 and points 0.9, 0.9, 2.1 give
                        // segments 0.9 and 1.2.
                        points = this.SortVecXYLis(points, false);
                        VecXY firstPt = mPointOnWall;
                        for (int i = 0; i < points.Count; i++)
                        {
                            if (firstPt.Y != points[i].Y)
                            {
                                // On a dormer wall, points below the anchor are skipped, so no
                                // segment reaches beneath the box bottom.
                                if (mIsDormerWall && points[i].Y < mPointOnWall.Y)
                                {
                                    continue;
                                }
                                MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, firstPt, firstPt.GetDistanceTo(new VecXY(firstPt.X, points[i].Y)));
                                mVertMeasurement.AddMeasurePoint(mpc);
                                firstPt = new VecXY(firstPt.X, points[i].Y);
                            }
                        }
                        // A closing segment runs from the last point to the chain end when they
                        // differ. E.g. last point 2.1 and end 2.5 add 0.4.
                        if (points.Count > 0)
                        {
                            if (mVertMeasurement.getViewLine.mP2.Y != points[points.Count - 1].Y)
                            {
                                MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, firstPt, firstPt.GetDistanceTo(mVertMeasurement.getViewLine.mP2));
                                mVertMeasurement.AddMeasurePoint(mpc);
                            }
                        }
                        // An empty list leaves a single segment from the anchor to the chain end.
                        if (points.Count == 0)
                        {
                            MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, firstPt, firstPt.GetDistanceTo(mVertMeasurement.getViewLine.mP2));
                            mVertMeasurement.AddMeasurePoint(mpc);
                        }
                    }
                    // Points are arranged before the chain is stored. The bBundMass path above
                    // adds its chain without this step.
                    mVertMeasurement.ArrangeMeasurePoints();
                    mVerticalMeasureChain.Add(mVertMeasurement);
                }
            }
            catch (Exception zz)
            {
                Globals.AddError(zz);
            }
        }

        /// <summary>
        /// Builds a chain for the added layers in the same way as CreateVerticalMeasureChain, with
        /// the same dist stepping. The anchor is taken straight from the wall points, with no
        /// top-layer or drawing-box adjustment, and the colour follows upDownAddActLayer.
        /// </summary>
        protected virtual void CreateAddedVerticalMeasureChain(int index, bool bBundMass,
    bool bAddedLeft, bool bAddedCenter, bool bAddedRight, bool bDotted, ref double dist,
            int idx)
        {
            try
            {
                VecXY mPointOnWall = null;
                VecXY mPointOnWall1 = null;
                double mMasureOffset = -((double)mDatas.mDistances[idx] * 0.01);
                double mTextHeight = ((D2DGraphics)mGraphics).theDevice.normTableStyles.mFontList[(int)CaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;
                string format = "0000,0";
                int mTextLen = format.Length;
                // Odd index anchors on mViewLayerRight without moving X to the top layer, unlike
                // the main chain.
                if (index % 2 == 1)
                {
                    if (this.mWallMeasure.mViewLayerRight == null)
                    {
                        return;
                    }
                    mPointOnWall = new VecXY(this.mWallMeasure.mViewLayerRight);
                    mPointOnWall1 = new VecXY(this.mWallMeasure.mViewLayerRight.X, this.mWallMeasure.mViewLayerRight.Y + 0.001);
                    // A later chain on this side steps a further mDistances[idx]*0.01 toward
                    // -mViewSide from dist. E.g. dist -0.007, distance 30, mViewSide 1 gives
                    // -0.307.
                    if (dist != 0)
                    {
                        mMasureOffset = mDatas.mDistances[idx] * 0.01;
                        dist = dist - mMasureOffset * this.mViewSide;
                        mMasureOffset = dist;
                    }
                    else
                    {
                        // The first chain sits a fixed 0.007 out, with no drawing-box gap added.
                        mMasureOffset = -0.007 * this.mViewSide;
                        dist = mMasureOffset;
                    }
                }
                else
                {
                    if (this.mWallMeasure.mViewSillL == null)
                    {
                        return;
                    }
                    // Even index anchors directly on the left sill point, not on the drawing box.
                    mPointOnWall = new VecXY(this.mWallMeasure.mViewSillL);
                    if (this.mWallMeasure.mViewSillL == null)
                    {
                        return;
                    }
                    mPointOnWall1 = new VecXY(this.mWallMeasure.mViewSillL.X, this.mWallMeasure.mViewSillL.Y + 0.001);
                    if (dist != 0)
                    {
                        mMasureOffset = -mMasureOffset;
                        dist = dist + mMasureOffset * this.mViewSide;
                        mMasureOffset = dist;
                    }
                    else
                    {
                        // This mirrors the odd side: the first offset is +0.007 times mViewSide. A
                        // later chain adds the distance with +mViewSide.
                        mMasureOffset = 0.007 * this.mViewSide;
                        dist = mMasureOffset;
                    }
                }
                MeasureFormatPara formatPara = GetDefaultMeasureFormat(bBundMass);
                Obj2DMeasurementChain mVertMeasurement = null;
                List<VecXY> points = new List<VecXY>();
                if (bBundMass)
                {
                    mVertMeasurement = new Obj2DMeasurementChain(this.mGraphics[0], mPointOnWall, mPointOnWall1, mMasureOffset, formatPara, 81003, bDotted);
                }

                else
                {
                    // When no added-layer points exist, the method returns without a chain, but
                    // dist has already been advanced above.
                    points = getMeasureAddedOnVertical(index, bAddedLeft, bAddedCenter, bAddedRight);
                    points = this.SortVecXYLis(points, false);
                    if (points.Count == 0)
                    {
                        return;
                    }
                    // The chain ends at the Y of the last sorted point.
                    mVertMeasurement = new Obj2DMeasurementChain(this.mGraphics[0], mPointOnWall, new VecXY(mPointOnWall.X, points[points.Count - 1].Y), mMasureOffset, formatPara, 81003, bDotted);
                }
                mVertMeasurement.mTextIndex = CaptionSettings.Index_MES_CHAIN;
                if (this.mWallViewProps.mUseLayerColor && this.upDownAddActLayer.Value > 0)
                {
                    List<int> list = this.mWallViewProps.mLayerCol;
                    decimal value = this.upDownAddActLayer.Value;
                    mVertMeasurement.mEdgeColor = mVertMeasurement.mFillColor = Color.FromArgb(list[int.Parse(value.ToString()) - 1]);
                }
                else
                {
                    mVertMeasurement.mEdgeColor = mVertMeasurement.mFillColor = Color.Blue;
                }
                if (bBundMass)
                {
                    // The chain is stored first and index is replaced by its position in the list.
                    // MeasureAddedOnVertical receives that position rather than the side index,
                    // and can reach the chain through it.
                    mVerticalMeasureChain.Add(mVertMeasurement);
                    index = mVerticalMeasureChain.Count - 1;
                    MeasurePointVertical mpv = null;

                    this.MeasureAddedOnVertical(index, bAddedLeft, bAddedCenter, bAddedRight);
                    // The anchor point is attached after the helper's points, and AddMeasurePoint
                    // is used only when AddMeasurePointNullExt returns false.
                    mpv = new MeasurePointVertical(mVerticalMeasureChain[index], mPointOnWall);
                    if (!mVerticalMeasureChain[index].AddMeasurePointNullExt(mpv))
                    {
                        mVerticalMeasureChain[index].AddMeasurePoint(mpv);
                    }
                }
                else
                {
                    points = this.SortVecXYLis(points, false);

                    // The segment walk matches the main chain, without the dormer filter: one
                    // segment for each new distinct Y, starting from the anchor.
                    VecXY firstPt = mPointOnWall;
                    for (int i = 0; i < points.Count; i++)
                    {
                        if (firstPt.Y != points[i].Y)
                        {
                            MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, firstPt, firstPt.GetDistanceTo(new VecXY(firstPt.X, points[i].Y)));
                            mVertMeasurement.AddMeasurePoint(mpc);
                            firstPt = new VecXY(firstPt.X, points[i].Y);
                        }
                    }
                    if (points.Count > 0)
                    {
                        // A closing segment is added only when the chain end differs from the last
                        // point's Y.
                        if (mVertMeasurement.getViewLine.mP2.Y != points[points.Count - 1].Y)
                        {
                            MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, firstPt, firstPt.GetDistanceTo(mVertMeasurement.getViewLine.mP2));
                            mVertMeasurement.AddMeasurePoint(mpc);
                        }
                    }
                    if (points.Count == 0)
                    {
                        MeasurePointChaining mpc = new MeasurePointChaining(mVertMeasurement, firstPt, firstPt.GetDistanceTo(mVertMeasurement.getViewLine.mP2));
                        mVertMeasurement.AddMeasurePoint(mpc);
                    }
                    // The chain is stored without ArrangeMeasurePoints, in the order its segments
                    // were added.
                    mVerticalMeasureChain.Add(mVertMeasurement);
                }
            }
            catch (Exception zz)
            {
                // Errors are reported and swallowed, as in CreateVerticalMeasureChain.
                Globals.AddError(zz);
            }
        }
    }
}
