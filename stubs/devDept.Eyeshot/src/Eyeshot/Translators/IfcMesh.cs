// Stand-in for Eyeshot's IfcMesh (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot.Translators
{
    /// <summary>
    /// Starts every IFC member as a StandIn, so GUID, properties and transformations hold nothing
    /// read from a file.
    /// </summary>
    public class IfcMesh : Mesh
    {
        public dynamic Identification { get; set; } = new StandIn();
        public dynamic Materials { get; set; } = new StandIn();
        public dynamic GUID { get; set; } = new StandIn();
        public dynamic Parent { get; set; } = new StandIn();
        public dynamic GlobalTransformation { get; set; } = new StandIn();
        public dynamic ConvertToSolid(params object[] args) { return new StandIn(); }
        public dynamic LocalTransformation { get; set; } = new StandIn();
        public dynamic Properties { get; set; } = new StandIn();
        public dynamic UpdateOrientedBoundingBox(params object[] args) { return new StandIn(); }
        public dynamic OrientedBounding { get; set; } = new StandIn();
        public dynamic Edges { get; set; } = new StandIn();
        public dynamic Axes { get; set; } = new StandIn();
        public dynamic Openings { get; set; } = new StandIn();
    }
}
