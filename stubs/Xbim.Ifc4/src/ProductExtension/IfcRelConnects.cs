// Stand-in for Xbim.Ifc4's IfcRelConnects entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.Kernel;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcRelConnects : IfcRelationship
    {
    }
}
