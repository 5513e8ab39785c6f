// Stand-in for Xbim.Ifc4's IfcPhysicalQuantity entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.QuantityResource
{
    public class IfcPhysicalQuantity : PersistEntity
    {
        public IfcLabel Name { get; set; }
        public IfcText? Description { get; set; }
    }
}
