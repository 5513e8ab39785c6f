// Stand-in for Xbim.Ifc4's IfcSpatialStructureElement entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.Kernel;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcSpatialStructureElement : IfcSpatialElement
    {
        public IfcElementCompositionEnum? CompositionType { get; set; }

        /// <summary>
        /// Places the element in this structure through its containment relation, made on first use.
        /// </summary>
        public void AddElement(IfcProduct element)
        {
            IfcRelContainedInSpatialStructure rel = System.Linq.Enumerable.FirstOrDefault(
                Model.Instances.OfType<IfcRelContainedInSpatialStructure>(), r => r.RelatingStructure == this);
            if (rel == null)
            {
                rel = Model.Instances.New<IfcRelContainedInSpatialStructure>();
                rel.RelatingStructure = this;
            }
            rel.RelatedElements.Add(element);
        }
    }
}
