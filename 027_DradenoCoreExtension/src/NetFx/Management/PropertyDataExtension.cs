/*
 * Converts a WMI property into a .NET type and value. CimTypeToSystemType looks up the CIM type in
 * the shared table and makes it an array type for array properties. CimTypeToSystemValue converts
 * with Convert.ChangeType to that type, except DateTime properties, whose strings are parsed one
 * by one.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Management;

namespace Dradeno.Core.Extension.NetFx.Management
{
    /// <summary>
    /// Extension methods for <see cref="PropertyData"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class PropertyDataExtension
    {
        internal static Type CimTypeToSystemType ( this PropertyData @this )
        {
            if ( @this == null ) return null;

            var retVal = CimTypeExtension.Cim2TypeTable [ @this.Type ];
            if ( @this.IsArray ) retVal = retVal.MakeArrayType ();

            return retVal;
        }

        internal static Object CimTypeToSystemValue ( this PropertyData @this )
        {
            if ( @this == null || @this.Value == null ) return null;

            var type = @this.CimTypeToSystemType ();
            if ( @this.Type == CimType.DateTime && @this.Value != null )
            {
                var values = @this.Value as String[];
                // A DateTime value that is not a string array is parsed from its string form.
                if ( values == null ) return CimDateTimeToSystemValue ( @this.Value.ToString () );
                var parsed = Array.ConvertAll<String, Object> ( values, CimDateTimeToSystemValue );
                // The element type comes from the first parsed value, which may be TimeSpan; an
                // empty array falls back to the table type.
                var result = Array.CreateInstance ( parsed.Length > 0 ? parsed [ 0 ].GetType () : type.GetElementType (), parsed.Length );
                Array.Copy ( parsed, result, parsed.Length );
                return result;
            }
            else
                return Convert.ChangeType ( @this.Value, type );
        }

        private static Object CimDateTimeToSystemValue ( String value )
        {
            // A colon at index 21 marks an interval, read as TimeSpan; otherwise the first 21
            // characters are parsed and the rest dropped.
            if ( value.Length > 21 && value [ 21 ] == ':' ) return ManagementDateTimeConverter.ToTimeSpan ( value );
            return DateTime.ParseExact ( value.Substring ( 0, "yyyyMMddHHmmss.ffffff".Length ), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture );
        }
    }
}
