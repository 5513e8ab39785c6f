// Stand-in for Xbim.Ifc4's IfcPropertySet entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Ifc4.PropertyResource;

namespace Xbim.Ifc4.Kernel
{
    public class IfcPropertySet : IfcPropertySetDefinition
    {
        public List<IfcProperty> HasProperties { get; } = new List<IfcProperty>();
    }
}
