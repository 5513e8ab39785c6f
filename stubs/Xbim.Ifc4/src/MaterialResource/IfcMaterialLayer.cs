// Stand-in for Xbim.Ifc4's IfcMaterialLayer entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterialLayer : IfcMaterialDefinition
    {
        public IfcMaterial Material { get; set; }
        public IfcNonNegativeLengthMeasure LayerThickness { get; set; }
        public IfcLabel? Name { get; set; }
    }
}
