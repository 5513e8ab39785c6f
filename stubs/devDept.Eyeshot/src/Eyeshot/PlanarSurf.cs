// Stand-in for Eyeshot's PlanarSurf (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class PlanarSurf : AnalyticSurf
    {
        public PlanarSurf(params object[] args) { }
    }
}
