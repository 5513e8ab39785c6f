// Stand-in for Eyeshot's BlockReference (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Geometry;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Entities
{
    public class BlockReference : Entity
    {
        public string BlockName { get; set; }
        public Transformation Transformation { get; set; } = new Transformation();
        public BlockReference() { }
        public BlockReference(string blockName) { BlockName = blockName; }
        public dynamic Explode(params object[] args) { return new StandIn(); }
    }
}
