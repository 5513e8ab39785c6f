using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Data.SqlClient
{
    /// <summary>
    /// Extension methods for <see cref="SqlDataReader"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class SqlDataReaderExtension
    {
        /// <summary>
        /// Gets the value of the specified column as a <see cref="String"/>.
        /// </summary>
        /// <param name="this">Target <see cref="SqlDataReader"/> object.</param>
        /// <param name="ordinal">The zero-based column ordinal.</param>
        /// <returns>Check nullability of this call will return; if null, returns null, otherwise <see cref="String"/> object.</returns>
        internal static String GetStringEx ( this SqlDataReader @this, Int32 ordinal )
        {
            // There is no null guard here, so a null reader throws. The column must be a SQL
            // string type, otherwise GetSqlString throws.
            var eVal = @this.GetSqlString ( ordinal );

            return eVal.IsNull
                ? null
                : eVal.Value
            ;
        }
    }
}
