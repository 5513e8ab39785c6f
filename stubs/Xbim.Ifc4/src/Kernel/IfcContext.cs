// Stand-in for Xbim.Ifc4's IfcContext entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Ifc4.RepresentationResource;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.Kernel
{
    public class IfcContext : IfcObjectDefinition
    {
        public List<IfcRepresentationContext> RepresentationContexts { get; } = new List<IfcRepresentationContext>();
        public IfcUnitAssignment UnitsInContext { get; set; }
    }
}
