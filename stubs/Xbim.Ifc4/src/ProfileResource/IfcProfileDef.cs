// Stand-in for Xbim.Ifc4's IfcProfileDef entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;
using Xbim.Ifc4.Interfaces;
using Xbim.Ifc4.MeasureResource;

namespace Xbim.Ifc4.ProfileResource
{
    public class IfcProfileDef : PersistEntity
    {
        public IfcProfileTypeEnum ProfileType { get; set; }
        public IfcLabel? ProfileName { get; set; }
    }
}
