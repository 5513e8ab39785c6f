// Stand-in for WW.Cad's DwgWriter: DWG is a closed binary format that this stand-in does not
// write; asking for it fails with NotSupportedException (the callers log it).
using WW.Cad.Model;

namespace WW.Cad.IO
{
    public class DwgWriter
    {
        public static void Write(string fileName, DxfModel model)
        {
            throw new System.NotSupportedException("DWG files cannot be written (" + fileName + "); save as DXF instead.");
        }
    }
}
