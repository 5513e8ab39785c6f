// Stand-in for Eyeshot's Grid (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class Grid
    {
        public Grid(params object[] args) { }
    }
}
