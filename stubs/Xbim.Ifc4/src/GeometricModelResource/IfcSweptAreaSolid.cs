// Stand-in for Xbim.Ifc4's IfcSweptAreaSolid entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.GeometricModelResource
{
    public class IfcSweptAreaSolid : IfcSolidModel
    {
    }
}
