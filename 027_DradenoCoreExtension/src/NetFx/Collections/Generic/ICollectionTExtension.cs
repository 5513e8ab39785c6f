using System.Collections.Generic;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Collections.Generic
{
    /// <summary>
    /// Extension methods for types derived from <see cref="ICollection{T}"/> interface are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class ICollectionTExtension
    {
        /// <summary>
        /// Clears the specified collection when it is not empty.
        /// </summary>
        /// <param name="this">The <see cref="ICollection{T}"/> instance to be cleared when not empty..</param>
        internal static void ClearWhenNotEmpty<T> ( this ICollection<T> @this )
        {
            // Null or already empty collections are left alone, so no Clear call, and no change
            // notification from it, happens.
            if ( @this.IsNullOrEmpty () ) return;

            @this.Clear ();
        }
    }
}
