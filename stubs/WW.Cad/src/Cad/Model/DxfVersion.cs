// Stand-in for WW.Cad's DxfVersion: the file version written as $ACADVER.
namespace WW.Cad.Model
{
    public enum DxfVersion
    {
        Dxf12,
        Dxf15,
        Dxf18,
        Dxf21,
        Dxf24,
        Dxf27,
        Dxf32
    }
}
