/*
 * A vertical measure point draws a mark on the parent's measure line at the base point computed
 * for mViewPoint, with a short extension line of length exLengthTop. Its value is that point's
 * position along the parent view line times the scale, minus an optional null offset. Text,
 * automatic or only the appendix, sits at the end of a leader, is rotated along the perpendicular
 * and can be shifted along the axis by mLambdaToText. Dotted lines link the mark to mViewPoint, or
 * run around the text when the direction is negative.
 */
using BeaverDll.Common;
using BeaverDll.MeasureUtils;
using System;
using System.Drawing;

namespace BeaverDll.View2D {

  /// <summary>
  /// Laengenmesspunkte einer vertikalen Messung
  /// </summary>
  [Serializable]
  public class MeasurePointVertical : MeasurePointBase {

    #region Data

    public Color mTextBrush;
    /// <summary>
    /// When false, only mTextAppendix is shown.
    /// </summary>
    public bool mTextAuto = true;
    /// <summary>
    /// When false, the drawing direction flips and the dotted lines run around the text.
    /// </summary>
    public bool mTextDirPositiv = true;

    #endregion

    #region Construction/Destruction

    public MeasurePointVertical(Obj2DMeasurementChain parent, VecXY point) :
      base(parent) {
      // The given instance is stored without copying.
      mViewPoint = point;
    }
    #endregion

    #region Punkte generieren


    #endregion

    #region Virtual

    override public void Draw(Device2D dev, ref int textDistFactor, 
      bool invertValue, bool isLineSelect, bool isTextSelect)
    {
      try
      {
        LineXY viewLine = mParent.getMeasureLine;
        if (viewLine == null) return;
        if (mViewPoint == null)
          return;
        VecXY viewDir = viewLine.GetVerticalDir();

        VecXY pointOnVectorToPoint = VecXY.SounderPoint(mViewPoint, viewLine.mP1, viewLine.mP2);

        double dist = mParent.mDist;
        // A non-positive offset (below 1e-6) reverses the direction, and a negative text direction
        // reverses it again.
        if (dist < 0.000001) viewDir *= -1;

        if (!mTextDirPositiv)
        {
          viewDir *= -1;
          dist *= -1;
        }
        VecXY endDest = pointOnVectorToPoint - viewDir * mParent.exLengthTop;
        if (pointOnVectorToPoint.GetDistanceTo(endDest) > 0.000001)
          dev.DrawLine(pointOnVectorToPoint, endDest);

        if (mParent.partialGraphics == null)
          return;
        // Masszahl ausgeben
        double renderLength =
          VecXY.GetLambdaSounder(mParent.mViewLine.mP1, mParent.mViewLine.mP2, pointOnVectorToPoint)
          * mParent.partialGraphics.masure;
        // wenn die Nullausdehnung angegeben ist, dann das beruecksichtigen
        double nullExt = mParent.mDistToNullExt * mParent.partialGraphics.masure;
        if (Math.Abs(nullExt) > 0.000001)
        {// Ausdehnung bzw. Kommavorverschiebung beruecksichtigen
          if (invertValue)
            renderLength = nullExt - renderLength;
          else
            renderLength -= nullExt;
        }
        string text = "";
        if (mTextAuto)
        {
          MeasureFormatPara para = mParent.mPara;
          string text2 = "";
          MeasureTool.GetText(para, renderLength, ref text, ref text2);
          // The unit is appended only for non-architect formatting and when the parent's
          // filterNumber is not MES_CHAIN.
          if (!para.mArchitectMeasure)
            if (para.mShowUnit && mParent.filterNumber != Program.MES_CHAIN)
            {
              string puffer = para.mMeasureUnit.ToString();
              text += " " + puffer;
            }
        }
        if (mTextAppendix != null)
          text += mTextAppendix;
        VecXY ortho = null;
        VecXY ortho2 = null;
        bool isPositive = false;
        double textLength = dev.GetTextLength(text, mParent.mTextIndex);
        // With empty text, no leader or text is drawn and ortho stays null.
        if (text.Length > 0)
        {
          VecXY axisUnit = viewLine.mP2 - viewLine.mP1;
          axisUnit = VecXY.Normalize(axisUnit);
          VecXY txPos = new VecXY(endDest);
          // A shift of 1e-4 or less along the axis is ignored.
          if (Math.Abs(mLambdaToText) > 0.0001)
          {
            txPos.X += axisUnit.X * mLambdaToText;
            txPos.Y += axisUnit.Y * mLambdaToText;
          }
          txPos -= viewDir * mParent.lenVertTextDist;
          if (txPos.GetDistanceTo(endDest) > 0.000001)
            dev.DrawLine(endDest, txPos);

          ortho = txPos;
          // ortho2 is the far end of the text along the perpendicular. After orientation, ortho
          // serves as the centre-left start of the text.
          ortho2 = txPos - viewDir * textLength;
          isPositive = MeasureTool.OrientateBasePoints(ref ortho, ref ortho2);
          VecXY textDir = ortho2 - ortho;
          double angle = Math.Atan2(textDir.Y, textDir.X);
          if (!isLineSelect)
          {
            // Outside line-select mode the device brush is replaced; Color.Empty falls back to the
            // parent's fill colour.
            dev.brush.Dispose();
            if (mTextBrush != Color.Empty)
            {
              dev.brush =
                new SolidBrush(mTextBrush);
            }
            else
            {
              dev.brush =
                new SolidBrush(mParent.mFillColor);
            }
          }
          // The rectangle is computed once and then reused.
          if (mTextRect == null)
          {
            mTextRect = dev.GetBoundingTextRectangle(text, mParent.mTextIndex, new VecXY(ortho),
              eTextPlacePoint.center_left, angle);
          }
          dev.DrawText(text, mParent.mTextIndex,
            eTextPlacePoint.center_left, mTextRect,
            ortho.X, ortho.Y, angle * 180 / Math.PI);
        }
        if (showDottedLine)
        {
          Pen storePen = dev.pen;
          if (isLineSelect)
          {
            // The dotted pen has width 3, and in line-select mode keeps the current pen colour.
            dev.pen = dev.CreatePen(dev.pen.Color, 3, mParent.mPenIndex);
          }
          else
          {
            dev.pen = dev.CreatePen(mParent.mEdgeColor, 3, mParent.mPenIndex);
          }
          if (mTextDirPositiv)
          {
            if (mShowDottedLineIfOuterPoint && pointOnVectorToPoint.GetDistanceTo(mViewPoint) > 0.000001)
              dev.DrawLine(pointOnVectorToPoint, mViewPoint);
          }
          else
          {// Bei Raumkanten immer die Linien muessen vorhanden sein, auch wenn der Punkt innerhalb liegt
            // With a negative direction the dotted lines go from the point to the text and from
            // the text to endDest; the ends are swapped when isPositive is false.
            if (ortho != null && ortho2 != null)
            {
              if (!isPositive)
                VecXY.Exchange(ref ortho, ref ortho2);
              dev.DrawLine(mViewPoint, ortho);
              dev.DrawLine(ortho2, endDest);
            }
          }
          // The temporary pen is disposed before the stored pen is restored.
          dev.pen.Dispose();
          dev.pen = storePen;
        }
      }
      catch (System.Exception e)
      {
       Globals.AddError( e);
      }
    }

