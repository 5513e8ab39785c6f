// Stand-in for Eyeshot's angularUnitsType (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Geometry
{
    public class angularUnitsType
    {
        public static dynamic Degrees { get; set; } = new StandIn();
    }
}
