/*
 * Draws a section-line symbol: a line from mP1 to mP2 with a filled arrow triangle at each end and
 * an optional name beside each arrow. Draw uses a cached matrix from SetMatrix to place the arrow
 * and text points, given in a local frame along the line, into the drawing. CopyBaseData clears
 * that matrix so each copy rebuilds it from its own points. Clipping shortens the line and keeps
 * only the ends that remain inside.
 */
using System;
using System.Drawing;

using BeaverDll.Common;

namespace BeaverDll.View2D
{
  [Serializable]
  public class Obj2DSectionalDrawSymbol : Obj2DLine
  {
    /// <summary>
    /// Line direction in degrees, normalized to 0 to 360 by SetMatrix and used for the text
    /// rotation.
    /// </summary>
    public float mAn; //Angle to XAxis
    private Matrix32 mMat;
    public byte mTextInd;
    public String mNameLeft = "";
    public String mNameRight = "";

    #region Felder
    /// <summary>
    /// Arrow length along the line, arrow height, and offset from the line, in millimetres. Draw
    /// scales them by 0.001.
    /// </summary>
    public float mArrowX_MM = 5;
    public float mArrowY_MM = 3;
    public float mDis_MM = 1;
    #endregion

    #region Konstruktoren
    public Obj2DSectionalDrawSymbol(VecXYZ p1, VecXYZ p2)
      : base(p1, p2)
    {
    }
    #endregion

    #region Methods

    /// <summary>
    /// Builds the matrix Draw uses to map points whose X runs along the line from mP1 and whose Y
    /// is perpendicular to it. When the points are less than 1e-6 apart, nothing is changed.
    /// </summary>
    private void SetMatrix()
    {
      double dx = mP2.X - mP1.X;
      double dy = mP2.Y - mP1.Y;

      if (Math.Sqrt(dx * dx + dy * dy) < 0.000001) return;

      double angle = Math.Atan2(dy, dx);

      mMat = Matrix32.RotationZ(Math.Cos(-angle), Math.Sin(-angle)) *
        Matrix32.Translation(mP1.X, mP1.Y);

      mAn = (float)(angle * 180 / Math.PI);
      // Negative angles are wrapped, for example -90 becomes 270, so the text tests in Draw can
      // use one range.
      if (mAn < (-0.00001f)) mAn += 360;
    }

    #endregion

    #region Ueberschriebene Methoden
    public override void CopyBaseData(Obj2D baseObj)
    {
      base.CopyBaseData(baseObj);

      // The source must be an Obj2DSectionalDrawSymbol, or the cast throws.
      Obj2DSectionalDrawSymbol o = (Obj2DSectionalDrawSymbol)baseObj;

      mNameLeft = o.mNameLeft;
      mNameRight = o.mNameRight;

      mArrowX_MM = o.mArrowX_MM;
      mArrowY_MM = o.mArrowY_MM;
      mDis_MM = o.mDis_MM;

      // Forces Draw to rebuild the matrix from this object's own end points instead of the
      // source's.
      mMat = null;
      mTextInd = o.mTextInd;
    }

    public override Obj2D Clone()
    {
      Obj2DSectionalDrawSymbol o = new Obj2DSectionalDrawSymbol(mP1, mP2);
      o.CopyBaseData(this);

      return o;
    }

    public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
    {
      VecXYZ p1_matrix = matrix.MultPoint(this.mP1);
      VecXYZ p2_matrix = matrix.MultPoint(this.mP2);

      Obj2DSectionalDrawSymbol o = new Obj2DSectionalDrawSymbol(p1_matrix, p2_matrix);
      o.CopyBaseData(this);
      // The partial is assigned even when it is null.
      o.partialGraphics = partial;

      return o;
    }

    public override Obj2D GetTransformedClone(VecXY u)
    {
      // Shifts X and Y by u and keeps each end point's Z.
      Obj2DSectionalDrawSymbol o1 = new Obj2DSectionalDrawSymbol(new VecXYZ(mP1.X + u.X, mP1.Y + u.Y, mP1.Z), new VecXYZ(mP2.X + u.X, mP2.Y + u.Y, mP2.Z));
      o1.CopyBaseData(this);

      return o1;
    }

