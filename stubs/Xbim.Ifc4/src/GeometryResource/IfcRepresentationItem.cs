// Stand-in for Xbim.Ifc4's IfcRepresentationItem entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.GeometryResource
{
    public class IfcRepresentationItem : PersistEntity
    {
    }
}
