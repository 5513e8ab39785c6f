// Stand-in for Xbim.Ifc4's IfcProductDefinitionShape entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.RepresentationResource
{
    public class IfcProductDefinitionShape : IfcProductRepresentation
    {
    }
}
