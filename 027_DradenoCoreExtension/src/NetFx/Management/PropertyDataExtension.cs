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

            // The indexer throws KeyNotFoundException for any CimType that is not in the table.
            var retVal = CimTypeExtension.Cim2TypeTable [ @this.Type ];
            if ( @this.IsArray ) retVal = retVal.MakeArrayType ();

            return retVal;
        }

        internal static Object CimTypeToSystemValue ( this PropertyData @this )
        {
            if ( @this == null || @this.Value == null ) return null;

            var type = @this.CimTypeToSystemType ();
            // CIM datetimes are strings in the form yyyyMMddHHmmss.ffffff followed by a UTC
            // offset. Only the first 21 characters are parsed, so the offset is dropped and the
            // result has DateTimeKind.Unspecified.
            if ( @this.Type == CimType.DateTime && @this.Value != null )
                return DateTime.ParseExact ( @this.Value.ToString ().Substring ( 0, "yyyyMMddHHmmss.ffffff".Length ), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture );
            else
                return Convert.ChangeType ( @this.Value, type );
        }
    }
}
