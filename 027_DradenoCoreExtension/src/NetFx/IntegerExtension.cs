#region Using Directives

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security;

#endregion

namespace Dradeno.Core.Extension.NetFx
{
    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    internal static class IntegerExtension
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
        internal static long Reverse(this int @this)
        {
            // The result is widened to long, but the negation is computed in int first. Examples:
            // 3 becomes -3 and -3 becomes 3.
            return (@this > 0) ? -Math.Abs(@this) : Math.Abs(@this);
        }

        #endregion

        #region ToNumericStringMinLength

        /// <summary>
        /// Converts the value of the current Int32 object to its equivalent string representation enhanced by automatically sent filler characters by using '<see cref="StringExtension.ToNumericStringMinLength(System.String,System.Int32,System.Char)"/>'.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="minLength">The minimum equivalent string length.</param>
        /// <param name="autoIncrementStep">The automatically incremental value - Example<br /><br />- Current value = 10<br />- autoIncrementStep = 1<br />- continues with 11<br /><br />- given string length = 2<br />- then string length is 3.</param>
        /// <param name="filler">The filler.</param>
        /// <returns>
        /// <see cref="System.String"/> - The value of serialized, numeric string with fillers.
        /// </returns>
        internal static string ToNumericStringMinLength(this int @this, int minLength, int autoIncrementStep = 0, char filler = '0')
        {
            // Auto increment
            if(autoIncrementStep != 0)
                @this = (@this + autoIncrementStep);

            // The increment is applied before formatting, so 10 with step 1 and minLength 3 is
            // formatted from "11". Padding is delegated to the string overload.
            return @this.ToString().ToNumericStringMinLength(minLength, filler);
        }

        #endregion

        #region IsBetween

        /// <summary>
        /// Determines whether the numer is (in-) between given boundaries; default1 bondaries is -2.147.483.648 (<see cref="Int32.MinValue"/>) and 2.147.483.647 (<see cref="Int32.MaxValue"/>).
        /// </summary>
        /// <param name="this">The number.</param>
        /// <param name="min">The minimum boundary.</param>
        /// <param name="max">The maximum boundary.</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if number is (in-) between the given boundaries; otherwise FALSE
        /// </returns>
        internal static bool IsBetween(this int @this, int min = Int32.MinValue, int max = Int32.MaxValue)
        {
            // Both bounds are inclusive. With the default bounds, every int is in range.
            return @this >= min && @this <= max;
        }

        #endregion

        #region ToOperand

        /// <summary>
        /// Converts the 'multiplicand'-value, seen as 'incremental step', to an operand multiplicator.
        /// </summary>
        /// <param name="this">The number.</param>
        /// <returns>
        /// <see cref="System.Int32"/> - The operand.
        /// </returns>
        internal static int ToOperand(this int @this)
        {
            // Zero and negative inputs yield 0 rather than 10^0 = 1, so a non-positive step
            // produces a zero multiplicator.
            if (@this <= 0)
                return 0;

            // The result is 10 raised to the input: 1 gives 10 and 3 gives 1000. Int32 holds at
            // most 10^9, so inputs above 9 overflow silently in an unchecked context.
            int output = 10;
            for (int i = (@this - 1); i > 0; i--)
                output *= 10;

            return output;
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
        internal static bool IsEqualOrSmaller(this int @this, int then = 0)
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
        internal static bool IsZero(this int @this)
        {
            // Exact comparison with zero.
            return @this == 0;
        }

        #endregion

        #region GetPercentRateR

        /// <summary>
        /// Gets a rounded percentage by using '<see cref="DoubleExtension.GetPercentRateR(System.Double,System.Double,System.Int32)"/>'.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="baseValue">The base value.</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="System.Double"/> - The resulted, rounded percentage.
        /// </returns>
        internal static double GetPercentRateR(this int @this, int baseValue, int decimalDigits = 2)
        {
            // A zero base would make the percentage a division by zero, so 0 is returned instead.
            // Math.Round is still applied so that decimalDigits is range-checked the same way.
            if (IsZero(baseValue))
                return Math.Round(0d, decimalDigits);

            // Both ints convert to decimal without loss, so the rate is computed exactly before
            // rounding.
            double output = (double)DecimalExtension.GetPercentRateR(Convert.ToDecimal(@this), Convert.ToDecimal(baseValue), decimalDigits);
            return output;
        }

        #endregion

        #region RoundToNext

        /// <summary>
        /// Rounds up the value to the next step.
        /// </summary>
        /// <param name="this">The value.</param>
        /// <param name="interval">The incremental step size - e.g. 1000.</param>
        /// <returns>
        /// <see cref="Int32"/> - The rounded amount.
        /// </returns>
        internal static int RoundToNext(this int @this, int interval = 1000)
        {
            // Negative values are rejected explicitly, because ceiling rounding on them would
            // round toward zero instead of up.
            if (@this < 0)
                throw new ArgumentOutOfRangeException("this", "Negative values are not allowed.");
            if (interval <= 0)
                throw new ArgumentOutOfRangeException("interval", "The interval must be a positive value.");

            // Every value below one interval, including 0, maps to the interval itself. For
            // example, 0 and 999 both give 1000.
            if (@this < interval)
                return interval;

            // Ceiling in decimal avoids integer division truncation. For example, 1500 with
            // interval 1000 gives 2000, and 2000 stays 2000. A result above Int32.MaxValue throws
            // OverflowException on the cast.
            return (int)(Math.Ceiling((decimal)@this/(decimal)interval) * interval);
        }

        #endregion

        #endregion

    }

}
