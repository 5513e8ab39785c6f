// Stand-in for Eyeshot's mouseButtonsZPR (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot
{
    public enum mouseButtonsZPR
    {
        Right,
        Middle,
        Left
    }
}
