// Stand-in for Eyeshot's OrientedBoundingRect (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Geometry
{
    public class OrientedBoundingRect
    {
        public dynamic Size { get; set; } = new StandIn();
        public dynamic GetVertices(params object[] args) { return new StandIn(); }
    }
}
