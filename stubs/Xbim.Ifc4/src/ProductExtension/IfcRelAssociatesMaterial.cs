// Stand-in for Xbim.Ifc4's IfcRelAssociatesMaterial entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;
using Xbim.Ifc4.Kernel;

namespace Xbim.Ifc4.ProductExtension
{
    public class IfcRelAssociatesMaterial : IfcRelAssociates
    {
        public PersistEntity RelatingMaterial { get; set; }
    }
}