    public override void Draw(Device2D dev)
    {
      base.Draw(dev);

      // The matrix is built once and reused until CopyBaseData clears it.
      if (mMat == null) SetMatrix();

      double x, y;
      double mm = 0.001;

      //Draw left Symbol
      double dis = mDis_MM * mm;
      x = mArrowX_MM * mm;
      y = mArrowY_MM * mm;

      // Left arrow triangle: base from 0 to x at offset dis from the line, apex at height y over
      // its middle. With the defaults: (0, 0.001), (0.005, 0.001), (0.0025, 0.004).
      VecXY lp1 = new VecXY(0, dis);
      VecXY lp2 = new VecXY(x, dis);
      VecXY lp3 = new VecXY(x * 0.5, dis + y);

      // A triangle is drawn for any non-null name, even an empty one, while text needs a non-empty
      // name.
      if (mNameLeft != null)
      {
        dev.FillTriangle(mMat.MultPoint(lp1), mMat.MultPoint(lp2), mMat.MultPoint(lp3));
      }

      // Moving the triangle by length minus arrow length makes it end at mP2. For example, length
      // 0.1 puts it at X 0.095 to 0.1.
      double d2 = mP1.GetDistanceTo(mP2) - x;

      lp1.X += d2;
      lp2.X += d2;
      lp3.X += d2;

      if (mNameRight != null)
      {
        dev.FillTriangle(mMat.MultPoint(lp1), mMat.MultPoint(lp2), mMat.MultPoint(lp3));
      }

      #region Draw Text
      //Draw Text:
      if (mNameLeft != null && mNameLeft.Length > 0)
      {
        // For lines pointing between about 90 and 270 degrees, the text is turned by 180 degrees
        // so it reads upright. The placement corner is flipped too, so it stays on the same side
        // at (0, -dis), opposite the arrows.
        if (mAn > 90.001f && mAn < 269.999f)
        {
          float angle = mAn + 180;
          VecXY center = mMat.MultPoint(new VecXY(0, -dis));
          dev.DrawText(mNameLeft, mTextInd, eTextPlacePoint.bottom_rigth, center.X, center.Y, angle);
        }
        else
        {
          VecXY center = mMat.MultPoint(new VecXY(0, -dis));
          dev.DrawText(mNameLeft, mTextInd, eTextPlacePoint.top_left, center.X, center.Y, mAn);
        }
      }

      if (mNameRight != null && mNameRight.Length > 0)
      {
        if (mAn > 90.001f && mAn < 269.999f)
        {
          float angle = mAn + 180;
          // d2 + x is the full line length, so the right name is anchored at the mP2 end.
          VecXY center = mMat.MultPoint(new VecXY(d2 + x, -dis));
          dev.DrawText(mNameRight, mTextInd, eTextPlacePoint.bottom_left, center.X, center.Y, angle);
        }
        else
        {
          VecXY center = mMat.MultPoint(new VecXY(d2 + x, -dis));
          dev.DrawText(mNameRight, mTextInd, eTextPlacePoint.top_rigth, center.X, center.Y, mAn);
        }
      }
      #endregion
    }

    public override void DrawInactive(Device2D dev)
    {
      // The temporary default-color brush is disposed after drawing, and the brush is then set to
      // white.
      dev.brush = new SolidBrush(Device2D.DefaultColor);
      Draw(dev);
      dev.brush.Dispose();
      dev.brush = Brushes.White;
    }

    /// <summary>
    /// Draws with a red brush and leaves the device brush transparent afterwards.
    /// </summary>
    public override void DrawWireframe(Device2D dev)
    {
      dev.brush = Brushes.Red;
      Draw(dev);
      dev.brush = Brushes.Transparent;
    }

    public override Obj2DList Clip(VecXY a, VecXY b)
    {
      VecXY[] clippedPoints = new VecXY[2];
      // clippedPoints receives the two ends of the visible part of the line.
      if (VecXY.Intersection_Rect_Line(a, b, mP1, mP2, clippedPoints))
      {
        Obj2DSectionalDrawSymbol sd = (Obj2DSectionalDrawSymbol)this.Clone();
        sd.mNameLeft = sd.mNameRight = null;
        sd.mP1 = sd.mP2 = null;

        // An end point that matches a clipped point lies inside the region, so it keeps its name
        // and arrow. Ends outside have both set to null.
        if (mP1.CompareLocation(clippedPoints[0].X, clippedPoints[0].Y, mP1.Z) || mP1.CompareLocation(clippedPoints[1].X, clippedPoints[1].Y, mP1.Z))
        {
          sd.mNameLeft = this.mNameLeft;
          sd.mP1 = mP1;
        }

        if (mP2.CompareLocation(clippedPoints[0].X, clippedPoints[0].Y, mP2.Z) || mP2.CompareLocation(clippedPoints[1].X, clippedPoints[1].Y, mP2.Z))
        {
          sd.mNameRight = this.mNameRight;
          sd.mP2 = mP2;
        }

        if (sd.mNameLeft == null && sd.mNameRight == null) //In diesem FAll kann das Objekt geloescht werden!
        {
          return null;
        }

        // A missing end takes the clipped point that is not the kept end. For example, if mP2
        // equals clippedPoints[0], the new mP1 is clippedPoints[1].
        if (sd.mP1 == null)
        {
          if (mP2.CompareLocation(clippedPoints[0].X, clippedPoints[0].Y, mP2.Z))
          {
            sd.mP1 = new VecXYZ(clippedPoints[1]);
          }
          else
          {
            sd.mP1 = new VecXYZ(clippedPoints[0]);
          }
        }
        else if (sd.mP2 == null)
        {
          if (mP1.CompareLocation(clippedPoints[0].X, clippedPoints[0].Y, mP1.Z))
          {
            sd.mP2 = new VecXYZ(clippedPoints[1]);
          }
          else
          {
            sd.mP2 = new VecXYZ(clippedPoints[0]);
          }
        }

        return new Obj2DList() { sd };
      }
      else return null;
    }

    public override LayerObjects CreateLineList(Matrix43 M, D2DPartialGraphics G)
    {
      LayerObjects tmp = new LayerObjects();
      Obj2DSectionalDrawSymbol line = new Obj2DSectionalDrawSymbol(M.MultPoint(mP1), M.MultPoint(mP2));

      line.CopyBaseData(this);

      // The copy is given tree ID -1, unlike the source.
      line.mTreeID = -1;

      line.partialGraphics = G;
      tmp.Add(line);

      return tmp;
    }

    public override eObj2DTypes typ
    {
      get
      {
        // Reported as a visible line, the same type as plain lines.
        return eObj2DTypes.visible_line;
      }
    }

    #endregion
  }
}
