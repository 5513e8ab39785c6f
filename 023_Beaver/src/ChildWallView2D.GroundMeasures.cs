/*
 * Builds horizontal measurement chains along the bottom of a 2D wall view and attaches text labels
 * to them. CreateGroundMeasureChain spans one wall layer at a height taken from the partial's box.
 * It widens that chain to a base line that is kept in mLayerLineGroundBase between calls, and it
 * raises the caller's ref offset so successive chains stack outward. CreateAddedGroundMeasureChain
 * spans the box of mGraphics[0] for an added layer and keeps the result in mAddGroundMeasureChain;
 * it splits the chain at points from getMeasureOnGround, or in its isBundMass branch fills it
 * through MeasureOnGround and vertical points. MeasureOnGround and getMeasureOnGround share one
 * selection of nodes from mInfoCol or mAddedInfoCol, and they move the NC tree's current node as
 * they go.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;
using Beaver.Intern.Views;
using MCppLink;
using WW.Cad.Model.Entities;
using WW.Math;
using Beaver.Forms.Generell;
using System.Xml.Serialization;

namespace Beaver
{
    public partial class ChildWallView2D : ChildView2D
    {
        /// <summary>
        /// Builds one chain for an added layer, plus a name label at its right end. Nothing is
        /// built when mViewBottomL is null, and any exception is passed to Globals.AddError instead
        /// of reaching the caller. dist is read here but not changed.
        /// </summary>
        public virtual void CreateAddedGroundMeasureChain(int index, int wallNum, bool isBundMass, bool bCompL, bool bCompM, bool bCompR, bool bDotted, ref double dist, int idx, string measName)
        {
            try
            {
                if (mWallMeasure.mViewBottomL == null)
                    return;

                VecXY p1 = null;
                VecXY p2 = null;

                // because stud is on inside

                VecXY dimL1 = new VecXY(mWallMeasure.mViewBottomL);
                VecXY dimL2;
                if (mViewSide < 0)
                    dimL2 = new VecXY(mWallMeasure.mViewBottomL.X - .010, mWallMeasure.mViewBottomL.Y);
                else
                    dimL2 = new VecXY((mWallMeasure.mViewBottomL.X + .010) * mViewSide, mWallMeasure.mViewBottomL.Y);

                // because other object is on line:

                double dimOffset = -.007 * mViewSide;
                double textDistance = mGraphics.theDevice.normTableStyles.mFontList[CaptionSettings.Index_MES_CHAIN].mHeightM * .8;

                string sDist = "0000,0";
                int len = sDist.Length;

                //vertical offset 
                if (dist != 0)
                    dimOffset = dist;

                //horizontal offset
                RectangleXY r;
                // The box of all objects in mGraphics[0], mapped to view coordinates through its
                // matrix, gives the chain's bottom end points. The inside view swaps them, so p1
                // becomes the bottom-right corner.
                r = mGraphics[0].mObjs2D.GetBox();
                if ((!mViewInside))
                {
                    p1 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(r.Left, r.Bottom, 0));
                    p2 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(r.Right, r.Bottom, 0));

                }
                else
                {
                    p1 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(r.Right, r.Bottom, 0));
                    p2 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(r.Left, r.Bottom, 0));

                }

                MeasureFormatPara measFormat = GetDefaultMeasureFormat(isBundMass);

                // Each entry of mDatas.mDistances is scaled by 0.01 and pushes the chain further
                // out: it is added for a negative side and subtracted otherwise. With mViewSide 1,
                // the default -0.007 and a distance of 5 give -0.057. The shift is skipped only
                // when mGroundMeasureChain has items and its first item is null.
                if (mGroundMeasureChain.Count < 1 || mGroundMeasureChain[0] != null)
                {
                    if (mViewSide < 0)
                        dimOffset = dimOffset + mDatas.mDistances[idx] * .01;
                    else
                        dimOffset = dimOffset - mDatas.mDistances[idx] * .01;
                }

                // For a rotated measure the base pair moves to the layer-right X at the
                // bottom-left height. The offset keeps its size but takes its sign from the view
                // side: positive for side 0 or more, negative below 0. For example, -0.057 becomes
                // 0.057 for side 1 and stays -0.057 for side -1.
                if (mWallViewProps.mRotateMeasure)
                {
                    dimL1 = new VecXY(mWallMeasure.mViewLayerRight.X, mWallMeasure.mViewBottomL.Y);
                    //because other object is on line:
                    if (mViewSide < 0)
                        dimL2 = new VecXY(dimL1.X + .010, dimL1.Y);
                    else
                        dimL2 = new VecXY(dimL1.X - .010, dimL1.Y);


                    if (dimOffset < 0)
                        dimOffset = -dimOffset;

                    if (mViewSide < 0 && dimOffset > 0)
                        dimOffset = -dimOffset;

                }

                Obj2DMeasurementChain mc;
                // isBundMass chains run over the short base pair and get their points from studs
                // and layer edges below. The other kind runs between the box corners p1 and p2.
                if (isBundMass)
                    mc = new Obj2DMeasurementChain(mGraphics[0], dimL1, dimL2,
                        dimOffset, measFormat, 81003, bDotted) { };
                else
                {
                    dimL2 = new VecXY(mWallMeasure.mViewLayerRight.X, dimL1.Y);
                    if (mWallViewProps.mRotateMeasure)
                    {
                        dimL2 = new VecXY(mWallMeasure.mViewBottomL.X, mWallMeasure.mViewBottomL.Y);

                    }
                    mc = new Obj2DMeasurementChain(mGraphics[0], p1, p2,
                        dimOffset, measFormat, 81003, bDotted) { };
                }

                // The layer colour list is indexed by the spinner value minus one, so spinner
                // value 1 picks the first entry. Blue is used otherwise, and the label below
                // copies whichever colour is chosen.
                if (mWallViewProps.mUseLayerColor && upDownAddActLayer.Value > 0)
                { mc.mEdgeColor = mc.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[int.Parse(upDownAddActLayer.Value.ToString()) - 1]); }
                else
                { mc.mEdgeColor = mc.mFillColor = Color.Blue; }



                mc.mTextIndex = CaptionSettings.Index_MES_CHAIN;
                MeasurePointVertical dimPt1 = null, dimPt2 = null;
                // The isBundMass chain is filled in this order: stud points from MeasureOnGround
                // (reading mAddedInfoCol), the vertical point at dimL1, a MakeMP point with dot,
                // the second vertical point, then one more edge point. With mRotateMeasure, the
                // second vertical point and the dotted point sit at layer right and the last point
                // at layer left. Without it they sit at layer left, bottom-left and layer right.
                if (isBundMass)
                {
                    MeasureOnGround(mc, bCompL, bCompM, bCompR, true);

                    dimPt1 = new MeasurePointVertical(mc, dimL1);
                    if (mWallViewProps.mRotateMeasure)
                        dimPt2 = new MeasurePointVertical(mc, mWallMeasure.mViewLayerRight);
                    else
                        dimPt2 = new MeasurePointVertical(mc, mWallMeasure.mViewLayerLeft);

                    // setBaseOnWall decides whether dimPt1 goes through AddMeasurePointNullExt or
                    // AddMeasurePoint. setBaseOnLayer makes the same choice for dimPt2 further
                    // down.
                    if (mWallViewProps.setBaseOnWall)
                    {
                        mc.AddMeasurePointNullExt(dimPt1);
                    }
                    else
                        mc.AddMeasurePoint(dimPt1);

                    if (mWallViewProps.mRotateMeasure)
                        MakeMP(mc, mWallMeasure.mViewLayerRight, dot);
                    else
                        MakeMP(mc, mWallMeasure.mViewBottomL, dot);

                    if (mWallViewProps.setBaseOnLayer)
                    {
                        mc.AddMeasurePointNullExt(dimPt2);
                    }
                    else
                        mc.AddMeasurePoint(dimPt2);

                    if (mWallViewProps.mRotateMeasure)
                        MakeMP(mc, mWallMeasure.mViewLayerLeft);
                    else
                        MakeMP(mc, mWallMeasure.mViewLayerRight);

                }
                else
                {
                    // The split points are the stud points plus both chain ends, sorted by
                    // SortVecXYLis. The list returned by getMeasureOnGround is extended in place.
                    List<VecXY> Pts = new List<VecXY>();
                    Pts = getMeasureOnGround(bCompL, bCompM, bCompR, true);

                    Pts.Add(p1);
                    Pts.Add(p2);
                    Pts = SortVecXYLis(Pts, true);
                    // p2Start is the moving start of the next segment and begins at p1; p1Start
                    // holds the far end p2.
                    VecXY p2Start = p1;

                    VecXY p1Start = p2;
                    // When p1 lies left of p2 the sorted points are walked forwards, otherwise
                    // backwards. Each segment runs from the current start to the next point's X
                    // and keeps the start's Y. A point with the same X as the start is skipped, so
                    // duplicates give no zero-length segment. Nothing more is added once the start
                    // has left the p1..p2 range. Example: p1.X 0, p2.X 1 and points in the order
                    // 0, 0.3, 0.6, 1 give segments of 0.3, 0.3 and 0.4.
                    if (p2Start.X < p1Start.X)
                    {
                        for (int i = 0; i < Pts.Count; i++)
                        {
                            if (p2Start.X != Pts[i].X && p2Start.X >= p1.X && p2Start.X <= p2.X)
                            {
                                MeasurePointChaining mPC = new MeasurePointChaining(mc, p2Start,
                                     p2Start.GetDistanceTo(new VecXY(Pts[i].X, p2Start.Y)));
                                mc.AddMeasurePoint(mPC);
                                p2Start = new VecXY(Pts[i].X, p2Start.Y);
                            }
                        }
                    }
                    else
                    {
                        for (int i = Pts.Count - 1; i >= 0; i--)
                        {
                            if (p2Start.X != Pts[i].X && p2Start.X <= p1.X && p2Start.X >= p2.X)
                            {
                                MeasurePointChaining mPC = new MeasurePointChaining(mc, p2Start,
                                     p2Start.GetDistanceTo(new VecXY(Pts[i].X, p2Start.Y)));
                                mc.AddMeasurePoint(mPC);
                                p2Start = new VecXY(Pts[i].X, p2Start.Y);
                            }
                        }
                    }

                    // A closing segment up to p1Start's X is added unless the last sorted point
                    // already has that X. In the example above the last point is 1, so none is
                    // added.
                    if (Pts.Count == 0 || p1Start.X != Pts[Pts.Count - 1].X)
                    {
                        MeasurePointChaining mPC = new MeasurePointChaining(mc, p2Start,
                                 p2Start.GetDistanceTo(new VecXY(p1Start.X, p2Start.Y)));
                        mc.AddMeasurePoint(mPC);
                    }

                }

                // The chain itself is kept in mAddGroundMeasureChain; only its label goes to
                // theAutoMeasureObjs here.
                mAddGroundMeasureChain.Add(mc);

                // The label carries the added layer's name and sits 0.003 right of the measure
                // line's end with the larger X. It uses mP2 when both ends share an X.
                Obj2DTextMM ma = new Obj2DTextMM(GetAddLayerName(measName), CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.Right,
                  new VecXYZ(mc.getMeasureLine.mP2.X + .003, mc.getMeasureLine.mP2.Y, 0), 0);
                if (mc.getMeasureLine.mP2.X < mc.getMeasureLine.mP1.X)
                {
                    ma = new Obj2DTextMM(GetAddLayerName(measName), CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.Right,
                      new VecXYZ(mc.getMeasureLine.mP1.X + .003, mc.getMeasureLine.mP1.Y, 0), 0);
                }

                ma.partialGraphics = mGraphics[0];
                ma.mFilterNumber = 81041;
                ma.mEdgeColor = ma.mFillColor = mc.mEdgeColor;
                graphics2D.theAutoMeasureObjs.Add(ma);
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
        }

        /// <summary>
        /// Builds the chain for one wall layer on mGraphics[1] with its name label, and for the
        /// active wall layer also its layer info texts. With setOnlyBaseLine the call only updates
        /// mLayerLineGroundBase and returns. Every call that gets past that point raises dist.
        /// Exceptions go to Globals.AddError.
        /// </summary>
        public virtual void CreateGroundMeasureChain(int index, D2DPartialGraphics partial, ref double dist, int wallNum, 
            string measName, bool setOnlyBaseLine = false)
        {
            try
            {
                // Returns with nothing built when there is no bottom-left point, no partial, or no
                // Objs2D on it.
                if (mWallMeasure.mViewBottomL == null)
                    return;

                if (partial == null)
                    return;

                if (partial.Objs2D == null)
                    return;

                MeasureFormatPara measFormat = GetDefaultMeasureFormat(false);
                RectangleXY r;
                // Only the Y of the box's top-right corner, mapped through the partial's matrix,
                // is used from here on, and every point of this chain sits at that height.
                r = partial.mObjs2D.GetBox();
                VecXY dimPt = partial.mTransMatrix.MultPointTo2D(new VecXYZ(r.Right, r.Top, 0));
                VecXY dim = null;
                dim = new VecXY(partial.screenOriginXMeter, dimPt.Y);


                double textDistance = mGraphics.theDevice.normTableStyles.mFontList[CaptionSettings.Index_MES_CHAIN].mHeightM;

                if (mWallMeasure.mViewBottomL == null || partial == null)
                    return;

                VecXY dimLR = null;
                VecXY dimLL = null;
                VecXY dimLL1 = null;
                VecXY dimLR1 = null;
                // dimLL and dimLR are the layer's two edges at chain height, and the inside view
                // takes them from the opposite layer sides. A missing edge falls back to the
                // bottom-left point on the left and to the layer-top point on the right.
                if (mViewInside)
                {
                    if (mWallMeasure.mViewLayerRight != null)
                        dimLL = new VecXY(mWallMeasure.mViewLayerRight.X, dim.Y);
                    else
                        dimLL = new VecXY(mWallMeasure.mViewBottomL.X, dim.Y);

                    if (mWallMeasure.mViewLayerLeft != null)
                        dimLR = new VecXY(mWallMeasure.mViewLayerLeft.X, dim.Y);
                    else
                        dimLR = new VecXY(mWallMeasure.mViewLayerTop.X, dim.Y);
                }
                else
                {
                    if (mWallMeasure.mViewLayerLeft != null)
                        dimLL = new VecXY(mWallMeasure.mViewLayerLeft.X, dim.Y);
                    else
                        dimLL = new VecXY(mWallMeasure.mViewBottomL.X, dim.Y);

                    if (mWallMeasure.mViewLayerRight != null)
                        dimLR = new VecXY(mWallMeasure.mViewLayerRight.X, dim.Y);
                    else
                        dimLR = new VecXY(mWallMeasure.mViewLayerTop.X, dim.Y);

                }

                // When setBaseOnLayer is set and this call is for the spinner's layer,
                // mLayerLineGroundBase is rebuilt from the active layer's edges. Without
                // setBaseOnLayer, it is built once from the bottom corners of the partial's box,
                // mapped through mGraphics[0]'s matrix, and then kept for later calls. Other
                // layers are widened against it only after such a call.
                if (upDownActLayer.Value == (decimal)wallNum && mWallViewProps.setBaseOnLayer)
                    mLayerLineGroundBase = new LineXY(dimLL, dimLR);
                else if (!mWallViewProps.setBaseOnLayer && mLayerLineGroundBase == null)
                {
                    RectangleXY pRtffxY;
                    pRtffxY = partial.Objs2D.GetBox();
                    VecXY dimL2 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(pRtffxY.Left, pRtffxY.Bottom, 0));
                    VecXY dimR2 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(pRtffxY.Right, pRtffxY.Bottom, 0));
                    mLayerLineGroundBase = new LineXY(new VecXY(dimL2.X, dim.Y), new VecXY(dimR2.X, dim.Y) );
                }

                // The chain is widened to cover both the layer and the base line, and the inner
                // ends become extra split points: dimLR1 on the left, dimLL1 on the right.
                // Example: a layer from 0.1 to 0.9 on a base line from 0 to 1 gives the points 0,
                // 0.1, 0.9, 1, and so does a layer from 0 to 1 on a base line from 0.1 to 0.9.
                // Equal X values set no split point.
                if (mLayerLineGroundBase != null)
                {
                    if (dimLL.X < mLayerLineGroundBase.mP1.X)
                    {
                        dimLR1 = new VecXY(mLayerLineGroundBase.mP1.X, dim.Y);
                    }
                    else if (dimLL.X > mLayerLineGroundBase.mP1.X)
                    {
                        dimLR1 = dimLL;
                        dimLL = new VecXY(mLayerLineGroundBase.mP1.X, dim.Y);
                    }

                    if (dimLR.X > mLayerLineGroundBase.mP2.X)
                    {
                        dimLL1 = new VecXY(mLayerLineGroundBase.mP2.X, dim.Y);
                    }
                    else if (dimLR.X < mLayerLineGroundBase.mP2.X)
                    {
                        dimLL1 = dimLR; ;
                        dimLR = new VecXY(mLayerLineGroundBase.mP2.X, dim.Y);
                    }
                }

                if (setOnlyBaseLine)
                    return;

                // A split point that sits on the chain's own end would give a zero-length segment,
                // so it is dropped.
                if (dimLR1 != null && dimLL.X == dimLR1.X)
                    dimLR1 = null;

                if (dimLL1 != null && dimLR.X == dimLL1.X)
                    dimLL1 = null;

                // Each further chain sits 0.006 beyond the previous one. Because dist is passed by
                // ref, a caller that reuses the same variable gets 0.009, 0.015, 0.021 and so on.
                if (dist == 0)
                {
                    dist = 0.009; // auf 9mm gesetzt
                }
                else
                    dist = dist + .006;

                Obj2DMeasurementChain mc = new Obj2DMeasurementChain(mGraphics[1], dimLL, dimLR,
           dist, measFormat, 81003);

                // The colour index comes from the field mWallNum minus one. It applies only when
                // the active layer spinner is above zero.
                if (mWallViewProps.mUseLayerColor && upDownActLayer.Value > 0)
                    mc.mEdgeColor = mc.mFillColor = Color.FromArgb(mWallViewProps.mLayerCol[mWallNum - 1]);
                else
                    mc.mEdgeColor = mc.mFillColor = Color.Blue;

                mc.mTextIndex = CaptionSettings.Index_MES_CHAIN;
                // One segment is added per gap between the points that exist, in the order dimLL,
                // dimLR1, dimLL1, dimLR. Each segment starts at its left point and has the length
                // to the next point, giving one to three segments depending on which split points
                // survived.
                if (dimLR1 == null)
                {
                    if (dimLL1 == null)
                    {
                        MeasurePointChaining mPC = new MeasurePointChaining(mc, dimLL,
                             dimLL.GetDistanceTo(dimLR));
                        mc.AddMeasurePoint(mPC);
                    }
                    else
                    {
                        MeasurePointChaining mPC = new MeasurePointChaining(mc, dimLL,
                                 dimLL.GetDistanceTo(dimLL1));
                        mc.AddMeasurePoint(mPC);

                        mPC = new MeasurePointChaining(mc, dimLL1,
                                 dimLL1.GetDistanceTo(dimLR));
                        mc.AddMeasurePoint(mPC);
                    }
                }
                else
                {
                    MeasurePointChaining mPC = new MeasurePointChaining(mc, dimLL,
                             dimLL.GetDistanceTo(dimLR1));
                    mc.AddMeasurePoint(mPC);
                 

                    if (dimLL1 == null)
                    {
                        mPC = new MeasurePointChaining(mc, dimLR1,
                             dimLR1.GetDistanceTo(dimLR));
                        mc.AddMeasurePoint(mPC);
                    }
                    else
                    {
                        mPC = new MeasurePointChaining(mc, dimLR1,
                             dimLR1.GetDistanceTo(dimLL1));
                        mc.AddMeasurePoint(mPC);

                        mPC = new MeasurePointChaining(mc, dimLL1,
                          dimLL1.GetDistanceTo(dimLR));
                        mc.AddMeasurePoint(mPC);
                    }
                }


                // The chain and its label reach theAutoMeasureObjs only when mShowMeasureInViews
                // is set. If ArrangeMeasurePoints leaves no measure line, the call ends there,
                // which also skips the layer info below.
                if (mWallViewProps.mShowMeasureInViews)
                {
                    mc.ArrangeMeasurePoints();
                    graphics2D.theAutoMeasureObjs.Add(mc);

                    if (mc.getMeasureLine == null)
                        return;
                    // The label shows the layer's name 0.002 right of the measure line's end with
                    // the larger X.
                    Obj2DTextMM m = new Obj2DTextMM(GetLayerName(measName), CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.Right,
                      new VecXYZ(mc.getMeasureLine.mP2.X + .002, mc.getMeasureLine.mP2.Y, 0), 0);
                    if (mc.getMeasureLine.mP2.X < mc.getMeasureLine.mP1.X)
                    {
                        m = new Obj2DTextMM(GetLayerName(measName), CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.Right,
                          new VecXYZ(mc.getMeasureLine.mP1.X + .002, mc.getMeasureLine.mP1.Y, 0), 0);
                    }

                    m.partialGraphics = partial;
                    m.mFilterNumber = 81041;
                    m.mEdgeColor = m.mFillColor = mc.mEdgeColor;
                    graphics2D.theAutoMeasureObjs.Add(m);
                }

                // show layerid and shortcut, only on active wall layer
                if (mLayerIDs[int.Parse(upDownActLayer.Value.ToString()) - 1].mVal == activeWallLayerID  && mWallViewProps.mShowLayerInfo)
                {
                    // Show layerinfo
                    {

                        // The IDs come from the NC tree for activeWallLayerID. For each ID,
                        // getValue reads the text for the outer view (0) or the inside view (1),
                        // and only texts longer than one character are drawn. All of them go on
                        // mGraphics[PartialItem] at one spot, 0.002 right of and below dimLL,
                        // which may by now have moved to the base line start.
                        longArrayW c = mMdi.NcTree.BOUGH_GetTreeIDArray(activeWallLayerID, 10506, 10506);
                        for (int i = 0; i < c.Count; i++)
                        {
                            string s = "";
                            if (!mViewInside)
                                s = getValue(0, c.ItemVal(i));
                            else
                                s = getValue(1, c.ItemVal(i));

                            if (s.Length > 1)
                            {
                                Obj2DTextMM mmm = new Obj2DTextMM(s, CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.Right,
                                  new VecXYZ(dimLL.X + .002, dimLL.Y - .002, 0), 0);
                                mmm.partialGraphics = mGraphics[PartialItem];
                                mmm.mFilterNumber = 81041;

                                // colors of line and text are the same
                                if (mWallViewProps.mUseLayerColor)
                                    mmm.mEdgeColor = mmm.mFillColor = mc.mEdgeColor;
                                else
                                    mmm.mEdgeColor = mmm.mFillColor = Color.Blue;

                                graphics2D.theAutoMeasureObjs.Add(mmm);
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

        #region new Functions 8.23
        /// <summary>
        /// Adds stud points along the ground to an existing chain through MakeMP, choosing left,
        /// middle and right points by the three flags. With addedMeasure and a non-null
        /// mAddedInfoCol it walks that list, otherwise mInfoCol. Exceptions go to Globals.AddError,
        /// so a failure part way leaves the points added so far on the chain.
        /// </summary>
        protected virtual void MeasureOnGround(Obj2DMeasurementChain mc, bool bCompL, bool bCompM, bool bCompR, bool addedMeasure = false)
        {
            try 
            { 
                int count = mInfoCol.Count;
                if (addedMeasure && mAddedInfoCol != null)
                    count = mAddedInfoCol.Count;

                int machtype = -1;
                List<int> onlyShowVals = new List<int>();
                List<VecXY> onlyShowPointsL = new List<VecXY>();
                List<VecXY> onlyShowPointsM = new List<VecXY>();
                List<VecXY> onlyShowPointsR = new List<VecXY>();
                for (int i = 0; i < count; i++)
                {
                    // Each stud is made the NC tree's current node, which the following NODE_
                    // calls read. A stud that cannot be made current is skipped.
                    if (addedMeasure && mAddedInfoCol != null)
                    {
                        if (!beaverMDI.NcTree.NODE_SetAsCurrent(mAddedInfoCol[i].studID))
                            continue;
                    }
                    else
                    {
                        if (!beaverMDI.NcTree.NODE_SetAsCurrent(mInfoCol[i].studID))
                             continue;
                    }

                    int machtyp = beaverMDI.NcTree.NODE_GetMachineNumber();
                    int nodeID = beaverMDI.NcTree.NODE_GetCurrentID();
                    // perfAngle shifts the Z movement angle by -270 when it is positive and by +90
                    // otherwise, rounded to whole degrees. Nodes that land on ±90 or ±270 are
                    // skipped. For example, 270 gives 0 and is kept, while 0 gives 90 and 180
                    // gives -90, so both are skipped.
                    double angle = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
                    double perfAngle = 0;
                    if (angle > 0)
                        perfAngle = System.Math.Round((angle - 270), 0);
                    else
                        perfAngle = System.Math.Round((angle + 90), 0);

                    if (perfAngle != 270 && perfAngle != 90 && perfAngle != -270 && perfAngle != -90)
                    {

                        // mViewBottom is read right after GetRaysOnGround, and a null value skips
                        // the node. machtype keeps the machine number of the last accepted node
                        // only, and that one value picks the branch used for all points below.
                        mWallMeasure.GetRaysOnGround(this, machtyp, nodeID);
                        if (mWallMeasure.mViewBottom != null)
                        {
                            onlyShowVals.Add(nodeID);
                            machtype = machtyp;
                            // Machine number 10127 contributes only its ground point. Other
                            // machines use the box of the node's 2D object in mGraphics[0]. Its
                            // left and right bottom X, at ground height, become the left and right
                            // points, and its mapped centre, with the centre's own Y, becomes the
                            // middle point.
                            if (machtype == 10127)
                            {
                                onlyShowPointsL.Add(mWallMeasure.mViewBottom);
                            }
                            else
                            {
                                RectangleXY rect = mGraphics[0].mObjs2D.Find(nodeID).GetBox();
                                VecXY p1 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(rect.Left, rect.Bottom, 0));
                                VecXY p2 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(rect.Right, rect.Bottom, 0));
                                VecXY p3 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(rect.centerPt.X, rect.centerPt.Y, 0));
                                onlyShowPointsL.Add(new VecXY(p1.X, mWallMeasure.mViewBottom.Y));
                                if (perfAngle == 270 || perfAngle == 90 || perfAngle == -270 || perfAngle == -90)
                                {
                                    onlyShowPointsL.Add(new VecXY(p2.X, mWallMeasure.mViewBottom.Y));
                                }
                                else
                                {
                                    onlyShowPointsM.Add(p3);
                                    onlyShowPointsR.Add(new VecXY(p2.X, mWallMeasure.mViewBottom.Y));
                                }
                            }
                        }
                    }
                }

                // Points are only emitted when at least one node was accepted. Every accepted node
                // gives a left point, also those of type 10127.
                if (onlyShowPointsL.Count != 0)
                {
                    // normal machines
                    if (machtype == 10127)
                    {
                        // Left points are used in stored order. Each point gives itself, the
                        // midpoint to the next point and the next point itself, so with both
                        // bCompL and bCompR set the inner points are added twice. Example: X
                        // values 0, 0.6 and 1.2 give midpoints 0.3 and 0.9, and a last one at 1.2
                        // + (0.6 - 0) * 0.5 = 1.5.
                        for (int i = 0; i < onlyShowPointsL.Count; i++)
                        {
                            if (bCompL)
                                MakeMP(mc, onlyShowPointsL[i]);

                            // For the last point the midpoint reuses the spacing of the two points
                            // before it, so it is left out with fewer than three left points.
                            if (i + 1 == onlyShowPointsL.Count)
                            {
                                if (bCompM && i > 1)
                                    MakeMP(mc, new VecXY(onlyShowPointsL[i].X +
                                  ((onlyShowPointsL[i - 1].X - onlyShowPointsL[i - 2].X) * .5), onlyShowPointsL[i].Y));
                            }
                            else
                            {
                                if (bCompM)
                                    MakeMP(mc, new VecXY(onlyShowPointsL[i].X +
                                       ((onlyShowPointsL[i + 1].X - onlyShowPointsL[i].X) * .5), onlyShowPointsL[i].Y));

                                if (bCompR)
                                    MakeMP(mc, onlyShowPointsL[i + 1]);
                            }
                        }
                    }
                    else
                    {
                        // machines with angle 
                        List<VecXY> tmpVecXYLis = new List<VecXY>();
                        // The chosen lists are merged and sorted with SortVecXYLis before MakeMP,
                        // so the chain gets them in one order whatever node they came from.
                        if (bCompL)
                        {
                            foreach (VecXY l in onlyShowPointsL)
                            {
                                tmpVecXYLis.Add(l);
                            }
                        }

                        if (bCompM)
                        {
                            foreach (VecXY l in onlyShowPointsM)
                            {
                                tmpVecXYLis.Add(l);
                            }
                        }

                        if (bCompR)
                        {
                            foreach (VecXY l in onlyShowPointsR)
                            {
                                tmpVecXYLis.Add(l);
                            }
                        }

                        tmpVecXYLis = SortVecXYLis(tmpVecXYLis, true);

                        foreach (VecXY l in tmpVecXYLis)
                        {
                            MakeMP(mc, l);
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
        /// Same selection as MeasureOnGround, but it returns the points instead of adding them to a
        /// chain. The result is empty when no node was accepted and null after an exception.
        /// </summary>
        protected virtual List<VecXY> getMeasureOnGround(bool bCompL, bool bCompM, bool bCompR, bool addedMeasure = false)
        {
            try
            {
                // sortedPts receives the points in the same order MeasureOnGround hands them to
                // MakeMP. Only the branch for other machines sorts them; the 10127 branch keeps
                // stored order.
                List<VecXY> sortedPts = new List<VecXY>();
                int count = mInfoCol.Count;
                if (addedMeasure && mAddedInfoCol != null)
                    count = mAddedInfoCol.Count;

                int machtype = -1;
                List<int> onlyShowVals = new List<int>();
                List<VecXY> onlyShowPointsL = new List<VecXY>();
                List<VecXY> onlyShowPointsM = new List<VecXY>();
                List<VecXY> onlyShowPointsR = new List<VecXY>();
                for (int i = 0; i < count; i++)
                {
                    // The selection matches MeasureOnGround. Only studs that become the current
                    // node, have a perfAngle other than ±90 or ±270, and leave a non-null
                    // mViewBottom produce points.
                    if (addedMeasure && mAddedInfoCol != null)
                    {
                        if (!beaverMDI.NcTree.NODE_SetAsCurrent(mAddedInfoCol[i].studID))
                            continue;
                    }
                    else {
                        if (!beaverMDI.NcTree.NODE_SetAsCurrent(mInfoCol[i].studID))
                            continue;
                    }

                    int machtyp = beaverMDI.NcTree.NODE_GetMachineNumber();
                    int nodeID = beaverMDI.NcTree.NODE_GetCurrentID();
                    double angle = beaverMDI.NcTree.NODE_MovementGet(0).dValZ;
                    double perfAngle = 0;
                    if (angle > 0)
                        perfAngle = System.Math.Round((angle - 270), 0);
                    else
                        perfAngle = System.Math.Round((angle + 90), 0);

                    if (perfAngle != 270 && perfAngle != 90 && perfAngle != -270 && perfAngle != -90)
                    {

                        mWallMeasure.GetRaysOnGround(this, machtyp, nodeID);
                        if (mWallMeasure.mViewBottom != null)
                        {
                            onlyShowVals.Add(nodeID);
                            machtype = machtyp;
                            if (machtype == 10127)
                            {
                                onlyShowPointsL.Add(mWallMeasure.mViewBottom);
                            }
                            else
                            {
                                RectangleXY rect = mGraphics[0].mObjs2D.Find(nodeID).GetBox();
                                VecXY p1 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(rect.Left, rect.Bottom, 0));
                                VecXY p2 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(rect.Right, rect.Bottom, 0));
                                VecXY p3 = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(rect.centerPt.X, rect.centerPt.Y, 0));
                                onlyShowPointsL.Add(new VecXY(p1.X, mWallMeasure.mViewBottom.Y));
                                if (perfAngle == 270 || perfAngle == 90 || perfAngle == -270 || perfAngle == -90)
                                {
                                    onlyShowPointsL.Add(new VecXY(p2.X, mWallMeasure.mViewBottom.Y));
                                }
                                else
                                {
                                    onlyShowPointsM.Add(p3);
                                    onlyShowPointsR.Add(new VecXY(p2.X, mWallMeasure.mViewBottom.Y));
                                }
                            }
                        }
                    }
                }

                if (onlyShowPointsL.Count != 0)
                {
                    // normal machines
                    if (machtype == 10127)
                    {
                        for (int i = 0; i < onlyShowPointsL.Count; i++)
                        {
                            if (bCompL)
                                sortedPts.Add(onlyShowPointsL[i]);

                            // The last midpoint reuses the spacing of the two previous points, so
                            // it is left out with fewer than three left points.
                            if (i + 1 == onlyShowPointsL.Count)
                            {
                                // Example: left points at X 0, 1, 2 and 3 with bCompM give
                                // midpoints 0.5, 1.5 and 2.5, and a last one at 3 + (2 - 1) * 0.5
                                // = 3.5.
                                if (bCompM && i > 1)
                                    sortedPts.Add(new VecXY(onlyShowPointsL[i].X +
                                  ((onlyShowPointsL[i - 1].X - onlyShowPointsL[i - 2].X) * .5), onlyShowPointsL[i].Y));
                            }
                            else
                            {
                                if (bCompM)
                                    sortedPts.Add(new VecXY(onlyShowPointsL[i].X +
                                       ((onlyShowPointsL[i + 1].X - onlyShowPointsL[i].X) * .5), onlyShowPointsL[i].Y));

                                if (bCompR)
                                    sortedPts.Add(onlyShowPointsL[i + 1]);
                            }
                        }
                    }
                    else
                    {
                        // machines with angle 
                        List<VecXY> tmpVecXYLis = new List<VecXY>();
                        if (bCompL)
                        {
                            foreach (VecXY l in onlyShowPointsL)
                            {
                                tmpVecXYLis.Add(l);
                            }
                        }

                        if (bCompM)
                        {
                            foreach (VecXY l in onlyShowPointsM)
                            {
                                tmpVecXYLis.Add(l);
                            }
                        }

                        if (bCompR)
                        {
                            foreach (VecXY l in onlyShowPointsR)
                            {
                                tmpVecXYLis.Add(l);
                            }
                        }
                        tmpVecXYLis = SortVecXYLis(tmpVecXYLis, true);

                        foreach (VecXY l in tmpVecXYLis)
                        {
                            sortedPts.Add(l);
                        }



                    }
                }
                // The list is also empty when all three flags are false, because neither branch
                // adds anything then.
                return sortedPts;
            }
            catch (Exception ex)
            {
                Globals.AddError(ex);
            }
            return null;
        }
        #endregion
    }
}
