// Stand-in for Eyeshot's WriteAutodeskParams (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class WriteAutodeskParams
    {
        public WriteAutodeskParams(params object[] args) { }
        public dynamic Format { get; set; } = new StandIn();
    }
}
