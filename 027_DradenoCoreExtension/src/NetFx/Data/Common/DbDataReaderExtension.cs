using System;
using System.Data.Common;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Data.Common
{
    /// <summary>
    /// Extension methods for <see cref="DbDataReader"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class DbDataReaderExtension
    {
        /// <summary>
        /// Gets the value of the specified column as a <see cref="String"/>.
        /// </summary>
        /// <param name="this">Target <see cref="DbDataReader"/> object.</param>
        /// <param name="column">The Name of the column to find.</param>
        /// <returns>Check nullability of this call will return; if null, returns null, otherwise <see cref="String"/> object.</returns>
        internal static String GetStringEx ( this DbDataReader @this, String column )
        {
            if ( @this == null || column.IsNullOrEmpty () ) return null;

            // GetOrdinal throws IndexOutOfRangeException when the column name is not found.
            var ordinal = @this.GetOrdinal ( column );
            var retVal = @this.GetValue ( ordinal );

            // The as cast gives null for non-string columns as well, so null does not always mean
            // a database NULL.
            return retVal != DBNull.Value ? retVal as String : null;
        }

        /// <summary>
        /// Gets the value of the specified column as an <see cref="Int32"/>.
        /// </summary>
        /// <param name="this">Target <see cref="DbDataReader"/> object.</param>
        /// <param name="column">The Name of the column to find.</param>
        /// <returns>Check nullability of this call will return; if null, returns -1, otherwise <see cref="Int32"/> object.</returns>
        internal static Int32 GetInt32Ex ( this DbDataReader @this, String column )
        {
            if ( @this == null || column.IsNullOrEmpty () ) return -1;

            var ordinal = @this.GetOrdinal ( column );
            var retVal = @this.GetValue ( ordinal );

            // -1 marks both a missing reader or name and a database NULL, so it cannot be told
            // apart from a stored -1. A non-Int32 value in the column makes the unboxing cast
            // throw.
            return retVal != DBNull.Value ? ( Int32 ) retVal : -1;
        }
    }
}
