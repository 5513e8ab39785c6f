// Stand-in for Xbim.Ifc4's IfcMaterialDefinition entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterialDefinition : PersistEntity
    {
    }
}
