/*
 * Model-side triangle given by three corner points and a color, which yields a running-triangle
 * device object. The first corner is held as the point of mIdentPoint and the other two are copied
 * into fields.
 */
using BeaverDll.Common;
using System;
using System.Drawing;

namespace BeaverDll.View3D.XModel
{
  public class TriangleObj : MBaseObj
  {
    public VecXYZ mPoint2;
    public VecXYZ mPoint3;
    private Color mColor = System.Drawing.Color.Red;

    public TriangleObj (VecXYZ point1, VecXYZ point2, VecXYZ point3, Color color)
    {
      // CreateD3DSolidDeviceObj builds a device object only while the box type stays this value.
      mBoxTyp = eBoxTypes.box_running_triangle;
      mIdentPoint = new EqPlane (point1, new VecXYZ ());
      mPoint2 = new VecXYZ (point2);
      mPoint3 = new VecXYZ (point3);
      mColor = color;
    }

    public override BeaverDll.View3D.XDevice.BaseObj CreateD3DSolidDeviceObj (BeaverDll.View3D.D3DSolidDevice solidDevice)
    {
      try
      {
        if (mBoxTyp == eBoxTypes.box_running_triangle)
        {
          BeaverDll.View3D.XDevice.RunningTriangleObj obj = new BeaverDll.View3D.XDevice.RunningTriangleObj (solidDevice);
          if (obj.Create (this))
          {
            // The device maps the triangle's color to a material index.
            obj.mMaterialItem = solidDevice.GetBoxMaterialItem (mColor);
            return obj;
          }
          else
            obj = null;
        }
      }
      catch (Exception ex)
      {
        Globals.AddError (ex);
      }
      // Reached when the type differs, Create fails, or an exception was logged.
      return null;
    }

  }
}
