// Stand-in for Xbim.Common's IExpressValueType: a defined type (IfcLabel, IfcLengthMeasure ...)
// wrapping one plain value.
namespace Xbim.Common
{
    public interface IExpressValueType
    {
        object Value { get; }
    }
}
