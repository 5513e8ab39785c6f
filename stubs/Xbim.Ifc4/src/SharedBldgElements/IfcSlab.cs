// Stand-in for Xbim.Ifc4's IfcSlab entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.SharedBldgElements
{
    public class IfcSlab : Xbim.Ifc4.ProductExtension.IfcBuildingElement
    {
    }
}
