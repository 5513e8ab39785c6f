/*
 * A chaining measure point holds a start point and a signed distance along its parent chain's
 * measure line, and from them builds the helper geometry for one dimension segment: extension
 * lines, diagonal ticks, optional dotted lines down to the base, and a text anchor at the middle
 * of the dimension line. Draw first fills mText while mTextRect is still null, then builds the
 * helper lines, which stay cached in mDrawLines and mTextPos until either is null. The ref
 * textDistFactor handed from point to point lets successive texts that are wider than their
 * segment alternate between two offsets. Clone and TransCoordinates create new points and pass the
 * cached text state on through CopyBaseData.
 */
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using System;
using System.Drawing;

namespace BeaverDll.View2D {

  // October 2009
  //
  /// <summary>
  /// Laengenmesspunkt einer Schlange
  /// </summary>
  //
  [Serializable]
  public class MeasurePointChaining : MeasurePointBase {

    #region Data

    /// <summary>
    /// Text anchor in view coordinates; while it is null, the helper lines and text placement are
    /// rebuilt on every draw.
    /// </summary>
    public VecXY mTextPos;
    /// <summary>
    /// Signed length from mViewPoint to the second point, measured along the direction of the
    /// parent's measure line.
    /// </summary>
    public double mDist;
    /// <summary>
    /// Not serialized; CreateTheMeasureText fills it again when needed.
    /// </summary>
    [NonSerialized]
    public string mText;
    [NonSerialized]
    public string mText2;
    /// <summary>
    /// Cached helper lines; null means CreateMeasureHelpLines must rebuild them.
    /// </summary>
    [NonSerialized]
    public MeasureLineCollection mDrawLines;
    [NonSerialized]
    private VecXY mTextPos2;
    /// <summary>
    /// Text angle in degrees; it is converted to radians only for the bounding rectangle.
    /// </summary>
    [NonSerialized]
    public double mTextAngle;

    #endregion

    #region Construction/Destruction

    public MeasurePointChaining(Obj2DMeasurementChain parent, VecXY p1, double dDist) :
      base(parent) {
      mViewPoint = new VecXY(p1);
      mDist = dDist;
    }

    #endregion

    #region Punkte generieren

    private void AddLine(VecXY p1, VecXY p2)
    {
      mDrawLines.Add(new MeasureLine(p1, p2));
    }
    private void AddLine(VecXY p1, VecXY p2, eLineTypes lineType)
    {
      mDrawLines.Add(new MeasureLine(p1, p2, lineType));
    }
    /// <summary>
    /// End of the segment: mViewPoint plus the unit direction of the measure line times mDist. For
    /// example, a line from (0,0) to (10,0), mViewPoint (2,0) and mDist 3 give (5,0). Returns null
    /// when there is no measure line, and logs any exception and returns null.
    /// </summary>
    private VecXY secondPoint
    {
      get
      {
        try
        {
          LineXY line = mParent.getMeasureLine;
          if (line == null) return null;
          // erst Normieren, dann mit der gewuenschten Distanz multplizieren
          VecXY normDist = VecXY.Normalize(line.mP2 - line.mP1) * mDist;
          return mViewPoint + normDist;
        }
        catch (Exception ex)
        {
          Globals.AddError(ex);
          return null;
        }
      }
    }


