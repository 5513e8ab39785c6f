// Stand-in for Xbim.Ifc4's IfcGeometricRepresentationItem entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcGeometricRepresentationItem : IfcRepresentationItem
    {
    }
}
