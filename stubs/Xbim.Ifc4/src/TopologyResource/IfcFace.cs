// Stand-in for Xbim.Ifc4's IfcFace entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcFace : IfcTopologicalRepresentationItem
    {
        public List<IfcFaceBound> Bounds { get; } = new List<IfcFaceBound>();
    }
}
