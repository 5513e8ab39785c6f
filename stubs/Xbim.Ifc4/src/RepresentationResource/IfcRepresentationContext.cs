// Stand-in for Xbim.Ifc4's IfcRepresentationContext entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.RepresentationResource
{
    public class IfcRepresentationContext : PersistEntity
    {
    }
}