    /// <summary>
    /// Lines are rebuilt only when mDrawLines or mTextPos is null. Otherwise only the text
    /// rectangle is filled in, if it is still missing.
    /// </summary>
    private void CreateMeasureHelpLines(Device2D dev, ref int textDistFactor)
    {
      if (mDrawLines == null || mTextPos == null)
      {// neu Erzeugen
        // The collection is created before the early returns, so Draw can iterate it even when no
        // lines were added.
        mDrawLines = new MeasureLineCollection();

        VecXY p1 = new VecXY(mViewPoint);
        VecXY p2 = secondPoint;
        double distVert = mParent.mDist;

        LineXY line = mParent.getMeasureLine;
        if (line == null)
          return;
        VecXY lp1 = new VecXY(line.mP1);
        VecXY lp2 = new VecXY(line.mP2);

        // Orientation anpassen
        if (MeasureTool.OrientateBasePoints(ref lp1, ref lp2))
        {
          distVert *= -1;
          // zweiten Punkt orientieren.
          MeasureTool.OrientateBasePoints(ref p1, ref p2);
        }

        VecXY delta = new VecXY(p2.X - p1.X, p2.Y - p1.Y);
        double len = delta.Length();
        // A segment shorter than 1e-5 gets no lines and no text, and mTextPos stays null, so the
        // next call tries again.
        if (len < 0.00001) return;
        double angle = Math.Atan2(delta.Y, delta.X);

        // The matrix maps a local frame, with x running along the segment from 0 to len and y
        // across it, to view coordinates with its origin at p1.
        Matrix32 matrix = Matrix32.RotationZ(Math.Cos(-angle), Math.Sin(-angle))
          * Matrix32.Translation(p1.X, p1.Y);

        // pp1/pp2 are the ends of the dimension line at offset distVert; pb1/pb2 are the measured
        // ends on the base.
        VecXY pp1 = new VecXY(0.0, distVert);
        VecXY pp2 = new VecXY(len, distVert);

        VecXY pb1 = new VecXY(0.0, 0.0);
        VecXY pb2 = new VecXY(len, 0.0);

        // Skalierungsfaktor fuer alle geometrischen Abmessungen
        double globalScaling = 1 * 1;
        double dirScaling = 1;
        // For a negative offset the extension lengths are mirrored. distVert -5 with exLengthTop 2
        // gives extLengthTop -2, so the extension still reaches past the dimension line on its far
        // side.
        if (distVert < -0.000001) dirScaling = -1;
        double diagDist = mParent.diagDist * globalScaling;
        double overhang = mParent.overhang * globalScaling;
        double extLengthTop = mParent.exLengthTop * globalScaling * dirScaling;
        double extLengthBot = mParent.exLengthBot * globalScaling * dirScaling;
        double textDist = TextDistance * globalScaling;

        // The ends extended by overhang are used here only to compute the text angle.
        VecXY pl1 = matrix.MultPoint(pp1.X - overhang, pp1.Y);
        VecXY pl2 = matrix.MultPoint(pp2.X + overhang, pp2.Y);

        // Extension line, tick of half-size diagDist and optional dotted line at the start; the
        // same three follow for the end.
        AddLine(matrix.MultPoint(new VecXY(pp1.X, pp1.Y - extLengthBot)), matrix.MultPoint(new VecXY(pp1.X, pp1.Y + extLengthTop)));
        AddLine(matrix.MultPoint(new VecXY(pp1.X - diagDist, pp1.Y - diagDist)), matrix.MultPoint(new VecXY(pp1.X + diagDist, pp1.Y + diagDist)));
        if (showDottedLine)
          AddLine(matrix.MultPoint(pb1), matrix.MultPoint(new VecXY(pp1.X, pp1.Y - extLengthBot)),
            eLineTypes.dotted);

        AddLine(matrix.MultPoint(new VecXY(pp2.X, pp2.Y - extLengthBot)), matrix.MultPoint(new VecXY(pp2.X, pp2.Y + extLengthTop)));
        AddLine(matrix.MultPoint(new VecXY(pp2.X - diagDist, pp2.Y - diagDist)), matrix.MultPoint(new VecXY(pp2.X + diagDist, pp2.Y + diagDist)));
        if (showDottedLine)
          AddLine(matrix.MultPoint(pb2), matrix.MultPoint(new VecXY(pp2.X, pp2.Y - extLengthBot)),
            eLineTypes.dotted);

        mTextAngle = Math.Atan2(pl2.Y - pl1.Y, pl2.X - pl1.X) * 180 / Math.PI;

        // Textpositon berechnen
        if (mTextRect == null)
        {
          if (mTextPos == null)
          {
            // Centred above the dimension line, textDist away from it.
            mTextPos = matrix.MultPoint(0.5 * (pp1.X + pp2.X), pp1.Y + textDist);

            // Text wider than the segment is moved across the line. If the incoming factor is
            // negative, the text is shifted by -exLengthBot and the factor is set to 0. Otherwise
            // it is shifted by font height + exLengthTop + 2*textDist and the factor is set to -1,
            // so the next wide text takes the other offset.
            if (dev.GetTextLength(mText, mParent.mTextIndex) > len)
            {
              if (textDistFactor < 0)
              {
                textDistFactor = 0;
                distVert = -mParent.exLengthBot;
              }
              else
              {
                textDistFactor = -1;
                distVert = (dev.normTableStyles.mFontList[(int)mParent.mTextIndex].mHeightM) +
                  mParent.exLengthTop + textDist * (2);
              }
              double angleRad = (mTextAngle) * Math.PI / 180;
              mTextPos.X += distVert * Math.Sin(angleRad);
              mTextPos.Y -= distVert * Math.Cos(angleRad);
            }
            else
              textDistFactor = -1;
          }
        }
        else
        {
          // A text rectangle that already exists, for example one copied by CopyBaseData, keeps
          // its placement; only the lines are rebuilt.
          return;
        }
      }
      // Computed once at the bottom-centre anchor, using the angle in radians.
      if (mTextRect == null)
        mTextRect = dev.GetBoundingTextRectangle(mText,
          mParent.mTextIndex, new VecXY(mTextPos), eTextPlacePoint.bottom_center, mTextAngle * Math.PI / 180);
    }
    #endregion

    #region Virtual

