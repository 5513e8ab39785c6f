// Stand-in for Xbim.Ifc4's IfcPropertySetDefinition entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.Kernel
{
    public class IfcPropertySetDefinition : IfcPropertyDefinition
    {
    }
}
