/*
 * Maps a culture and a number format kind to a tuple of the culture's decimal digit count, a fixed
 * extended precision and a suffix symbol. Currency gives the currency digits, 2 and the currency
 * symbol. Percent gives the percent digits, 3 and the percent symbol. Any other kind, including
 * Default, gives the number digits, 4 and a null suffix.
 */
using System;
using System.Globalization;

using Dradeno.Core.Extension.Enums;

namespace Dradeno.Core.Extension.NetFx.Globalization
{
    /// <summary>
    /// Extension methods for <see cref="CultureInfo"/> class are defined here.
    /// </summary>
    internal static class CultureInfoExtension
    {
        internal static (Int32 Precision, Int32 PrecisionExtended, String Suffix) GetNumberFormatData ( this CultureInfo @this, NumberFormatType numberFormatType = NumberFormatType.Default )
        {
            // A null culture throws instead of yielding a default tuple.
            if ( @this == null )
                throw new ArgumentNullException ( nameof ( @this ) );

            switch ( numberFormatType )
            {
                case NumberFormatType.Currency:
                    return
                    (
                        @this.NumberFormat.CurrencyDecimalDigits,
                        2,
                        @this.NumberFormat.CurrencySymbol
                    );

                case NumberFormatType.Percent:
                    return
                    (
                        @this.NumberFormat.PercentDecimalDigits,
                        3,
                        @this.NumberFormat.PercentSymbol
                    );

                default:
                    return
                    (
                        @this.NumberFormat.NumberDecimalDigits,
                        4,
                        null
                    );
            }
        }
    }
}
