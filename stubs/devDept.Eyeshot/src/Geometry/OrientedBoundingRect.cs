// Stand-in for Eyeshot's OrientedBoundingRect (a CAD renderer that is not to be had here): lets the code run, draws nothing.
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

namespace devDept.Geometry
{
    public class OrientedBoundingRect
    {
        public dynamic Size { get; set; } = new StandIn();
        public dynamic GetVertices(params object[] args) { return new StandIn(); }
    }
}
