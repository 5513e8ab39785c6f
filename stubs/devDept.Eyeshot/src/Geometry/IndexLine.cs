// Stand-in for Eyeshot's IndexLine (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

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
