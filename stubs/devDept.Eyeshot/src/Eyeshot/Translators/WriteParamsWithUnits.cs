// Stand-in for Eyeshot's WriteParamsWithUnits (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Translators
{
    public class WriteParamsWithUnits
    {
        public WriteParamsWithUnits(params object[] args) { }
    }
}
