// Stand-in for Eyeshot's BackgroundSettings (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class BackgroundSettings
    {
        public BackgroundSettings(params object[] args) { }
    }
}
