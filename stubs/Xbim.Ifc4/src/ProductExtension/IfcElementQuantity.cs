// Stand-in for Xbim.Ifc4's IfcElementQuantity entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcElementQuantity : Xbim.Ifc4.Kernel.IfcQuantitySet
    {
    }
}
