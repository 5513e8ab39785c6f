// Stand-in for Eyeshot's EyeshotCollection (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Collections.Generic;

namespace devDept.Eyeshot
{
    public class EyeshotCollection<T> : List<T>
    {
    }
}
