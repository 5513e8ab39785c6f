// Stand-in for Eyeshot's DisplayModeSettings (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class DisplayModeSettings
    {
        public DisplayModeSettings(params object[] args) { }
    }
}
