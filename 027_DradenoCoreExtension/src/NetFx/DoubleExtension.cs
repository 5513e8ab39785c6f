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
    public static class DoubleExtension
    {

        #region Methods

        #region GetDecimalDigitsCount

        /// <summary>
        /// Gets the amount of decimal digits.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <returns>
        /// <see cref="Byte"/> - The amount of decimal digits.
        /// </returns>
        internal static byte GetDecimalDigitsCount(this double @this)
        {
            // The cast to decimal throws OverflowException for NaN, infinities and magnitudes
            // beyond the decimal range, so the digit count is only defined for finite values that
            // decimal can hold.
            byte output = DecimalExtension.GetDecimalDigitsCount((decimal)@this);
            return output;
        }

        /// <summary>
        /// Gets the amount of decimal digits.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="decimalDigits">OUT - The amount of decimal digits.</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if call was successfully and amount of decimal digits is assigne; otherwise FALSE.
        /// </returns>
        internal static bool GetDecimalDigitsCount(this double? @this, out byte decimalDigits)
        {
            // The out value is set to 0 before the null check, so callers always read a defined
            // value even when the method returns FALSE.
            decimalDigits = 0;

            // A null input is reported as failure rather than as zero digits, so the caller can
            // tell "no value" apart from "whole number".
            if (@this.HasValue == false)
                return false;

            // This calls the non-nullable overload, which goes through the decimal conversion and
            // shares its overflow behaviour.
            decimalDigits = GetDecimalDigitsCount(@this.Value);
            return true;
        }

        #endregion

        #region GetPercentRateR

        /// <summary>
        /// Gets a rounded percentage.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="baseValue">The base value.</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="System.Double"/> - The resulted, rounded percentage.
        /// </returns>
        internal static double GetPercentRateR(this double @this, double baseValue, int decimalDigits = 2)
        {
            // The work is done in decimal and the result is converted back to double. Both
            // operands must therefore fit the decimal range, and the returned double may not
            // exactly equal the decimal result.
            double output = (double)DecimalExtension.GetPercentRateR((decimal)@this, (decimal)baseValue, decimalDigits);
            return output;
        }

        #endregion

        #region HasMoreThenDecimalDigits

        /// <summary>
        /// Determines whether instance would be round able.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if has more than given amount of decimal digists; otherwise FALSE.
        /// </returns>
        internal static bool HasMoreThenDecimalDigits(this double @this, int decimalDigits)
        {
            // The check runs on the decimal form of the value, not on the binary double, so the
            // digit count follows decimal's representation of the number.
            return DecimalExtension.HasDecimalDigits((decimal)@this, decimalDigits);
        }

        #endregion

        #region IsZero

        /// <summary>
        /// Determines whether the value is zero.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <returns>
        /// <see cref="Boolean"/> - TRUE if valu is zero; otherwise FALSE.
        /// </returns>
        internal static bool IsZero(this double @this)
        {
            // This is an exact comparison with no tolerance, so a computed value like 0.1 + 0.2 -
            // 0.3 is not treated as zero. Negative zero does compare equal to zero.
            return @this == 0;
        }

        #endregion

        #region MultiplyWith

        /// <summary>
        /// Multiplicates the with the specified multiplicator.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="multiplicator">The multiplicator.</param>
        /// <returns>
        /// <see cref="Double"/> - The resulted value.
        /// </returns>
        internal static double MultiplyWith(this double @this, double multiplicator)
        {
            // The multiplication runs in decimal to avoid binary rounding artefacts. Both factors
            // must fit decimal, or the cast throws OverflowException.
            double output = (double)DecimalExtension.MultiplyWith((decimal)@this, (decimal)multiplicator);
            return output;
        }

        #endregion

        #region MultiplyWithBR

        /// <summary>
        /// Multiplicates with the specified multiplicator.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="multiplicator">The multiplicator.</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="Double"/> - The resulted value.
        /// </returns>
        internal static double MultiplyWithBR(this double @this, double multiplicator, int decimalDigits = 2)
        {
            // The 'BR' variant is delegated to decimal. RoundBR below uses AwayFromZero, while
            // Round uses ToEven.
            double output = (double)DecimalExtension.MultiplyWithBR((decimal)@this, (decimal)multiplicator, decimalDigits);
            return output;
        }

        #endregion

        #region MultiplyWithR

        /// <summary>
        /// Multiplicates with the specified multiplicator.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="multiplicator">The multiplicator.</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="Double"/> - The resulted value.
        /// </returns>
        internal static double MultiplyWithR(this double @this, double multiplicator, int decimalDigits = 2)
        {
            // The 'R' variant is delegated to decimal, and the rounded result is converted back to
            // double.
            double output = (double)DecimalExtension.MultiplyWithR((decimal)@this, (decimal)multiplicator, decimalDigits);
            return output;
        }

        #endregion

        #region Reverse

        /// <summary>
        /// Returns the value as its negative counterpart.
        /// </summary>
        /// <param name="this">The value.</param>
        /// <returns>
        /// <see cref="Double"/> - The negative equivalent value.
        /// </returns>
        internal static double Reverse(this double @this)
        {
            // Despite the summary, this flips the sign in both directions: 5 becomes -5 and -5
            // becomes 5. Zero stays zero.
            if (@this > 0)
                return -Math.Abs(@this);

            return Math.Abs(@this);
        }

        #endregion

        #region Round

        /// <summary>
        /// Rounds the specified value - '<see cref="Math.Round(System.Double, System.Int32)"/>' style.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="System.Double"/> - The rounded value.
        /// </returns>
        internal static double Round(this double @this, int decimalDigits = 2)
        {
            // Banker's rounding sends a midpoint to the even digit, for example 2.5 to 2 with zero
            // digits. The binary value of a literal such as 2.675 may not be an exact midpoint, so
            // the result can differ from decimal rounding.
            double value = Math.Round(@this, decimalDigits, MidpointRounding.ToEven);
            return value;
        }

        /// <summary>
        /// Rounds the specified value - 'Away From Zero' style.
        /// </summary>
        /// <param name="this">This instance (to use as extension method).</param>
        /// <param name="decimalDigits">The decimal digits.</param>
        /// <returns>
        /// <see cref="System.Double"/> - The rounded value.
        /// </returns>
        internal static double RoundBR(this double @this, int decimalDigits = 2)
        {
            // Midpoints move away from zero, for example 2.5 to 3 and -2.5 to -3 with zero digits.
            // Math.Round accepts only 0 to 15 digits and throws ArgumentOutOfRangeException
            // outside that range.
            double value = Math.Round(@this, decimalDigits, MidpointRounding.AwayFromZero);
            return value;
        }

        #endregion

        #region TrimDecimalDigits

        /// <summary>
        /// Trims digits after the comma to the specified count.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="decimalDigits">How many decimal digits are allowed - Example<br /><br />- 0: No decimal digits are allowed<br />- 1: Only one decimal digit is allowed.</param>
        /// <returns>
        /// <see cref="double"/> - The trimmed value.
        /// </returns>
        internal static double TrimDecimalDigits(this double @this, int decimalDigits)
        {
            // Trimming is done on the decimal form and then converted back, so the returned double
            // may not exactly equal the trimmed decimal.
            double output = (double)DecimalExtension.TrimDecimalDigits((decimal)@this, decimalDigits);
            return output;
        }

        #endregion

        #endregion

    }

}
