// Stand-in for Eyeshot's Brep (a CAD renderer that is not to be had here): lets the code run, draws nothing.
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
    public class Brep : Entity
    {
        public class Edge { }
        public dynamic ConvertToMesh(params object[] args) { return null; }
        public class Vertex { }
        public class Face { }
        public class OrientedEdge { }
        public class Loop { }
        public Brep(params object[] args) { }
        public dynamic Regen(params object[] args) { return null; }
        public dynamic ConvertToSolid(params object[] args) { return null; }
    }
}
