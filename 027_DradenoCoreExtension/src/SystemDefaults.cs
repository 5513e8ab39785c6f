/*
 * Shared default and maximum counts of decimal digits for plain, currency and percent numbers.
 */
namespace Dradeno.Core.Extension
{

    public static class SystemDefaults
    {
        public const byte DefaultDecimalDigits = 2;
        public const byte DefaultMaxDecimalDigits = 4;
        public const byte DefaultMaxCurrencyDecimalDigits = 2;
        public const byte DefaultMaxPercentDecimalDigits = 3;
    }
}
