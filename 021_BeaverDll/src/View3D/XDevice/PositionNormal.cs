/*
 * Vertex layout of a position followed by a normal, six floats; Format tells Direct3D 9 this same
 * order.
 */
using System.Runtime.InteropServices;
using SharpDX.Direct3D9;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Lit surface vertex: position and normal, 24 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PositionNormal
    {
        public float X;
        public float Y;
        public float Z;
        /// <summary>
        /// The normal follows the position, as Format's Position then Normal order requires.
        /// </summary>
        public float Nx;
        public float Ny;
        public float Nz;

        public static readonly VertexFormat Format = VertexFormat.Position | VertexFormat.Normal;
    }
}
