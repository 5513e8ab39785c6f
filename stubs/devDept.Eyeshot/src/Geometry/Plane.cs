// Stand-in for Eyeshot's Plane (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Geometry
{
    public class Plane
    {
        public Plane(params object[] args) { }
    }
}
