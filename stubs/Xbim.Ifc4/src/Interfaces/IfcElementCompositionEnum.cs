// Stand-in for Xbim.Ifc4.Interfaces' IfcElementCompositionEnum (IFC4 schema).
namespace Xbim.Ifc4.Interfaces
{
    public enum IfcElementCompositionEnum
    {
        COMPLEX,
        ELEMENT,
        PARTIAL
    }
}
