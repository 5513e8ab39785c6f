// Stand-in for Xbim.Ifc4's IfcPhysicalSimpleQuantity entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.QuantityResource
{
    public class IfcPhysicalSimpleQuantity : IfcPhysicalQuantity
    {
    }
}
