// Stand-in for Eyeshot's Write3DPDF (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class Write3DPDF
    {
        public Write3DPDF(params object[] args) { }
        public dynamic DoWork(params object[] args) { return new StandIn(); }
    }
}
