// Stand-in for Xbim.Ifc4's IfcRelVoidsElement entity (IFC4 schema): only the attributes this program sets or reads.

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcRelVoidsElement : IfcRelConnects
    {
        public IfcElement RelatingBuildingElement { get; set; }
        public IfcOpeningElement RelatedOpeningElement { get; set; }
    }
}
