// Stand-in for scConverterLib's ConverterClass (a PDF to CAD converter that is not to be had here):
// lets the code run, converts nothing and writes no file, as an unlicensed converter would.
namespace scConverterLib
{
    public class ConverterClass
    {
        public int DXFIgnoreWhiteAreas { get; set; }

        public void SetSerialNumber(string serialNumber)
        {
        }

        /// <summary>
        /// Gives 0: no file converted.
        /// </summary>
        public int PDFToCAD(string sourceFile, string targetFile, string format, int options)
        {
            return 0;
        }
    }
}
