// Stand-in for Xbim.Ifc4's IfcPropertySingleValue entity (IFC4 schema): only the attributes this program sets or reads.
using Xbim.Common;

namespace Xbim.Ifc4.PropertyResource
{
    public class IfcPropertySingleValue : IfcSimpleProperty
    {
        public IExpressValueType NominalValue { get; set; }
    }
}
