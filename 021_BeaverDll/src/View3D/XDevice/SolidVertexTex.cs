using System.Runtime.InteropServices;
using SharpDX;
using SharpDX.Direct3D9;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Textured solid vertex: position, normal and one texture coordinate pair, 32 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SolidVertexTex
    {
        public Vector3 P;
        public Vector3 N;
        public float Tu;
        public float Tv;

        public static readonly VertexFormat Format = VertexFormat.Position | VertexFormat.Normal | VertexFormat.Texture1;
    }
}
