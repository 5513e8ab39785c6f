// Stand-in for Eyeshot's ReadSTL (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class ReadSTL : ReadFileAsync
    {
        public ReadSTL(string fileName, params object[] options) : base(fileName) { }
        public supportedLinearUnitsType SupportedLinearUnitsType { get; set; } = supportedLinearUnitsType.Millimeters;
    }
}
