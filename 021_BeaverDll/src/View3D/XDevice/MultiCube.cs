/*
 * Uploads many cubes into one vertex buffer and draws them with one shared index buffer. Create
 * must run before Draw, since Draw does nothing until the vertex buffer exists. Each cube takes
 * eight consecutive vertices, and the same 14 indices are reused for every cube by shifting the
 * base vertex.
 */
using SharpDX;
using SharpDX.Direct3D9;

namespace BeaverDll.View3D.XDevice
{
  public class MultiCube
  {
    VertexBuffer mVertexBuffer;
    IndexBuffer mIndexBuffer;
    /// <summary>
    /// Index list for one 14-index triangle strip over local corners 0 to 7, shared by every
    /// instance.
    /// </summary>
    static short[] mIndices = new short[] { 0, 1, 4, 5, 6, 1, 2, 0, 3, 4, 7, 6, 3, 2 };

    Device mDevice;
    int mCount;
    public int mId;

    public MultiCube (Device dev, int id)
    {
      mDevice = dev;
      mId = id;
    }

    ~MultiCube ()
    {
      Dispose ();
    }

    public void Dispose ()
    {
      if (mVertexBuffer != null)
      {
        mVertexBuffer.Dispose ();
        mVertexBuffer = null;
      }
      if (mIndexBuffer != null)
      {
        mIndexBuffer.Dispose ();
        mIndexBuffer = null;
      }
    }

    public void Create (Vector3[] vertices)
    {
      // Integer division, so 24 vertices give 3 cubes and 20 give 2; leftover vertices are
      // uploaded but not drawn.
      mCount = vertices.Length / 8;
      // Each Vector3 is three floats, 12 bytes, which matches the stride of 12 used in Draw.
      mVertexBuffer = new VertexBuffer (mDevice, vertices.Length * 12, SharpDX.Direct3D9.Usage.WriteOnly,
                                      SharpDX.Direct3D9.VertexFormat.Position, SharpDX.Direct3D9.Pool.Managed);

      DataStream vStream = mVertexBuffer.Lock (0, vertices.Length * 12, LockFlags.None);
      vStream.WriteRange (vertices);
      vStream.Close ();
      mVertexBuffer.Unlock ();

      // 28 bytes hold the 14 indices as 16-bit values.
      mIndexBuffer = new IndexBuffer (mDevice, 28, SharpDX.Direct3D9.Usage.WriteOnly, SharpDX.Direct3D9.Pool.Managed, true);
      DataStream iStream = mIndexBuffer.Lock (0, 28, LockFlags.None);
      iStream.WriteRange (mIndices, 0, 14);
      iStream.Close ();
      mIndexBuffer.Unlock ();
    }

    public void Draw ()
    {
      if (mVertexBuffer != null)
      {
        mDevice.SetStreamSource (0, mVertexBuffer, 0, 12);
        mDevice.Indices = mIndexBuffer;
        mDevice.VertexFormat = SharpDX.Direct3D9.VertexFormat.Position;
        for (int i = 0; i != mCount; ++i)
          mDevice.DrawIndexedPrimitive (SharpDX.Direct3D9.PrimitiveType.TriangleStrip, 8 * i, 0, 14, 0, 12);
      }
    }
  }

}
