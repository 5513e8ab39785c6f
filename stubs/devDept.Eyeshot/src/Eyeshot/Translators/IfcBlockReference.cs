// Stand-in for Eyeshot's IfcBlockReference (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Serialization;

namespace devDept.Eyeshot.Translators
{
    public class IfcBlockReference : BlockReference
    {
        public dynamic Explode(params object[] args) { return new StandIn(); }
        public IfcBlockReference(params object[] args) { }
        public dynamic Identification { get; set; } = new StandIn();
    }
}
