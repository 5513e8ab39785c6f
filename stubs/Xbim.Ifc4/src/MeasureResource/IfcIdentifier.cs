// Stand-in for Xbim.Ifc4.MeasureResource's IfcIdentifier defined type (IFC4 schema): one string value.
using Xbim.Common;

namespace Xbim.Ifc4.MeasureResource
{
    /// <summary>
    /// Wraps one string, converts implicitly to and from string, and prints it culture-invariantly.
    /// </summary>
    public struct IfcIdentifier : IExpressValueType
    {
        private string mValue;

        public IfcIdentifier(string value)
        {
            mValue = value;
        }

        public object Value
        {
            get { return mValue; }
        }

        public static implicit operator IfcIdentifier(string value)
        {
            return new IfcIdentifier(value);
        }

        public static implicit operator string(IfcIdentifier obj)
        {
            return obj.mValue;
        }

        public override string ToString()
        {
            return System.Convert.ToString(mValue, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
