// Stand-in for Xbim.Ifc4's IfcRelAggregates entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;

namespace Xbim.Ifc4.Kernel
{
    public class IfcRelAggregates : IfcRelDecomposes
    {
        public IfcObjectDefinition RelatingObject { get; set; }
        public List<IfcObjectDefinition> RelatedObjects { get; } = new List<IfcObjectDefinition>();
    }
}
