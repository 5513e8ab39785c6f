// Stand-in for Xbim.Ifc4's IfcPoint entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcPoint : IfcGeometricRepresentationItem
    {
    }
}
