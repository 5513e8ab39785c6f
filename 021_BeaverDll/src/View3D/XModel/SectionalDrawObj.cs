using BeaverDll.Common;
using BeaverDll.View2D;
using System;
using System.Drawing;

namespace BeaverDll.View3D.XModel
{
  public class SectionalDrawObj : SymbolObj
  {
    public string mName = "";
    public string mNameLeft = "";
    public string mNameRight = "";

    public SectionalDrawObj ()
    {
    }

    public SectionalDrawObj (SectionalDrawObj obj) : base (obj)
    {
      mName = obj.mName;
      mNameLeft = obj.mNameLeft;
      mNameRight = obj.mNameRight;
    }

    public override MBaseObj Clone ()
    {
      return new SectionalDrawObj (this);
    }

    public override Obj2D CreateObj2D (Matrix43 matrix3dTo2d)
    {
      // Needs at least three lines; fewer raise an exception that is logged and turned into null.
      try
      {
        //add Z check, this means that Z of points and planes must not be equal
        if (Math.Abs (matrix3dTo2d.MultVec (mTheLines[2].Dir).Z) > 0.0001)
          return null;


        VecXYZ point1 = matrix3dTo2d.MultPoint (mTheLines[0].Org);
        VecXYZ point2 = matrix3dTo2d.MultPoint (mTheLines[0].NewP2);
        VecXY p2 = matrix3dTo2d.MultPoint2 (mTheLines[2].NewP2);

        Obj2DSectionalDrawSymbol symbol;
        VecXY dir_to_p2 = new VecXY (p2.X - point1.X, p2.Y - point1.Y);
        // Perpendicular obtained by rotating point1 to point2 by 90 degrees; for (0,0) to (1,0) it
        // is (0,1).
        VecXY nrml = VecXY.Normalize (point1.Y - point2.Y, point2.X - point1.X);
        // If p2 is at (0.5,-1) the dot product is -1, so the end points are swapped, which puts p2
        // on the symbol's positive side.
        if (VecXY.Dot (dir_to_p2, nrml) < 0.0)
          symbol = new Obj2DSectionalDrawSymbol (point2, point1);
        else
          symbol = new Obj2DSectionalDrawSymbol (point1, point2);

        if (symbol != null)
        {
          symbol.mPenStyle = 1;
          symbol.mPenIndex = 4;
          symbol.mEdgeColor = Color.Black;
          symbol.mNameLeft = mNameLeft;
          symbol.mNameRight = mNameRight;
        }
        return symbol;
      }
      catch (Exception ex)
      {
        Globals.AddError (ex);
        return null;
      }
    }
  }
}
