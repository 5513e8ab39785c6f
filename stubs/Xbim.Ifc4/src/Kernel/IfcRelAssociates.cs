// Stand-in for Xbim.Ifc4's IfcRelAssociates entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;

namespace Xbim.Ifc4.Kernel
{
    public class IfcRelAssociates : IfcRelationship
    {
        public List<IfcRoot> RelatedObjects { get; } = new List<IfcRoot>();
    }
}
