// Stand-in for Xbim.Ifc4's IfcObjectDefinition entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.Kernel
{
    public class IfcObjectDefinition : IfcRoot
    {
    }
}
