/*
 * Holds a lookup table from WMI CIM property types to the .NET types that represent their values;
 * PropertyDataExtension reads it to pick a property's system type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;

namespace Dradeno.Core.Extension.NetFx.Management
{
    /// <summary>
    /// Extension methods for <see cref="CimType"/>s are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class CimTypeExtension
    {
        /// <summary>
        /// Real32 and Real64 both map to Decimal, Char16 maps to String, and Reference maps to
        /// Object. Looking up a CimType absent from this table through the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
        internal static readonly IDictionary<CimType, Type> Cim2TypeTable = new Dictionary<CimType, Type>
        {
            { CimType.Boolean, typeof ( Boolean ) },
            { CimType.Char16, typeof ( String ) },
            { CimType.DateTime, typeof ( DateTime ) },
            { CimType.Object, typeof ( Object ) },
            { CimType.Real32, typeof ( Decimal ) },
            { CimType.Real64, typeof ( Decimal ) },
            { CimType.Reference, typeof ( Object ) },
            { CimType.SInt16, typeof ( Int16 ) },
            { CimType.SInt32, typeof ( Int32 ) },
            { CimType.SInt64, typeof ( Int64 ) },
            { CimType.SInt8, typeof ( SByte ) },
            { CimType.String, typeof ( String ) },
            { CimType.UInt8, typeof ( Byte ) },
            { CimType.UInt16, typeof ( UInt16 ) },
            { CimType.UInt32, typeof ( UInt32 ) },
            { CimType.UInt64, typeof ( UInt64 ) },
        };
    }
}