    public override void CreateTheMeasureText()
    {
      D2DPartialGraphics partialGraphics = mParent.partialGraphics;

      // Scaled length: a scale of 100 and mDist 0.25 give 25. The unit is appended unless it is
      // m_cm.
      double renderLength = partialGraphics.masure * mDist;
      MeasureFormatPara para = mParent.mPara;
      MeasureTool.GetText(para, renderLength, ref mText, ref mText2);
      if (para.mShowUnit && para.mMeasureUnit != eMeasureUnit.m_cm)
        mText += " " + para.mMeasureUnit;
    }
    override public VecXY GetTheViewPoint()
    {
      return mViewPoint;
    }
    override public void Draw(Device2D dev, ref int textDistFactor, bool invertValue, bool isLineSelect, bool isTextSelect)
    {
      try
      {
        // Text is generated only while no rectangle is cached, so a laid-out or copied text is
        // kept.
        if (mTextRect == null)
        {
          CreateTheMeasureText();
        }
        CreateMeasureHelpLines(dev, ref textDistFactor);

        // In line-select mode only the solid lines are drawn, with the current pen.
        if (isLineSelect)
        {
          foreach (MeasureLine ml in mDrawLines)
          {
            if (ml.mLineType != eLineTypes.dotted)
              dev.DrawLine(ml.mP1, ml.mP2);
          }
        }
        else
        {
          if (showDottedLine)
          {
            Pen storePen = dev.pen;
            // Dotted lines use a temporary pen of width 3 in the parent's edge colour. The stored
            // pen is restored and the temporary one disposed after the loop.
            Pen dashedPen = dev.CreatePen(mParent.mEdgeColor, 3, mParent.mPenIndex);
            foreach (MeasureLine ml in mDrawLines)
            {
              if (ml.mLineType == eLineTypes.dotted)
                dev.pen = dashedPen;
              else
                dev.pen = storePen;
              dev.DrawLine(ml.mP1, ml.mP2);
            }
            dev.pen = storePen;
            dashedPen.Dispose();
          }
          else
          {
            foreach (MeasureLine ml in mDrawLines)
            {
              dev.DrawLine(ml.mP1, ml.mP2);
            }
          }
        }
        // No text is drawn when placement failed and mTextPos is still null.
        if (mTextPos != null)
        {
          dev.DrawText(mText, mParent.mTextIndex,
            eTextPlacePoint.bottom_center, mTextRect,
            mTextPos.X, mTextPos.Y, this.mTextAngle);
        }
      }
      catch (System.Exception e)
      {
        Globals.AddError(e);
      }
    }

    /// <summary>
    /// Both segment ends are transformed, and their distance becomes the new mDist; a uniform scale
    /// of 2 turns 3 into 6. Returns null without a measure line.
    /// </summary>
    override public MeasurePointBase TransCoordinates(Obj2DMeasurementChain newParent, Matrix43 matrix)
    {
      VecXY secondPoint = this.secondPoint;
      if (secondPoint == null) return null;
      VecXY op1 = matrix.MultPoint2(this.mViewPoint);
      VecXY op2 = matrix.MultPoint2(secondPoint);
      double xdist = op2.GetDistanceTo(op1);

      MeasurePointChaining ret = new MeasurePointChaining(newParent, op1, xdist);
      ret.CopyBaseData(this);

      if (mTextPos != null)
      {
        // Replaces the copy made by CopyBaseData with the transformed position; the copied
        // rectangle is transformed only in this branch.
        ret.mTextPos = matrix.MultPoint2(mTextPos);
        if (ret.mTextRect != null)
          ret.mTextRect.trans(matrix);
      }
      return ret;
    }

    override public MeasurePointBase Clone()
    {
      MeasurePointChaining newObj = new MeasurePointChaining(mParent, mViewPoint, mDist);
      newObj.CopyBaseData(this);
      return newObj;
    }
    /// <summary>
    /// The source must be a MeasurePointChaining, because its fields are read through an as-cast.
    /// mDrawLines is cleared so the copy rebuilds its lines, while the copied text, position and
    /// rectangle keep its layout.
    /// </summary>
    override public void CopyBaseData(MeasurePointBase baseObj)
    {
      base.CopyBaseData(baseObj);
      mDrawLines = null;
      MeasurePointChaining src = baseObj as MeasurePointChaining;
      mText = src.mText;
      mText2 = src.mText2;
      if (src.mTextPos != null) this.mTextPos = new VecXY(src.mTextPos);
      if (src.mTextPos2 != null) this.mTextPos2 = new VecXY(src.mTextPos2);
      if (src.mTextRect != null) mTextRect = new RectangleXY(src.mTextRect);
      mTextAngle = src.mTextAngle;
    }
    #endregion

    #region public

    #endregion

    #region Properties

    public MeasureLineCollection DrawLines
    {
      get
      {
        return mDrawLines;
      }
    }
    public VecXY TextPos
    {
      get
      {
        return mTextPos;
      }
    }
    public VecXY TextPos2
    {
      get
      {
        return mTextPos2;
      }
    }
    public double TextAngle
    {
      get { return mTextAngle; }
    }

    /// <summary>
    /// Gap between the dimension line and its text, in view units.
    /// </summary>
    public double TextDistance { get { return 0.0005; } }
    #endregion
  }

}
