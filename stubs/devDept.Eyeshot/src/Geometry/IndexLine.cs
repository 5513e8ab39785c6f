// Stand-in for Eyeshot's IndexLine (a CAD renderer that is not to be had here): lets the code run, draws nothing.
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
    public class IndexLine
    {
        public int V1 { get; set; }
        public int V2 { get; set; }
        public IndexLine() { }
        public IndexLine(int v1, int v2) { V1 = v1; V2 = v2; }
    }
}
