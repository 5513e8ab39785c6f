// Stand-in for Eyeshot's MaterialKeyedCollection (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using System.Collections.Generic;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public class MaterialKeyedCollection : List<Material>
    {
    }
}
