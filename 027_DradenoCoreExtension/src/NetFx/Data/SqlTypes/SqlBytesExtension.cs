using System;
using System.Data.SqlTypes;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Data.SqlTypes
{
    /// <summary>
    /// Extension methods for <see cref="SqlBytes"/>s are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class SqlBytesExtension
    {
        /// <summary>
        /// Converts the given <paramref name="this"/> instance to an array of <see cref="Byte"/>.
        /// </summary>
        /// <param name="this">The object to convert.</param>
        /// <returns>An array of <see cref="Byte"/> contains all the values in the given instance.</returns>
        internal static Byte[] ToByteArray ( this SqlBytes @this )
        {
            if ( @this == null ) return null;

            // Buffer is the underlying array and can be longer than Length, so it is returned
            // without copying or trimming.
            return @this.Buffer;
        }
    }
}
