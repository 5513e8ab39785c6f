// Stand-in for Xbim.Ifc4's IfcSimpleProperty entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.PropertyResource
{
    public class IfcSimpleProperty : IfcProperty
    {
    }
}
