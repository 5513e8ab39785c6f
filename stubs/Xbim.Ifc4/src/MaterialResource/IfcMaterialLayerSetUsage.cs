// Stand-in for Xbim.Ifc4's IfcMaterialLayerSetUsage entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterialLayerSetUsage : IfcMaterialUsageDefinition
    {
        public IfcMaterialLayerSet ForLayerSet { get; set; }
        public IfcLayerSetDirectionEnum LayerSetDirection { get; set; }
        public IfcDirectionSenseEnum DirectionSense { get; set; }
        public IfcLengthMeasure OffsetFromReferenceLine { get; set; }
    }
}
