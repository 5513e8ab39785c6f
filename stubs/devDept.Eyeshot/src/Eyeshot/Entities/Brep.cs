// Stand-in for Eyeshot's Brep (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Geometry;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// ConvertToMesh, Regen and ConvertToSolid compute nothing and return a StandIn, where Eyeshot
    /// builds real geometry.
    /// </summary>
    public class Brep : Entity
    {
        public dynamic ConvertToMesh(params object[] args) { return new StandIn(); }
        public Brep(params object[] args) { }
        public dynamic Regen(params object[] args) { return new StandIn(); }
        public dynamic ConvertToSolid(params object[] args) { return new StandIn(); }
        public class Edge
        {
            public Edge(params object[] args) { }
            public int StartPointIndex { get; set; }
            public int EndPointIndex { get; set; }
        }
        public class Vertex : Point3D
        {
            public Vertex(double x, double y, double z) : base(x, y, z) { }
        }
        public class Face
        {
            public Face(params object[] args) { }
        }
        public class OrientedEdge
        {
            public OrientedEdge(params object[] args) { }
        }
        public class Loop
        {
            public Loop(params object[] args) { }
        }
    }
}
