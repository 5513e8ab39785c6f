using BeaverDll.Common;
using SharpDX.Direct3D9;
using System.Windows.Forms;

namespace BeaverDll.View2D
{
  public class Util2D
  {
    /// <summary>
    /// Finds where the segment from LinePt to the rectangle's center crosses the border; returns
    /// null when LinePt is inside, or when no edge gives a crossing within 1E-09.
    /// </summary>
    public static VecXY GetRectCenterLineClipp(RectangleXY ClippRect, VecXY LinePt)
    {
      if (ClippRect.Inside(LinePt))
        return (VecXY) null;
      VecXY pt = (VecXY) null;
      VecXY centerPt = ClippRect.centerPt;
      // Edges run clockwise: top, right, bottom, left; each corner closes one edge and opens the
      // next.
      for (int index1 = 0; index1 < 4; ++index1)
      {
        double num1 = 0.0;
        double num2 = 0.0;
        double num3 = 0.0;
        double num4 = 0.0;
        switch (index1)
        {
          case 0:
            num1 = ClippRect.Left;
            num3 = ClippRect.Right;
            num2 = ClippRect.Top;
            num4 = num2;
            break;
          case 1:
            num1 = ClippRect.Right;
            num3 = num1;
            num2 = ClippRect.Top;
            num4 = ClippRect.Bottom;
            break;
          case 2:
            num1 = ClippRect.Right;
            num3 = ClippRect.Left;
            num2 = ClippRect.Bottom;
            num4 = num2;
            break;
          case 3:
            num1 = ClippRect.Left;
            num3 = num1;
            num2 = ClippRect.Bottom;
            num4 = ClippRect.Top;
            break;
        }
        VecXY border1 = new VecXY(num1, num2);
        VecXY border2 = new VecXY(num3, num4);
        VecXY crossPoint;
        // The crossing must lie on both the edge and the segment, not just on their infinite
        // lines.
        if (VecXY.IntersectionPoint(border1, border2, LinePt, centerPt, out crossPoint) && VecXY.IsPointOnLine(crossPoint, border1, border2, 1E-09) && VecXY.IsPointOnLine(crossPoint, LinePt, centerPt, 1E-09))
          return new VecXY(crossPoint);
      }
      return pt;
    }
  }
}
