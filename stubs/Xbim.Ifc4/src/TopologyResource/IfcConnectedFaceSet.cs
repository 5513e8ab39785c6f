// Stand-in for Xbim.Ifc4's IfcConnectedFaceSet entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcConnectedFaceSet : IfcTopologicalRepresentationItem
    {
        public List<IfcFace> CfsFaces { get; } = new List<IfcFace>();
    }
}
