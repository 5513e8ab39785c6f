// Stand-in for Xbim.Ifc4's IfcPolyLoop entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Ifc4.GeometryResource;

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcPolyLoop : IfcLoop
    {
        public List<IfcCartesianPoint> Polygon { get; } = new List<IfcCartesianPoint>();
    }
}
