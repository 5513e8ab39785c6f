// Stand-in for WW.Cad's DxfHeader: the header variables the program reads and sets
// ($ACADVER, $INSUNITS, $EXTMIN, $EXTMAX, $CMLSCALE).
using WW.Math;

namespace WW.Cad.Model
{
    public class DxfHeader
    {
        public DxfVersion AcadVersion { get; set; }
        public DrawingUnits InsUnits { get; set; }
        public Point3D ExtMin { get; set; }
        public Point3D ExtMax { get; set; }
        public double CurrentMultilineScale { get; set; }

        public DxfHeader()
        {
            AcadVersion = DxfVersion.Dxf15;
            InsUnits = DrawingUnits.Unitless;
            CurrentMultilineScale = 1d;
        }
    }
}
