// Stand-in for Eyeshot's Polygon (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Entities
{
    public class Polygon : Entity
    {
    }
}
