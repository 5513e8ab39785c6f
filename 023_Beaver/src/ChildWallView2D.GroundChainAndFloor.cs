/*
 * Builds the foot (ground) measurement chains along the bottom of a wall elevation and the
 * finished-floor-height (FFB) line with its caption. CreateGroundMeasureChain first picks an
 * origin, a begin point and an end point from the wall's view points or from the bounding box of
 * the first partial graphics. It then builds one of two chain kinds: a bound chain made of
 * vertical measure points, which goes into mGroundMeasureChain, or a plain chain whose stations
 * are gathered, sorted by SortVecXYLis and linked segment by segment, which goes into
 * graphics2D.theAutoMeasureObjs. Window, door and socket stations come from mWallMeasure, whose
 * mViewLeft/mViewRight fields are refilled by each GetWindowRaysOnGround or GetSocketRaysOnGround
 * call, so they are read straight after that call. CreateFFB reads the floor's FFB attribute and
 * node matrices to place a horizontal line with a label. Both public methods report any exception
 * through Globals.AddError and do not rethrow it.
 */
using DevComponents.DotNetBar.SuperGrid;
using MCppLink;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Beaver;
using BeaverDll;
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;

using System.Drawing;
using System.Windows.Forms.VisualStyles;
using Beaver.Intern.Views;
using Beaver.Forms.Generell;
using Beaver.Forms.Defaults;

namespace Beaver
{
    //----------------------------------------- class Child2DWalleView ------------------------------
    public partial class ChildWallView2D : ChildView2D
	{
        #region Methoden
        #region protected Methoden

