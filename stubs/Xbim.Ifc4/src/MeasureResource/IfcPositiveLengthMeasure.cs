// Stand-in for Xbim.Ifc4.MeasureResource's IfcPositiveLengthMeasure defined type (IFC4 schema): one double value.
using Xbim.Common;

namespace Xbim.Ifc4.MeasureResource
{
    /// <summary>
    /// Wraps one double, converts implicitly to and from double, and prints it with invariant
    /// culture.
    /// </summary>
    public struct IfcPositiveLengthMeasure : IExpressValueType
    {
        private double mValue;

        public IfcPositiveLengthMeasure(double value)
        {
            mValue = value;
        }

        public object Value
        {
            get { return mValue; }
        }

        public static implicit operator IfcPositiveLengthMeasure(double value)
        {
            return new IfcPositiveLengthMeasure(value);
        }

        public static implicit operator double(IfcPositiveLengthMeasure obj)
        {
            return obj.mValue;
        }

        public override string ToString()
        {
            return System.Convert.ToString(mValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
