/*
 * Builds automatic dimension chains for one component drawn in a side, top and cross view.
 * AutomaticMeasures projects edges of the model bounding box into each view to make ten
 * measurement chains, which it keeps on an AutoMeasure object. It then walks the children of the
 * component's tree node and passes each one, by machine number, to a Measure_ helper that adds
 * points to those chains. The tree's current node is shared state that most calls read, so the
 * code makes mTreeID current again before it selects each child. When the first child has machine
 * number 903, Measure_RoundArch replaces the per-child pass and stores inner and outer radius
 * values in mMachineData.
 */
using System;
using System.Windows.Forms;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverDll.MeasureUtils;
using DoubleEdit;
using MCppLink;
using System.Drawing;

namespace Beaver
{
    /// <summary>
    /// Measurement is processed for different views of the component. 
    /// </summary>
    public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        #region member


        #endregion // member

        /// <summary>
        /// The work depends on mSettings. With mDisplayMeasureNull it builds the chains, the
        /// feature measurements and the zero points, and at the end it arranges every chain's
        /// points. With mDisplayMeasureChain it calls GenerateCncMeasureLines. Any exception ends
        /// the method and goes to Globals.AddError, and chains already added to theAutoMeasureObjs
        /// by then stay there.
        /// </summary>
        void AutomaticMeasures()
        {
            try
            {
                // am is created before the settings check, so GenerateCncMeasureLines receives it
                // even when the whole chain block below is skipped.
                AutoMeasure am = new AutoMeasure(this);
                if (mSettings.mDisplayMeasureNull)
                {
                    // Read once here. When it is true, the zero points at point1 are left out of
                    // the side and top chains further down, while the outer and foot points are
                    // still added.
                    bool tChangeNull = mSettings.mChangeMeasureNullPoint;

                    // Cleared before anything else, so values such as the radii that
                    // Measure_RoundArch stores start from an empty state.
                    mMachineData.ClearCNCValues();

                    // One format object is passed to all ten chains, so unit, decimal places and
                    // the inch-foot decimal setting match on each.
                    var format = new MeasureFormatPara(true);
                    format.mMeasureUnit = mLengthUnit;
                    format.mDecimalPlaces = mDecimals;
                    format.mDecimalInchFoot = DoubleBox.mDecimalInchFoot;

                    bool tP4Sign = true;
                    Color colorFromTop = Color.Blue;
                    Color colorFromBottom = Color.Brown;

                    // The side-view partial maps transformed model points to 2D view coordinates
                    // for the three side chains.
                    am.mPartSide = mGraphics.mPartials[mSideViewItem];

                    // Every chain below is built the same way. Two bounding-box corners span one
                    // box edge, the ray between them is transformed by the view matrix, both ends
                    // are projected into the view, and the chain is built at an offset from that
                    // segment. Here the edge runs along X at minimum Y and maximum Z.
                    VecXYZ model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMax.Z);
                    VecXYZ model2 = new VecXYZ(mBoxModelMax.X, mBoxModelMin.Y, mBoxModelMax.Z);
                    EqRay model = new EqRay(model1, model2) * mSideViewMatrix;
                    VecXY p1 = am.mPartSide.GetViewPoint(model.Org);
                    VecXY p2 = am.mPartSide.GetViewPoint(model.NewP2);

                    // For each of the ten edges, am keeps a clone of the transformed ray and the
                    // projected 2D segment next to the chain.
                    am.mGratlineSideTop = EqRay.Clone(model);
                    // The distance passed as offset is positive for side top, top left, cross
                    // right and cross top. It is negated for side bottom, side foot, top right,
                    // top foot, cross left and cross bottom.
                    am.mMeasureSideTop = new Obj2DMeasurementChain(am.mPartSide, p1, p2, mDistanceToBodySideTop, format,
                        81003, tP4Sign);
                    // All three side chains and the cross left and right chains use colorFromTop
                    // (Blue). The three top chains and the cross top and bottom chains use
                    // colorFromBottom (Brown).
                    am.mMeasureSideTop.mEdgeColor = am.mMeasureSideTop.mFillColor = colorFromTop;
                    am.mMeasureSideTop.mPenIndex = am.penInd_Measure;
                    am.mMeasureSideTop.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mSideTopOriginal = new LineXY(p1, p2);

                    // The same X edge, taken at minimum Z instead of maximum Z.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model2 = new VecXYZ(mBoxModelMax.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mSideViewMatrix;
                    p1 = am.mPartSide.GetViewPoint(model.Org);
                    p2 = am.mPartSide.GetViewPoint(model.NewP2);

                    am.mGratlineSideBottom = EqRay.Clone(model);
                    am.mMeasureSideBottom = new Obj2DMeasurementChain(am.mPartSide, p1, p2, -mDistanceToBodySideBottom,
                        format, 81003, tP4Sign);
                    am.mMeasureSideBottom.mEdgeColor = am.mMeasureSideBottom.mFillColor = colorFromTop;
                    am.mMeasureSideBottom.mPenIndex = am.penInd_Measure;
                    am.mMeasureSideBottom.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mSideBottomOriginal = new LineXY(p1, p2);

                    // The edge along Z at minimum X and Y, running from maximum to minimum Z. Its
                    // ray is kept as mGratlineSideLeft, although the chain is mMeasureSideFoot.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMax.Z);
                    model2 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mSideViewMatrix;
                    p1 = am.mPartSide.GetViewPoint(model.Org);
                    p2 = am.mPartSide.GetViewPoint(model.NewP2);

                    am.mGratlineSideLeft = EqRay.Clone(model);
                    am.mMeasureSideFoot = new Obj2DMeasurementChain(am.mPartSide, p1, p2, -mDistanceToBodySideFoot,
                        format, 81003, tP4Sign);
                    am.mMeasureSideFoot.mEdgeColor = am.mMeasureSideFoot.mFillColor = colorFromTop;
                    am.mMeasureSideFoot.mPenIndex = am.penInd_Measure;
                    am.mMeasureSideFoot.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mSideFootOriginal = new LineXY(p1, p2);

                    // The top-view partial projects the next three chains, which use
                    // mTopViewMatrix.
                    am.mPartTop = mGraphics.mPartials[mTopViewItem];

                    // The edge along X at maximum Y and maximum Z.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMax.Z);
                    model2 = new VecXYZ(mBoxModelMax.X, mBoxModelMax.Y, mBoxModelMax.Z);
                    model = new EqRay(model1, model2) * mTopViewMatrix;
                    p1 = am.mPartTop.GetViewPoint(model.Org);
                    p2 = am.mPartTop.GetViewPoint(model.NewP2);

                    am.mGratlineTopLeft = EqRay.Clone(model);
                    am.mMeasureTopLeft = new Obj2DMeasurementChain(am.mPartTop, p1, p2, mDistanceToBodyTopLeft, format,
                        81003, tP4Sign);
                    am.mMeasureTopLeft.mEdgeColor = am.mMeasureTopLeft.mFillColor = colorFromBottom;
                    am.mMeasureTopLeft.mPenIndex = am.penInd_Measure;
                    am.mMeasureTopLeft.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mTopLeftOriginal = new LineXY(p1, p2);

                    // The edge along X at minimum Y and minimum Z.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model2 = new VecXYZ(mBoxModelMax.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mTopViewMatrix;
                    p1 = am.mPartTop.GetViewPoint(model.Org);
                    p2 = am.mPartTop.GetViewPoint(model.NewP2);

                    am.mGratlineTopRight = EqRay.Clone(model);
                    am.mMeasureTopRight = new Obj2DMeasurementChain(am.mPartTop, p1, p2, -mDistanceToBodyTopRight,
                        format, 81003, tP4Sign);
                    am.mMeasureTopRight.mEdgeColor = am.mMeasureTopRight.mFillColor = colorFromBottom;
                    am.mMeasureTopRight.mPenIndex = am.penInd_Measure;
                    am.mMeasureTopRight.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mTopRightOriginal = new LineXY(p1, p2);

                    // The edge along Y at minimum X and Z, from maximum to minimum Y. It is stored
                    // as mGratlineTopBottom for the chain mMeasureTopFoot.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMin.Z);
                    model2 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mTopViewMatrix;
                    p1 = am.mPartTop.GetViewPoint(model.Org);
                    p2 = am.mPartTop.GetViewPoint(model.NewP2);

                    am.mGratlineTopBottom = EqRay.Clone(model);
                    am.mMeasureTopFoot = new Obj2DMeasurementChain(am.mPartTop, p1, p2, -mDistanceToBodyTopFoot, format,
                        81003, tP4Sign);
                    am.mMeasureTopFoot.mEdgeColor = am.mMeasureTopFoot.mFillColor = colorFromBottom;
                    am.mMeasureTopFoot.mPenIndex = am.penInd_Measure;
                    am.mMeasureTopFoot.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mTopFootOriginal = new LineXY(p1, p2);

                    // The cross-view partial projects the last four chains, which use
                    // mCrossViewMatrix.
                    am.mPartCross = mGraphics.mPartials[mCrossViewItem];

                    // The edge along Z at minimum X and maximum Y.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMax.Z);
                    model2 = new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mCrossViewMatrix;
                    p1 = am.mPartCross.GetViewPoint(model.Org);
                    p2 = am.mPartCross.GetViewPoint(model.NewP2);

                    am.mGratlineCrossLeft = EqRay.Clone(model);
                    am.mMeasureCrossLeft = new Obj2DMeasurementChain(am.mPartCross, p1, p2, -mDistanceToBodyCrossLeft,
                        format, 81003, tP4Sign);
                    am.mMeasureCrossLeft.mEdgeColor = am.mMeasureCrossLeft.mFillColor = colorFromTop;
                    am.mMeasureCrossLeft.mPenIndex = am.penInd_Measure;
                    am.mMeasureCrossLeft.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mCrossLeftOriginal = new LineXY(p1, p2);

                    // The edge along Z at minimum X and minimum Y.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMax.Z);
                    model2 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mCrossViewMatrix;
                    p1 = am.mPartCross.GetViewPoint(model.Org);
                    p2 = am.mPartCross.GetViewPoint(model.NewP2);

                    am.mGratlineCrossRight = EqRay.Clone(model);
                    am.mMeasureCrossRight = new Obj2DMeasurementChain(am.mPartCross, p1, p2, mDistanceToBodyCrossRight,
                        format, 81003, tP4Sign);
                    am.mMeasureCrossRight.mEdgeColor = am.mMeasureCrossRight.mFillColor = colorFromTop;
                    am.mMeasureCrossRight.mPenIndex = am.penInd_Measure;
                    am.mMeasureCrossRight.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mCrossRightOriginal = new LineXY(p1, p2);

                    // The edge along Y at minimum X and maximum Z.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMax.Z);
                    model2 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMax.Z);
                    model = new EqRay(model1, model2) * mCrossViewMatrix;
                    p1 = am.mPartCross.GetViewPoint(model.Org);
                    p2 = am.mPartCross.GetViewPoint(model.NewP2);

                    am.mGratlineCrossTop = EqRay.Clone(model);
                    am.mMeasureCrossTop = new Obj2DMeasurementChain(am.mPartCross, p1, p2, mDistanceToBodyCrossTop,
                        format, 81003, tP4Sign);
                    am.mMeasureCrossTop.mEdgeColor = am.mMeasureCrossTop.mFillColor = colorFromBottom;
                    am.mMeasureCrossTop.mPenIndex = am.penInd_Measure;
                    am.mMeasureCrossTop.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mCrossTopOriginal = new LineXY(p1, p2);

                    // The edge along Y at minimum X and minimum Z.
                    model1 = new VecXYZ(mBoxModelMin.X, mBoxModelMax.Y, mBoxModelMin.Z);
                    model2 = new VecXYZ(mBoxModelMin.X, mBoxModelMin.Y, mBoxModelMin.Z);
                    model = new EqRay(model1, model2) * mCrossViewMatrix;
                    p1 = am.mPartCross.GetViewPoint(model.Org);
                    p2 = am.mPartCross.GetViewPoint(model.NewP2);

                    am.mGratlineCrossBottom = EqRay.Clone(model);
                    am.mMeasureCrossBottom = new Obj2DMeasurementChain(am.mPartCross, p1, p2, -mDistanceToBodyCrossBottom,
                        format, 81003, tP4Sign);
                    am.mMeasureCrossBottom.mEdgeColor = am.mMeasureCrossBottom.mFillColor = colorFromBottom;
                    am.mMeasureCrossBottom.mPenIndex = am.penInd_Measure;
                    am.mMeasureCrossBottom.mTextIndex = mCaptionSettings.Index_MES_CHAIN;
                    am.mCrossBottomOriginal = new LineXY(p1, p2);

                    // This first pass over the children only records flags: the grat edge tests
                    // for 101 and 102, and the presence of 101, 102 and 103 features. It runs
                    // before the three Measure_Basics calls.
                    int tNumChild = mPartTree.NODE_ClientGetCnt();
                    for (int i = 0; i < tNumChild; i++)
                    {
                        // NODE_ClientSetAsCurrent makes a child current, so the component node
                        // mTreeID is made current again before each index is taken.
                        mPartTree.NODE_SetAsCurrent(mTreeID);
                        mPartTree.NODE_ClientSetAsCurrent(i);
                        switch (mPartTree.NODE_GetMachineNumber())
                        {
                            case 101: // Auskehlung
                            case 102: // Abgratung
                                // Checks whether the origin of mGratLineOK4 lies on the left or
                                // the right OK4 line within 1e-06. mGratIsOnEdge is true if either
                                // holds. Each later 101 or 102 child overwrites these three flags.
                                am.mGratIsOnLeftEdge = VecXYZ.IsPointOnLine(mGratLineOK4.Org,
                                    mGratLineOK4Left.Org, mGratLineOK4Left.NewP2, 1e-06);
                                am.mGratIsOnRightEdge = VecXYZ.IsPointOnLine(mGratLineOK4.Org, 
                                    mGratLineOK4Right.Org, mGratLineOK4Right.NewP2, 1e-06);
                                am.mGratIsOnEdge = (am.mGratIsOnLeftEdge || am.mGratIsOnRightEdge);
                                // The machine number is read again to tell 102, which sets
                                // mHasAbgratung, from 101, which sets mHasAuskehlung.
                                if (mPartTree.NODE_GetMachineNumber() == 102) 
                                    mHasAbgratung = true;
                                else
                                    mHasAuskehlung = true;
                                break;
                            case 103: // Hexenschnitt
                                mHasHexenschnitt = true;
                                break;
                        }
                    }

                    #region measure on side view

                    // The three Measure_Basics calls run after the flags above are set and before
                    // the chains are added to mGraphics.
                    Measure_BasicsOnSideView(am);

                    #endregion // measure on side viev

                    #region measure on top view

                    Measure_BasicsOnTopView(am);

                    #endregion // measure on top view

                    #region measure on cross view

                    Measure_BasicsOnCrossView(am);

                    #endregion // measure on cross view

                    #region ADD ALL
                    // hier werden alle MessPunkte zur Grafik hinzugefuegt
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureSideTop);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureSideBottom);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureSideFoot);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureTopLeft);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureTopRight);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureTopFoot);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureCrossTop);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureCrossLeft);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureCrossRight);
                    mGraphics.theAutoMeasureObjs.Add(am.mMeasureCrossBottom);
                    #endregion // ADD ALL

                    mPartTree.NODE_SetAsCurrent(mTreeID);
                    // The component node is made current again, and the machine number of its
                    // first child, looked up by ID, picks the path. A value of 903 hands the rest
                    // of the work to Measure_RoundArch.
                    if (mPartTree.NODE_GetMachineNumber(mPartTree.NODE_ClientGetID(0)) == 903)
                    {
                        Measure_RoundArch(am);
                        // Returning here skips the per-child feature pass, the zero-point block,
                        // GenerateCncMeasureLines and the final ArrangeMeasurePoints calls.
                        // Measure_RoundArch arranges only mMeasureTopFoot itself.
                        return;
                    }

                    // Lets the 204 branch run its batch only once. That run handles every node
                    // returned by BOUGH_GetTreeIDArray for 204, so later 204 children just reach
                    // break.
                    bool tProcessWoodRingRid = true;
                    // This is the machine number of the component node itself, read while mTreeID
                    // is current and before any child is selected. It is passed to the 201
                    // handler.
                    int tSaw = mPartTree.NODE_GetMachineNumber();
                    tNumChild = mPartTree.NODE_ClientGetCnt();
                    for (int i = 0; i < tNumChild; i++)
                    {
                        mPartTree.NODE_SetAsCurrent(mTreeID);
                        // The returned ID is stored in am.mCncID for the helpers. A negative
                        // result skips that child.
                        am.mCncID = mPartTree.NODE_ClientSetAsCurrent(i);
                        if (am.mCncID < 0)
                            continue;

                        int machineNum = mPartTree.NODE_GetMachineNumber();
                        // 204 is left out because its branch calls GetThePlanes for each node in
                        // its own list.
                        if (machineNum != 204)
                            am.GetThePlanes(0); //First plane with highest priority

                        // Children whose machine number has no case here get no measurement in
                        // this pass.
                        switch (machineNum)
                        {
                            case 600: // Markierung
                                // Markers are measured only while mMarkerAreVisible is set.
                                if (!mMarkerAreVisible)
                                    break;
                                Measure_SOLID_CNC_MARKIERUNG(am);
                                break;
                            case 400: // Bohrung
                                // The three boring codes share one helper and differ only in the
                                // eBoringType passed.
                                Measure_SOLID_CNC_BOHRING(am, eBoringType.normal);
                                break;
                            case 402: // Bohrung geneigt
                                Measure_SOLID_CNC_BOHRING(am, eBoringType.geneigt);
                                break;
                            case 401: // Bohrung stirnseitig
                                Measure_SOLID_CNC_BOHRING(am, eBoringType.stirnseitig);
                                break;
                            #region OK4 Measure functions

                            case 103: // Hexenschnitt
                                Measure_SOLID_CNC_HEXENSCHNITT(am);
                                break;
                            case 102: // Abgratung
                                Measure_SOLID_CNC_ABGRATUNG(am);
                                break;
                            case 101: // Auskehlung
                                Measure_SOLID_CNC_AUSKEHLUNG(am);
                                break;
                            case 100: // Saegeschnitt
                                Measure_SOLID_CNC_SAEGESCHNITT_0(am);
                                break;
                            case 201: // Kehl- / Sparrenkerve
                                // 201 also receives tSaw, the component node's own machine number.
                                Measure_SOLID_CNC_KEHLSPARRENKERVE(am, tSaw);
                                break;
                            case 202: // Gratschleifkerve
                                Measure_SOLID_CNC_GRATSCHLEIFKERVE(am);
                                break;
                            case 200: // Kerve
                                // 200 and 205 share Measure_SOLID_CNC_KERVE, with 0 or 1 as the
                                // second argument.
                                Measure_SOLID_CNC_KERVE(am, 0);
                                break;
                            case 205: // Kerve schraeg
                                Measure_SOLID_CNC_KERVE(am, 1);
                                break;
                            case 203: // Herzkerve
                                Measure_SOLID_CNC_HERZKERVE(am, eHeartKervType.normal);
                                break;
                            case 204: // Kappschnitt 
                                // The first 204 child starts the handling of all 204 nodes under
                                // mTreeID. Nodes at the same X/Y spot are first pruned from the
                                // tree. Each remaining node is then measured with
                                // eHeartKervType.spitz, and also with eHeartKervType.normal when
                                // border measures are on.
                                if (tProcessWoodRingRid)
                                {
                                    mPartTree.NODE_SetAsCurrent(mTreeID);
                                    // The child's ID is kept so that, after the deletions below,
                                    // the code can tell whether index i now points to a different
                                    // child.
                                    var tChildID = mPartTree.NODE_ClientGetID(i);

                                    #region Calculate end length of the 204

                                    // tList holds the tree IDs returned for machine number 204
                                    // below mTreeID.
                                    longArrayW tList = mPartTree.BOUGH_GetTreeIDArray(
                                        mTreeID, 204, 204);

                                    XYZW tCNC_Pos, tCNC_Pos2;
                                    double tDia, tDia2;
                                    // Pairwise check over tList. Two nodes whose parent-relative
                                    // positions differ by less than 0.05 in both X and Y count as
                                    // one spot, and one of them is deleted. Z is not compared.
                                    for (int i1 = 0; i1 != (tList.Count - 1); i1++)
                                    {
                                        if (mPartTree.NODE_SetAsCurrent(tList.ItemVal(i1)))
                                        {
                                            tCNC_Pos = mPartTree.NODE_CNC_GetPosToParent();
                                            tDia = mPartTree.NODE_ParameterGet(
                                                "Obh").dVal;
                                            for (int i2 = i1 + 1;
                                              i2 < tList.Count; i2++)
                                                if (mPartTree.NODE_SetAsCurrent(
                                                    tList.ItemVal(i2)))
                                                {
                                                    tCNC_Pos2 = mPartTree
                                                        .NODE_CNC_GetPosToParent();
                                                    tDia2 = mPartTree.NODE_ParameterGet(
                                                        "Obh").dVal;
                                                    if (Math.Abs(tCNC_Pos.GetX() -
                                                        tCNC_Pos2.GetX()) < 0.05 &&
                                                      Math.Abs(tCNC_Pos.GetY() -
                                                        tCNC_Pos2.GetY()) < 0.05)
                                                    {
                                                        // The node with the smaller Obh value survives. With
                                                        // Obh 10 at i1 and 12 at i2, the i2 node is deleted
                                                        // and its slot in tList is overwritten with -1. With
                                                        // 12 at i1 and 10 at i2, the i1 node is deleted.
                                                        if (tDia < tDia2)
                                                        {
                                                            mPartTree.BOUGH_Delete(
                                                                tList.ItemVal(i2));
                                                            tList.mArray[i2] = -1;
                                                        }
                                                        else
                                                        {
                                                            // Equal Obh values also take this branch, so the i1
                                                            // node is the one deleted.
                                                            mPartTree.BOUGH_Delete(
                                                                tList.ItemVal(i1));
                                                            i1--;
                                                        }
                                                        // Only the first matching partner of i1 is handled.
                                                        break;
                                                    }
                                                }
                                        }
                                    }
                                    #endregion // end length 204

                                    // Each entry of tList is made current and measured.
                                    // GetThePlanes(0) is called here because the general call
                                    // before the switch skips 204.
                                    for (int t = 0; t < tList.Count; t++)
                                    {
                                        am.mCncID = tList.ItemVal(t);
                                        if (mPartTree.NODE_SetAsCurrent(
                                            am.mCncID))
                                        {
                                            am.GetThePlanes(0);
                                            //Center&Bottom point from side view/Shell/Archform
                                            Measure_SOLID_CNC_HERZKERVE(am, 
                                                eHeartKervType.spitz);
                                            if (mSettings.mShowBorderMeasure)
                                            {
                                                // The normal variant is added only when
                                                // mShowBorderMeasure is set and GetThePlanes(1)
                                                // returns true.
                                                if (am.GetThePlanes(1))
                                                {
                                                    Measure_SOLID_CNC_HERZKERVE(am, 
                                                        eHeartKervType.normal);
                                                }
                                            }
                                        }
                                    }

                                    // Deleted children shift the later ones down, so the count is
                                    // read again and the index is stepped back when child i is gone.
                                    mPartTree.NODE_SetAsCurrent(mTreeID);
                                    tNumChild = mPartTree.NODE_ClientGetCnt();
                                    if (i < tNumChild && mPartTree.NODE_ClientGetID(i) != tChildID)
                                        i--;

                                    tProcessWoodRingRid = false;
                                }
                                break;
                            case 301: // Blattschnitt
                                Measure_SOLID_CNC_BLATT(am);
                                break;
                                #endregion 
                        }
                    }

                    #region Datenerfassung fertig
                    // tLeftPoint and tRightPoint sort the collected system line points into a left
                    // and a right point relative to tMidX. With more than two points, both stay
                    // null.
                    VecXYZ tLeftPoint = null;
                    VecXYZ tRightPoint = null;

                    double tMidX;

                    //integrated thin cnc (just leave one point)

                    if (am.mSystemLinePoints.Count > 0 && am.mSystemLinePoints.Count <= 2)
                    {
                        // tMidX is half the box width, not the box's X centre. Min X 0 and max X
                        // 4000 give 2000, and min X 1000 and max X 5000 also give 2000, not 3000.
                        tMidX = (mBoxModelMax.X - mBoxModelMin.X) / 2;

                        // A single point becomes the left point when its X is below tMidX,
                        // otherwise the right point.
                        if (am.mSystemLinePoints.Count == 1)
                        {
                            if (am.mSystemLinePoints[0].X < tMidX)
                            {
                                tLeftPoint = new VecXYZ(am.mSystemLinePoints[0]);
                            }
                            else
                            {
                                tRightPoint = new VecXYZ(am.mSystemLinePoints[0]);
                            }
                        }
                        else
                        {
                            // With two points, a first X below tMidX makes the first left and the
                            // second right, whatever the second X is. Otherwise they swap when the
                            // second X is below tMidX: X 3500 and 500 with tMidX 2000 give left
                            // 500 and right 3500. When both X values are at or above tMidX, both
                            // stay null.
                            if (am.mSystemLinePoints[0].X < tMidX)
                            {
                                tLeftPoint = new VecXYZ(am.mSystemLinePoints[0]);
                                tRightPoint = new VecXYZ(am.mSystemLinePoints[1]);
                            }
                            else if (am.mSystemLinePoints[1].X < tMidX)
                            {
                                tRightPoint = new VecXYZ(am.mSystemLinePoints[0]);
                                tLeftPoint = new VecXYZ(am.mSystemLinePoints[1]);
                            }
                        }
                    }
                    #endregion

                    // Zero and outer points are added only when at least one system line point was
                    // collected.
                    if (am.mSystemLinePoints.Count > 0)
                    {
                        //vector points from side measurement 
                        VecXYZ point1 = null;
                        VecXYZ point2 = null;
                        int tViewCnt = mGraphics.mPartials.Count;
                        // The early return happens only when both view indices are at or past the
                        // end of mPartials.
                        if (tViewCnt <= mSideViewItem
                            && tViewCnt <= mTopViewItem)
                        {
                            return;
                        }

                        #region SideView

                        #region retrieve model points

                        Line2D tGratLineSide = null;
                        // The first side-view object with filterNumber 110 is cast to Line2D, and
                        // its end points become point1 and point2. If there is none, the method
                        // returns, which also skips GenerateCncMeasureLines and the final
                        // arranging.
                        foreach (Obj2D obj in mGraphics.mPartials[mSideViewItem].Objs2D)
                        {
                            if (obj.filterNumber == 110)
                            {
                                tGratLineSide = (Line2D)obj;
                                break;
                            }
                        }
                        if (tGratLineSide == null)
                            return;
                        point1 = new VecXYZ(tGratLineSide.mP1);
                        point2 = new VecXYZ(tGratLineSide.mP2);

                        //The head is rotated, need consider point position
                        if (tLeftPoint != null && Math.Abs(point1.X -
                            tLeftPoint.X) > 0.0001)
                        {
                            // When tLeftPoint differs from point1 in X by more than 0.0001, the
                            // sorted points replace both ends. tRightPoint can be null here, and
                            // then no outer point is added below.
                            point1 = tLeftPoint;
                            point2 = tRightPoint;
                        }
                        #endregion

                        Color colorLeftSide = mNormStyles.mMeasurePointVerticalTextColorLeftSide;
                        Color colorRightSide = mNormStyles.mMeasurePointVerticalTextColorRightSide;
                        var tMeasurePointD = null as MeasurePointVertical;
                        VecXYZ modelPoint = null;

                        // point1 becomes a zero point on both the side top and side bottom chains
                        // through AddMeasurePointNullExt, unless tChangeNull is set.
                        if (point1 != null && !tChangeNull)
                        {
                            modelPoint = new VecXYZ(point1);
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureSideTop,
                                am.mPartSide.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorLeftSide;
                            am.mMeasureSideTop.AddMeasurePointNullExt(tMeasurePointD);
                        }

                        if (point1 != null && !tChangeNull)
                        {
                            modelPoint = new VecXYZ(point1);
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureSideBottom,
                                am.mPartSide.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorLeftSide;
                            am.mMeasureSideBottom.AddMeasurePointNullExt(tMeasurePointD);
                        }

                        // point2 becomes an outer point on the side top chain only. Every side
                        // point uses colorLeftSide.
                        if (point2 != null)
                        {
                            modelPoint = new VecXYZ(point2);
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureSideTop,
                                am.mPartSide.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorLeftSide;
                            am.mMeasureSideTop.AddMeasurePointOuter(tMeasurePointD);
                        }

                        #endregion // SideView

                        #region TopView

                        point1 = point2 = null;
                        // The search reuses tGratLineSide. If the top view holds no filterNumber
                        // 110 object, the side view's line found above stays, and its end points
                        // are used here.
                        foreach (Obj2D obj in mGraphics.mPartials[mTopViewItem].Objs2D)
                        {
                            if (obj.filterNumber == 110)
                            {
                                tGratLineSide = (Line2D)obj;
                                break;
                            }
                        }

                        point1 = new VecXYZ(tGratLineSide.mP1);
                        point2 = new VecXYZ(tGratLineSide.mP2);

                        //The head is rotated, need consider point position
                        if (tLeftPoint != null && Math.Abs(point1.X -
                            tLeftPoint.X) > 0.0001)
                        {
                            point1 = tLeftPoint;
                            point2 = tRightPoint;
                        }

                        if (point1 != null && !tChangeNull)
                        {
                            modelPoint = new VecXYZ(point1);
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureTopLeft, 
                                am.mPartTop.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorLeftSide;
                            am.mMeasureTopLeft.AddMeasurePointNullExt(tMeasurePointD);
                        }

                        if (point2 != null)
                        {
                            // point2 is transformed by mTopViewMatrix before projection, here and
                            // for the foot chain, while point1 is projected as it stands.
                            modelPoint = new VecXYZ(mTopViewMatrix.MultPoint(point2));
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureTopLeft, 
                                am.mPartTop.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorLeftSide;
                            am.mMeasureTopLeft.AddMeasurePointOuter(tMeasurePointD);
                        }

                        // The top right chain gets the same zero point as top left, drawn in
                        // colorRightSide.
                        if (point1 != null && !tChangeNull)
                        {
                            modelPoint = new VecXYZ(point1);
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureTopRight,
                                am.mPartTop.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorRightSide;
                            am.mMeasureTopRight.AddMeasurePointNullExt(tMeasurePointD);
                        }

                        // The top foot chain gets one plain measure point, whatever tChangeNull
                        // is. It uses point1 when present, otherwise the transformed point2.
                        if (point1 != null || point2 != null)
                        {
                            if (point1 != null)
                            {
                                modelPoint = new VecXYZ(point1);
                            }
                            else if (point2 != null) 
                            {
                                modelPoint = new VecXYZ(mTopViewMatrix.MultPoint(point2));
                            }
                            tMeasurePointD = new MeasurePointVertical(am.mMeasureTopFoot,
                                am.mPartTop.GetViewPoint(modelPoint));
                            tMeasurePointD.mTextBrush = colorLeftSide;
                            am.mMeasureTopFoot.AddMeasurePoint(tMeasurePointD);
                        }
                        #endregion // TopView
                    }

                }
                // Runs whether or not mDisplayMeasureNull is set.
                if (mSettings.mDisplayMeasureChain)
                {
                    GenerateCncMeasureLines(am);
                }
                if (mSettings.mDisplayMeasureNull)
                {
                    // Arranging comes after all points have been added, and each of the ten chains
                    // is arranged once.
                    am.mMeasureSideTop.ArrangeMeasurePoints();
                    am.mMeasureSideFoot.ArrangeMeasurePoints();
                    am.mMeasureSideBottom.ArrangeMeasurePoints();
                    am.mMeasureTopLeft.ArrangeMeasurePoints();
                    am.mMeasureTopFoot.ArrangeMeasurePoints();
                    am.mMeasureTopRight.ArrangeMeasurePoints();
                    am.mMeasureCrossLeft.ArrangeMeasurePoints();
                    am.mMeasureCrossTop.ArrangeMeasurePoints();
                    am.mMeasureCrossRight.ArrangeMeasurePoints();
                    am.mMeasureCrossBottom.ArrangeMeasurePoints();
                }
            }
            catch (Exception e)
            {
                // Errors are reported, not rethrown, so the caller continues with whatever chains
                // were built.
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Adds inner and outer radius values for an arched top to mMachineData, plus one extra
        /// point on the top foot chain. It reads the first child of the current node, so it relies
        /// on the caller having made mTreeID current. The first point already on mMeasureTopFoot
        /// serves as the reference for the new point.
        /// </summary>
        void Measure_RoundArch(AutoMeasure am)
        {
            try
            {
                //Simulate the circuler arched top side.

                MeasurePointVertical pa;

                // Mitte Archtop
                VecXY tPA = am.mMeasureTopFoot.mPoints[0].GetTheViewPoint();

                double v, w;
                // x turns model lengths into view units: a model length is divided by masure *
                // 100. For example, masure 0.5 gives x = 50, so 1000 model units become 20 view
                // units.
                double x = am.mPartTop.masure * 100.0;

                // Child 0 becomes current, so the parameter reads and NODE_CNC_GetPosToParent
                // below refer to it.
                mPartTree.NODE_ClientSetAsCurrent(0);
                v = mPartTree.NODE_ParameterGet(2).dVal;
                w = mPartTree.NODE_ParameterGet(3).dVal;
                // With v as the chord and w as the rise of a circular arc, this is the circle
                // radius r = (v² + 4w²) / (8w). For v 2000 and w 250 it gives (4000000 + 250000) /
                // 2000 = 2125. A w of 0 makes the double division yield infinity, or NaN when v is
                // also 0, instead of throwing.
                double tRadius = ((v * v) + (4 * w * w)) / (8 * w);

                //inner radius value
                mMachineData.mMashAngleL = new MachineValue(mStringMan.FindStringByKey("RadIn") + ": ",
                    "", tRadius);
                //outer radius value
                w = mPartTree.NODE_ParameterGet(1).dVal - w;
                // Just above, w became parameter 1 minus the rise, and that difference is added
                // for the outer radius. With parameter 1 at 400 and rise 250, w is 150 and the
                // outer radius is 2275. v is reused as the new point's view X: tPA.X shifted by
                // the child's X offset in view units.
                v = tPA.X + (mPartTree.NODE_CNC_GetPosToParent().GetX() / x);
                mMachineData.mMashAngleR = new MachineValue(mStringMan.FindStringByKey("RadOut") + ": ",
                    "", tRadius + w);

                // The point sits w / x below tPA in view Y. With w 150 and x 50, that is 3 view
                // units.
                pa = new MeasurePointVertical(am.mMeasureTopFoot,
                    new VecXY(v, (tPA.Y - (w / x))));
                // The chain is arranged right away because the caller returns after this method
                // without arranging any chain.
                am.mMeasureTopFoot.AddMeasurePoint(pa, true);
                am.mMeasureTopFoot.ArrangeMeasurePoints();
            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

    }
}