    override public MeasurePointBase TransCoordinates(Obj2DMeasurementChain newParent, Matrix43 matrix)
    {

      // The point is transformed; the rectangle copied by CopyBaseData is then transformed too.
      MeasurePointVertical retPoint = new MeasurePointVertical(newParent, matrix.MultPoint2(mViewPoint));
      retPoint.CopyBaseData(this);
      if (retPoint.mTextRect != null)
        retPoint.mTextRect.trans(matrix);
      return retPoint;
    }

    override public MeasurePointBase Clone()
    {
      MeasurePointVertical newObj = new MeasurePointVertical(mParent, mViewPoint);
      newObj.CopyBaseData(this);
      return newObj;
    }
    override public void CopyBaseData(MeasurePointBase baseObj)
    {
      base.CopyBaseData(baseObj);
      // Vertical-specific settings are copied only from another MeasurePointVertical; any other
      // source passes on just the base fields.
      if (baseObj is MeasurePointVertical)
      {
        MeasurePointVertical src = (MeasurePointVertical)baseObj;
        mTextAppendix = src.mTextAppendix;
        mTextAuto = src.mTextAuto;
        mTextDirPositiv = src.mTextDirPositiv;
        mTextBrush = src.mTextBrush;
        if (src.mTextRect != null)
          this.mTextRect = new RectangleXY(src.mTextRect);
      }
    }

    override public VecXY GetTheViewPoint()
    {
      return mViewPoint;
    }
    override public bool IsTextDirPositiv()
    {
      return mTextDirPositiv;
    }

    override public void SetLambdaToText(double lambda)
    {
      mLambdaToText = lambda;
    }
    override public string GetTheTextAppendix()
    {
      return mTextAppendix;
    }

    override public bool IsTextAuto()
    {
      return mTextAuto;
    }
    
    #endregion


  }


}
