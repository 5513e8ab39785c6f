// Stand-in for Xbim.Ifc4.Interfaces' IfcSIPrefix (IFC4 schema).
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcSIPrefix
    {
        MILLI
    }
}
