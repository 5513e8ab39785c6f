#region Using Directives

using System;
using System.Diagnostics;

#endregion

namespace Dradeno.Core.Extension.NetFx
{

    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class LongExtension
    {

        #region Methods

        #region Reverse

        /// <summary>
        /// Returns the value as its negative counterpart.
        /// </summary>
        /// <param name="this">The value.</param>
        /// <returns>
        /// <see cref="Int64"/> - The negative equivalent value.
        /// </returns>
        internal static long Reverse(this long @this)
        {
            // Flips the sign in both directions: 7 becomes -7 and -7 becomes 7.
            if (@this > 0)
                return -Math.Abs(@this);

            // Math.Abs on long.MinValue throws OverflowException, because the positive counterpart
            // cannot be represented.
            return Math.Abs(@this);
        }

        #endregion

        #region IsEqualOrSmaller

        /// <summary>
        /// Determines whether the number is smaller than or equal to the 'then' value; default1 is 0.
        /// </summary>
        /// <param name="this">The number.</param>
        /// <param name="then">The then.</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if 'this' is &lt;= 'then'; otherwise FALSE.
        /// </returns>
        internal static bool IsEqualOrSmaller(this long @this, long then = 0)
        {
            // This is equivalent to <=. The default of 0 makes the call a non-positive check.
            return @this == then || @this < then;
        }

        #endregion

        #region IsZero

        /// <summary>
        /// Determines whether the value is zero.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if value is zero; otherwise FALSE.
        /// </returns>
        internal static bool IsZero(this long @this)
        {
            // Exact comparison with zero.
            return @this == 0;
        }

        #endregion

        #region FromMillisecondsToSeconds

        /// <summary>
        /// Returns 'seconds' from 'milliseconds'.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <returns>
        /// <see cref="System.Double"/> - The amount of seconds.
        /// </returns>
        internal static double FromMillisecondsToSeconds(this long @this)
        {
            // Multiplying by 0.001 produces a double, for example 1500 becomes 1.5. Very large
            // counts lose precision beyond double's 53-bit mantissa.
            return @this * 0.001;
        }

        #endregion

        #endregion

    }

}
