/*
 * Builds vertical measure points for the side, top and cross views of a 2D drawing and registers
 * each with one measure chain held by an AutoMeasure; it also measures projected distances between
 * model points. The builder methods pick a chain and its part view from the requested view and
 * side, project the 3D point with that part view's GetViewPoint, and set the text colour and
 * appendix on a new MeasurePointVertical. They then hand it to the same chain's
 * AddMeasurePointOuter and return that result. Side and top entry points first reject points at or
 * near mBoxModelMin.X, and colours come from mNormStyles and mDrawPC shared with the rest of the
 * class.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using BeaverDll.Common;
using BeaverDll.View2D;
using WW.Cad.Model.Entities;
using WW.Math;
using WW.Cad.Model.Tables;
using WW.Cad.IO;

namespace Beaver
{
    public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        /// <summary>
        /// Fixes the view to the cross view; onSide is left or right there, and any non-left side
        /// goes to the right chain.
        /// </summary>
        private bool MakeMP_BoringQ_OnCrossView(eSides onSide, double dValue, VecXYZ InterPoint, AutoMeasure am)
        {
            return MakeMP_BoringQ(eView.cross, onSide, dValue, InterPoint, am);
        }

        /// <summary>
        /// For the side view, any side other than top lands on the bottom chain; for the top and
        /// cross views, any side other than left lands on the right chain. Automatic text is
        /// switched off and the appendix is dValue run through ProjectData.ConvertToText, so the
        /// label carries the caller's value.
        /// </summary>
        private bool MakeMP_BoringQ(eView onView, eSides onSide, double dValue, VecXYZ InterPoint, AutoMeasure am)
        {
            bool erg = false;
            MeasurePointVertical mpv = null;
            if (onView == eView.side)
            {
                if (onSide == eSides.top)
                {
                    mpv = new MeasurePointVertical(am.mMeasureSideTop, am.mPartSide.GetViewPoint(InterPoint));
                }
                else
                {
                    mpv = new MeasurePointVertical(am.mMeasureSideBottom, am.mPartSide.GetViewPoint(InterPoint));
                }
            }
            else if (onView == eView.top)
            {
                if (onSide == eSides.left)
                {
                    mpv = new MeasurePointVertical(am.mMeasureTopLeft, am.mPartTop.GetViewPoint(InterPoint));
                }
                else
                {
                    mpv = new MeasurePointVertical(am.mMeasureTopRight, am.mPartTop.GetViewPoint(InterPoint));
                }
            }
            else if (onView == eView.cross)
            {
                if (onSide == eSides.left)
                {
                    mpv = new MeasurePointVertical(am.mMeasureCrossLeft, am.mPartCross.GetViewPoint(InterPoint));
                }
                else
                {
                    mpv = new MeasurePointVertical(am.mMeasureCrossRight, am.mPartCross.GetViewPoint(InterPoint));
                }
            }
            // mpv is only assigned for the side, top and cross views, so onView must be one of
            // those three.
            mpv.mTextAuto = false;
            mpv.mTextDirPositiv = false;
            mpv.mTextAppendix = ProjectData.ConvertToText(dValue, false);

            // This dispatch must mirror the constructor branch above, because the point was built
            // against the same chain it is added to; changing one without the other attaches a
            // point to a chain that did not create it.
            if (onView == eView.side)
            {
                if (onSide == eSides.top)
                {
                    erg = am.mMeasureSideTop.AddMeasurePointOuter(mpv);
                }
                else
                {
                    erg = am.mMeasureSideBottom.AddMeasurePointOuter(mpv);
                }
            }
            else if (onView == eView.top)
            {
                if (onSide == eSides.left)
                {
                    erg = am.mMeasureTopLeft.AddMeasurePointOuter(mpv);
                }
                else
                {
                    erg = am.mMeasureTopRight.AddMeasurePointOuter(mpv);
                }
            }
            else if (onView == eView.cross)
            {
                if (onSide == eSides.left)
                {
                    erg = am.mMeasureCrossLeft.AddMeasurePointOuter(mpv);
                }
                else
                {
                    erg = am.mMeasureCrossRight.AddMeasurePointOuter(mpv);
                }
            }
            return erg;
        }

        //====================================================
        //Masspunkt auf Orthouerschnitt erzeugen

        private bool MakeMP_UrsenkelLR_OnSideView(eSides onSide, VecXYZ PointL, VecXYZ PointR, double dWin, AutoMeasure am, SolidBrush brush)
        {
            //normal L
            bool erg = false;
            // Angle text is added only when dWin is clearly nonzero and not within 0.01 of 90. For
            // example, 45 gives an appendix, while 89.995 gives none because |90 - 89.995| = 0.005
            // < 0.01. A negative value such as -90 still gets text, since only 90 itself is
            // excluded.
            string add = "";
            if (Math.Abs(dWin) > 0.000001 && Math.Abs(90 - dWin) >= 0.01)
            {
                // mDrawPC selects the ProjectData angle string; otherwise the angle goes through
                // doubleObj.ConvertToText with 1 as its second argument, plus a degree sign.
                if (mDrawPC == true)
                {
                    add = " " + ProjectData.ConvertAngelToPCString(dWin, true);
                }
                else
                {
                    add = " " + doubleObj.ConvertToText(dWin, 1) + "°";
                }
            }

            // Only X and Y are compared, with a 1e-6 tolerance and Z ignored. Two points that
            // differ only in height therefore count as the same and yield a single measure point.
            bool bXYsame = false;
            if (Math.Abs(PointL.X - PointR.X) < 0.000001 && Math.Abs(PointL.Y - PointR.Y) < 0.000001)
            {
                bXYsame = true;
            }

            // Stays empty here, so the left point ends up with the same appendix as the right
            // point.
            string addByLength = "";

            erg = MakeMP_InterPoint_OnSideView(onSide, PointL, addByLength + add, am, brush);

            // The && short-circuits, so if the left point was rejected or not added, the right
            // point is never attempted and false is returned.
            if (bXYsame == false)
                erg = erg && MakeMP_InterPoint_OnSideView(onSide, PointR, add, am, brush);
            return erg;
        }


        /// <summary>
        /// Returns false without touching any chain when X lies below mBoxModelMin.X plus 0.0001.
        /// For example, with mBoxModelMin.X = 0, a point at X = 0.00005 is dropped and X = 0.0002
        /// is kept.
        /// </summary>
        private bool MakeMP_InterPoint_OnSideView(eSides onSide, VecXYZ InterPoint, string sTextAppendix, AutoMeasure am, SolidBrush brush)
        {
            //prüfen, ob Punkt auf Gehrungsebene liegt
            if (InterPoint.X < mBoxModelMin.X + 0.0001)
                return false;

            // Uses the defaults of dotted line on and no left/right colour swap.
            return MakeMP_InterPoint_OnSideView(onSide, InterPoint, sTextAppendix, am, true, false, brush);
        }

        /// <summary>
        /// Top and foot points default to the left-side text colour and bottom points to the
        /// right-side colour; a non-null brush overrides all three. Only the top, bottom and foot
        /// sides create a point, so mpv is null for any other side.
        /// </summary>
        private bool MakeMP_InterPoint_OnSideView(eSides onSide, VecXYZ InterPoint, string sTextAppendix, AutoMeasure am, bool bShowDottedLine, bool bSwitchLeftRightColor, SolidBrush brush)
        {
            //Masspunkt auf Orthouerschnitt erzeugen
            bool erg = false;
            MeasurePointVertical mpv = null;
            Color mpvTextColorLeftSide = mNormStyles.mMeasurePointVerticalTextColorLeftSide;
            Color mpvTextColorRightSide = mNormStyles.mMeasurePointVerticalTextColorRightSide;

            if (onSide == eSides.top)
            {
                mpv = new MeasurePointVertical(am.mMeasureSideTop, am.mPartSide.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mpvTextColorLeftSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }

            }
            else if (onSide == eSides.bottom)
            {
                mpv = new MeasurePointVertical(am.mMeasureSideBottom, am.mPartSide.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mpvTextColorRightSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }
            else if (onSide == eSides.foot)
            {
                mpv = new MeasurePointVertical(am.mMeasureSideFoot, am.mPartSide.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mpvTextColorLeftSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }

            // The swap only changes colours when no brush is given. It compares against the
            // left-side style colour by Color equality, so if both style colours are equal the
            // result is unchanged. With a brush it simply reapplies the brush colour.
            if (bSwitchLeftRightColor == true)
            {
                if (brush == null)
                {
                    if (mpv.mTextBrush == mpvTextColorLeftSide)
                    {
                        mpv.mTextBrush = mpvTextColorRightSide;
                    }
                    else
                    {
                        mpv.mTextBrush = mpvTextColorLeftSide;
                    }
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }

            // sTextAppendix must not be null because .Length is read; an empty string leaves the
            // point's appendix as the constructor set it.
            if (sTextAppendix.Length > 0)
            {
                mpv.mTextAppendix = sTextAppendix;
            }

            // It must pick the same chain as the constructor branch for the given side.
            if (onSide == eSides.top)
            {
                erg = am.mMeasureSideTop.AddMeasurePointOuter(mpv);
            }
            else if (onSide == eSides.bottom)
            {
                erg = am.mMeasureSideBottom.AddMeasurePointOuter(mpv);
            }
            else if (onSide == eSides.foot)
            {
                erg = am.mMeasureSideFoot.AddMeasurePointOuter(mpv);
            }
            return erg;
        }

        //==============
        //Masspunkt auf Draufsicht erzeugen

        private bool MakeMP_InterPoint_OnTopView(eSides onSide, VecXYZ InterPoint, string sTextAppendix, AutoMeasure am, SolidBrush brush)
        {
            //prüfen, ob Punkt auf Gehrungsebene liegt
            if (InterPoint.X < mBoxModelMin.X + 0.0001)
                return false;

            // Same defaults as the side view: dotted line on.
            return MakeMP_InterPoint_OnTopView(onSide, InterPoint, sTextAppendix, am, true, brush);
        }

        /// <summary>
        /// Left and foot points default to the left-side text colour and right points to the
        /// right-side colour, unless a brush supplies the colour. Only left, right and foot create
        /// a point here.
        /// </summary>
        private bool MakeMP_InterPoint_OnTopView(eSides onSide, VecXYZ InterPoint, string sTextAppendix, AutoMeasure am, bool bShowDottedLine, SolidBrush brush)
        {
            //Masspunkt auf Bestückungsdraufsicht erzeugen
            bool erg = false;
            MeasurePointVertical mpv = null;
            if (onSide == eSides.left)
            {
                mpv = new MeasurePointVertical(am.mMeasureTopLeft, am.mPartTop.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorLeftSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }
            else if (onSide == eSides.right)
            {
                mpv = new MeasurePointVertical(am.mMeasureTopRight, am.mPartTop.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorRightSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }
            else if (onSide == eSides.foot)
            {
                mpv = new MeasurePointVertical(am.mMeasureTopFoot, am.mPartTop.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorLeftSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }

            // Same rule as in the side view: non-null text required, and empty text keeps the
            // constructor's appendix.
            if (sTextAppendix.Length > 0)
            {
                mpv.mTextAppendix = sTextAppendix;
            }

            // Mirrors the constructor dispatch so the point joins the chain it was created with.
            if (onSide == eSides.left)
            {
                erg = am.mMeasureTopLeft.AddMeasurePointOuter(mpv);
            }
            else if (onSide == eSides.right)
            {
                erg = am.mMeasureTopRight.AddMeasurePointOuter(mpv);
            }
            else if (onSide == eSides.foot)
            {
                erg = am.mMeasureTopFoot.AddMeasurePointOuter(mpv);
            }
            return erg;
        }

        //WICHTIG:
        //Messpunkte auf Querschnittsansicht erzeugen:
        private bool MakeMP_InterPoint_OnCrossView(eSides onSide, VecXYZ InterPoint, string sTextAppendix, AutoMeasure am, SolidBrush brush)
        {
            // Unlike the side and top entry points, no mBoxModelMin.X check is made, so every
            // point is passed on.
            return MakeMP_InterPoint_OnCrossView(onSide, InterPoint, sTextAppendix, am, true, brush);
        }

        /// <summary>
        /// The final else catches every side not matched before, so any value other than left,
        /// right or top uses the bottom chain with the right-side colour, and mpv is always
        /// assigned.
        /// </summary>
        private bool MakeMP_InterPoint_OnCrossView(eSides onSide, VecXYZ InterPoint, string sTextAppendix, AutoMeasure am, bool bShowDottedLine, SolidBrush brush)
        {
            //Masspunkt auf Querschnitt erzeugen
            bool erg = false;
            MeasurePointVertical mpv = null;
            if (onSide == eSides.left)
            {
                mpv = new MeasurePointVertical(am.mMeasureCrossLeft, am.mPartCross.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorLeftSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }
            else if (onSide == eSides.right)
            {
                mpv = new MeasurePointVertical(am.mMeasureCrossRight, am.mPartCross.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorRightSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }
            else if (onSide == eSides.top)
            {
                mpv = new MeasurePointVertical(am.mMeasureCrossTop, am.mPartCross.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorLeftSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }
            else //foot
            {
                mpv = new MeasurePointVertical(am.mMeasureCrossBottom, am.mPartCross.GetViewPoint(InterPoint));
                if (brush == null)
                {
                    mpv.mTextBrush = mNormStyles.mMeasurePointVerticalTextColorRightSide;
                }
                else
                {
                    mpv.mTextBrush = brush.Color;
                }
            }

            // Empty text keeps the constructor's appendix; null would throw at .Length.
            if (sTextAppendix.Length > 0)
            {
                mpv.mTextAppendix = sTextAppendix;
            }

            // The trailing else matches the constructor's trailing else, so unusual sides are
            // added to the bottom chain as well.
            if (onSide == eSides.left)
            {
                erg = am.mMeasureCrossLeft.AddMeasurePointOuter(mpv);
            }
            else if (onSide == eSides.right)
            {
                erg = am.mMeasureCrossRight.AddMeasurePointOuter(mpv);
            }
            else if (onSide == eSides.top)
            {
                erg = am.mMeasureCrossTop.AddMeasurePointOuter(mpv);
            }
            else
            {
                erg = am.mMeasureCrossBottom.AddMeasurePointOuter(mpv);
            }
            return erg;
        }

        /// <summary>
        /// Measures the distance between two model points after projecting both into the side view.
        /// 0 comes back for a null input, a null projection, or coincident projections, so callers
        /// cannot tell these cases apart.
        /// </summary>
        private double GetViewDistanceOnSide(AutoMeasure am, VecXYZ p1, VecXYZ p2)
        {
            // Casting to object forces a reference null check that bypasses any overloaded == on
            // the vector types.
            if (((object)p1 == null) || ((object)p2 == null))
                return 0;

            VecXY v1 = am.mPartSide.GetViewPoint(p1);
            VecXY v2 = am.mPartSide.GetViewPoint(p2);
            if (((object)v1 == null) || ((object)v2 == null))
                return 0;

            return v1.GetDistanceTo(v2);
        }

        /// <summary>
        /// Same as the side-view distance, but projected through the top part view.
        /// </summary>
        private double GetViewDistanceOnTop(AutoMeasure am, VecXYZ p1, VecXYZ p2)
        {
            if (((object)p1 == null) || ((object)p2 == null))
                return 0;

            VecXY v1 = am.mPartTop.GetViewPoint(p1);
            VecXY v2 = am.mPartTop.GetViewPoint(p2);
            if (((object)v1 == null) || ((object)v2 == null))
                return 0;

            return v1.GetDistanceTo(v2);
        }

        /// <summary>
        /// Same as the side-view distance, but projected through the cross part view.
        /// </summary>
        private double GetViewDistanceOnCross(AutoMeasure am, VecXYZ p1, VecXYZ p2)
        {
            if (((object)p1 == null) || ((object)p2 == null))
                return 0;

            VecXY v1 = am.mPartCross.GetViewPoint(p1);
            VecXY v2 = am.mPartCross.GetViewPoint(p2);
            if (((object)v1 == null) || ((object)v2 == null))
                return 0;

            return v1.GetDistanceTo(v2);
        }
    }
}
