// Stand-in for Xbim.Ifc4's IfcRelConnects entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcRelConnects : Xbim.Ifc4.Kernel.IfcRelationship
    {
    }
}
