// Stand-in for Xbim.Ifc4's IfcFaceOuterBound entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcFaceOuterBound : IfcFaceBound
    {
    }
}
