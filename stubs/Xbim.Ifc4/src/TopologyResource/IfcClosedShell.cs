// Stand-in for Xbim.Ifc4's IfcClosedShell entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.TopologyResource
{
    public class IfcClosedShell : IfcConnectedFaceSet
    {
    }
}
