/*
 * Draws the automatic CNC dimensions for four notch kinds (heart notch, ridge-grinding notch,
 * plain or rising notch, and valley-rafter notch) in the 2D part drawing. Each method runs only
 * when the CNC reference page is 2. Each intersects the shared ridge-line rays (mGratLine4,
 * mGratLineOK4 and its Left/Right variants, mGratLineUK4) with planes taken from the AutoMeasure,
 * and maps the 3D hits through mSideViewMatrix or mTopViewMatrix. It then turns them into view
 * points on am.mPartSide or am.mPartTop and emits help lines, along-line lengths, bevel and pitch
 * symbols and intersection markers. Pitch comes from mPartPitchRad unless a method overrides it.
 * Any exception is handed to Globals.AddError, so a failing measure leaves the objects it already
 * emitted and does not stop the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using MCppLink;
using BeaverDll.Common;
using BeaverDll.View2D;
using BeaverRes;
using BeaverExplorer;
using VelveRix;


namespace Beaver
{
	#region ChildSingleCompDrawing

	/// <summary>
	/// bisher CoView2D - neu ChildSingleCompDrawing2D
	/// </summary>
	public partial class ChildSingleCompDrawing2D : ChildView2D
    {
        #region Rund - und Formsolid

        /// <summary>
        /// Heart notch: the two cut faces plane4 and plane5 meet in a ray, and the ridge lines
        /// cross each face. With border measuring on and the enum's zero kervType, only top-view
        /// points and bevels are drawn. Otherwise it draws a side-view depth for each face and a
        /// full top-view set with bevels, pitch marks, sOH and Verstich measures.
        /// </summary>
        private void Measure_SOLID_CNC_HERZKERVE(AutoMeasure am, eHeartKervType kervType)
        {
            try
            {
                // Any reference page other than 2 leaves the drawing without notch measures.
                if (mPartTree.NODE_CNC_GetReferencePage() != 2) return;

                // One colour, looked up under key 10008, and one brush made from it are used for
                // every object this method emits.
                Color col = mNormStyles.mMatDefs.getColor(10008);
                SolidBrush sob = new SolidBrush(col);

                EqPlane pl4, pl5, plOHOK;
                pl4 = new EqPlane(am.plane4);
                pl5 = new EqPlane(am.plane5);
                plOHOK = new EqPlane(am.plane0);

                if (pl4 == null || pl5 == null || plOHOK == null) return;

                EqRay raySchnittPlatte = null;
                // The line where the two cut faces meet; its crossing with the horizontal plane
                // below gives the notch apex used by all top-view bevels.
                raySchnittPlatte = EqPlane.GetInterRay(pl4, pl5);

                // A plane with normal +Z through the origin of mGratLineOK4, so the apex point
                // lies at the height of that ridge line's origin.
                EqPlane plErst = new EqPlane(mGratLineOK4.Org, new VecXYZ(0, 0, 1));
                VecXYZ ptPlatteErstInter = raySchnittPlatte.InterSection(plErst);

                // Upper ridge line on each cut face: the Inter4 point belongs to face 4 (left
                // side), the Inter5 point to face 5 (right side).
                VecXYZ ptGratLineOKInter4 = mGratLineOK4.InterSection(pl4);
                VecXYZ ptGratLineOKInter5 = mGratLineOK4.InterSection(pl5);

                // Hits of the lower ridge line on each face; they are the far ends of the
                // side-view depth measures.
                VecXYZ ptGratLine4 = mGratLine4.InterSection(pl4);
                VecXYZ ptGratLine5 = mGratLine4.InterSection(pl5);

                #region Border

                // Border mode draws the two top-view intersection points and four inner bevels,
                // then returns before any profile measure is made.
                if (mSettings.mShowBorderMeasure && kervType == 0)
                {
                    MakeMP_InterPoint_OnTopView(eSides.right, mTopViewMatrix.MultPoint(ptGratLineOKInter5),
                        "", am, sob);
                    MakeMP_InterPoint_OnTopView(eSides.left, mTopViewMatrix.MultPoint(ptGratLineOKInter4),
                        "", am, sob);
                    // Apex in top-view coordinates; both bevel pairs end at this same point.
                    VecXY ptAbg = am.mPartTop.GetViewPoint(mTopViewMatrix.MultPoint(ptPlatteErstInter));

                    MakeExtObj_SchmiegeInner(
                        am.mPartTop.GetViewPoint(mTopViewMatrix.MultPoint(ptGratLineOKInter4)),
                        ptAbg, false, col, am.mPartTop);
                    MakeExtObj_SchmiegeInner(
                        am.mPartTop.GetViewPoint(mTopViewMatrix.MultPoint(ptGratLineOKInter5)),
                        ptAbg, false, col, am.mPartTop);

                    // The points are recomputed from the left and right ridge lines for the second
                    // bevel pair. They are already in top-view coordinates, and ptAbg is taken from
                    // the top-view transformed apex point here.
                    ptGratLineOKInter4 = mTopViewMatrix.MultPoint(mGratLineOK4Left.InterSection(pl4));
                    ptGratLineOKInter5 = mTopViewMatrix.MultPoint(mGratLineOK4Right.InterSection(pl5));
                    ptAbg = am.mPartTop.GetViewPoint(mTopViewMatrix.MultPoint(ptPlatteErstInter));

                    MakeExtObj_SchmiegeInner(am.mPartTop.GetViewPoint(ptGratLineOKInter4),
                        ptAbg, col, am.mPartTop);
                    MakeExtObj_SchmiegeInner(am.mPartTop.GetViewPoint(ptGratLineOKInter5),
                        ptAbg, col, am.mPartTop);

                    // Border mode ends here, so the profile region below never runs in it.
                    return;
                }
                #endregion

                #region Profil

                // Pitch in radians. The ray direction (-sin p, 0, -cos p) points straight down at
                // p = 0; at p = 30° it is (-0.5, 0, -0.866), leaning along negative X.
                double dPartPitch = mPartPitchRad;
                // Each upper face hit is dropped along the pitch direction onto plane0, giving the
                // matching point on that plane.
                VecXYZ ptGratLineUKInter4 = new EqRay(false, ptGratLineOKInter4,
                    new VecXYZ(-Math.Sin(dPartPitch), 0, -Math.Cos(dPartPitch))).InterSection(plOHOK);
                VecXYZ ptGratLineUKInter5 = new EqRay(false, ptGratLineOKInter5,
                    new VecXYZ(-Math.Sin(dPartPitch), 0, -Math.Cos(dPartPitch))).InterSection(plOHOK);

                // Depth of each face: distance from the lower ridge hit to the dropped point.
                // These two values feed the side-view lengths and the top-view sOH measures.
                double dGratLineOKInter4GratLine = ptGratLine4.GetDistanceTo(ptGratLineUKInter4);                           
                double dGratLineOKInter5GratLine = ptGratLine5.GetDistanceTo(ptGratLineUKInter5);

                VecXYZ ptGratLineOKInter4InSideView = mSideViewMatrix.MultPoint(ptGratLineOKInter4);
                VecXYZ ptGratLineOKInter5InSideView = mSideViewMatrix.MultPoint(ptGratLineOKInter5);
                VecXYZ ptGratLine4InSideView = mSideViewMatrix.MultPoint(ptGratLine4);
                VecXYZ ptGratLine5InSideView = mSideViewMatrix.MultPoint(ptGratLine5);
                VecXYZ ptGratLineUKInter4InSideView = mSideViewMatrix.MultPoint(ptGratLineUKInter4);
                VecXYZ ptGratLineUKInter5InSideView = mSideViewMatrix.MultPoint(ptGratLineUKInter5);

                // Plumb-cut marker across the top of the side view, spanning both upper face hits.
                MakeMP_UrsenkelLR_OnSideView(eSides.top, ptGratLineOKInter4InSideView,
                    ptGratLineOKInter5InSideView, 0,
                    am, sob);
                
                // IIII Lage des Unterkantenpunktes im Textfenster bestimmen III
                eTextPlacePoint ptptBRType, ptptBLType;

                // Picks the label anchor per side from which dropped point lies further right in
                // the side view. If the face-4 point is right of the face-5 point, face 4 is
                // labelled RT and face 5 LT; otherwise the reverse.
                if (ptGratLineUKInter4InSideView.X > ptGratLineUKInter5InSideView.X)
                {
                    ptptBRType = eTextPlacePoint.LT;
                    ptptBLType = eTextPlacePoint.RT;
                }
                else
                {
                    ptptBRType = eTextPlacePoint.RT;
                    ptptBLType = eTextPlacePoint.LT;
                }

                VecXY ptHelp1, ptHelp2;
                // Help line and length for face 4, measured from the dropped point back to the
                // lower ridge hit.
                ptHelp1 = am.mPartSide.GetViewPoint(ptGratLine4InSideView);
                ptHelp2 = am.mPartSide.GetViewPoint(ptGratLineUKInter4InSideView);
                MakeExtObj_HelpLine(ptHelp1, ptHelp2, col);

                MakeExtObj_AlongLine(ptptBLType, dGratLineOKInter4GratLine, ptHelp2, ptHelp1,
                    0, "", am, sob, "");
                
                // Same pair of objects for face 5; ptHelp2 keeps the face-5 dropped point for the
                // horizontal help line below.
                ptHelp1 = am.mPartSide.GetViewPoint(ptGratLine5InSideView);
                ptHelp2 = am.mPartSide.GetViewPoint(ptGratLineUKInter5InSideView);
                MakeExtObj_HelpLine(ptHelp1, ptHelp2, col);

                MakeExtObj_AlongLine(ptptBRType, dGratLineOKInter5GratLine, ptHelp2, ptHelp1,
                    0, "", am, sob, "");
                
                // The optional horizontal measure moves the face-5 upper point back along X by
                // depth / sin(pitch). Example: depth 0.05 at 30° pitch gives a shift of 0.05 / 0.5
                // = 0.1.
                if (mSettings.mShowHorizLineMeasure)
                {
                    ptGratLineOKInter5InSideView.X -=
                        (dGratLineOKInter5GratLine / Math.Sin(dPartPitch));

                    MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter5InSideView,
                        "", am, sob);
                    MakeExtObj_HelpLine(am.mPartSide.GetViewPoint(ptGratLineOKInter5InSideView),
                        ptHelp2, col);
                }
                
                // Upper left and right ridge lines cut with their own faces; these are the outer
                // ends of the top-view bevels.
                VecXYZ ptPlatteErstInter4 = mGratLineOK4Left.InterSection(pl4);
                VecXYZ ptPlatteErstInter5 = mGratLineOK4Right.InterSection(pl5);

                VecXYZ ptPlatteErstInterInTopView = mTopViewMatrix.MultPoint(ptPlatteErstInter);
                VecXYZ ptGratLineOKInter4InTopView = mTopViewMatrix.MultPoint(ptGratLineOKInter4);
                VecXYZ ptGratLineOKInter5InTopView = mTopViewMatrix.MultPoint(ptGratLineOKInter5);
                VecXYZ ptPlatteErstInter4InTopView = mTopViewMatrix.MultPoint(ptPlatteErstInter4);
                VecXYZ ptPlatteErstInter5InTopView = mTopViewMatrix.MultPoint(ptPlatteErstInter5);

                // Two inner bevels run from each upper face hit to the apex.
                ptHelp1 = am.mPartTop.GetViewPoint(ptGratLineOKInter4InTopView);
                ptHelp2 = am.mPartTop.GetViewPoint(ptPlatteErstInterInTopView);
                MakeExtObj_SchmiegeInner(ptHelp1, ptHelp2, false, col, am.mPartTop);

                ptHelp1 = am.mPartTop.GetViewPoint(ptPlatteErstInterInTopView);
                ptHelp2 = am.mPartTop.GetViewPoint(ptGratLineOKInter5InTopView);
                MakeExtObj_SchmiegeInner(ptHelp1, ptHelp2, false, col, am.mPartTop);

                // Two more inner bevels run from the outer ridge hits to the apex; their view
                // points are reused for the outer bevels and pitch symbols below.
                VecXY ptHelpLeft = am.mPartTop.GetViewPoint(ptPlatteErstInter4InTopView);
                VecXY ptHelpLeftInner = am.mPartTop.GetViewPoint(ptPlatteErstInterInTopView);
                MakeExtObj_SchmiegeInner(ptHelpLeft, ptHelpLeftInner, col, am.mPartTop);

                VecXY ptHelpRightInner = am.mPartTop.GetViewPoint(ptPlatteErstInterInTopView);
                VecXY ptHelpRight = am.mPartTop.GetViewPoint(ptPlatteErstInter5InTopView);
                MakeExtObj_SchmiegeInner(ptHelpRightInner, ptHelpRight, col, am.mPartTop);

                // +- Rechter Rand
                MakeExtObj_SchmiegeOuter(ptHelpRight, ptHelpRightInner, col, am.mPartTop);
                // Pitch symbol from the apex toward the right outer hit; the left side mirrors it
                // with the left points.
                MakeExtObj_Pitch(eView.top, ptHelpRightInner, ptHelpRight, false, sob, am.mPartTop);

                // +- Linker Rand
                MakeExtObj_SchmiegeOuter(ptHelpLeft, ptHelpLeftInner, col, am.mPartTop);
                MakeExtObj_Pitch(eView.top, ptHelpLeftInner, ptHelpLeft, false, sob, am.mPartTop);

                // sOH depth labels at the outer hits, right side with face 5's depth and left side
                // with face 4's.
                MakeMP_sOH_OnTopView(eSides.right, dGratLineOKInter5GratLine,
                    ptPlatteErstInter5InTopView, -0.0, am, sob, false);
                MakeMP_sOH_OnTopView(eSides.left, dGratLineOKInter4GratLine,
                    ptPlatteErstInter4InTopView, 0, am, sob, false);

                String strBohText = "";

                MakeMP_InterPoint_OnTopView(eSides.right, ptGratLineOKInter5InTopView,
                    strBohText, am, sob);
                MakeMP_InterPoint_OnTopView(eSides.left, ptGratLineOKInter4InTopView,
                    strBohText, am, sob);

                // Verstich measures join each outer ridge hit to its upper face hit, using the
                // part pitch.
                MakeMP_Verstich_OnTopView(eSides.left, dPartPitch, ptPlatteErstInter4InTopView,
                    ptGratLineOKInter4InTopView, am, sob);
                MakeMP_Verstich_OnTopView(eSides.right, dPartPitch, ptPlatteErstInter5InTopView,
                    ptGratLineOKInter5InTopView, am, sob);

                // Debug-style labels tIP/tIR/tIL for the apex and outer hits are drawn only when
                // all intersection points are requested.
                if (mShowAllInterPs)
                {
                    MakeMP_InterPoint_OnTopView(eSides.right, ptPlatteErstInterInTopView,
                        " tIP", am, sob);
                    MakeMP_InterPoint_OnTopView(eSides.right, ptPlatteErstInter5InTopView,
                        " tIR", am, false, sob);
                    MakeMP_InterPoint_OnTopView(eSides.left, ptPlatteErstInterInTopView,
                        " tIP", am, sob);
                    MakeMP_InterPoint_OnTopView(eSides.left, ptPlatteErstInter4InTopView,
                        " tIL", am, false, sob);
                }

                #endregion
            }
        #region Exceptionbehandlung + Allg. Ablauf

            catch (Exception Ex)
            {
                // Errors are recorded and swallowed; objects added before the failure stay in the
                // drawing.
                Globals.AddError(Ex);
            }
        #endregion

        }
        #endregion

        #region Gratschleifkerve 
        
        /// <summary>
        /// Ridge-grinding notch. Plane0 is the top face and plane3 the lower face. The notch depth
        /// is measured in the side view, and the top view gets one bevel and pitch set on whichever
        /// side the grinding lies. It also adds a one-time footnote text to the drawing.
        /// </summary>
        private void Measure_SOLID_CNC_GRATSCHLEIFKERVE(AutoMeasure am)
        {
            try
            {
                if (mPartTree.NODE_CNC_GetReferencePage() != 2) return;

                Color col = mNormStyles.mMatDefs.getColor(10008);
                SolidBrush sob = new SolidBrush(col);

                EqPlane pl3, plOHOK;
                // Only plane3 and plane0 are used; unlike the heart notch, no null check is made
                // on them.
                pl3 = new EqPlane(am.plane3);
                plOHOK = new EqPlane(am.plane0);

                // Upper ridge line on the top plane, the start point for the dropped depth ray.
                VecXYZ ptGratLineOKInter4 = mGratLineOK4.InterSection(plOHOK);

                double dPartPitch = mPartPitchRad;
                // Dropped along the pitch direction (-sin p, 0, -cos p) onto plane3, giving the
                // bottom of the notch.
                VecXYZ ptGratLineUKInter4 = new EqRay(false, ptGratLineOKInter4,
                    new VecXYZ(-Math.Sin(dPartPitch), 0, -Math.Cos(dPartPitch))).InterSection(pl3);

                VecXYZ ptGratLine4 = mGratLine4.InterSection(plOHOK);
                // Notch depth: from the lower ridge line's hit on the top plane to the dropped
                // point on plane3.
                double dGratLineGratLineUK = ptGratLine4.GetDistanceTo(ptGratLineUKInter4);

                VecXYZ ptGratLineOKInter4InSide = mSideViewMatrix.MultPoint(ptGratLineOKInter4);
                VecXYZ ptGratLine4InSide = mSideViewMatrix.MultPoint(ptGratLine4);
                VecXYZ ptGratLineUKInter4InSide = mSideViewMatrix.MultPoint(ptGratLineUKInter4);

                // Intersection marker at the upper ridge point in the side view.
                MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter4InSide,
                    "", am, sob);

                VecXY ptHelp1 = am.mPartSide.GetViewPoint(ptGratLine4InSide);
                VecXY ptHelp2 = am.mPartSide.GetViewPoint(ptGratLineUKInter4InSide);
                MakeExtObj_HelpLine(ptHelp1, ptHelp2, col);

                // Along-line length drawn from the dropped point back to the ridge point, carrying
                // dGratLineGratLineUK.
                MakeExtObj_AlongLine(dGratLineGratLineUK, ptHelp2, ptHelp1,
                    0, "", am, sob);

                if (mSettings.mShowHorizLineMeasure)
                {
                    // Horizontal measure: the ridge point moves back along X by depth /
                    // sin(pitch). This is the same rule as in the heart notch, here applied to the
                    // lower ridge point.
                    ptGratLine4InSide.X -= (dGratLineGratLineUK / Math.Sin(dPartPitch));

                    MakeMP_InterPoint_OnSideView(eSides.top, ptGratLine4InSide, "", am, sob);

                    MakeExtObj_HelpLine(am.mPartSide.GetViewPoint(ptGratLine4InSide),
                        ptHelp2, col);
                }
                
                // Left and right upper ridge lines on the top plane; the sign of their X
                // difference picks the side that is labelled.
                VecXYZ ptGratLineUKInter4SchleifL = mGratLineOK4Left.InterSection(plOHOK);
                VecXYZ ptGratLineUKInter4SchleifR = mGratLineOK4Right.InterSection(plOHOK);

                VecXYZ ptDiff = ptGratLineUKInter4SchleifL - ptGratLineUKInter4SchleifR;
            
                VecXYZ ptGratLineOKInter4InTopView = mTopViewMatrix.MultPoint(ptGratLineOKInter4);
                VecXYZ ptGratLineUKInter4InTopViewSchleifL =
                    mTopViewMatrix.MultPoint(ptGratLineUKInter4SchleifL);
                VecXYZ ptGratLineUKInter4InTopViewSchleifR =
                    mTopViewMatrix.MultPoint(ptGratLineUKInter4SchleifR);

                ptHelp1 = am.mPartTop.GetViewPoint(ptGratLineUKInter4InTopViewSchleifL);
                ptHelp2 = am.mPartTop.GetViewPoint(ptGratLineUKInter4InTopViewSchleifR);
                
                // Inner bevel between the left and right ridge hits is drawn in both cases.
                MakeExtObj_SchmiegeInner(ptHelp1, ptHelp2, col,
                    am.mPartTop);
                
                Boolean bShowText = mShowAllInterPs;
                String strBohText ="";
                                
                // ptDiff.X < 0 means the left hit has the smaller X, and then the measures go on
                // the right side, anchored at the right hit. Otherwise they go on the left,
                // anchored at the left hit. Outer bevel and pitch arguments are swapped
                // accordingly.
                if (ptDiff.X < 0)
                {
                    MakeExtObj_SchmiegeOuter(ptHelp2, ptHelp1, col,
                        am.mPartTop);
                    MakeExtObj_Pitch(eView.top, ptHelp1, ptHelp2, false, sob, am.mPartTop);
                    
                    MakeMP_InterPoint_OnTopView(eSides.right,
                        ptGratLineOKInter4InTopView, strBohText, am, sob);
                    
                    // sOH label with the notch depth; the final true is passed here, while the
                    // heart notch passes false.
                    MakeMP_sOH_OnTopView(eSides.right, dGratLineGratLineUK,
                        ptGratLineUKInter4InTopViewSchleifR,
                        -0.0, am, sob, true);
                    
                    MakeMP_Verstich_OnTopView(eSides.right, dPartPitch,
                        ptGratLineUKInter4InTopViewSchleifR,
                        ptGratLineOKInter4InTopView,
                        am, sob);

                    if (bShowText)
                        MakeMP_InterPoint_OnTopView(eSides.right,
                            ptGratLineUKInter4InTopViewSchleifR,
                            " tIR", am, false, sob);
                }
                else
                {
                    MakeExtObj_SchmiegeOuter(ptHelp1, ptHelp2, col, am.mPartTop);
                    MakeExtObj_Pitch(eView.top, ptHelp2, ptHelp1, false, sob, am.mPartTop);

                    MakeMP_InterPoint_OnTopView(eSides.left,
                        ptGratLineOKInter4InTopView, strBohText, am, sob);
                    
                    MakeMP_sOH_OnTopView(eSides.left, dGratLineGratLineUK,
                        ptGratLineUKInter4InTopViewSchleifL, 0, am, sob, true);
                    
                    MakeMP_Verstich_OnTopView(eSides.left, dPartPitch,
                        ptGratLineUKInter4InTopViewSchleifL,
                        ptGratLineOKInter4InTopView,
                        am, sob);

                    if (bShowText)
                        MakeMP_InterPoint_OnTopView(eSides.left, ptGratLineUKInter4InTopViewSchleifL,
                                            " tIL", am, false, sob);
                }

                // The footnote is added once per drawing while mMessageWritten is false. It uses
                // the string keyed "ObholzUrsenkel" and is anchored RB at partial 1's right edge
                // minus 5/1000 and origin Y plus 5/1000. Nothing in these methods resets the flag.
                if (!mMessageWritten)
                {
                    mGraphics.theAutoMeasureObjs.Add(new Obj2DTextMM("* " +
                        beaverMDI.StrMan.FindStringByKey("ObholzUrsenkel"),
                        (int)mCaptionSettings.Index_TXT_DEFAULT,
                        eTextPlacePoint.RB, new VecXYZ((mGraphics.mPartials[1].screenOriginXMeter +
                        mGraphics.mPartials[1].WidthMeter) - 5.0 / 1000.0,
                        mGraphics.mPartials[1].screenOriginYMeter + 5.0 / 1000.0, 0),
                        0, sob));

                    mMessageWritten = true;

                }
            }
            #region Exceptionbehandlung + Allg. Ablauf

            catch (Exception Ex)
            {
                // Errors are logged and swallowed like the other measures.
                Globals.AddError(Ex);
            }
            #endregion
        }
        #endregion

        #region Kerve

        /// <summary>
        /// Plain or rising notch, chosen by Typ0Normal_1Steigend (0 plain, 1 rising). It needs a
        /// non-negative "Boh" parameter and measures notch depth from plane0, or plane4 when
        /// rising, down to plane3. The result is drawn as one side-view length and a top-view bevel
        /// pair.
        /// </summary>
        private void Measure_SOLID_CNC_KERVE(AutoMeasure am, int Typ0Normal_1Steigend)
        {
        #region Exceptionbehandlung + Allg. Ablauf

            try
            {
                if (mPartTree.NODE_CNC_GetReferencePage() != 2) return;

                Color col = mNormStyles.mMatDefs.getColor(10008);
                SolidBrush sob = new SolidBrush(col);

                // A negative "Boh" means no full notch measure. A plain notch still gets one
                // top-view point, built from the parent position as (X, 2·Y, 0), mapped and then
                // scaled by 0.01. A rising notch gets nothing.
                if (mPartTree.NODE_ParameterGet(-1, "Boh") < 0)
                {
                    if (Typ0Normal_1Steigend == 0)
                    {
                        XYZW posToParent = mPartTree.NODE_CNC_GetPosToParent();
                        MakeMP_InterPoint_OnTopView(eSides.left,
                            mTopViewMatrix.MultPoint(posToParent.GetX(), posToParent.GetY() * 2, 0) * 0.01,
                            "", am, sob);
                    }
                    return;
                }

                String strBohText = "";

                EqPlane pl3, pl0;
                pl3 = new EqPlane(am.plane3);
                pl0 = new EqPlane(am.plane0);

                // A rising notch measures from plane4 instead of plane0; a clone is used rather
                // than wrapping am.plane4.
                if (Typ0Normal_1Steigend == 1) // Falls Steigend!
                    pl0 = EqPlane.Clone(am.plane4);

                // Left and right upper ridge lines on the start plane give the two notch edges.
                VecXYZ ptGratLineOKInter4SchleifL = mGratLineOK4Left.InterSection(pl0);
                VecXYZ ptGratLineOKInter4SchleifR = mGratLineOK4Right.InterSection(pl0);

                double dPartPitch = mPartPitchRad;

                // IMPORTANT !!!
                // Steigung bei beischleifen
                // Win_Steigung nehmen nicht da Steigung vond er Planung kommt
                // und in beischaben abwandert beim raussuchen
                if (mPartTree.NODE_ParameterGet(-1, "RL") == 1)
                    dPartPitch = - mPartTree.NODE_ParameterGet(-1, "Nei") * Math.PI / 180;

                // Both edges are dropped along (-sin p, 0, -cos p) onto plane3. Only the left
                // edge's depth is measured and used for every length below.
                VecXYZ ptGratLineUKInter4 = new EqRay(false, ptGratLineOKInter4SchleifL,
                    new VecXYZ(-Math.Sin(dPartPitch), 0, -Math.Cos(dPartPitch))).InterSection(pl3);
                VecXYZ ptGratLineUKInter5 = new EqRay(false, ptGratLineOKInter4SchleifR,
                    new VecXYZ(-Math.Sin(dPartPitch), 0, -Math.Cos(dPartPitch))).InterSection(pl3);

                double dGratLineOKInter4GratLine =
                    ptGratLineOKInter4SchleifL.GetDistanceTo(ptGratLineUKInter4);

                VecXYZ ptGratLineOKInter4InSideSchleifL = mSideViewMatrix.MultPoint(ptGratLineOKInter4SchleifL);
                VecXYZ ptGratLineOKInter4InSideSchleifR = mSideViewMatrix.MultPoint(ptGratLineOKInter4SchleifR);
                
                VecXYZ ptGratLineUKInter4InSide = mSideViewMatrix.MultPoint(ptGratLineUKInter4);
                VecXYZ ptGratLineUKInter5InSide = mSideViewMatrix.MultPoint(ptGratLineUKInter5);
                
                VecXYZ ptTemp_1side;
                // The sign of the left-minus-right X difference in the side view chooses which
                // edge carries the side-view marker and length.
                ptTemp_1side = ptGratLineOKInter4InSideSchleifL - ptGratLineOKInter4InSideSchleifR;
                VecXY ptHelp;
                VecXY ptHelp2;

                ptHelp = new VecXY();
                ptHelp2 = new VecXY();

                // Left edge has the smaller side-view X, so the right edge's points are used. This
                // marker call passes two extra true flags that the other branch does not.
                if (ptTemp_1side.X < 0)
                {
                    eTextPlacePoint ptptType1 = eTextPlacePoint.LB;

                    ptHelp = am.mPartSide.GetViewPoint(ptGratLineOKInter4InSideSchleifR);
                    ptHelp2 = am.mPartSide.GetViewPoint(ptGratLineUKInter5InSide);
                    
                    MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter4InSideSchleifR, "",
                        am, true, true, sob);
                    
                    MakeExtObj_HelpLine(ptHelp, ptHelp2, col);
                    
                    MakeExtObj_AlongLine(ptptType1, dGratLineOKInter4GratLine,
                        ptHelp2, ptHelp, 0, "", am, sob, "");
                }
                else
                {
                    eTextPlacePoint ptptType2 = eTextPlacePoint.LB;

                    ptHelp = am.mPartSide.GetViewPoint(ptGratLineOKInter4InSideSchleifL);
                    ptHelp2 = am.mPartSide.GetViewPoint(ptGratLineUKInter4InSide);

                    MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter4InSideSchleifL, "", am, sob);
                    
                    MakeExtObj_HelpLine(ptHelp, ptHelp2, col);

                    // A negative pitch swaps the start and end of the along-line length so it is
                    // drawn from the top point; with a positive pitch it runs from the dropped
                    // point.
                    if (dPartPitch < 0)
                    {
                        MakeExtObj_AlongLine(ptptType2, dGratLineOKInter4GratLine,
                            ptHelp, ptHelp2, 0, "", am, sob, "");
                    }
                    else
                    {
                        MakeExtObj_AlongLine(ptptType2, dGratLineOKInter4GratLine,
                            ptHelp2, ptHelp, 0, "", am, sob, "");
                    }
                }
                
                if (mSettings.mShowHorizLineMeasure)
                {
                    // Pitches of 0.01 rad or less skip the horizontal measure, keeping depth /
                    // sin(pitch) from dividing by a sine at or near zero.
                    if (Math.Abs(dPartPitch) > 0.01)
                    {
                        // Only the left edge point is shifted. ptHelp2 is whichever dropped point
                        // the branch above chose, so the help line may join the left top point to
                        // the right dropped point.
                        ptGratLineOKInter4InSideSchleifL.X -=
                            (dGratLineOKInter4GratLine / Math.Sin(dPartPitch));

                        MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter4InSideSchleifL,
                            "", am, sob);
                        
                        MakeExtObj_HelpLine(am.mPartSide.GetViewPoint(ptGratLineOKInter4InSideSchleifL),
                            ptHelp2, col);
                    }
                }
                
                VecXYZ ptGratLineOKInter4InTopViewSchleifL =
                    mTopViewMatrix.MultPoint(ptGratLineOKInter4SchleifL);
                VecXYZ ptGratLineOKInter4InTopViewSchleifR =
                    mTopViewMatrix.MultPoint(ptGratLineOKInter4SchleifR);

                Boolean bShowText = mShowAllInterPs;

                ptHelp = am.mPartTop.GetViewPoint(ptGratLineOKInter4InTopViewSchleifL);
                ptHelp2 = am.mPartTop.GetViewPoint(ptGratLineOKInter4InTopViewSchleifR);

                // Inner and outer bevels between the two edges are drawn for both notch types.
                MakeExtObj_SchmiegeInner(ptHelp, ptHelp2, col, am.mPartTop);
                MakeExtObj_SchmiegeOuter(ptHelp2, ptHelp, col, am.mPartTop);

                // A plain notch gets only the left edge point. A rising notch also gets a pitch
                // symbol, both edge points and a Verstich measure from left to right edge.
                if (Typ0Normal_1Steigend == 0)
                    MakeMP_InterPoint_OnTopView(eSides.left,
                        ptGratLineOKInter4InTopViewSchleifL, strBohText,
                        am, sob);
                else
                {
                    MakeExtObj_Pitch(eView.top, ptHelp, ptHelp2, false, sob, am.mPartTop);

                    MakeMP_InterPoint_OnTopView(eSides.left, ptGratLineOKInter4InTopViewSchleifL,
                        strBohText, am, false,
                        sob);

                    MakeMP_InterPoint_OnTopView(eSides.right, ptGratLineOKInter4InTopViewSchleifR,
                        strBohText, am, sob);

                    MakeMP_Verstich_OnTopView(eSides.left, dPartPitch,
                        ptGratLineOKInter4InTopViewSchleifL, ptGratLineOKInter4InTopViewSchleifR,
                        am, sob);
                }

                // The tIR debug label at the right edge appears only when all intersection points
                // are requested.
                if (bShowText)
                    MakeMP_InterPoint_OnTopView(eSides.right,
                        ptGratLineOKInter4InTopViewSchleifR, " tIR",
                        am, false, sob);
            }        

        #endregion

        #region Exceptionbehandlung + Allg. Ablauf

            catch (Exception Ex)
            {
                // Errors are logged and swallowed, so a partly built measure set stays in place.
                Globals.AddError(Ex);
            }
        #endregion
        }
        #endregion

        #region Kehlsparrenkerve CNC

        /// <summary>
        /// Valley-rafter notch. plane3 is the notch face and plane0 the top face, and PartMachNum
        /// 10112 swaps the two. It draws the notch depth in the side view and a one-sided bevel,
        /// pitch, sOH and Verstich set in the top view. For 10112 it also adds a second bevel set
        /// from the lower ridge lines and tags the depth with the "Nei" angle text.
        /// </summary>
        private void Measure_SOLID_CNC_KEHLSPARRENKERVE(AutoMeasure am, int PartMachNum)
        {
        #region Exceptionbehandlung + Allg. Ablauf

            try
            {
                if (mPartTree.NODE_CNC_GetReferencePage() != 2) return;
                                
                Color col = mNormStyles.mMatDefs.getColor(10008);
                SolidBrush sob = new SolidBrush(col);

                EqPlane   plKervRechts, plOHOK;
                plKervRechts = new EqPlane(am.plane3);
                plOHOK = new EqPlane(am.plane0);

                double dPartPitch = mPartPitchRad;
                bool boUserMeasureElement = false;
                string strUserMeasureElementText = "";

                // Machining number 10112 swaps the plane roles and turns on the user measure
                // element, which changes the depth formula, the label text and which top-view
                // measures are drawn.
                if (PartMachNum == 10112) //eKehlsparrenRechts
                {
                    plKervRechts = new EqPlane(am.plane0);
                    plOHOK = new EqPlane(am.plane3);

                    ParameterW myNei = mPartTree.NODE_ParameterGet("Nei");

                    if (myNei != null)
                    {
                        // "Nei" is rounded to two decimals for the label. If its string uses a
                        // comma separator, anything beyond two digits after the comma is cut; with
                        // any other separator the string is kept whole.
                        double dval = Math.Round(myNei.dVal,2);
                        String sVal = dval.ToString();

                        int flk = sVal.IndexOf(",");

                        if (flk >= 0 && flk + 3 < sVal.Length)
                            sVal = sVal.Remove(flk + 3, sVal.Length -(flk + 3));
                        
                        // The PC-drawing mode formats the angle through ProjectData; otherwise the
                        // label is " n" plus the number and a degree sign.
                        if(mDrawPC) strUserMeasureElementText = " n" +
                            ProjectData.ConvertAngelToPCString(dval ,true);
                        else strUserMeasureElementText = " n" +  sVal +"°";
                    }
                    boUserMeasureElement = true;
                }

                VecXYZ ptGratLineOKInter4 = mGratLineOK4.InterSection(plOHOK);

                EqRay raUKInter4SchleifRechts;

                // Copies the upper ridge line's origin Y onto the shared mGratLineUK4 before
                // intersecting. The change stays on the field and is seen by any later use of
                // mGratLineUK4.
                mGratLineUK4.Org.Y = mGratLineOK4.Org.Y;
                VecXYZ ptGratLineUKInter4 = mGratLineUK4.InterSection(plOHOK); // auf OH legen!

                // Line where the top plane meets the notch face; the depth point is the foot of
                // the perpendicular from the upper ridge hit onto this line.
                raUKInter4SchleifRechts = EqPlane.GetInterRay(plOHOK, plKervRechts);

                VecXYZ ptPlatteOHInter = EqRay.SounderPoint(raUKInter4SchleifRechts, ptGratLineOKInter4);

                EqPlane plm4EH = new EqPlane(ptGratLineOKInter4, new VecXYZ(0, 1, 0));
                // Angle between that line's direction and the Y axis (the normal of plm4EH),
                // converted to degrees. It is then folded to |90 - angle| by the next two steps.
                Double ddOHEGH = (VecXYZ.SchnitwinkelEE(raUKInter4SchleifRechts.Dir, plm4EH.N)) * 180
                 / Math.PI;

                Double angle = 90 - ddOHEGH;

                if (angle < 0) angle = angle * -1;

                VecXYZ ptGratLine4 = mGratLine4.InterSection(plOHOK);
                // Depth from the lower ridge line's hit to the foot point. For 10112 it is divided
                // by sin(angle): at angle 30° the sine is 0.5, so a depth of 0.04 becomes 0.08.
                double ddGratLineGratLineUK = ptGratLine4.GetDistanceTo(ptPlatteOHInter);

                if (boUserMeasureElement)
                    ddGratLineGratLineUK = ddGratLineGratLineUK / Math.Sin(angle * (Math.PI) / 180);

                VecXYZ ptGratLineOKInter4InSide = mSideViewMatrix.MultPoint(ptGratLineOKInter4);
                VecXYZ ptGratLineUKInter4InSide = mSideViewMatrix.MultPoint(ptGratLineUKInter4);

                MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter4InSide, "", am, sob);

                VecXY ptHelp = am.mPartSide.GetViewPoint(ptGratLineOKInter4InSide);
                VecXY ptHelp2 = am.mPartSide.GetViewPoint(ptGratLineUKInter4InSide);

                MakeExtObj_HelpLine(ptHelp, ptHelp2, col);

                // Both calls draw the same length; only the 10112 case appends the " n" angle
                // text.
                if (boUserMeasureElement)
                {
                    MakeExtObj_AlongLine(ddGratLineGratLineUK, ptHelp2, ptHelp, 0,
                        "", am, sob, strUserMeasureElementText);
                }
                else
                {
                    MakeExtObj_AlongLine(ddGratLineGratLineUK, ptHelp2, ptHelp, 0, "", am, sob, "");
                }

                // The horizontal measure is skipped for 10112. Otherwise the shift is the
                // side-view distance from the foot point to the upper ridge point divided by
                // sin(pitch).
                if (mSettings.mShowHorizLineMeasure && !boUserMeasureElement)
                {
                    ptGratLineUKInter4InSide = mSideViewMatrix.MultPoint(ptPlatteOHInter);
                    ptGratLineOKInter4InSide.X -=
                        (ptGratLineUKInter4InSide.GetDistanceTo(ptGratLineOKInter4InSide) /
                        Math.Sin(dPartPitch));
                    MakeMP_InterPoint_OnSideView(eSides.top, ptGratLineOKInter4InSide, "", am, sob);
                    MakeExtObj_HelpLine(am.mPartSide.GetViewPoint(ptGratLineOKInter4InSide),
                        am.mPartSide.GetViewPoint(ptGratLineUKInter4InSide), col);
                }

                VecXYZ ptGratLineUKInter4SchleifLLi = mGratLineOK4Left.InterSection(plOHOK);
                VecXYZ ptGratLineUKInter4SchleifRLi = mGratLineOK4Right.InterSection(plOHOK);

                // The X difference of the left and right ridge hits picks the side, with X > 0
                // meaning right (the opposite sign test from the ridge-grinding notch).
                VecXYZ ptDiff = ptGratLineUKInter4SchleifLLi - ptGratLineUKInter4SchleifRLi;

                VecXYZ ptGratLineOKInter4InTopView = mTopViewMatrix.MultPoint(ptGratLineOKInter4);
                VecXYZ ptGratLineUKInter4InTopViewSchleifL =
                    mTopViewMatrix.MultPoint(ptGratLineUKInter4SchleifLLi);
                VecXYZ ptGratLineUKInter4InTopViewSchleifR =
                    mTopViewMatrix.MultPoint(ptGratLineUKInter4SchleifRLi);

                ptHelp = am.mPartTop.GetViewPoint(ptGratLineUKInter4InTopViewSchleifL);
                ptHelp2 = am.mPartTop.GetViewPoint(ptGratLineUKInter4InTopViewSchleifR);

                MakeExtObj_SchmiegeInner(ptHelp, ptHelp2, col, am.mPartTop);

                String strBohText = "";

                bool boRightSide = ptDiff.X > 0;
                // When the ridge lies on an edge, the AutoMeasure's left-edge flag overrides the
                // geometric choice, so a ridge on the left edge still draws on the right-side
                // branch.
                if (am.mGratIsOnEdge)
                    boRightSide = am.mGratIsOnLeftEdge;

                if (boRightSide) 
                {
                    MakeExtObj_SchmiegeOuter(ptHelp2, ptHelp, col, am.mPartTop);
                    MakeExtObj_Pitch(eView.top, ptHelp, ptHelp2, false, sob, am.mPartTop);

                    MakeMP_InterPoint_OnTopView(eSides.right,
                        ptGratLineOKInter4InTopView, strBohText, am, sob);

                    MakeMP_sOH_OnTopView(eSides.right, ddGratLineGratLineUK,
                        ptGratLineUKInter4InTopViewSchleifR, -0.0, am, sob, false);

                    // Verstich is left out here for 10112, because that case draws its own
                    // Verstich from the lower ridge lines further down.
                    if (!boUserMeasureElement)
                        MakeMP_Verstich_OnTopView(eSides.right, dPartPitch,
                            ptGratLineUKInter4InTopViewSchleifR,
                            ptGratLineOKInter4InTopView,
                            am, sob);

                    if (mShowAllInterPs)
                        MakeMP_InterPoint_OnTopView(eSides.right,
                            ptGratLineUKInter4InTopViewSchleifR,
                            " tIR", am, sob);
                }
                else
                {
                    MakeExtObj_SchmiegeOuter(ptHelp, ptHelp2, col,
                        am.mPartTop);
                    MakeExtObj_Pitch(eView.top, ptHelp2, ptHelp, false, sob, am.mPartTop);

                    MakeMP_InterPoint_OnTopView(eSides.left,
                        ptGratLineOKInter4InTopView, strBohText, am, sob);

                    MakeMP_sOH_OnTopView(eSides.left, ddGratLineGratLineUK,
                        ptGratLineUKInter4InTopViewSchleifL, 0, am, sob, false);

                    if (!boUserMeasureElement)
                        MakeMP_Verstich_OnTopView(eSides.left, dPartPitch,
                            ptGratLineUKInter4InTopViewSchleifL,
                            ptGratLineOKInter4InTopView,
                            am,
                            sob);

                    if (mShowAllInterPs)
                        MakeMP_InterPoint_OnTopView(eSides.left,
                            ptGratLineUKInter4InTopViewSchleifL,
                            " tIL", am, sob);
                }

                // For 10112, the lower ridge lines (centre, left and right) are cut with am.plane0
                // directly, not with the possibly swapped plOHOK. The result is drawn as an extra
                // outer bevel, pitch symbol and Verstich.
                if (boUserMeasureElement)
                {
                    ptGratLineOKInter4InTopView = mTopViewMatrix.MultPoint(
                        mGratLineUK4.InterSection(am.plane0));

                    ptGratLineUKInter4InTopViewSchleifL = mTopViewMatrix.MultPoint(
                        mGratLineUK4Left.InterSection(am.plane0));

                    ptGratLineUKInter4InTopViewSchleifR = mTopViewMatrix.MultPoint(
                        mGratLineUK4Right.InterSection(am.plane0));

                    ptHelp = am.mPartTop.GetViewPoint(ptGratLineUKInter4InTopViewSchleifL);
                    ptHelp2 = am.mPartTop.GetViewPoint(ptGratLineUKInter4InTopViewSchleifR);

                    // On the right-side branch this set mirrors to the left: outer bevel and pitch
                    // arguments are swapped and Verstich is labelled left while anchored at the
                    // right lower hit. The else branch mirrors it back.
                    if (boRightSide)
                    {
                        MakeExtObj_SchmiegeOuter(ptHelp, ptHelp2, col, am.mPartTop);

                        MakeExtObj_Pitch(eView.top, ptHelp2, ptHelp, false, sob, am.mPartTop);

                        MakeMP_Verstich_OnTopView(eSides.left, dPartPitch,
                           ptGratLineUKInter4InTopViewSchleifR,
                           ptGratLineOKInter4InTopView,
                           am,
                           sob);
                    }
                    else
                    {
                        MakeExtObj_SchmiegeOuter(ptHelp2, ptHelp, col, am.mPartTop);

                        MakeExtObj_Pitch(eView.top, ptHelp, ptHelp2, false, sob, am.mPartTop);

                        MakeMP_Verstich_OnTopView(eSides.right, dPartPitch,
                            ptGratLineUKInter4InTopViewSchleifL,
                            ptGratLineOKInter4InTopView,
                            am, sob);
                    }
                }
            }
        #endregion

        #region Exceptionbehandlung + Allg. Ablauf

            catch (Exception Ex)
            {
                // Errors are logged and swallowed like the other notch measures.
                Globals.AddError(Ex);
            }
        #endregion
        }
        #endregion
    }
}
#endregion
