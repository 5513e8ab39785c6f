// Stand-in for Eyeshot's linearUnitsType (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Geometry
{
    public enum linearUnitsType
    {
        Millimeters,
        Centimeters,
        Meters,
        Decameters,
        Kilometers
    }
}
