// Stand-in for Eyeshot's WriteAutodesk (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class WriteAutodesk
    {
        public WriteAutodesk(params object[] args) { }
        public static dynamic formatType { get; set; } = new StandIn();
        public dynamic DoWork(params object[] args) { return new StandIn(); }
    }
}
