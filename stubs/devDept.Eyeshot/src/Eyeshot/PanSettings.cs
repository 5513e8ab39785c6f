// Stand-in for Eyeshot's PanSettings (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class PanSettings
    {
        public PanSettings(params object[] args) { }
    }
}
