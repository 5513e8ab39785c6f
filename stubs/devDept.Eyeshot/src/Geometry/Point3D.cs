// Stand-in for Eyeshot's Point3D (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Geometry
{
    public class Point3D : Point2D
    {
        public double Z { get; set; }
        public Point3D() { }
        public Point3D(double x, double y, double z) : base(x, y) { Z = z; }
        public dynamic DistanceTo(params object[] args) { return new StandIn(); }
    }
}
