// Stand-in for Eyeshot's Write3DPdfParams (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Translators
{
    public class Write3DPdfParams
    {
        public Write3DPdfParams(params object[] args) { }
    }
}
