// Stand-in for Eyeshot's backfaceColorMethodType (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Drawing;

namespace devDept.Eyeshot
{
    public enum backfaceColorMethodType
    {
        Single
    }
}