        /// <summary>
        /// Adds one ground chain per call. The ref dist carries the accumulated offset from one
        /// call to the next, so successive chains stack away from the wall. idx selects the spacing
        /// in mDatas.mDistances, and index parity picks the dormer corner. bBundMass chooses
        /// between the bound chain and the plain chain. bComp with bCompL/M/R adds component
        /// stations, bWinDoor with bAusweitung or bStandard adds opening edges, and bSocket adds
        /// socket centres. measName becomes the caption through GetLayerName.
        /// </summary>
        public virtual void CreateGroundMeasureChain(int index, bool bBundMass, bool bComp, bool bCompL, bool bCompM, bool bCompR,
            bool bWinDoor, bool bSocket, bool bStandard, bool bAusweitung, bool bDotted, ref double dist, int idx, string measName)
        {
            // Erstellt die Fuß- Bundmaße Kettenmaße.
            try
            {
                // The bottom-left view point anchors every later position. Without it the method
                // returns before touching dist, so the caller's offset is left unchanged and no
                // chain is added.
                if (mWallMeasure.mViewBottomL == null)
                {
                    return;
                }
                VecXY pBegPoint = null;
                VecXY pEndPoint = null;
                // Default origin, a new VecXY built from the bottom-left point. The non-dormer
                // path keeps it unless mRotateMeasure moves it further down.
                VecXY pOrigin = new VecXY(mWallMeasure.mViewBottomL);
                VecXY pOriEnd;
                string pObjTex;
                double dist1;
                MeasureFormatPara pPara;
                Obj2DMeasurementChain measChain;
                MeasurePointVertical mpt1;
                MeasurePointVertical mpt2;


                // Dormer walls take their origin from the bounding box of the first partial
                // graphics' objects. Box values are divided by mMasure and shifted by the
                // transMatrix origin to reach view coordinates. An odd index or an inside view
                // uses the bottom-right corner; otherwise the bottom-left corner is used.
                if (this.mIsDormerWall)
                {
                    RectangleXY graphbox = mGraphics[0].mObjs2D.GetBox();//Gesamtbox des Maßrahmens
                    if (index % 2 == 1 || mViewInside)
                    {
                        pOrigin = new VecXY(graphbox.Right / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().X, graphbox.Bottom / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().Y);//aufruf von rectangle xy
                    }
                    else
                    {
                        pOrigin = new VecXY(graphbox.Left / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().X, graphbox.Bottom / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().Y);//x koordinate von der rechten seite da die ansicht die linke ist

                    }
                    pBegPoint = new VecXY(mWallMeasure.mViewLayerLeft.X, pOrigin.Y);
                    pEndPoint = new VecXY(mWallMeasure.mViewLayerRight.X, pOrigin.Y);//immer Aussenmaße Innenmaße stehen an denen der Dachneigung

                    // pOriEnd is a stub 0.01 beside the origin. A negative view side puts it to
                    // the left. Otherwise the shifted X is multiplied by mViewSide, so with
                    // mViewSide 1 and origin X 2.0 it ends at 2.01.
                    if (mViewSide < 0)
                    {
                        pOriEnd = new VecXY(pOrigin.X - 0.01, pOrigin.Y);
                    }
                    else
                    {
                        pOriEnd = new VecXY((pOrigin.X + 0.01) * mViewSide, pOrigin.Y);//pOriEnd umdrehen wenn in schnitten rechts drin
                    }

                }//MYWORK:: Gauben
                else
                {
                    // Non-dormer walls measure between the bottom corners of the object box,
                    // turned into absolute positions with mTransMatrix. An inside view swaps the
                    // corners, so the begin point is the right corner and the end point is the
                    // left corner.
                    RectangleXY graph = mGraphics[0].mObjs2D.GetBox();//Gesamtbox des Maßrahmens
                    if (!mViewInside)
                    {
                        pBegPoint = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(graph.Left, graph.Bottom, 0.0));//Umwandeln in absolute Positionen/ ohne Layers
                        pEndPoint = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(graph.Right, graph.Bottom, 0.0));//Umwandeln in absolute Positionen/ ohne Layers
                    }
                    else
                    {
                        pBegPoint = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(graph.Right, graph.Bottom, 0.0));//Umwandeln in absolute Positionen/ ohne Layers
                        pEndPoint = mGraphics[0].mTransMatrix.MultPointTo2D(new VecXYZ(graph.Left, graph.Bottom, 0.0));//Umwandeln in absolute Positionen/ ohne Layers
                    }
                    // Same stub rule as the dormer case, but the stub hangs off mViewBottomL
                    // rather than off the computed origin.
                    if (mViewSide < 0)
                    {
                        pOriEnd = new VecXY(mWallMeasure.mViewBottomL.X - 0.01, mWallMeasure.mViewBottomL.Y);
                    }
                    else
                    {
                        //Falls rechts drin wird hier das Maß vom Grundmaß oben in entsprechende Richtung erweitert
                        pOriEnd = new VecXY((mWallMeasure.mViewBottomL.X + 0.01) * mViewSide, mWallMeasure.mViewBottomL.Y);//pOriEnd umdrehen wenn in schnitten rechts drin
                    }
                }
                double txtHeight = ((D2DGraphics)mGraphics).theDevice.normTableStyles.mFontList[ (int) CaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;
                pObjTex = "0000,0";

                // The spacing is mDistances[idx] scaled by 0.01 and negated. A dist of 0 marks the
                // first chain, which sits at -0.007 times mViewSide. Later chains add the new
                // spacing to the running dist. Example with mViewSide 1 and mDistances[idx] 50:
                // the first call gives -0.007, and the next call gives -0.007 + -0.5 = -0.507.
                // dist and dist1 always leave this block equal.
                dist1 = -(mDatas.mDistances[idx] * 0.01);
                if (dist == 0.0)
                {
                    dist = -0.007 * mViewSide;
                    dist1 = dist;
                }
                else
                {
                    dist = dist + (dist1 * mViewSide);
                    dist1 = dist;
                }


                // Bound and plain chains get different default formats, chosen by the same flag.
                pPara = GetDefaultMeasureFormat(bBundMass);

                // Rotated measures start from the other end of the wall. A dormer wall uses the
                // bottom-left box corner in an inside view and the bottom-right corner otherwise,
                // whatever the index. A non-dormer wall starts at layer-right X on the bottom-left
                // Y. The 0.01 stub points the opposite way to the unrotated case.
                if (this.mWallViewProps.mRotateMeasure)
                {
                    if (mIsDormerWall)
                    {
                        RectangleXY graphbox = mGraphics[0].mObjs2D.GetBox();//Gesamtbox des Maßrahmens
                        if (mViewInside)
                        {
                            pOrigin = new VecXY(graphbox.Left / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().X, graphbox.Bottom / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().Y);//aufruf von rectangle xy
                        }
                        else
                        {
                            pOrigin = new VecXY(graphbox.Right / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().X, graphbox.Bottom / mGraphics[0].mMasure + mGraphics[0].transMatrix.GetOrigin().Y);
                        }
                        if (mViewSide < 0)
                        {
                            pOriEnd = new VecXY(pOrigin.X + 0.01, pOrigin.Y);
                        }
                        else
                        {
                            pOriEnd = new VecXY(pOrigin.X - 0.01, pOrigin.Y);

                        }
                        // Only dist1 is changed here; the caller's dist is not. After these two
                        // steps dist1 is +|dist1| for a non-negative view side and -|dist1| for a
                        // negative one.
                        if (dist1 < 0.0)
                        {
                            dist1 = -dist1;
                        }
                        // Repeats the dormer sign rule for the non-dormer origin: positive offset
                        // unless mViewSide is negative.
                        if (mViewSide < 0 && dist1 > 0.0)
                        {
                            dist1 = -dist1;
                        }
                    }

                    else
                    {
                        pOrigin = new VecXY(mWallMeasure.mViewLayerRight.X, mWallMeasure.mViewBottomL.Y);

                        if (mViewSide < 0)
                        {
                            pOriEnd = new VecXY(pOrigin.X + 0.01, pOrigin.Y);
                        }
                        else
                        {
                            pOriEnd = new VecXY(pOrigin.X - 0.01, pOrigin.Y);
                        }
                        if (dist1 < 0.0)
                        {
                            dist1 = -dist1;
                        }
                        if (mViewSide < 0 && dist1 > 0.0)
                        {
                            dist1 = -dist1;
                        }
                    }
                }
                // Both branches assign measChain, so later code can use it without a null check.
                // 81003 is the filter number both chain kinds share.
                measChain = null;
                // A bound chain is laid along the short origin-to-stub segment and marked
                // me_ObjectPoints. Its real extent comes from the measure points added below.
                if (bBundMass)
                {
                    measChain = new Obj2DMeasurementChain(mGraphics[0], pOrigin,
                        pOriEnd, dist1, pPara, 81003, bDotted);
                    measChain.mPara.mMeasureChainType = eMeasureTypes.me_ObjectPoints;

                }//oder im nicht Bundmaß fall wird es hier einfach drauf gesetzt
                else
                {
                    // For the plain chain, pOriEnd stops being the 0.01 stub. It becomes the
                    // layer-right X at the origin's Y, or the bottom-left point when rotated, and
                    // the station list and the simple segments below use this value.
                    pOriEnd = new VecXY(mWallMeasure.mViewLayerRight.X, pOrigin.Y);
                    if (this.mWallViewProps.mRotateMeasure)
                    {
                        pOriEnd = new VecXY(mWallMeasure.mViewBottomL.X, mWallMeasure.mViewBottomL.Y);
                    }

                    measChain = new Obj2DMeasurementChain(mGraphics[0], pBegPoint,
                        pEndPoint, dist1, pPara, 81003, bDotted);
                }
                // Layer colouring needs both the option and a selected layer above 0. The up-down
                // value's text is parsed as an int and reduced by 1 to index mLayerCol, so layer 1
                // reads mLayerCol[0]. A value whose text is not a plain integer would throw and
                // end the method in the catch.
                if (mWallViewProps.mUseLayerColor && upDownActLayer.Value > 0)
                {
                    measChain.mEdgeColor = measChain.mFillColor = Color.FromArgb(
                        mWallViewProps.mLayerCol[int.Parse(upDownActLayer.Value.ToString()) - 1]);
                }
                else
                {
                    measChain.mEdgeColor = measChain.mFillColor = Color.Blue;
                }
                measChain.mTextIndex = CaptionSettings.Index_MES_CHAIN;
                // mpt1 marks the origin. mpt2 marks the far outer edge: the rotated case takes
                // whichever of layer-right and the end point has the larger X, and the unrotated
                // case takes whichever of layer-left and the begin point has the smaller X.
                mpt1 = null;
                mpt2 = null;
                if (bBundMass)
                {
                    mpt1 = new MeasurePointVertical(measChain, pOrigin);
                    if (pBegPoint == null)
                    {
                        if (this.mWallViewProps.mRotateMeasure)
                        {
                            mpt2 = new MeasurePointVertical(measChain, mWallMeasure.mViewLayerRight);
                        }
                        else
                        {
                            mpt2 = new MeasurePointVertical(measChain, mWallMeasure.mViewLayerLeft);
                        }
                    }
                    else
                    {
                        if (this.mWallViewProps.mRotateMeasure)
                        {
                            if (mWallMeasure.mViewLayerRight.X > pEndPoint.X)
                            {
                                mpt2 = new MeasurePointVertical(measChain, mWallMeasure.mViewLayerRight);
                            }
                            else
                            {
                                mpt2 = new MeasurePointVertical(measChain, pEndPoint);
                            }
                        }
                        else
                        {
                            if (mWallMeasure.mViewLayerLeft.X < pBegPoint.X)
                            {
                                mpt2 = new MeasurePointVertical(measChain, mWallMeasure.mViewLayerLeft);
                            }
                            else
                            {
                                mpt2 = new MeasurePointVertical(measChain, pBegPoint);
                            }
                        }
                    }
                    // Stations go in as origin, begin, components, bottom-left (unrotated only),
                    // openings, sockets, the right or bottom-left end, and finally the end point.
                    MakeMP(measChain, pOrigin);
                    if (pBegPoint != null)
                    {
                        MakeMP(measChain, pBegPoint);
                    }
                    // MeasureOnGround receives the chain and adds the left, middle and right
                    // component stations that the three flags select.
                    if (bComp)
                    {
                        MeasureOnGround(measChain, bCompL, bCompM, bCompR, false);
                    }

                    if (mWallViewProps.mRotateMeasure == false)
                    {
                        MakeMP(measChain, mWallMeasure.mViewBottomL, this.dot);
                    }


                    // For each opening node of the active wall, the layer-specific enlargement is
                    // read and handed to GetWindowRaysOnGround. That call refills
                    // mViewLeft/mViewRight and their Enlarge variants, and both edges are added
                    // only when both are set. bAusweitung takes precedence over bStandard; with
                    // neither flag set, nothing is added for the opening.
                    if (bWinDoor)
                    {//MYWORK:: Türen und Fenstermaße 
                        //Berechnung der einzelnen Fenster- und Türstationen
                        longArrayW pIntArr = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallID, 30002, 30003);
                        if (pIntArr.Count > 0)
                        {
                            for (int i = 0; i < pIntArr.Count; i++)
                            {
                                int akTiefToSearch = pIntArr.ItemVal(i);
                                int usedLayer = currentWallLayer;
                                // The "Enlarge" attribute holds one entry per layer separated by
                                // ':'. Each entry holds four ';'-separated numbers.
                                // currentWallLayer is 1-based. Without an entry of four parts
                                // for it, beg and end stay 0.
                                // double.Parse uses the current culture's decimal separator.
                                string zws = beaverMDI.NcTree.NODE_AttribGet("Enlarge", akTiefToSearch);
                                string[] ext = zws.Split(':');
                                double beg = 0.0;
                                double end = 0.0;
                                if (usedLayer > 0 && ext.Length >= usedLayer)
                                {
                                    // Example: zws "1;2;0;0:5;6;0;0" with usedLayer 2 splits into
                                    // two entries, ext[1] gives four parts, and beg=5, end=6. A
                                    // part that is not a number makes double.Parse throw, which
                                    // ends the method in the catch.
                                    string[] exts = ext[usedLayer - 1].Split(';');
                                    if (exts.Length >= 4)
                                    {
                                        beg = double.Parse(exts[0]);
                                        end = double.Parse(exts[1]);
                                        double begOo = double.Parse(exts[2]);
                                        double endOo = double.Parse(exts[3]);
                                    }
                                }
                                mWallMeasure.GetWindowRaysOnGround(this, akTiefToSearch, beg, end);
                                if ((mWallMeasure.mViewLeft != null) && (mWallMeasure.mViewRight != null))
                                {
                                    if (bAusweitung)
                                    {
                                        MakeMP(measChain, mWallMeasure.mViewLeftEnlarge);
                                        MakeMP(measChain, mWallMeasure.mViewRightEnlarge);
                                    }

                                    else if (bStandard)
                                    {
                                        MakeMP(measChain, mWallMeasure.mViewLeft);
                                        MakeMP(measChain, mWallMeasure.mViewRight);
                                    }
                                }
                            }
                        }
                    }
                    // Each socket contributes one station at the midpoint of its left and right
                    // rays, on the left ray's Y. For example, left X 1.2 and right X 1.6 give a
                    // station at X 1.4.
                    if (bSocket)
                    {
                        longArrayW pIntArr = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallID, 12000, 12000);
                        if (pIntArr.Count > 0)
                        {
                            for (int i = 0; i < pIntArr.Count; i++)
                            {
                                int akTiefToSearch = pIntArr.ItemVal(i);
                                mWallMeasure.GetSocketRaysOnGround(this, akTiefToSearch);
                                if ((mWallMeasure.mViewLeft != null) && (mWallMeasure.mViewRight != null))
                                {
                                    MakeMP(measChain, new VecXY(
                                        mWallMeasure.mViewLeft.X + (mWallMeasure.mViewRight.X - mWallMeasure.mViewLeft.X) * 0.5, mWallMeasure.mViewLeft.Y));
                                }
                            }
                        }
                    }
                    // Closing station: the bottom-left point when rotated, because the chain then
                    // runs from the right, otherwise layer-right X at the origin's Y.
                    if (mWallViewProps.mRotateMeasure)
                    {
                        MakeMP(measChain, new VecXY(mWallMeasure.mViewBottomL.X, mWallMeasure.mViewBottomL.Y));
                    }
                    else
                    {
                        MakeMP(measChain, new VecXY(mWallMeasure.mViewLayerRight.X, pOrigin.Y));
                    }
                    if (pBegPoint != null)
                    {
                        MakeMP(measChain, pEndPoint);
                    }
                    // With setBaseOnWall only the origin point is added as the null extension.
                    // Otherwise the outer edge mpt2 becomes the null reference and the origin is
                    // added as an ordinary point.
                    if (mWallViewProps.setBaseOnWall)
                    {
                        measChain.AddMeasurePointNullExt(mpt1);
                    }
                    else
                    {
                        measChain.AddMeasurePointNullExt(mpt2);
                        measChain.AddMeasurePoint(mpt1);
                    }
                    // Bound chains are collected in mGroundMeasureChain; in this method only plain
                    // chains go straight into theAutoMeasureObjs.
                    this.mGroundMeasureChain.Add(measChain);
                }//ansonsten (nicht Bundmaß)
                else
                {
                    // Plain chains need only X stations, so every candidate point is collected
                    // first. getMeasureOnGround replaces the empty list when components are on,
                    // and the four frame points are then always appended.
                    List<VecXY> LinXY = new List<VecXY>();
                    if (bComp)
                    {
                        LinXY = getMeasureOnGround(bCompL, bCompM, bCompR, false);
                    }
                    LinXY.Add(pOrigin);
                    LinXY.Add(pOriEnd);
                    LinXY.Add(pBegPoint);
                    LinXY.Add(pEndPoint);
                    // Same opening lookup, Enlarge parsing and bAusweitung-over-bStandard choice
                    // as in the bound branch, but the edges go into the station list.
                    if (bWinDoor)
                    {//MYWORK:: identisch nur Grundmaß
                        //Berechnung der einzelnen Fenster- und Türstationen
                        longArrayW pIntArr = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallID, 30002, 30003);
                        if (pIntArr.Count > 0)
                        {
                            for (int i = 0; i < pIntArr.Count; i++)
                            {
                                int akTiefToSearch = pIntArr.ItemVal(i);
                                int usedLayer = currentWallLayer;
                                string zws = beaverMDI.NcTree.NODE_AttribGet("Enlarge", akTiefToSearch);
                                string[] ext = zws.Split(':');
                                double beg = 0.0;
                                double end = 0.0;
                                if (usedLayer > 0 && ext.Length >= usedLayer)
                                {
                                    string[] exts = ext[usedLayer - 1].Split(';');
                                    if (exts.Length >= 4)
                                    {
                                        beg = double.Parse(exts[0]);
                                        end = double.Parse(exts[1]);
                                        double begOo = double.Parse(exts[2]);
                                        double endOo = double.Parse(exts[3]);
                                    }
                                }
                                mWallMeasure.GetWindowRaysOnGround(this, akTiefToSearch, beg, end);
                                if ((mWallMeasure.mViewLeft != null) && (mWallMeasure.mViewRight != null))
                                {
                                    if (bAusweitung)
                                    {
                                        LinXY.Add(mWallMeasure.mViewLeftEnlarge);
                                        LinXY.Add(mWallMeasure.mViewRightEnlarge);
                                    }
                                    else
                                    {
                                        if (bStandard)
                                        {
                                            LinXY.Add(mWallMeasure.mViewLeft);
                                            LinXY.Add(mWallMeasure.mViewRight);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Socket midpoints are computed the same way as in the bound branch and added
                    // to the list.
                    if (bSocket)
                    {
                        longArrayW pIntArr = beaverMDI.NcTree.BOUGH_GetTreeIDArray(activeWallID, 12000, 12000);
                        if (pIntArr.Count > 0)
                        {
                            for (int i = 0; i < pIntArr.Count; i++)
                            {
                                int akTiefToSearch = pIntArr.ItemVal(i);
                                mWallMeasure.GetSocketRaysOnGround(this, akTiefToSearch);
                                if ((mWallMeasure.mViewLeft != null) && (mWallMeasure.mViewRight != null))
                                {
                                    LinXY.Add(new VecXY(
                                        mWallMeasure.mViewLeft.X + (mWallMeasure.mViewRight.X - mWallMeasure.mViewLeft.X) * 0.5, mWallMeasure.mViewLeft.Y));
                                }
                            }
                        }
                    }
                    // Orders stations by ascending X so that neighbouring entries form the chain's
                    // segments.
                    LinXY = SortVecXYLis(LinXY, true);
                    if (!bComp && !bWinDoor && !bSocket)//MYWORK::wenn keinerlei fenster, türen oder komponenteemaße eingeschalten sind
                    {//MYWORK::also einfaches grundmaß bzw fußmaß ohne zusätzliche maße
                        // With no component, opening or socket stations, at most three segments are drawn:
                        // begin to origin, origin to the 0.01 stub end, and stub end to end. The
                        // outer two are drawn only when their X differs.
                        if (pBegPoint.X != pOrigin.X)//linken / versatzpunkt verbinden
                        {
                            MeasurePointChaining mCng = new MeasurePointChaining(measChain, pBegPoint, pBegPoint.GetDistanceTo(pOrigin));
                            measChain.AddMeasurePoint(mCng);
                        }
                        // The middle segment, from the origin to the reassigned pOriEnd, is always
                        // added, even when its length is zero.
                        MeasurePointChaining mCng2 = new MeasurePointChaining(measChain, pOrigin, pOrigin.GetDistanceTo(pOriEnd));//zungezogen
                        measChain.AddMeasurePoint(mCng2);
                        if (pEndPoint.X != pOriEnd.X)//endpunkt der wand verbinden mit
                        {
                            MeasurePointChaining mCng3 = new MeasurePointChaining(measChain, pOriEnd, pOriEnd.GetDistanceTo(pEndPoint));
                            measChain.AddMeasurePoint(mCng3);
                        }
                    }
                    else
                    {

                        //hier wird alles was außer "bComp" und "bwindoor" am fußGrundmaß eingeschlaten ist an maßpunkten eingezeichnet
                        LinXY = SortVecXYLis(LinXY, true);//sorting; MYWORK:: dann wird jeder punkt iterativ verbunden
                        VecXY pBegPoint2 = pBegPoint;//MYWORK:: den aktuellen Punkt
                        VecXY pEndPoint2 = pEndPoint;//MYWORK:: das Hauptendmaß also in der regel ohne weitere maßpunkte nur die aussenkante un innenkante
                        // Walks the sorted stations from the begin point toward the end point:
                        // ascending when begin lies left of end, descending otherwise. Each new X
                        // adds one chaining segment from the current point and moves the current
                        // point there, so duplicates and the begin X itself add nothing. Example:
                        // begin 0 with stations 0, 0.3, 0.3, 1.0 gives segments of 0.3 and 0.7.
                        if (pBegPoint2.X < pEndPoint2.X)
                        {//MYWORK:: also Grundmaße ums Haus/die wand Grundmaße
                            for (int i = 0; i < LinXY.Count; i++)
                            {
                                if (pBegPoint2.X != LinXY[i].X)
                                {
                                    MeasurePointChaining mCng3 = new MeasurePointChaining(measChain, pBegPoint2, pBegPoint2.GetDistanceTo(new VecXY(LinXY[i].X, pBegPoint2.Y)));
                                    measChain.AddMeasurePoint(mCng3);//anfnagspunkt der maßkette | wandinnenkannte
                                    pBegPoint2 = new VecXY(LinXY[i].X, pBegPoint2.Y);//MYWORK:: ja denn somit wird punkt für punkt erstellt
                                }
                            }
                        }
                        else
                        {
                            //MYWORK:: also Grundmaße ums Haus/die wand Grundmaße bzw venteiber maße rechts drin
                            for (int i = LinXY.Count - 1; i >= 0; i--)
                            {
                                if (pBegPoint2.X != LinXY[i].X)
                                {
                                    MeasurePointChaining mCng3 = new MeasurePointChaining(measChain, pBegPoint2, pBegPoint2.GetDistanceTo(new VecXY(LinXY[i].X, pBegPoint2.Y)));
                                    measChain.AddMeasurePoint(mCng3);
                                    pBegPoint2 = new VecXY(LinXY[i].X, pBegPoint2.Y);
                                }//MYWORK:: punkt für punkt zwischen bestimten maßpunkten ziehen
                            }
                        }
                        // After the walk, a closing segment to the end point is added only when
                        // the end differs from the last sorted station and still lies ahead in the
                        // viewing direction: left of the current point in an inside view, right of
                        // it otherwise.
                        if (LinXY.Count != 0 && pEndPoint2.X != LinXY[LinXY.Count - 1].X)
                        {
                            if ((mViewInside && pEndPoint2.X < pBegPoint2.X) || (!mViewInside && pEndPoint2.X > pBegPoint2.X))
                            {
                                MeasurePointChaining mCng3 = new MeasurePointChaining(measChain, pBegPoint2, pBegPoint2.GetDistanceTo(new VecXY(pEndPoint2.X, pBegPoint2.Y)));
                                measChain.AddMeasurePoint(mCng3);
                            }
                        }
                        if (LinXY.Count == 0)
                        {
                            //MYWORK:: verläuft zwischen wandaußen und wandinnenkante der maßkette
                            MeasurePointChaining mCng3 = new MeasurePointChaining(measChain, pBegPoint2, pBegPoint2.GetDistanceTo(new VecXY(pEndPoint2.X, pBegPoint2.Y)));
                            measChain.AddMeasurePoint(mCng3);
                        }
                    }
                    // Points are arranged before the chain joins the auto-measure objects.
                    measChain.ArrangeMeasurePoints();
                    graphics2D.theAutoMeasureObjs.Add(measChain);
                }


                // The caption is placed 0.003 to the right of whichever end of the measure line
                // has the larger X, and takes the chain's colour and filter 81041.
                if (measChain.getMeasureLine != null)
                {
                    Obj2DTextMM txtObj = new Obj2DTextMM(GetLayerName(measName),
                        (int)CaptionSettings.Index_TXT_DEFAULT, eTextPlacePoint.ALIGN_LEFT_BOTTOM,
                        new VecXYZ(measChain.getMeasureLine.mP2.X + 0.003, measChain.getMeasureLine.mP2.Y,
                             0.0), 0.0, null );

                    if (measChain.getMeasureLine.mP2.X < measChain.getMeasureLine.mP1.X)
                    {
                        txtObj = new Obj2DTextMM(GetLayerName(measName), (int)CaptionSettings.Index_TXT_DEFAULT,
                            eTextPlacePoint.ALIGN_LEFT_BOTTOM, new VecXYZ(measChain.getMeasureLine.mP1.X + 0.003,
                             measChain.getMeasureLine.mP1.Y, 0.0), 0.0, null);
                    }
                    txtObj.partialGraphics = mGraphics[0];
                    txtObj.mFilterNumber = 81041;
                    txtObj.mEdgeColor = txtObj.mFillColor = measChain.mEdgeColor;
                    graphics2D.theAutoMeasureObjs.Add(txtObj);
                }
            }
            catch (Exception ex)
            {
                // Objects already added before an exception, such as a bound chain added before
                // its caption, stay in their lists.
                Globals.AddError(ex);
            }
        }


        /// <summary>
        /// Exchange sort: each position i is compared with every later j and swapped when out of
        /// order. The sort is ascending by X, or by Y when softByX is false. It changes the given
        /// list in place, returns that same list, and does not keep the order of equal keys.
        /// Example by X with 3,1,2: i=0 swaps to 1,3,2; i=1 swaps to 1,2,3.
        /// </summary>
        protected List<VecXY> SortVecXYLis(List<VecXY> toSort, bool softByX = true)
        {
            //Sortiert Eine Liste Points nach den X und Y werten
            //Liste die zu sortieren ist , true softet by x, falsesorted by y
            VecXY swap = new VecXY();//soll pointe mit tausched werden

            for (int i = 0; i < toSort.Count; i++)
            {
                for (int j = i; j < toSort.Count; j++)
                {
                    if (softByX)
                    {
                        if (toSort[i].X > toSort[j].X)
                        {
                            swap = toSort[j];
                            toSort[j] = toSort[i];
                            toSort[i] = swap;
                        }
                    }
                    else
                    {
                        if (toSort[i].Y > toSort[j].Y)
                        {
                            swap = toSort[j];
                            toSort[j] = toSort[i];
                            toSort[i] = swap;
                        }
                    }
                }
            }
            return toSort;
        }

        /// <summary>
        /// Draws the finished-floor line at the floor top plus the FFB value, both converted from
        /// node units by dividing by 100 times the first partial's masure. The caption is placed at
        /// the line's second end.
        /// </summary>
        public virtual void CreateFFB()
        {
            // Erstellt die Fertigbodenhöhe.
            try
            {
                if (mWallMeasure.mViewBottomL == null)
                {
                    return;
                }
                // The floor node is the parent found for the wall with type 80001. Its FFB
                // attribute and its matrix give the floor's height reference.
                int geschossId = beaverMDI.NcTree.NODE_FindParent(this.mWallID, 80001);
                string attFFB = beaverMDI.NcTree.NODE_AttribGet("FFB", geschossId);
                // Position der Geschossdecke:
                MCppLink.Matrix43W rootMatrix = beaverMDI.NcTree.NODE_GetMatrix(geschossId);
                // Position der Wand:
                MCppLink.Matrix43W wallMatrix = beaverMDI.NcTree.NODE_GetMatrix(this.mWallID);
                // A missing FFB attribute is treated as 0, so the line is still drawn at the floor
                // top.
                if (attFFB == null)
                {
                    attFFB = "0";
                }
                if (attFFB != null)
                {   // Höhe der Deckenoberkante:
                    // Height of the floor top over the wall base, from the difference of the two
                    // matrices' Get43 values, clamped so it never goes below the wall base.
                    // Example with masure 1: 300 minus 0 gives 3.0.
                    double hOK = (rootMatrix.Get43() - wallMatrix.Get43()) / (100.0 * graphics2D.mPartials[0].masure);
                    if (hOK < 0)
                    {
                        hOK = 0.0;
                    }
                    // FFB-Höhe bezogen zur Deckenoberkante:
                    double hFFB = double.Parse(attFFB) / (100.0 * graphics2D.mPartials[0].masure);
                    Obj2DLine ffbLine = null;
                    Obj2DTextMM ffbText;
                    // Outside view: the line overhangs 0.02 left of bottom-left and ends 0.02 past
                    // whichever of layer-top and layer-right lies further right.
                    if (mViewInside == false)
                    {
                        //in "ConstructStructureWall" ist die Variable mGroundLength Ungenau gebildet
                        //deswegen ist es hier besser 
                        if (mWallMeasure.mViewLayerTop != null && mWallMeasure.mViewLayerTop.X > mWallMeasure.mViewLayerRight.X) // Wände u. Aussterdung verändert
                        {//in den Fällen das die allgemeine ffbLine nicht an der, durch das bodenmaß vorgegebenen skelettes bzw pkt mViewBottomL's stößt setzen wir der länge ein
                            ffbLine = new Obj2DLine(
                                new VecXY(mWallMeasure.mViewBottomL.fX - 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK),
                                new VecXY(mWallMeasure.mViewLayerTop.fX + 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK));
                        }
                        else
                        {//Die Linie verläuft um eine cm Überstehend von unten bis hoch zu mViewLayerRight multipliziert mit den m der Geschichte wast letztendlich die Absolute y werte der wand sind
                            ffbLine = new Obj2DLine(
                                new VecXY(mWallMeasure.mViewBottomL.fX - 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK),
                                new VecXY(mWallMeasure.mViewLayerRight.fX + 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK));
                        }
                        ffbText = new Obj2DTextMM(beaverMDI.StrMan.FindStringByKey("FFB") + " " +
                            ProjectData.ConvertToText(double.Parse(attFFB), false), 0,
                            eTextPlacePoint.ALIGN_LEFT_TOP, new VecXYZ(
                                ffbLine.mP2.X , ffbLine.mP2.Y+ 0.001, 0.0), 0.0, Brushes.Black);
                        ffbText.partialGraphics = graphics2D.mPartials[0];
                    }
                    else
                    {
                        //in "ConstructStructureWall" ist die Variable mGroundLength Ungenau gebildet
                        //deswegen ist es hier besser 
                        if (mWallMeasure.mViewLayerTop != null && mWallMeasure.mViewLayerTop.X < mWallMeasure.mViewLayerRight.X) // Wände u. Aussterdung verändert
                        {//in den Fällen das die allgemeine ffbLine nicht an der, durch das bodenmaß vorgegebenen skelettes bzw pkt mViewBottomL's stößt setzen wir der länge ein
                            ffbLine = new Obj2DLine(
                                new VecXY(mWallMeasure.mViewBottomL.fX + 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK),
                                new VecXY(mWallMeasure.mViewLayerTop.fX - 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK));
                        }
                        else
                        {//Die Linie verläuft um eine cm Überstehend von unten bis hoch zu mViewLayerRight multipliziert mit den m der Geschichte wast letztendlich die Absolute y werte der wand sind
                            ffbLine = new Obj2DLine(
                                new VecXY(mWallMeasure.mViewBottomL.fX + 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK),
                                new VecXY(mWallMeasure.mViewLayerRight.fX - 0.02, mWallMeasure.mViewLayerLeft.fY + hFFB + hOK));
                        }
                        ffbText = new Obj2DTextMM(beaverMDI.StrMan.FindStringByKey("FFB") + " " +
                            ProjectData.ConvertToText(double.Parse(attFFB), false), 0,
                            eTextPlacePoint.ALIGN_LEFT_TOP, new VecXYZ(
                                ffbLine.mP2.X, ffbLine.mP2.Y+0.001, 0.0), 0.0, Brushes.Black);
                        ffbText.partialGraphics = graphics2D.mPartials[0];
                    }
                    // Pen style 2 and the measure pen index are set after either branch, so both
                    // views draw the line alike. The text is added before the line.
                    ffbLine.mPenStyle = 2;
                    ffbLine.mPenIndex = mMeasureSetting.mPenItem;
                    ffbLine.partialGraphics = graphics2D.mPartials[0];
                    graphics2D.theAutoMeasureObjs.Add(ffbText);
                    graphics2D.theAutoMeasureObjs.Add(ffbLine);
                }
            }
            catch (Exception ex)
            {
              Globals. AddError(ex);
            }
        }
        #endregion
        #endregion
    }
    //------------------------------ End class Child2DWallView --------------------------------------
}
