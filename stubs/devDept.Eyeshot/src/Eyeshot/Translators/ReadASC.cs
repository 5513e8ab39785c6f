// Stand-in for Eyeshot's ReadASC (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class ReadASC : ReadFileAsync
    {
        public ReadASC(string fileName, params object[] options) : base(fileName) { }
        public supportedLinearUnitsType SupportedLinearUnitsType { get; set; } = supportedLinearUnitsType.Millimeters;
    }
}
