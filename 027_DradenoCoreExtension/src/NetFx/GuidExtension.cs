#region Using Directives

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Dradeno.Core.Extension.NetFx
{

    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class GuidExtension
    {

        #region Methods

        #region IsEmpty

        /// <summary>
        /// Determines whether the instance is '<see cref="Guid.Empty"/>' .
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if the instance is empty guid; otherwise, FALSE.
        /// </returns>
        internal static bool IsEmpty(this Guid @this)
        {
            // Empty means the all-zero Guid, so any other value is treated as set.
            return @this == Guid.Empty;
        }

        #endregion

        #region IsNullOrEmpty

        /// <summary>
        /// Determines whether the instance is 'null' or '<see cref="Guid.Empty"/>' .
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if the instance is null or empty guid; otherwise, FALSE.
        /// </returns>
        internal static bool IsNullOrEmpty(this Guid? @this)
        {
            // Null and the empty Guid both count as empty.
            return (@this.HasValue == false || @this.Value.IsEmpty());
        }

        #endregion

        #endregion

    }

}
