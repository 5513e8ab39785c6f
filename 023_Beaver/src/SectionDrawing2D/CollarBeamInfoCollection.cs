/*
 * Holds the collar-beam entries of one roof and turns their transformed view points into measure
 * points and boring symbols on the roof's 2D drawing. Each method reaches the drawing and the left
 * and right crease infos through the RoofMeasure passed to the constructor, so that object and its
 * drawing must be set before any measuring method runs. MeasureOnCrease writes to each entry's own
 * crease measure chains. MeasureCollarOnVertical writes to the roof-wide vertical chains, and
 * CreateCollarGroundMeasureChain builds a new ground chain for one collar. Each measuring method
 * catches any exception, passes it to Globals.AddError and stops without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using BeaverDll.Common;
using Newtonsoft.Json;
using BeaverDll.MeasureUtils;
using BeaverDll.View2D;

namespace Beaver.SectionDrawing2D
{
    /// <summary>
    /// Collection Class representing a strongly typed collection of 
    /// transfromed verticies of collar beams
    /// </summary>

    internal class CollarBeamInfoCollection : System.Collections.CollectionBase
    {
        /// <summary>
        /// Parent measure object that every method reads its drawing, collar list and crease infos
        /// from.
        /// </summary>
        public RoofMeasure mRoofMeasure;

        /// <summary>
        /// The parent is stored as given and not checked, so a null parent only fails later, inside
        /// a measuring method or roofDrawing.
        /// </summary>
        public CollarBeamInfoCollection(RoofMeasure parent)
        {
            this.mRoofMeasure = parent;
        }

        /// <summary>
        /// The underlying list keeps duplicates, so an entry added twice is measured twice.
        /// </summary>
        public void Add(CollarBeamInfo info)
        {
            List.Add(info);
        }

        public CollarBeamInfo this[int i]
        {
            get
            {
                // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the
                // underlying list.
                return (CollarBeamInfo)List[i];
            }
            set
            {
                List[i] = value;
            }
        }

        /// <summary>
        /// Compares with Equals and returns -1 when the entry is not in the collection.
        /// </summary>
        public int IndexOf(CollarBeamInfo info)
        {
            return List.IndexOf(info);
        }

        /// <summary>
        /// Throws NullReferenceException if mRoofMeasure is null.
        /// </summary>
        public ChildRoofSectionDrawing2D roofDrawing
        {
            get
            {
                return this.mRoofMeasure.mRoofDrawing;
            }
        }

        /// <summary>
        /// For each computed entry, adds measure points for its left and right rafter view points
        /// to that entry's own crease measure chains. When withBoring is true, it also adds boring
        /// points labelled with the diameter and may draw a crossed boring symbol for each. Because
        /// one try block wraps the whole loop, an exception on one entry skips all the entries
        /// after it.
        /// </summary>
        public void MeasureOnCrease(bool withBoring)
        {
            try
            {
                if (Count <= 0)
                {
                    return;
                }

                // Declared outside the loop, so an entry without a diameter reuses the radius of
                // the last entry that had one, or 0.0006 if none did yet.
                double zeroM = 0.0006;
                double mes = this.mRoofMeasure.mRoofDrawing.mGraphic.masure;

                foreach (CollarBeamInfo itInfo in this)
                {
                    // The scale is 0.1 times a further 0.1 for every character before the first dot.
                    // For example, "16" gives 0.001, so 16 / 2 * 0.001 = 0.008. "12.5" gives
                    // 0.001, so the radius is 0.00625 before the division by masure.
                    double dia_er = 0.1;
                    if (itInfo.mBohrDurchMesser != null)
                    {
                        for (int i = 0; i < itInfo.mBohrDurchMesser.Length && itInfo.mBohrDurchMesser[i] != '.'; i++)
                        {
                            if (itInfo.mBohrDurchMesser[i] != '.')
                            {
                                dia_er *= 0.1;
                            }
                        }

                        // Half the parsed diameter times the scale is the radius, which the next
                        // line divides by masure; "16" with a masure of 2 gives 0.008 / 2 = 0.004.
                        // Text that double.Parse cannot read throws and ends the method. A masure
                        // of zero yields an infinite or NaN radius, which fails the 0.04 test
                        // below, so no symbol is drawn.
                        zeroM = double.Parse(itInfo.mBohrDurchMesser) / 2 * dia_er;
                        zeroM /= this.mRoofMeasure.mRoofDrawing.mGraphic.masure;
                        double tempmes = this.mRoofMeasure.mRoofDrawing.mGraphic.masure;
                    }

                    // Entries that are not computed get no measure points at all, borings
                    // included.
                    if (itInfo.mComputed)
                    {
                        if (itInfo.mCreaseInfoLeft != null)
                        {
                            if (itInfo.mCreaseInfoLeft.mMeasureChain != null)
                            {
                                ////////////// Measure points on rafter info left ////

                                if (itInfo.mViewRafterLeft != null && ((CollectionBase)itInfo.mViewRafterLeft).Count > 0)
                                {

                                    // Each rafter point becomes one measure point on the left
                                    // chain, in list order.
                                    for (int i = 0; i < ((CollectionBase)itInfo.mViewRafterLeft).Count; i++)
                                    {
                                        VecXY rpt = itInfo.mViewRafterLeft[i];

                                        itInfo.mCreaseInfoLeft.mCreases.MakeMP(itInfo.mCreaseInfoLeft.mMeasureChain, rpt);
                                    }

                                }

                                string disa_er;
                                // With a null diameter the label is just " / Ø ", since
                                // concatenating null adds nothing.
                                disa_er = " / Ø " + itInfo.mBohrDurchMesser;
                                int i1;


                                if (withBoring && itInfo.mViewBoringsRafterLeft != null && ((CollectionBase)itInfo.mViewBoringsRafterLeft).Count > 0)
                                {
                                    for (i1 = 0; i1 < ((CollectionBase)itInfo.mViewBoringsRafterLeft).Count; i1++)
                                    {
                                        VecXY vRpt = itInfo.mViewBoringsRafterLeft[i1];

                                        itInfo.mCreaseInfoLeft.mCreases.MakeMP(itInfo.mCreaseInfoLeft.mMeasureChain, vRpt, disa_er);
                                        // A symbol is drawn only when the radius is below 0.04. It
                                        // gets zeroM and 1.2 times zeroM and goes into the
                                        // drawing's auto-measure objects, while larger borings
                                        // keep only their labelled measure point.
                                        if (zeroM < 0.04)
                                        {
                                            Obj2DBoringSymbol sym =
                                                new Obj2DBoringSymbol(null, vRpt, eBoringSymbolFillStyle.CROSSLINES, zeroM,
                                                    zeroM * 1.2);
                                            mRoofMeasure.mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(sym);
                                        }
                                    }

                                }

                                // Nested inside the left-side checks, so right-side points are
                                // only added when the left crease info and its measure chain
                                // exist.
                                if (itInfo.mCreaseInfoRight != null)
                                {
                                    if (itInfo.mCreaseInfoRight.mMeasureChain != null)
                                    {
                                        if (itInfo.mViewRafterRight != null &&
                                            ((CollectionBase)itInfo.mViewRafterRight).Count > 0)
                                        {

                                            for (int i = 0; i < ((CollectionBase)itInfo.mViewRafterRight).Count; i++)
                                            {
                                                VecXY rpt = itInfo.mViewRafterRight[i];

                                                itInfo.mCreaseInfoRight.mCreases.MakeMP(
                                                    itInfo.mCreaseInfoRight.mMeasureChain, rpt);
                                            }

                                        }


                                        // Right borings reuse the label and radius computed for
                                        // this entry.
                                        if (withBoring && itInfo.mViewBoringsRafterRight != null &&
                                            ((CollectionBase)itInfo.mViewBoringsRafterRight).Count > 0)
                                        {

                                            for (int i = 0; i < ((CollectionBase)itInfo.mViewBoringsRafterRight).Count; i++)
                                            {
                                                VecXY rRpt = itInfo.mViewBoringsRafterRight[i];

                                                itInfo.mCreaseInfoRight.mCreases.MakeMP(
                                                    itInfo.mCreaseInfoRight.mMeasureChain, rRpt, disa_er);
                                                if (zeroM < 0.04)
                                                {
                                                    Obj2DBoringSymbol sym =
                                                        new Obj2DBoringSymbol(null, rRpt, eBoringSymbolFillStyle.CROSSLINES, zeroM,
                                                            zeroM * 1.2);
                                                    mRoofMeasure.mRoofDrawing.graphics2D.theAutoMeasureObjs.Add(sym);
                                                }
                                            }
                                        }

                                    }

                                }

                            }

                        }
                    }

                }
            }

            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Builds a magenta ground measure chain for the collar at collarsCounter in the parent's
        /// collar list. The chain runs from that collar's lower-left view corner horizontally to
        /// below its lower-right corner. It adds the collar's own points first, then vertical
        /// points at the lower-right corner and at the start.
        /// </summary>
        public void CreateCollarGroundMeasureChain(int collarsCounter)
        {
            try
            {
                // Only an empty or missing list is caught here; a collarsCounter outside the list
                // throws and is reported through Globals.AddError.
                if (mRoofMeasure.mCollarCol == null || mRoofMeasure.mCollarCol.Count <= 0)
                {
                    return;
                }


                VecXY start = new VecXY(mRoofMeasure.mCollarCol[collarsCounter].mViewCornerLowerL);

                if (mRoofMeasure.mCollarCol[collarsCounter].mViewCornerLowerR == null || start == null)
                {
                    return;
                }

                // mid takes the lower-right X and the start Y, so start to mid is horizontal;
                // lower-left (1, 2) and lower-right (5, 3) give mid (5, 2).
                VecXY mid = new VecXY(mRoofMeasure.mCollarCol[collarsCounter].mViewCornerLowerR.X, start.Y);
                VecXY end = new VecXY(mRoofMeasure.mCollarCol[collarsCounter].mViewCornerLowerR);
                double _offSet = ((D2DGraphics)(mRoofMeasure.mRoofDrawing.graphics2D)).theDevice.normTableStyles.mFontList[mRoofMeasure.mRoofDrawing.CaptionSettings.Index_MES_CHAIN].mHeightM * 0.8;

                string fm = "0000,0";
                int cols = fm.Length;

                double d2 = -0.005;

                MeasureFormatPara formatPara;
                formatPara = mRoofMeasure.mRoofDrawing.GetDefaultMeasureFormat(true);

                // The chain is always stored on the left crease infos, replacing any chain held
                // there, whichever side the collar is on.
                mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain = new Obj2DMeasurementChain(mRoofMeasure.mCreaseInfosLeft.graphic, start, mid, d2,
                    formatPara, 81003, mRoofMeasure.mRoofDrawing.setting.mGroundMeasureLineDotted);
                mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain.mEdgeColor =
                    mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain.mFillColor = Color.Magenta;
                    mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain.mTextIndex = mRoofMeasure.mRoofDrawing.CaptionSettings.Index_MES_CHAIN;

                MeasurePointVertical mp = null;

                // Adds this collar's points between start and mid before the end and start points
                // are added.
                mRoofMeasure.mCreaseInfosLeft.MeasureCollarOnCollarGround(collarsCounter, start,
                    mid
                    );
                // The end point is the lower-right corner itself, so it also carries the height
                // difference between the two lower corners.
                mp = new MeasurePointVertical(mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain, end);

                mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain.AddMeasurePoint(mp);

                mp = new MeasurePointVertical(mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain, start);

                // The start point goes through AddMeasurePointNullExt first and is added as a
                // plain measure point only when that returns false.
                if (!mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain.AddMeasurePointNullExt(mp))
                {
                    mRoofMeasure.mCreaseInfosLeft.mCollarGroundMeasureChain.AddMeasurePoint(mp);
                }


            }
            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }

        /// <summary>
        /// Adds every entry's left rafter points to the left roof-wide vertical chain and its right
        /// rafter points to the right one. Unlike MeasureOnCrease, it ignores mComputed and borings
        /// and uses the parent's crease infos instead of each entry's.
        /// </summary>
        public void MeasureCollarOnVertical()
        {
            try
            {
                if (Count <= 0)
                {
                    return;
                }

                foreach (CollarBeamInfo itInfo in this)
                {

                    if (itInfo.mViewRafterLeft != null && ((CollectionBase)itInfo.mViewRafterLeft).Count > 0)
                    {

                        for (int i = 0; i < ((CollectionBase)itInfo.mViewRafterLeft).Count; i++)
                        {
                            VecXY rpt = itInfo.mViewRafterLeft[i];
                            // Each point goes through the left crease infos' MakeMP, so a null
                            // left crease info throws and ends the loop.
                            mRoofMeasure.mCreaseInfosLeft.MakeMP(
                                mRoofMeasure.mCreaseInfosLeft.mVerticalMeasureChain, rpt);
                        }

                    }

                    if (itInfo.mViewRafterRight != null && ((CollectionBase)itInfo.mViewRafterRight).Count > 0)
                    {

                        for (int i = 0; i < ((CollectionBase)itInfo.mViewRafterRight).Count; i++)
                        {
                            VecXY rpt = itInfo.mViewRafterRight[i];
                            // Right points go through the right crease infos, independent of
                            // whether the entry has any left points.
                            mRoofMeasure.mCreaseInfosRight.MakeMP(
                                mRoofMeasure.mCreaseInfosRight.mVerticalMeasureChain, rpt);
                        }

                    }



                }
            }

            catch (Exception e)
            {
                Globals.AddError(e);
            }
        }


    }
}
