// Stand-in for Xbim.Ifc4's IfcSIUnit entity (IFC4 schema). Dimensions is derived and written as *.
using Xbim.Common;
using Xbim.Ifc4.Interfaces;

namespace Xbim.Ifc4.MeasureResource
{
    public class IfcSIUnit : PersistEntity
    {
        public IfcUnitEnum UnitType { get; set; }
        public IfcSIPrefix? Prefix { get; set; }
        public IfcSIUnitName Name { get; set; }
    }
}
