// Stand-in for Xbim.Ifc4's IfcSolidModel entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcSolidModel : IfcGeometricRepresentationItem
    {
    }
}
