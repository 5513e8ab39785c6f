// Stand-in for Xbim.Ifc4's IfcAxis2Placement2D entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcAxis2Placement2D : IfcPlacement
    {
        public IfcCartesianPoint Location { get; set; }
        public IfcDirection RefDirection { get; set; }
    }
}
