/*
 * Finds where the segment from a point to a rectangle's centre crosses the rectangle's border.
 */
using BeaverDll.Common;
using SharpDX.Direct3D9;
using System.Windows.Forms;

namespace BeaverDll.View2D
{
  public class Util2D
  {
    /// <summary>
    /// Returns null when LinePt lies inside the rectangle or when no edge yields a crossing. The
    /// edges at Top, Right, Bottom and Left are tried in that order. The first crossing that lies
    /// on both the edge and the point-to-centre segment, within a tolerance of 1E-09, is returned
    /// as a new vector.
    /// </summary>
    public static VecXY GetRectCenterLineClipp(RectangleXY ClippRect, VecXY LinePt)
    {
      if (ClippRect.Inside(LinePt))
        return null;
      VecXY pt = null;
      VecXY centerPt = ClippRect.centerPt;
      for (int edge = 0; edge < 4; ++edge)
      {
        double x1 = 0.0;
        double y1 = 0.0;
        double x2 = 0.0;
        double y2 = 0.0;
        switch (edge)
        {
          case 0:
            x1 = ClippRect.Left;
            x2 = ClippRect.Right;
            y1 = ClippRect.Top;
            y2 = y1;
            break;
          case 1:
            x1 = ClippRect.Right;
            x2 = x1;
            y1 = ClippRect.Top;
            y2 = ClippRect.Bottom;
            break;
          case 2:
            x1 = ClippRect.Right;
            x2 = ClippRect.Left;
            y1 = ClippRect.Bottom;
            y2 = y1;
            break;
          case 3:
            x1 = ClippRect.Left;
            x2 = x1;
            y1 = ClippRect.Bottom;
            y2 = ClippRect.Top;
            break;
        }
        VecXY border1 = new VecXY(x1, y1);
        VecXY border2 = new VecXY(x2, y2);
        VecXY crossPoint;
        if (VecXY.IntersectionPoint(border1, border2, LinePt, centerPt, out crossPoint) && VecXY.IsPointOnLine(crossPoint, border1, border2, 1E-09) && VecXY.IsPointOnLine(crossPoint, LinePt, centerPt, 1E-09))
          return new VecXY(crossPoint);
      }
      return pt;
    }
  }
}
