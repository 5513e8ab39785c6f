using System.Collections;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Collections
{
    /// <summary>
    /// Extension methods for <see cref="ArrayList"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class ArrayListExtension
    {
        /// <summary>
        /// Add <paramref name="toAdd"/> to <paramref name="this"/>.
        /// </summary>
        /// <param name="this">The this object.</param>
        /// <param name="toAdd">The object to add.</param>
        internal static void AddRangeEx ( this ArrayList @this, ICollection toAdd )
        {
            // Null or empty input is ignored, so AddRange is never called with null.
            if ( @this == null || toAdd.IsNullOrEmpty () ) return;

            @this.AddRange ( toAdd );
        }
    }
}
