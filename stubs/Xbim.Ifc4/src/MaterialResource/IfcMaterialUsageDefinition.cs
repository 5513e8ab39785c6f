// Stand-in for Xbim.Ifc4's IfcMaterialUsageDefinition entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterialUsageDefinition : PersistEntity
    {
    }
}
