// Stand-in for Eyeshot's Line (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Entities
{
    public class Line : Entity,ICurve
    {
        public Line(params object[] args) { }
    }
}
