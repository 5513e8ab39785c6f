// Stand-in for Eyeshot's ICurve (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Entities
{
    public interface ICurve
    {
    }
}
