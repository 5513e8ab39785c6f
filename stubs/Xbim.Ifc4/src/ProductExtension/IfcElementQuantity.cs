// Stand-in for Xbim.Ifc4's IfcElementQuantity entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Ifc4.Kernel;
using Xbim.Ifc4.QuantityResource;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcElementQuantity : IfcQuantitySet
    {
        public IfcLabel? MethodOfMeasurement { get; set; }
        public List<IfcPhysicalQuantity> Quantities { get; } = new List<IfcPhysicalQuantity>();
    }
}
