// Stand-in for Xbim.Ifc4's IfcTopologicalRepresentationItem entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcTopologicalRepresentationItem : Xbim.Ifc4.GeometryResource.IfcRepresentationItem
    {
    }
}
