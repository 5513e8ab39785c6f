// Stand-in for Eyeshot's CoordinateSystemIcon (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class CoordinateSystemIcon
    {
        public CoordinateSystemIcon(params object[] args) { }
    }
}
