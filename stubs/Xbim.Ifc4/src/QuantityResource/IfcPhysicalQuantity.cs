// Stand-in for Xbim.Ifc4's IfcPhysicalQuantity entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.QuantityResource
{
    public class IfcPhysicalQuantity : PersistEntity
    {
    }
}
