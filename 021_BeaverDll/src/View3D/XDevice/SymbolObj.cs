/*
 * Turns a model symbol's rays into a colored line list on the Direct3D device. Create converts
 * every ray into two vertices, from its origin to origin plus direction, all in one fixed color.
 * Draw renders them with lighting switched off so that vertex color shows. Draw does nothing until
 * Create has succeeded.
 */
using BeaverDll.Common;
using SharpDX;
using SharpDX.Direct3D9;
using System;

namespace BeaverDll.View3D.XDevice
{
  public class SymbolObj : BaseObj
  {
    private VertexBuffer mVertexBuffer;
    private int mNumEdges;
    /// <summary>
    /// Packed color applied to every vertex of the symbol.
    /// </summary>
    private int mArgb;

    public SymbolObj (D3DSolidDevice device, int argb) : base (device)
    {
      mArgb = argb;
    }

    ~SymbolObj ()
    {
      Dispose ();
    }

    public override void Dispose ()
    {
      if (mVertexBuffer != null)
      {
        mVertexBuffer.Dispose ();
        mVertexBuffer = null;
      }
    }

    public override bool Create (XModel.MBaseObj obj)
    {
      XModel.SymbolObj symbolObj = (XModel.SymbolObj)obj;
      // With no lines no buffer is made and Draw stays a no-op.
      if (symbolObj.mTheLines.Count == 0)
        return false;

      mTreeID = symbolObj.mTreeID;
      // The absolute value is stored, so a negative material index from the model becomes
      // positive.
      mMaterialItem = Math.Abs (symbolObj.mMaterialItem);

      mNumEdges = symbolObj.mTheLines.Count;

      // Each edge needs two vertices of 16 bytes each (three floats plus a color), so 3 lines take
      // 96 bytes.
      mVertexBuffer = new VertexBuffer (mParentDevice.device, mNumEdges * 32,
                       Usage.WriteOnly, PositionColored.Format, Pool.Managed);

      DataStream vStream = mVertexBuffer.Lock (0, mNumEdges * 32, LockFlags.None);

      PositionColored[] tri = new PositionColored[mNumEdges * 2];
      VecXYZ point2;
      int i = 0;
      foreach (EqRay line in symbolObj.mTheLines)
      {
        // End point of the segment; the ray's direction is treated as an offset, not a unit
        // vector.
        point2 = line.Org + line.Dir;
        tri[i].X = line.Org.fX;
        tri[i].Y = line.Org.fY;
        tri[i].Z = line.Org.fZ;
        tri[i].C = mArgb;
        i++;

        tri[i].X = point2.fX;
        tri[i].Y = point2.fY;
        tri[i].Z = point2.fZ;
        tri[i].C = mArgb;
        i++;
      }

      vStream.WriteRange (tri);
      mVertexBuffer.Unlock ();
      vStream.Close ();

      return true;
    }

    public override void Draw (int MatItem)
    {
      if (mVertexBuffer != null)
      {
        // Lighting is off so the per-vertex color is used as is, then set back to true afterwards.
        mParentDevice.device.SetRenderState (RenderState.Lighting, false);

        mParentDevice.device.VertexFormat = PositionColored.Format;
        mParentDevice.device.SetStreamSource (0, mVertexBuffer, 0, 16);
        // With LineList, mNumEdges lines consume 2 * mNumEdges vertices.
        mParentDevice.device.DrawPrimitives (PrimitiveType.LineList, 0, mNumEdges);
        mParentDevice.device.SetRenderState (RenderState.Lighting, true);
      }
    }
  }

}
