// Stand-in for Eyeshot's ReadIFC (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Geometry;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class ReadIFC : ReadFileAsync
    {
        public ReadIFC(string fileName, params object[] options) : base(fileName) { }
        public linearUnitsType Units { get; set; } = linearUnitsType.Millimeters;
        public dynamic Containers { get; set; } = new StandIn();
    }
}
