// Stand-in for Xbim.Ifc4's IfcFaceBound entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcFaceBound : IfcTopologicalRepresentationItem
    {
        public IfcLoop Bound { get; set; }
        public bool Orientation { get; set; }
    }
}
