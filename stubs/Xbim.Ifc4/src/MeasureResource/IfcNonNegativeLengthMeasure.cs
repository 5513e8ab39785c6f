// Stand-in for Xbim.Ifc4.MeasureResource's IfcNonNegativeLengthMeasure defined type (IFC4 schema): one double value.
using Xbim.Common;

namespace Xbim.Ifc4.MeasureResource
{
    /// <summary>
    /// Wraps one double, converts implicitly to and from double, and prints it with invariant
    /// culture.
    /// </summary>
    public struct IfcNonNegativeLengthMeasure : IExpressValueType
    {
        private double mValue;

        public IfcNonNegativeLengthMeasure(double value)
        {
            mValue = value;
        }

        public object Value
        {
            get { return mValue; }
        }

        public static implicit operator IfcNonNegativeLengthMeasure(double value)
        {
            return new IfcNonNegativeLengthMeasure(value);
        }

        public static implicit operator double(IfcNonNegativeLengthMeasure obj)
        {
            return obj.mValue;
        }

        public override string ToString()
        {
            return System.Convert.ToString(mValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
