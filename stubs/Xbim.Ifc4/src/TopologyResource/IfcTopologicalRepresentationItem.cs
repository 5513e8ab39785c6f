// Stand-in for Xbim.Ifc4's IfcTopologicalRepresentationItem entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcTopologicalRepresentationItem : IfcRepresentationItem
    {
    }
}
