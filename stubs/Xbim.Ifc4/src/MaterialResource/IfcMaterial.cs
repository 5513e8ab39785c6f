// Stand-in for Xbim.Ifc4's IfcMaterial entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterial : IfcMaterialDefinition
    {
        public IfcLabel Name { get; set; }
    }
}
