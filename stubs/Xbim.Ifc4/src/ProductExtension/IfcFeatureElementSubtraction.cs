// Stand-in for Xbim.Ifc4's IfcFeatureElementSubtraction entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcFeatureElementSubtraction : IfcFeatureElement
    {
    }
}
