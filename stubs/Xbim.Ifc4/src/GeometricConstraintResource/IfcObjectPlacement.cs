// Stand-in for Xbim.Ifc4's IfcObjectPlacement entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.GeometricConstraintResource
{
    public class IfcObjectPlacement : PersistEntity
    {
    }
}
