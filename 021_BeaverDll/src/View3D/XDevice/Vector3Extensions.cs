using SharpDX;
using BeaverDll.Common;

namespace BeaverDll.View3D.XDevice
{
    /// <summary>
    /// Lets a vertex position be compared with a model point, with the tolerance of
    /// VecXYZ.CompareLocation.
    /// </summary>
    public static class Vector3Extensions
    {
        public static bool CompareLocation(this Vector3 v, VecXYZ p)
        {
            return p.CompareLocation(v.X, v.Y, v.Z);
        }
    }
}
