// Stand-in for Xbim.Ifc4.MeasureResource's IfcLabel defined type (IFC4 schema): one string value.
using Xbim.Common;

namespace Xbim.Ifc4.MeasureResource
{
    /// <summary>
    /// Wraps one string, converts implicitly to and from string, and prints it culture-invariantly.
    /// </summary>
    public struct IfcLabel : IExpressValueType
    {
        private string mValue;

        public IfcLabel(string value)
        {
            mValue = value;
        }

        public object Value
        {
            get { return mValue; }
        }

        public static implicit operator IfcLabel(string value)
        {
            return new IfcLabel(value);
        }

        public static implicit operator string(IfcLabel obj)
        {
            return obj.mValue;
        }

        public override string ToString()
        {
            return System.Convert.ToString(mValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
