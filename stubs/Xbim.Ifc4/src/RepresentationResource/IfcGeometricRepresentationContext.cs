// Stand-in for Xbim.Ifc4's IfcGeometricRepresentationContext entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.RepresentationResource
{
    public class IfcGeometricRepresentationContext : IfcRepresentationContext
    {
        public IfcLabel? ContextType { get; set; }
        public int CoordinateSpaceDimension { get; set; }
        public double? Precision { get; set; }
        public IfcAxis2Placement3D WorldCoordinateSystem { get; set; }
    }
}
