// Stand-in for Eyeshot's RotateSettings (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class RotateSettings
    {
        public RotateSettings(params object[] args) { }
    }
}
