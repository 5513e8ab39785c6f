// Stand-in for Xbim.Ifc4.Interfaces' IfcDirectionSenseEnum (IFC4 schema).
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcDirectionSenseEnum
    {
        POSITIVE,
        NEGATIVE
    }
}
