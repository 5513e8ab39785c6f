// Stand-in for Xbim.Ifc4's IfcRelContainedInSpatialStructure entity (IFC4 schema): the elements
// placed in a storey or building.
using System.Collections.Generic;
using Xbim.Ifc4.Kernel;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcRelContainedInSpatialStructure : IfcRelConnects
    {
        public List<IfcProduct> RelatedElements { get; } = new List<IfcProduct>();
        public IfcSpatialElement RelatingStructure { get; set; }
    }
}
