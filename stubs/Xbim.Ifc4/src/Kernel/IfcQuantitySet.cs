// Stand-in for Xbim.Ifc4's IfcQuantitySet entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.Kernel
{
    public class IfcQuantitySet : IfcPropertySetDefinition
    {
    }
}
