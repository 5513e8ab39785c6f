// Stand-in for Xbim.Ifc4's IfcQuantityLength entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.QuantityResource
{
    public class IfcQuantityLength : IfcPhysicalSimpleQuantity
    {
        public IfcLengthMeasure LengthValue { get; set; }
    }
}
