// Stand-in for Xbim.Ifc4's IfcBuildingElement entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcBuildingElement : IfcElement
    {
    }
}
