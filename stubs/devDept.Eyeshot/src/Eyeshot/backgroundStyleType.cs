// Stand-in for Eyeshot's backgroundStyleType (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public enum backgroundStyleType
    {
        Gradient
    }
}
