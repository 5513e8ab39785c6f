// Stand-in for Xbim.Ifc4's IfcDoor entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.ProductExtension;

namespace Xbim.Ifc4.SharedBldgElements
{
    public class IfcDoor : IfcBuildingElement
    {
    }
}
