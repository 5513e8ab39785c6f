// Stand-in for Eyeshot's displayType (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public enum displayType
    {
        Rendered
    }
}
