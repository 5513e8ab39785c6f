// Stand-in for Eyeshot's Mesh (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Geometry;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Entities
{
    /// <summary>
    /// Starts with no vertices or triangles, and TransformBy, MergeWith and ApplyMaterial change
    /// nothing, unlike Eyeshot, where they move, merge and paint the mesh.
    /// </summary>
    public class Mesh : Entity,IFace
    {
        public Point3D[] Vertices { get; set; } = new Point3D[0];
        public IndexTriangle[] Triangles { get; set; } = new IndexTriangle[0];
        public static dynamic natureType { get; set; } = new StandIn();
        public dynamic ApplyMaterial(params object[] args) { return new StandIn(); }
        public dynamic TransformBy(params object[] args) { return new StandIn(); }
        public dynamic LineTypeMethod { get; set; } = new StandIn();
        public dynamic LineWeightMethod { get; set; } = new StandIn();
        public dynamic LineWeight { get; set; } = new StandIn();
        public dynamic EdgeStyle { get; set; } = new StandIn();
        public static dynamic edgeStyleType { get; set; } = new StandIn();
        public dynamic MergeWith(params object[] args) { return new StandIn(); }
        public dynamic ConvertToSolid(params object[] args) { return new StandIn(); }
        public dynamic UpdateOrientedBoundingBox(params object[] args) { return new StandIn(); }
        public dynamic OrientedBounding { get; set; } = new StandIn();
        public dynamic Edges { get; set; } = new StandIn();
        public Mesh[] GetPolygonMeshes() { return new Mesh[] { this }; }
    }
}
