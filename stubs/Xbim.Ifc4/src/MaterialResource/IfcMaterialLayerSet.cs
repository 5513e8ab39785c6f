// Stand-in for Xbim.Ifc4's IfcMaterialLayerSet entity (IFC4 schema): only the attributes this program sets or reads.
using System.Collections.Generic;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.MaterialResource
{
    public class IfcMaterialLayerSet : IfcMaterialDefinition
    {
        public List<IfcMaterialLayer> MaterialLayers { get; } = new List<IfcMaterialLayer>();
        public IfcLabel? LayerSetName { get; set; }
    }
}
