// Stand-in for Xbim.Ifc4's IfcAxis2Placement3D entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcAxis2Placement3D : IfcPlacement
    {
        public IfcCartesianPoint Location { get; set; }
        public IfcDirection Axis { get; set; }
        public IfcDirection RefDirection { get; set; }
    }
}
