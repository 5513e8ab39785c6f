/*
 * Draws a filled rectangle, rounded rectangle or ellipse in world coordinates. It has two modes.
 * Fixed mode uses a stored world rectangle. Pixel mode keeps a center and a size in screen pixels
 * and recomputes the world rectangle from the device on every Draw. Picking is a plain
 * point-in-rectangle test, and transforms always produce a fixed-mode rectangle.
 */
using System;
using System.Drawing;
using BeaverDll.Common;

namespace BeaverDll.View2D
{
  public class Obj2DRectangle : Obj2D
  {
    #region Variablen

    protected RectangleXY mRect;
    private VecXY mCenter;
    private Boolean mUseSizeInPixel;

    /// <summary>
    /// Pixel size used only in pixel mode. In that mode Draw makes the side length twice its world
    /// length.
    /// </summary>
    private int mSizeInPixel = 12;
    protected eObj2DTextFrameTypes mFrameTyp = eObj2DTextFrameTypes.rectangle;

    #endregion

    #region Konstruktoren

    /// <summary>
    /// x, y is one corner and the size is added to it. For example, (1, 2, 3, 4) spans (1, 2) to
    /// (4, 6) with center (2.5, 4).
    /// </summary>
    public Obj2DRectangle(double x, double y, double width, double height)
    {
      mEdgeColor = Color.Black;

      mRect = new RectangleXY(x, y, x + width, y + height);
      mCenter = mRect.centerPt;
    }

    public Obj2DRectangle(RectangleXY theRect)
    {
      mEdgeColor = Color.Black;
      mRect = new RectangleXY(theRect);
      mCenter = mRect.centerPt;
    }

    /// <summary>
    /// Pixel mode leaves mRect null until the first Draw computes it from the current device scale.
    /// </summary>
    public Obj2DRectangle(VecXY CenterPt, int SizeInPixel, Color RectColor,
      Color FillColor)
    {
      mFillColor = FillColor;
      mEdgeColor = RectColor;
      mUseSizeInPixel = true;
      mSizeInPixel = SizeInPixel;
      mCenter = new VecXY(CenterPt);
    }

    public override RectangleXY GetBox()
    {
      return new RectangleXY(mRect);
    }

    public override void Draw(Device2D dev)
    {
      if (mUseSizeInPixel)
      {
        // Recomputed on every call, so the drawn size stays constant on screen at any zoom.
        double size = dev.GetWorldDistance(mSizeInPixel) * 2.0;
        mRect = new RectangleXY(mCenter, size, size);
      }

      switch (mFrameTyp)
      {
        case eObj2DTextFrameTypes.ellipse:
          {
            dev.DrawAndFillEllipse(mRect);

            break;
          }
        case eObj2DTextFrameTypes.roundRect:
          {
            dev.DrawAndFillRoundRect(mRect, mRect.Width / 3.0, mRect.Height / 3.0);

            break;
          }
        // Any frame type other than ellipse or round rect is drawn as a plain rectangle.
        default:
          {
            dev.DrawAndFillRect(mRect);

            break;
          }
      }
    }

    /// <summary>
    /// Returns solid when the ray origin's XY lies within the rectangle, edges included. The ref
    /// outputs Edge, sounderPoint, IP and dDis are never written.
    /// </summary>
    public override ePickResults PickEdge(EqRay viewRay, double dMaxDis, // Raycast zugewiesen auf das 2D Dokument 
                                          ref EqRay Edge, ref VecXYZ sounderPoint, ref EqPlane IP, ref double dDis)
    {
      try
      {
        VecXY p1 = new VecXY(viewRay.Org);

        if (p1.Y < mRect.Bottom)
        {
          return ePickResults.nothing;
        }
        else if (p1.Y > mRect.Top)
        {
          return ePickResults.nothing;
        }
        else if (p1.X < mRect.Left)
        {
          return ePickResults.nothing;
        }
        else if (p1.X > mRect.Right)
        {
          return ePickResults.nothing;
        }

        return ePickResults.solid;
      }
      catch (System.Exception e)
      {
        Globals.AddError(e);
      }

      return ePickResults.nothing;
    }

    public override void CopyBaseData(Obj2D baseObj)
    {
      base.CopyBaseData(baseObj);

      if (baseObj is Obj2DRectangle)
      {
        Obj2DRectangle o = (Obj2DRectangle)baseObj;

        // Only the frame type is copied, so pixel mode and pixel size come from the constructor
        // used by Clone.
        mFrameTyp = o.frameTyp;
      }
    }

    public override Obj2D Clone()
    {
      Obj2DRectangle o = null;

      // A pixel-mode rectangle is cloned from its center and pixel size, and a fixed one from a
      // copy of mRect.
      if (this.useSizeInPixel)
      {
        o = new Obj2DRectangle(mCenter, mSizeInPixel, mEdgeColor, mFillColor);
      }
      else
      {
        o = new Obj2DRectangle(mRect);
      }

      o.CopyBaseData(this);

      return o;
    }

    public override Obj2D TransCoordinates(Matrix43 matrix, D2DPartialGraphics partial)
    {
      // Only the top-left and bottom-right corners are mapped, and the new fixed-mode rectangle is
      // built from them. The result is therefore never in pixel mode.
      VecXY pt1 = matrix.MultPoint2(new VecXY(mRect.Left, mRect.Top));
      VecXY pt0 = matrix.MultPoint2(new VecXY(mRect.Right, mRect.Bottom));

      RectangleXY r = new RectangleXY(pt1, pt0);
      Obj2DRectangle o = new Obj2DRectangle(r);
      o.CopyBaseData(this);
      // The partial is stored even when it is null.
      o.mPartialRef = partial;

      return o;
    }

    public RectangleXY boundingRect
    {
      get
      {
        // Returns a copy, while the setter stores the given instance itself.
        return new RectangleXY(mRect);
      }
      set
      {
        mRect = value;
      }
    }

    public VecXY center
    {
      get
      {
        return new VecXY(mCenter);
      }
      set
      {
        mCenter = value;
      }
    }

    public int sizeInPixel
    {
      get
      {
        return mSizeInPixel;
      }
      set
      {
        mSizeInPixel = value;
      }
    }

    public eObj2DTextFrameTypes frameTyp
    {
      get
      {
        return mFrameTyp;
      }
      set
      {
        mFrameTyp = value;
      }
    }
    public Boolean useSizeInPixel
    {
      get
      {
        return mUseSizeInPixel;
      }
      set
      {
        mUseSizeInPixel = value;
      }
    }
    #endregion

  }
}
