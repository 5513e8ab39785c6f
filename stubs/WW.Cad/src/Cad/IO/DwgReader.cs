// Stand-in for WW.Cad's DwgReader: DWG is a closed binary format that this stand-in does not
// read; asking for it fails with NotSupportedException (the callers log it).
using WW.Cad.Model;

namespace WW.Cad.IO
{
    public class DwgReader
    {
        public static DxfModel Read(string fileName)
        {
            throw new System.NotSupportedException("DWG files cannot be read (" + fileName + "); open a DXF file instead.");
        }
    }
}
