// Stand-in for Xbim.Ifc4's IfcParameterizedProfileDef entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;

namespace Xbim.Ifc4.ProfileResource
{
    public class IfcParameterizedProfileDef : IfcProfileDef
    {
        public IfcAxis2Placement2D Position { get; set; }
    }
}
