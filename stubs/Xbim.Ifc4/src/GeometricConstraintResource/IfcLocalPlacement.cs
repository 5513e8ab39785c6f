// Stand-in for Xbim.Ifc4's IfcLocalPlacement entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;

namespace Xbim.Ifc4.GeometricConstraintResource
{
    public class IfcLocalPlacement : IfcObjectPlacement
    {
        public IfcObjectPlacement PlacementRelTo { get; set; }
        public IfcPlacement RelativePlacement { get; set; }
    }
}
