// Stand-in for Eyeshot's Solid (a CAD renderer that is not to be had here): lets the code run, draws nothing.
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

namespace devDept.Eyeshot.Entities
{
    public class Solid : Entity
    {
        public class EdgeData { }
        public static dynamic Difference { get; set; }
        public dynamic ConvertToMesh(params object[] args) { return null; }
        public dynamic BoxMin { get; set; }
        public dynamic BoxSize { get; set; }
        public dynamic Vertices { get; set; }
        public dynamic Clone(params object[] args) { return null; }
        public dynamic TransformBy(params object[] args) { return null; }
    }
}
