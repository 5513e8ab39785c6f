// Stand-in for Eyeshot's IfcMesh (a CAD renderer that is not to be had here): lets the code run, draws nothing.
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
    public class IfcMesh : Mesh
    {
        public dynamic Identification { get; set; }
        public dynamic Materials { get; set; }
        public dynamic GUID { get; set; }
        public dynamic Parent { get; set; }
        public dynamic GlobalTransformation { get; set; }
        public dynamic ConvertToSolid(params object[] args) { return null; }
        public dynamic LocalTransformation { get; set; }
        public dynamic Properties { get; set; }
        public dynamic UpdateOrientedBoundingBox(params object[] args) { return null; }
        public dynamic OrientedBounding { get; set; }
        public dynamic Edges { get; set; }
        public dynamic Axes { get; set; }
        public dynamic Openings { get; set; }
    }
}
