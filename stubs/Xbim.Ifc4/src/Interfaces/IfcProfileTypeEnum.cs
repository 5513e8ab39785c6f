// Stand-in for Xbim.Ifc4.Interfaces' IfcProfileTypeEnum (IFC4 schema).
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcProfileTypeEnum
    {
        CURVE,
        AREA
    }
}
