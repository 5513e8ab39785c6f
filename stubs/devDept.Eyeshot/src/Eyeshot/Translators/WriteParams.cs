// Stand-in for Eyeshot's WriteParams (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Translators
{
    public class WriteParams
    {
        public WriteParams(params object[] args) { }
    }
}
