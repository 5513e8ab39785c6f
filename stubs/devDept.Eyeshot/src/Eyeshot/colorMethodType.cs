// Stand-in for Eyeshot's colorMethodType (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public enum colorMethodType
    {
        byLayer
    }
}
