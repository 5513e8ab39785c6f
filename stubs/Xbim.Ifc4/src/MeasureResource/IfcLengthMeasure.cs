// Stand-in for Xbim.Ifc4.MeasureResource's IfcLengthMeasure defined type (IFC4 schema): one double value.
using Xbim.Common;

namespace Xbim.Ifc4.MeasureResource
{
    /// <summary>
    /// Wraps one double, converts implicitly to and from double, and prints it culture-invariantly.
    /// </summary>
    public struct IfcLengthMeasure : IExpressValueType
    {
        private double mValue;

        public IfcLengthMeasure(double value)
        {
            mValue = value;
        }

        public object Value
        {
            get { return mValue; }
        }

        public static implicit operator IfcLengthMeasure(double value)
        {
            return new IfcLengthMeasure(value);
        }

        public static implicit operator double(IfcLengthMeasure obj)
        {
            return obj.mValue;
        }

        public override string ToString()
        {
            return System.Convert.ToString(mValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
