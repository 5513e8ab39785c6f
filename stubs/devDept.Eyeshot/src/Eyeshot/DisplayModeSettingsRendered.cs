// Stand-in for Eyeshot's DisplayModeSettingsRendered (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class DisplayModeSettingsRendered
    {
        public DisplayModeSettingsRendered(params object[] args) { }
    }
}
