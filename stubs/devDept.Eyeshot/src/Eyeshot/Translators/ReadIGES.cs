// Stand-in for Eyeshot's ReadIGES (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
    public class ReadIGES : ReadFileAsync
    {
        public ReadIGES(string fileName, params object[] options) : base(fileName) { }
        public linearUnitsType Units { get; set; } = linearUnitsType.Millimeters;
    }
}
