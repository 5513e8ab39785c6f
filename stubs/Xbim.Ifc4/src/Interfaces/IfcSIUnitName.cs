// Stand-in for Xbim.Ifc4.Interfaces' IfcSIUnitName (IFC4 schema).
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcSIUnitName
    {
        CUBIC_METRE,
        METRE,
        RADIAN,
        SQUARE_METRE
    }
}
