/*
 * Vertex layout of a position, a normal and a colour; Format names the elements in this order for
 * Direct3D 9.
 */
using System.Runtime.InteropServices;
using SharpDX.Direct3D9;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Face vertex: position, normal and ARGB colour, 28 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PositionNormalColored
    {
        public float X;
        public float Y;
        public float Z;
        public float Nx;
        public float Ny;
        public float Nz;
        /// <summary>
        /// Packed ARGB colour as an int, placed after the normal where Format's Diffuse element
        /// expects it.
        /// </summary>
        public int C;

        public static readonly VertexFormat Format = VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse;
    }
}
