/*
 * Model-side text label anchored at a single 3D point. It builds a Direct3D text object at that
 * point, supplies a small selection box there, and reports just that point as its extent. Its
 * color can be changed after construction, while text, font and height are read-only.
 */
using BeaverDll.Common;
using BeaverDll.View3D.XDevice;
using System;
using System.Drawing;
using System.Linq;

namespace BeaverDll.View3D.XModel
{
  public class TextObj : MBaseObj
  {
    private Color mColor = System.Drawing.Color.Blue;
    private int mTextHeight = 18;
    private string mFontName = "Arial";
    private string mText = "";


    public TextObj (VecXYZ point, string text, Color col, int textHeight, string fontName)
    {
      mText = text;
      mTextHeight = textHeight;
      mFontName = fontName;
      mColor = col;
      // The anchor is kept as the plane's point with a default-built second vector; the rest of
      // the class reads only the point.
      mIdentPoint = new EqPlane (point, new VecXYZ ());
      mMaterialItem = 1;
    }

    public Color color { get { return mColor; } set { mColor = value; } }

    public string Text { get { return mText; } }
    public string FontName { get { return mFontName; } }
    public int Height { get { return mTextHeight; } }

    public override BaseObj CreateD3DSolidDeviceObj (D3DSolidDevice solidDevice)
    {
      try
      {
        var obj = new D3DTextObj (solidDevice, mText, mColor, mTextHeight, mFontName, mTreeID);
        // A new vector built from the anchor is handed to the device object.
        obj.mGlobalPoint = new VecXYZ (mIdentPoint.P);
        return obj;
      }
      catch (Exception ex)
      {
        Globals.AddError (ex);
      }
      return null;
    }

    public override MBaseObj CreateBoxElement (eBoxTypes typ, VecXYZ InterPoint, eBorderThickness border)
    {
      try
      {
        Matrix43 matrix = Matrix43.Init ();
        matrix.SetOrigin (mIdentPoint.P.X, mIdentPoint.P.Y, mIdentPoint.P.Z);
        // Selection box of 0.5 by 0.5 placed at the anchor through the matrix origin.
        var obj = SolidTesselObj.CreateSelectionBox (matrix, 0.5, 0.5, border);
        obj.mBoxTyp = typ;
        obj.mFilterNumber = mFilterNumber;
        obj.mTreeID = mTreeID;
        return obj;
      }
      catch (Exception ex)
      {
        Globals.AddError (ex);
      }
      // Reached only after an exception, falling back to the base class box.
      return base.CreateBoxElement (typ, InterPoint, border);
    }

    public override bool GetBox (ref VecXYZ PMin, ref VecXYZ PMax, bool withLine)
    {
      // Only widens the running bounds with the anchor point; withLine is ignored and the result
      // is always true.
      PMin.Min (mIdentPoint.P);
      PMax.Max (mIdentPoint.P);
      return true;
    }
  }
}
