// Stand-in for Xbim.Ifc4's IfcFacetedBrep entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcFacetedBrep : IfcManifoldSolidBrep
    {
    }
}
