// Stand-in for Xbim.Ifc4's IfcPolyline entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcPolyline : IfcBoundedCurve
    {
        public List<IfcCartesianPoint> Points { get; } = new List<IfcCartesianPoint>();
    }
}
