// Stand-in for Eyeshot's WriteWebGL (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class WriteWebGL
    {
        public WriteWebGL(params object[] args) { }
        public dynamic DoWork(params object[] args) { return new StandIn(); }
    }
}
