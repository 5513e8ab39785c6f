// Stand-in for Eyeshot's ViewCubeIcon (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public class ViewCubeIcon
    {
        public ViewCubeIcon(params object[] args) { }
    }
}
