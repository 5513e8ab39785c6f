// Stand-in for Xbim.Ifc4's IfcProfileDef entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.ProfileResource
{
    public class IfcProfileDef : PersistEntity
    {
    }
}
