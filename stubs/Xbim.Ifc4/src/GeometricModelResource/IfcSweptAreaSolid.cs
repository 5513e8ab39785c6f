// Stand-in for Xbim.Ifc4's IfcSweptAreaSolid entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;
using Xbim.Ifc4.ProfileResource;

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcSweptAreaSolid : IfcSolidModel
    {
        public IfcProfileDef SweptArea { get; set; }
        public IfcAxis2Placement3D Position { get; set; }
    }
}
