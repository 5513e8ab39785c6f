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
    internal static class DecimalExtension
    {

        #region Methods

        /// <summary>
        /// Gets the amount of decimal digits; trailing zeros do not count.
        /// </summary>
        internal static byte GetDecimalDigitsCount(this decimal @this)
        {
            byte count = 0;
            while (@this != decimal.Truncate(@this))
            {
                @this *= 10;
                count++;
            }

            return count;
        }

        /// <summary>
        /// Gets the percentage of 'this' in the base value, rounded to the decimal digits; a zero
        /// base gives 0.
        /// </summary>
        internal static decimal GetPercentRateR(this decimal @this, decimal baseValue, int decimalDigits = 2)
        {
            if (baseValue == 0)
                return 0;

            return Math.Round(@this / baseValue * 100, decimalDigits, MidpointRounding.ToEven);
        }

        /// <summary>
        /// Determines whether 'this' has more than the given amount of decimal digits.
        /// </summary>
        internal static bool HasDecimalDigits(this decimal @this, int decimalDigits)
        {
            return GetDecimalDigitsCount(@this) > decimalDigits;
        }

        internal static decimal MultiplyWith(this decimal @this, decimal multiplicator)
        {
            return @this * multiplicator;
        }

        /// <summary>
        /// Multiplies and rounds 'Away From Zero' style.
        /// </summary>
        internal static decimal MultiplyWithBR(this decimal @this, decimal multiplicator, int decimalDigits = 2)
        {
            return Math.Round(@this * multiplicator, decimalDigits, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Multiplies and rounds '<see cref="Math.Round(decimal, int)"/>' style.
        /// </summary>
        internal static decimal MultiplyWithR(this decimal @this, decimal multiplicator, int decimalDigits = 2)
        {
            return Math.Round(@this * multiplicator, decimalDigits, MidpointRounding.ToEven);
        }

        /// <summary>
        /// Cuts the digits after the given amount of decimal digits off, without rounding.
        /// </summary>
        internal static decimal TrimDecimalDigits(this decimal @this, int decimalDigits)
        {
            var factor = (decimal)Math.Pow(10, decimalDigits);
            return decimal.Truncate(@this * factor) / factor;
        }

        #endregion

    }

}
