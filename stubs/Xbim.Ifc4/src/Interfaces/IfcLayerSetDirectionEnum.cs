// Stand-in for Xbim.Ifc4.Interfaces' IfcLayerSetDirectionEnum (IFC4 schema).
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcLayerSetDirectionEnum
    {
        AXIS1,
        AXIS2,
        AXIS3
    }
}
