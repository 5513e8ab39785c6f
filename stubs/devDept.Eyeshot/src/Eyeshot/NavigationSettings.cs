// Stand-in for Eyeshot's NavigationSettings (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class NavigationSettings
    {
        public NavigationSettings(params object[] args) { }
    }
}
