// Stand-in for Eyeshot's WriteParamsWithMaterials (a CAD renderer that is not to be had here): lets the code run, draws nothing.
using System;

namespace devDept.Eyeshot.Translators
{
    public class WriteParamsWithMaterials
    {
        public WriteParamsWithMaterials(params object[] args) { }
    }
}
