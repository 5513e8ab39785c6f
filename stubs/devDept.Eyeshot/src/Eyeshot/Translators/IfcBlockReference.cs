// Stand-in for Eyeshot's IfcBlockReference (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace devDept.Eyeshot.Translators
{
    public class IfcBlockReference : BlockReference
    {
        public dynamic Explode(params object[] args) { return new StandIn(); }
        public IfcBlockReference(params object[] args) { }
        public dynamic Identification { get; set; } = new StandIn();
    }
}
