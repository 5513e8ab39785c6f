// Stand-in for Xbim.Ifc4's IfcRelDefinesByProperties entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;

namespace Xbim.Ifc4.Kernel
{
    public class IfcRelDefinesByProperties : IfcRelDefines
    {
        public List<IfcObjectDefinition> RelatedObjects { get; } = new List<IfcObjectDefinition>();
        public IfcPropertySetDefinition RelatingPropertyDefinition { get; set; }
    }
}
