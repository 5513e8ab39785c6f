// Stand-in for Xbim.Ifc4's IfcArbitraryClosedProfileDef entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.GeometryResource;

namespace Xbim.Ifc4.ProfileResource
{
    public class IfcArbitraryClosedProfileDef : IfcProfileDef
    {
        public IfcCurve OuterCurve { get; set; }
    }
}
