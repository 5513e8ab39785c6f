using System.Runtime.InteropServices;
using SharpDX.Direct3D9;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Line vertex: position and ARGB colour, 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PositionColored
    {
        public float X;
        public float Y;
        public float Z;
        public int C;

        public static readonly VertexFormat Format = VertexFormat.Position | VertexFormat.Diffuse;
    }
}
