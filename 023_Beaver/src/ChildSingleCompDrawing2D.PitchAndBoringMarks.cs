/*
 * Builds the automatic measurement marks of a 2D single-component drawing: dotted help lines,
 * pitch angle labels, values written along a line, measure points in the top view, and boring
 * symbols. Measure_SOLID_CNC_KEHLSPARRENKERVE_New intersects the grat lines with two planes. It
 * maps the hits through mSideViewMatrix or mTopViewMatrix and then through the partial view's
 * GetViewPoint, and hands the 2D points to the MakeExtObj_ and MakeMP_ helpers. Those helpers
 * append objects to mGraphics.theAutoMeasureObjs or add measure points to am's top-left or
 * top-right collections. Most of them first check an mSettings flag and add nothing when it is
 * off. The MakeExtObj_Pitch overloads all funnel into the ten-parameter version, which fills in
 * the defaults they leave out.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using BeaverDll.View2D;
using MCppLink;
using DevComponents.DotNetBar;
using BeaverDll.Common;
using Beaver.Forms;
using BeaverDll.Forms;
using Beaver.Forms.Defaults;

namespace Beaver
{
  public partial class ChildSingleCompDrawing2D : ChildView2D
  {
    /// <summary>
    /// Draws the KEHLSPARRENKERVE marks only when the part tree's CNC reference page is 2. The
    /// planes it uses come from am, and the grat lines come from this view's fields.
    /// </summary>
    private void Measure_SOLID_CNC_KEHLSPARRENKERVE_New(
      ChildSingleCompDrawing2D.AutoMeasure am,
      int PartMachNum)
    {
      // Any exception is passed to Globals.AddError and ends the method. Objects added before the
      // failure stay in the lists.
      try
      {
        if (this.mPartTree.NODE_CNC_GetReferencePage() != 2)
          return;
        // This one brush colours every mark the method makes, apart from the help lines that get
        // an explicit red or blue.
        SolidBrush mNeiBrush = new SolidBrush(this.mNormStyles.mMatDefs.getColor(10008));
        EqPlane plane3 = new EqPlane(am.plane3);
        EqPlane plane0 = new EqPlane(am.plane0);
        bool planesSwapped = false;
        // When PartMachNum is 10112 the two planes swap roles. planesSwapped records this, and it
        // later switches on the sine scaling of sohValue, the red side-view pitch marks and the
        // extra ray pitch marks in the left branch.
        if (PartMachNum == 10112)
        {
          plane3 = new EqPlane(am.plane0);
          plane0 = new EqPlane(am.plane3);
          planesSwapped = true;
        }
        // Upper and lower points where the OK4 and UK4 grat lines meet plane0.
        VecXYZ vecXyz1 = this.mGratLineOK4.InterSection(plane0);
        VecXYZ vecXyz2 = this.mGratLineUK4.InterSection(plane0);
        EqRay interRay = EqPlane.GetInterRay(plane0, plane3);
        // Foot of the perpendicular from the upper point onto the plane intersection. sohValue is
        // measured from here.
        VecXYZ newP2 = EqRay.SounderPoint(interRay, vecXyz1);
        // Angle between the planes' intersection line and the Y axis, converted from radians to
        // degrees.
        double rayAngleToY = VecXYZ.SchnitwinkelEE(interRay.Dir, new VecXYZ(0.0, 1.0, 0.0)) * 180.0 / Math.PI;
        // Folded to a non-negative value, so a ray tilted either way from 90° gives the same
        // angle. For example, rayAngleToY = 120 gives -30, flipped to 30.
        double dAngle = 90.0 - rayAngleToY;
        if (dAngle < 0.0)
          dAngle *= -1.0;
        // Distance in model units from mGratLine4's hit on plane0 to the foot point newP2.
        double sohValue = this.mGratLine4.InterSection(plane0).GetDistanceTo(newP2);
        if (planesSwapped)
          sohValue /= Math.Sin(dAngle / 57.29577951308232);
        VecXYZ viewPoint1 = this.mSideViewMatrix.MultPoint(vecXyz1);
        VecXYZ viewPoint2 = this.mSideViewMatrix.MultPoint(vecXyz2);
        // Side view: mark the upper point, draw a dotted line from upper to lower point, and write
        // sohValue along it.
        this.MakeMP_InterPoint_OnSideView(ChildSingleCompDrawing2D.eSides.top, viewPoint1, "", am, mNeiBrush);
        VecXY viewPoint3 = am.mPartSide.GetViewPoint(viewPoint1);
        VecXY viewPoint4 = am.mPartSide.GetViewPoint(viewPoint2);
        this.MakeExtObj_HelpLine(viewPoint3, viewPoint4, mNeiBrush.Color);
        this.MakeExtObj_AlongLine(sohValue, viewPoint4, viewPoint3, 0.0, "", am, mNeiBrush);
        // A 0.01-long segment that starts at the lower point and continues the direction from
        // upper to lower. It is only used for the side-view pitch label when planes are swapped.
        VecXY xyP2_1 = VecXY.Normalize(viewPoint4 - viewPoint3);
        VecXY xyP2_2 = viewPoint4 + xyP2_1 * 0.01;
        VecXY xyP1_1 = new VecXY(viewPoint4);
        // The same construction for the UK4 and 4u grat lines cut by plane3: a short segment at
        // viewPoint6 that points away from viewPoint8.
        VecXYZ viewPoint5 = this.mSideViewMatrix.MultPoint(this.mGratLineUK4.InterSection(plane3));
        VecXY viewPoint6 = am.mPartSide.GetViewPoint(viewPoint5);
        VecXYZ viewPoint7 = this.mSideViewMatrix.MultPoint(this.mGratLine4u.InterSection(plane3));
        VecXY viewPoint8 = am.mPartSide.GetViewPoint(viewPoint7);
        VecXY xyP2_3 = VecXY.Normalize(viewPoint6 - viewPoint8);
        VecXY xyP2_4 = viewPoint6 + xyP2_3 * 0.01;
        if (planesSwapped)
        {
          this.MakeExtObj_HelpLine(xyP1_1, xyP2_2, Color.Red);
          this.MakeExtObj_HelpLine(xyP2_4, viewPoint6, Color.Red);
          this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.side, xyP1_1, xyP2_2, false, mNeiBrush, am.mPartSide);
          this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.side, viewPoint6, xyP2_4, false, mNeiBrush, am.mPartSide);
        }
        // Left and right OK4 hits on plane0. The sign of the X component of their difference
        // selects which side gets the marks.
        VecXYZ vecXyz3 = this.mGratLineOK4Left.InterSection(plane0);
        VecXYZ vecXyz4 = this.mGratLineOK4Right.InterSection(plane0);
        VecXYZ vecXyz5 = vecXyz3 - vecXyz4;
        VecXYZ viewPoint9 = this.mTopViewMatrix.MultPoint(vecXyz1);
        VecXYZ viewPoint10 = this.mTopViewMatrix.MultPoint(vecXyz3);
        VecXYZ viewPoint11 = this.mTopViewMatrix.MultPoint(vecXyz4);
        VecXY viewPoint12 = am.mPartTop.GetViewPoint(viewPoint10);
        VecXY viewPoint13 = am.mPartTop.GetViewPoint(viewPoint11);
        this.MakeExtObj_SchmiegeInner(viewPoint12, viewPoint13, mNeiBrush.Color, am.mPartTop);
        string sTextAppendix = "";
        // A positive X difference (left hit at larger X) selects the right-side branch. When the
        // grat lies on an edge, mGratIsOnLeftEdge decides instead.
        bool bNotDotted = vecXyz5.X > 0.0;
        if (am.mGratIsOnEdge)
          bNotDotted = am.mGratIsOnLeftEdge;
        if (bNotDotted)
        {
          // Right-side marks: outer Schmiege line, pitch from viewPoint12 to viewPoint13,
          // intersection point, sOH value at the right hit, and the Verstich between the right hit
          // and the upper point.
          this.MakeExtObj_SchmiegeOuter(viewPoint13, viewPoint12, mNeiBrush.Color, am.mPartTop);
          this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.top, viewPoint12, viewPoint13, false, mNeiBrush, am.mPartTop);
          this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.right, viewPoint9, sTextAppendix, am, mNeiBrush);
          this.MakeMP_sOH_OnTopView(ChildSingleCompDrawing2D.eSides.right, sohValue, viewPoint11, -0.0, am, mNeiBrush, false);
          this.MakeMP_Verstich_OnTopView(ChildSingleCompDrawing2D.eSides.right, this.mPartPitchRad, viewPoint11, viewPoint9, am, mNeiBrush);
          if (this.mShowAllInterPs)
            this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.right, viewPoint11, " tIR", am, mNeiBrush);
          // Start of the ray pitch mark, found where the plane intersection line crosses the
          // formcut's XZ plane at -sizeY/2. That plane's point and normal are scaled by 0.01
          // before the intersection.
          EqPlane positionPlaneXz = this.mFormcut.GetPlaneXZ(-this.mFormcut.sizeY * 0.5);
          this.mFormcut.GetPlaneXZ(this.mFormcut.sizeY * 0.5);
          VecXYZ iStart = VecXYZ.IntersectionLinePlane(interRay.Org, interRay.NewP2, positionPlaneXz.P * 0.01, positionPlaneXz.N * 0.01);
          VecXYZ viewPoint14 = this.mTopViewMatrix.MultPoint(iStart);
          VecXY viewPoint15 = am.mPartTop.GetViewPoint(viewPoint14);
          VecXYZ vecXyz6 = VecXYZ.Normalize(interRay.Dir);
          // End point lies 0.15 from the start, against the normalized ray direction. The start
          // and end form a short blue segment whose angle is labelled.
          VecXYZ iEnd = new VecXYZ(viewPoint14 - vecXyz6 * 0.15);
          VecXY viewPoint16 = am.mPartTop.GetViewPoint(iEnd);
          this.MakeExtObj_HelpLine(viewPoint15, viewPoint16, Color.Blue);
          this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.top, viewPoint15, viewPoint16, false, mNeiBrush, am.mPartTop);
          // Lower right and left UK4 lines cut by plane3. Their hits go straight to
          // mPartTop.GetViewPoint without a top-view matrix.
          VecXYZ vecXyz7 = VecXYZ.IntersectionLinePlane(this.mGratLineUK4Right.Org, this.mGratLineUK4Right.NewP2, plane3.P, plane3.N);
          VecXYZ vecXyz8 = VecXYZ.IntersectionLinePlane(this.mGratLineUK4Left.Org, this.mGratLineUK4Left.NewP2, plane3.P, plane3.N);
          VecXY xyP1_2 = am.mPartTop.GetViewPoint(vecXyz7);
          VecXY viewPoint17 = am.mPartTop.GetViewPoint(vecXyz8);
          this.MakeExtObj_HelpLine(xyP1_2, viewPoint17, Color.Blue);
          this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.top, xyP1_2, viewPoint17, false, mNeiBrush, am.mPartTop);
          this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.left, vecXyz8, "", am, mNeiBrush);
          this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.right, viewPoint14, "", am, mNeiBrush);
          this.MakeMP_InterPoint_OnSideView(ChildSingleCompDrawing2D.eSides.top, viewPoint14, "", am, mNeiBrush);
        }
        else
        {
          // Left-side mirror of the branch above. It uses the left hit viewPoint10, and the pitch
          // runs from viewPoint13 to viewPoint12.
          this.MakeExtObj_SchmiegeOuter(viewPoint12, viewPoint13, mNeiBrush.Color, am.mPartTop);
          this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.top, viewPoint13, viewPoint12, false, mNeiBrush, am.mPartTop);
          this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.left, viewPoint9, sTextAppendix, am, mNeiBrush);
          this.MakeMP_sOH_OnTopView(ChildSingleCompDrawing2D.eSides.left, sohValue, viewPoint10, 0.0, am, mNeiBrush, false);
          this.MakeMP_Verstich_OnTopView(ChildSingleCompDrawing2D.eSides.left, this.mPartPitchRad, viewPoint10, viewPoint9, am, mNeiBrush);
          if (this.mShowAllInterPs)
            this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.left, viewPoint10, " tIL", am, mNeiBrush);
          // In the left branch the ray-based marks appear only when planes were swapped. The ray
          // help line is red here and the side-view point gets the appendix "g".
          if (planesSwapped)
          {
            EqPlane positionPlaneXz = this.mFormcut.GetPlaneXZ(-this.mFormcut.sizeY * 0.5);
            this.mFormcut.GetPlaneXZ(this.mFormcut.sizeY * 0.5);
            VecXYZ iStart = VecXYZ.IntersectionLinePlane(interRay.Org, interRay.NewP2, positionPlaneXz.P * 0.01, positionPlaneXz.N * 0.01);
            VecXYZ viewPoint14 = this.mTopViewMatrix.MultPoint(iStart);
            VecXY viewPoint15 = am.mPartTop.GetViewPoint(viewPoint14);
            VecXYZ vecXyz6 = VecXYZ.Normalize(interRay.Dir);
            VecXYZ iEnd = viewPoint14 - vecXyz6 * 0.15;
            VecXY viewPoint16 = am.mPartTop.GetViewPoint(iEnd);
            this.MakeExtObj_HelpLine(viewPoint15, viewPoint16, Color.Red);
            this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.top, viewPoint15, viewPoint16, false, mNeiBrush, am.mPartTop);
            VecXYZ vecXyz7 = VecXYZ.IntersectionLinePlane(this.mGratLineUK4Right.Org, this.mGratLineUK4Right.NewP2, plane3.P, plane3.N);
            VecXYZ vecXyz8 = VecXYZ.IntersectionLinePlane(this.mGratLineUK4Left.Org, this.mGratLineUK4Left.NewP2, plane3.P, plane3.N);
            VecXY xyP1_2 = am.mPartTop.GetViewPoint(vecXyz7);
            VecXY viewPoint17 = am.mPartTop.GetViewPoint(vecXyz8);
            this.MakeExtObj_HelpLine(xyP1_2, viewPoint17, Color.Blue);
            this.MakeExtObj_Pitch(ChildSingleCompDrawing2D.eView.top, xyP1_2, viewPoint17, false, mNeiBrush, am.mPartTop);
            this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.left, vecXyz8, "", am, mNeiBrush);
            this.MakeMP_InterPoint_OnTopView(ChildSingleCompDrawing2D.eSides.right, viewPoint14, "", am, mNeiBrush);
            this.MakeMP_InterPoint_OnSideView(ChildSingleCompDrawing2D.eSides.top, viewPoint14, "g", am, mNeiBrush);
          }
        }
      }
      catch (Exception ex)
      {
        Globals.AddError(ex);
      }
    }

    /// <summary>
    /// Finds the partial view under the current mouse point and returns its view ray, so the result
    /// changes as mMousePoint moves.
    /// </summary>
    public override EqRay viewRay
    {
      get
      {
        D2DPartialGraphics partialGraphics = this.graphics2D.findPartial(this.mMousePoint.X, this.mMousePoint.Y);
        return this.GetViewRay(partialGraphics);
      }
    }

    public override int GetValidationID() => this.mTreeID;

    /// <summary>
    /// Compares only X coordinates and treats Org.X to NewP2.X as the line's range. Inside it
    /// returns true with dReturnDist 0. Outside it sets dReturnDist to the gap to the nearer end
    /// and tests it against dTol. Example: Org.X 1, NewP2.X 3, point X 3.2, dTol 0.5 gives
    /// dReturnDist 0.2 and true.
    /// </summary>
    private bool IsXYPointOn(
      EqRay line,
      VecXYZ xyPoint,
      double dTol,
      ref double dReturnDist)
    {
      dReturnDist = 0.0;
      if (xyPoint.X > line.NewP2.X)
      {
        dReturnDist = xyPoint.X - line.NewP2.X;
        return dReturnDist < dTol;
      }
      if (xyPoint.X >= line.Org.X)
        return true;
      dReturnDist = line.Org.X - xyPoint.X;
      return dReturnDist < dTol;
    }

    /// <summary>
    /// Lines shorter than 0.0001 are dropped. Pen style 3 is the same value SchmiegeInner uses when
    /// bNotDotted is false. The line always goes on the side-view partial graphics, whichever view
    /// its points came from.
    /// </summary>
    private void MakeExtObj_HelpLine(VecXY xyP1, VecXY xyP2, Color color)
    {
      if ((xyP2 - xyP1).Length() < 0.0001)
        return;
      Line2D theObject = new Line2D(xyP1, xyP2);
      theObject.mPenStyle = (byte) 3;
      theObject.mPenIndex = this.penInd_Measure;
      theObject.mEdgeColor = color;
      theObject.mFilterNumber = 81030;
      theObject.partialGraphics = this.mGraphics[this.mSideViewItem];
      this.mGraphics.theAutoMeasureObjs.Add(theObject);
    }

    /// <summary>
    /// Shorthand overloads: they discard dPitchOut, pass nei as null where it is missing, and reach
    /// the full version through the overload that supplies dMaschWinkel.
    /// </summary>
    private void MakeExtObj_Pitch(
      ChildSingleCompDrawing2D.eView view,
      VecXY xyP1,
      VecXY xyP2,
      bool bAllowOver90deg,
      doubleObj nei,
      SolidBrush theBrush,
      D2DPartialGraphics p)
    {
      double dPitchOut = 0.0;
      this.MakeExtObj_Pitch(view, xyP1, xyP2, nei, bAllowOver90deg, ref dPitchOut, theBrush, p);
    }

    private void MakeExtObj_Pitch(
      ChildSingleCompDrawing2D.eView view,
      VecXY xyP1,
      VecXY xyP2,
      bool bAllowOver90deg,
      SolidBrush theBrush,
      D2DPartialGraphics p)
    {
      double dPitchOut = 0.0;
      this.MakeExtObj_Pitch(view, xyP1, xyP2, (doubleObj) null, bAllowOver90deg, ref dPitchOut, theBrush, p);
    }

    private void MakeExtObj_Pitch(
      ChildSingleCompDrawing2D.eView view,
      VecXY xyP1,
      VecXY xyP2,
      bool bAllowOver90deg,
      ref double dPitchOut,
      SolidBrush theBrush,
      D2DPartialGraphics p)
    {
      this.MakeExtObj_Pitch(view, xyP1, xyP2, (doubleObj) null, bAllowOver90deg, ref dPitchOut, theBrush, p);
    }

    private void MakeExtObj_Pitch(
      ChildSingleCompDrawing2D.eView view,
      VecXY xyP1,
      VecXY xyP2,
      doubleObj nei,
      bool bAllowOver90deg,
      ref double dPitchOut,
      SolidBrush theBrush,
      D2DPartialGraphics p)
    {
      double dMaschWinkel = 0.0;
      this.MakeExtObj_Pitch(view, xyP1, xyP2, nei, bAllowOver90deg, ref dPitchOut, ref dMaschWinkel, theBrush, p);
    }

    /// <summary>
    /// Writes the pitch angle of the segment xyP1 to xyP2 as text beyond xyP2. When nei is given,
    /// it also writes the derived machine angle (prefixed "m"). dPitchOut receives the displayed
    /// pitch, and dMaschWinkel the machine angle or 0.
    /// </summary>
    private void MakeExtObj_Pitch(
      ChildSingleCompDrawing2D.eView view,
      VecXY xyP1,
      VecXY xyP2,
      doubleObj nei,
      bool bAllowOver90deg,
      ref double dPitchOut,
      ref double dMaschWinkel,
      SolidBrush theBrush,
      D2DPartialGraphics p)
    {
      // Neither angle is shown: nothing is added, and both ref outputs keep the values the caller
      // passed in.
      if (!this.mSettings.mShowMarkingAngle && !this.mSettings.mShowMachineAngle)
        return;
      dMaschWinkel = 0.0;
      bool nearVertical = false;
      dPitchOut = 0.0;
      Brush brush = theBrush;
      VecXY vecXy = xyP1 - xyP2;
      // Angle of xyP1 - xyP2 from horizontal. A negative X component is mirrored to the right
      // half-plane first, so d2 lies in -90 to 90. Example: vector (-1, 1) gives 45.
      double d2 = vecXy.X >= 0.0 ? Math.Atan2(vecXy.Y, vecXy.X) * 180.0 / Math.PI : Math.Atan2(vecXy.Y, -vecXy.X) * 180.0 / Math.PI;
      // With bAllowOver90deg a negative angle becomes 90 - d2, for example -30 gives 120.
      // Otherwise the absolute value keeps 0 to 90.
      if (bAllowOver90deg)
      {
        if (d2 < 0.0)
          d2 = 90.0 - d2;
      }
      else
        d2 = Math.Abs(d2);
      // With mShowSenkelriss the complement is shown, for example 30 becomes 60.
      if (this.mSettings.mShowSenkelriss)
        d2 = 90.0 - d2;
      nearVertical = Math.Abs(90.0 - d2) < 0.05;
      dPitchOut = d2;
      // Only a null brush picks a colour. Side and top views use the left-side colour when xyP2 is
      // above xyP1, and the cross view uses it when xyP2 is left of xyP1. All other cases use the
      // right-side colour.
      if (brush == null)
        brush = (view == ChildSingleCompDrawing2D.eView.side || view == ChildSingleCompDrawing2D.eView.top) && xyP2.Y > xyP1.Y || view == ChildSingleCompDrawing2D.eView.cross && xyP2.X < xyP1.X ? new SolidBrush(this.mNormStyles.mMeasurePointVerticalTextColorLeftSide) : new SolidBrush(this.mNormStyles.mMeasurePointVerticalTextColorRightSide);
      VecXY xyP1_1 = null;
      VecXY xyP2_1 = null;
      eTextPlacePoint x;
      // The text baseline runs from one to two mLenSchmiegenHelpLine lengths beyond xyP2, on the
      // side away from xyP1. Its endpoint order and the placement eMO or eRO flip for leftward or
      // near-vertical upward segments.
      if (vecXy.X < 0.0 || xyP2.Y > xyP1.Y & nearVertical)
      {
        xyP1_1 = xyP2 - VecXY.Normalize(xyP1 - xyP2) * this.mLenSchmiegenHelpLine;
        xyP2_1 = xyP1_1 - VecXY.Normalize(xyP1 - xyP2) * this.mLenSchmiegenHelpLine;
        x = eTextPlacePoint.eMO;
      }
      else
      {
        xyP2_1 = xyP2 - VecXY.Normalize(xyP1 - xyP2) * this.mLenSchmiegenHelpLine;
        xyP1_1 = xyP2_1 - VecXY.Normalize(xyP1 - xyP2) * this.mLenSchmiegenHelpLine;
        x = eTextPlacePoint.eRO;
      }
      // The machine angle needs nei and a segment that is not vertical.
      if (this.mSettings.mShowMachineAngle && nei != null && Math.Abs(vecXy.X) > 0.0001)
      {
        // cot(d2)·sin(nei) gives the machine angle. Example: d2 45 and nei 30 give 0.5, atan2(1,
        // 0.5) is 63.43, so dMaschWinkel is 26.57.
        double num1 = 1.0 / Math.Tan(d2 * Math.PI / 180.0) * Math.Sin(nei.mVal * Math.PI / 180.0);
        dMaschWinkel = 90.0 - Math.Atan2(1.0, num1) * 180.0 / Math.PI;
        Obj2DTextMM theObject;
        // Marking angle also shown: text is "pitch°/m machine°". Otherwise it is only "m
        // machine°". mDrawPC switches to ProjectData's PC angle string.
        if (this.mSettings.mShowMarkingAngle)
        {
          theObject = !this.mDrawPC ? new Obj2DTextMM(doubleObj.ConvertToText(d2, 2) + "°/m" + doubleObj.ConvertToText(dMaschWinkel, 2) + "°", (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1_1, xyP2_1, 0.0, brush) : new Obj2DTextMM(ProjectData.ConvertAngelToPCString(d2, true) + "/m" + ProjectData.ConvertAngelToPCString(dMaschWinkel, true), (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1_1, xyP2_1, 0.0, brush);
        }
        else
        {
          theObject = !this.mDrawPC ? new Obj2DTextMM("m" + doubleObj.ConvertToText(dMaschWinkel, 2) + "°", (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1_1, xyP2_1, 0.0, brush) : new Obj2DTextMM("m" + ProjectData.ConvertAngelToPCString(dMaschWinkel, true), (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1_1, xyP2_1, 0.0, brush);
        }
        theObject.partialGraphics = p;
        theObject.mFilterNumber = 81020;
        this.mGraphics.theAutoMeasureObjs.Add(theObject);
      }
      else
      {
        // This branch runs when the machine angle cannot be written. If marking angles are off,
        // nothing is added, though dPitchOut is already set.
        if (!this.mSettings.mShowMarkingAngle)
          return;
        Obj2DTextMM theObject = new Obj2DTextMM(doubleObj.ConvertToText(d2, 2) + "°", (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1_1, xyP2_1, 0.0, brush);
        if (this.mDrawPC)
          theObject = new Obj2DTextMM(ProjectData.ConvertAngelToPCString(d2, true), (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1_1, xyP2_1, 0.0, brush);
        theObject.partialGraphics = p;
        theObject.mFilterNumber = 81020;
        this.mGraphics.theAutoMeasureObjs.Add(theObject);
      }
    }

    private void MakeExtObj_SchmiegeInner(
      VecXY xyP1,
      VecXY xyP2,
      Color col,
      D2DPartialGraphics p)
    {
      this.MakeExtObj_SchmiegeInner(xyP1, xyP2, true, col, p);
    }

    /// <summary>
    /// Degenerate segments are skipped. Pen style 0 is used when bNotDotted, style 3 otherwise.
    /// Filter 81030 matches the other lines.
    /// </summary>
    private void MakeExtObj_SchmiegeInner(
      VecXY xyP1,
      VecXY xyP2,
      bool bNotDotted,
      Color col,
      D2DPartialGraphics p)
    {
      if ((xyP2 - xyP1).Length() < 0.0001)
        return;
      Line2D theObject = new Line2D(xyP1, xyP2);
      theObject.mPenIndex = this.penInd_Measure;
      theObject.mEdgeColor = col;
      theObject.mFilterNumber = 81030;
      if (bNotDotted)
        theObject.mPenStyle = (byte) 0;
      else
        theObject.mPenStyle = (byte) 3;
      theObject.partialGraphics = p;
      this.mGraphics.theAutoMeasureObjs.Add(theObject);
    }

    private void MakeExtObj_SchmiegeOuter(
      VecXY xyP1,
      VecXY xyP2,
      Color col,
      D2DPartialGraphics p)
    {
      // Draws mLenSchmiegenHelpLine from xyP1 away from xyP2, extending the segment backwards. It
      // uses the same angle-setting gate as the pitch text.
      if (!this.mSettings.mShowMarkingAngle && !this.mSettings.mShowMachineAngle || (xyP2 - xyP1).Length() < 0.0001)
        return;
      VecXY vecXy1 = VecXY.Normalize(xyP2 - xyP1) * this.mLenSchmiegenHelpLine;
      VecXY xyP2_1 = xyP1 - vecXy1;
      VecXY xyP1_1 = new VecXY(xyP1);
      Line2D theObject = new Line2D(xyP2_1, xyP1_1);
      theObject.mPenStyle = (byte) 0;
      theObject.mPenIndex = this.penInd_Measure;
      theObject.mEdgeColor = col;
      theObject.mFilterNumber = 81030;
      theObject.partialGraphics = p;
      this.mGraphics.theAutoMeasureObjs.Add(theObject);
    }

    /// <summary>
    /// Both short overloads use eLO text placement. The first passes an empty angleText.
    /// </summary>
    private void MakeExtObj_AlongLine(
      double dValue,
      VecXY xyP1,
      VecXY xyP2,
      double dMinLenPaperMM,
      string sTextAppendix,
      ChildSingleCompDrawing2D.AutoMeasure am,
      SolidBrush brush)
    {
      eTextPlacePoint x = eTextPlacePoint.eLO;
      this.MakeExtObj_AlongLine(x, dValue, xyP1, xyP2, dMinLenPaperMM, sTextAppendix, am, brush, "");
    }

    private void MakeExtObj_AlongLine(
      double dValue,
      VecXY xyP1,
      VecXY xyP2,
      double dMinLenPaperMM,
      string sTextAppendix,
      ChildSingleCompDrawing2D.AutoMeasure am,
      SolidBrush brush,
      string angleText)
    {
      eTextPlacePoint x = eTextPlacePoint.eLO;
      this.MakeExtObj_AlongLine(x, dValue, xyP1, xyP2, dMinLenPaperMM, sTextAppendix, am, brush, angleText);
    }

    private void MakeExtObj_AlongLine(
      eTextPlacePoint x,
      double dValue,
      VecXY xyP1,
      VecXY xyP2,
      double dMinLenPaperMM,
      string sTextAppendix,
      ChildSingleCompDrawing2D.AutoMeasure am,
      SolidBrush brush,
      string angleText)
    {
      // Only when upwood is shown on the side view. The value is written ×100, for example 0.125
      // becomes ConvertToText(12.5), followed by the appendix and angleText, and always on
      // am.mPartSide.
      if (!this.mSettings.mShowUpwoodOnSideView)
        return;
      Obj2DTextMM theObject = new Obj2DTextMM(ProjectData.ConvertToText(dValue * 100.0, false) + sTextAppendix + angleText, (int) this.mCaptionSettings.Index_TXT_DEFAULT, x, xyP1, xyP2, 0.0, brush);
      theObject.partialGraphics = am.mPartSide;
      this.mGraphics.theAutoMeasureObjs.Add(theObject);
    }

    /// <summary>
    /// Adds an outer measure point in the top view whose text is the sOH value ×100 plus "sOH", and
    /// " *" when isSchleifKerve. The point is shifted along X by dDistToInterPoint_Meter. Returns
    /// what AddMeasurePointOuter returns, or false when the setting is off.
    /// </summary>
    private bool MakeMP_sOH_OnTopView(
      ChildSingleCompDrawing2D.eSides onSide,
      double dSOHvalue,
      VecXYZ InterPoint,
      double dDistToInterPoint_Meter,
      ChildSingleCompDrawing2D.AutoMeasure am,
      SolidBrush brush,
      bool isSchleifKerve)
    {
      if (!this.mSettings.mShowUpwoodOnTopview)
        return false;
      bool added = false;
      VecXYZ p = new VecXYZ(InterPoint);
      p.X += dDistToInterPoint_Meter;
      MeasurePointVertical mp;
      if (onSide == ChildSingleCompDrawing2D.eSides.left)
      {
        mp = new MeasurePointVertical(am.mMeasureTopLeft, am.mPartTop.GetViewPoint(p));
        mp.mTextBrush = this.mNormStyles.mMeasurePointVerticalTextColorLeftSide;
      }
      else
      {
        mp = new MeasurePointVertical(am.mMeasureTopRight, am.mPartTop.GetViewPoint(p));
        mp.mTextBrush = this.mNormStyles.mMeasurePointVerticalTextColorRightSide;
      }
      mp.mTextAuto = false;
      // A non-null brush overrides the side's default text colour.
      if (brush != null)
        mp.mTextBrush = brush.Color;
      mp.mTextAppendix = ProjectData.ConvertToText(dSOHvalue * 100.0, false) + "sOH";
      if (isSchleifKerve)
        mp.mTextAppendix += " *";
      if (onSide == ChildSingleCompDrawing2D.eSides.left)
        added = am.mMeasureTopLeft.AddMeasurePointOuter(mp);
      else
        added = am.mMeasureTopRight.AddMeasurePointOuter(mp);
      return added;
    }

    /// <summary>
    /// Adds a top-view measure point for the X gap between InterPointLR and InterPoint. "g" marks
    /// the gap ×100 and "w" marks that times cos(dNeiRad). Example: gap 0.2 and 30° (0.5236 rad)
    /// give 20 and about 17.32.
    /// </summary>
    private bool MakeMP_Verstich_OnTopView(
      ChildSingleCompDrawing2D.eSides onSide,
      double dNeiRad,
      VecXYZ InterPointLR,
      VecXYZ InterPoint,
      ChildSingleCompDrawing2D.AutoMeasure am,
      SolidBrush brush)
    {
      if (!this.mSettings.mShowHorizOffset && !this.mSettings.mShowInclinedOffset)
        return false;
      // Points within 0.0001 of mBoxModelMin.X or below it get no mark, and the method returns
      // false.
      if (InterPointLR.X < this.mBoxModelMin.X + 0.0001)
        return false;
      bool added = false;
      double inclinedOffset = Math.Abs(InterPointLR.X - InterPoint.X) * 100.0;
      double horizontalOffset = inclinedOffset * Math.Cos(dNeiRad);
      MeasurePointVertical mp;
      if (onSide == ChildSingleCompDrawing2D.eSides.left)
        mp = new MeasurePointVertical(am.mMeasureTopLeft, am.mPartTop.GetViewPoint(InterPointLR));
      else
        mp = new MeasurePointVertical(am.mMeasureTopRight, am.mPartTop.GetViewPoint(InterPointLR));
      mp.mTextAuto = false;
      mp.mTextDirPositiv = false;
      if (brush != null)
        mp.mTextBrush = brush.Color;
      // Both offset settings on: "g/w" text. Otherwise only the enabled one is written.
      if (this.mSettings.mShowHorizOffset && this.mSettings.mShowInclinedOffset)
        mp.mTextAppendix = ProjectData.ConvertToText(inclinedOffset, false) + "g/" + ProjectData.ConvertToText(horizontalOffset, false) + "w";
      else
        mp.mTextAppendix = !this.mSettings.mShowHorizOffset ? ProjectData.ConvertToText(inclinedOffset, false) + "g" : ProjectData.ConvertToText(horizontalOffset, false) + "w";
      if (onSide == ChildSingleCompDrawing2D.eSides.left)
        added = am.mMeasureTopLeft.AddMeasurePointOuter(mp);
      else
        added = am.mMeasureTopRight.AddMeasurePointOuter(mp);
      return added;
    }

    /// <summary>
    /// Each of the four fill-style wrappers passes 1.2, so the symbol's outer radius is 1.2 times
    /// viewRadius.
    /// </summary>
    private void MakeExtObj_BoringNoFill(int onView, VecXY viewCenter)
    {
      this.MakeExtObj_Boring(onView, viewCenter, eBoringSymbolFillStyle.eNoFill, 1.2);
    }

    private void MakeExtObj_BoringFill(int onView, VecXY viewCenter)
    {
      this.MakeExtObj_Boring(onView, viewCenter, eBoringSymbolFillStyle.eFill, 1.2);
    }

    private void MakeExtObj_BoringQuadr02(int onView, VecXY viewCenter)
    {
      this.MakeExtObj_Boring(onView, viewCenter, eBoringSymbolFillStyle.eQuadrant02, 1.2);
    }

    private void MakeExtObj_BoringQuadr13(int onView, VecXY viewCenter)
    {
      this.MakeExtObj_Boring(onView, viewCenter, eBoringSymbolFillStyle.eQuadrant13, 1.2);
    }

    private void MakeExtObj_Boring(
      int onView,
      VecXY viewCenter,
      eBoringSymbolFillStyle style,
      double dRadiusExtFaktor)
    {
      // viewRadius is the symbol radius in view units, scaled by 0.01 and divided by the drawing
      // scale. radiusMeters undoes the scale, so it is radius × 0.01.
      double viewRadius = this.mBoringRadius * 0.01 / this.mMeasure;
      double radiusMeters = viewRadius * this.mMeasure;
      // In symbol-only mode, holes with radiusMeters above 0.04 get no symbol.
      if (this.mOnlyTheBoringSymbol && radiusMeters > 0.04)
        return;
      // The symbol goes to the partial graphics at index onView, with inner radius viewRadius and
      // outer radius viewRadius × dRadiusExtFaktor.
      this.mGraphics.theAutoMeasureObjs.Add(new Obj2DBoringSymbol(this.mGraphics.mPartials[onView], viewCenter, style, viewRadius, viewRadius * dRadiusExtFaktor));
    }

    /// <summary>
    /// Forwards to MakeMP_BoringQ with the side view. The top-view variant below does the same with
    /// eView.top.
    /// </summary>
    private bool MakeMP_BoringQ_OnSideView(
      ChildSingleCompDrawing2D.eSides onSide,
      double dValue,
      VecXYZ InterPoint,
      ChildSingleCompDrawing2D.AutoMeasure am)
    {
      return this.MakeMP_BoringQ(ChildSingleCompDrawing2D.eView.side, onSide, dValue, InterPoint, am);
    }

    private bool MakeMP_BoringQ_OnTopView(
      ChildSingleCompDrawing2D.eSides onSide,
      double dValue,
      VecXYZ InterPoint,
      ChildSingleCompDrawing2D.AutoMeasure am)
    {
      return this.MakeMP_BoringQ(ChildSingleCompDrawing2D.eView.top, onSide, dValue, InterPoint, am);
    }
  }
}
