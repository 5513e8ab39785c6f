// Stand-in for Xbim.Ifc4's IfcManifoldSolidBrep entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.TopologyResource;

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcManifoldSolidBrep : IfcSolidModel
    {
        public IfcClosedShell Outer { get; set; }
    }
}
