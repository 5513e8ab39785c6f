// Stand-in for Eyeshot's Read3DS (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;
using devDept.Eyeshot;

namespace devDept.Eyeshot.Translators
{
    public class Read3DS : ReadFileAsync
    {
        public Read3DS(string fileName, params object[] options) : base(fileName) { }
        public supportedLinearUnitsType SupportedLinearUnitsType { get; set; } = supportedLinearUnitsType.Millimeters;
    }
}
