// Stand-in for Xbim.Ifc4's IfcPlacement entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcPlacement : IfcGeometricRepresentationItem
    {
    }
}
