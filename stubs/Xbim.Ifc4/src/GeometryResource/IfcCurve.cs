// Stand-in for Xbim.Ifc4's IfcCurve entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcCurve : IfcGeometricRepresentationItem
    {
    }
}
