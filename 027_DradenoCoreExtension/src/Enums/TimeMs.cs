/*
 * Common durations as whole milliseconds, for timer delays and intervals. The largest, TwoWeeks,
 * is 1,209,600,000, which still fits in the int range of an enum.
 */
namespace Dradeno.Core.Extension.Enums
{
    /// <summary>
    /// Values in milliseconds representing most common time spans.
    /// </summary>
    internal enum TimeMs
    {
        /// <summary>
        /// -1 is the value System.Threading uses for an infinite timeout, and it is the default
        /// interval of TimerExT.
        /// </summary>
        Infinite = -1,
        Zero = 0,
        OneSecond = 1 * 1000,
        TwoSeconds = 2 * 1000,
        ThreeSeconds = 3 * 1000,
        FourSeconds = 4 * 1000,
        FiveSeconds = 5 * 1000,
        TenSeconds = 10 * 1000,
        ThirtySeconds = 30 * 1000,
        OneMinute = 1 * 60 * 1000,
        TwoMinutes = 2 * 60 * 1000,
        FiveMinutes = 5 * 60 * 1000,
        TenMinutes = 10 * 60 * 1000,
        FifteenMinutes = 15 * 60 * 1000,
        ThirtyMinutes = 30 * 60 * 1000,
        OneHour = 1 * 60 * 60 * 1000,
        /// <summary>
        /// 3,600,000 plus 1,800,000 gives 5,400,000.
        /// </summary>
        OneAndAHalfHour = 60 * 60 * 1000 + 30 * 60 * 1000,
        TwoHours = 2 * 60 * 60 * 1000,
        ThreeHours = 3 * 60 * 60 * 1000,
        FourHours = 4 * 60 * 60 * 1000,
        FiveHours = 5 * 60 * 60 * 1000,
        SixHours = 6 * 60 * 60 * 1000,
        SevenHours = 7 * 60 * 60 * 1000,
        EightHours = 8 * 60 * 60 * 1000,
        NineHours = 9 * 60 * 60 * 1000,
        TenHours = 10 * 60 * 60 * 1000,
        ElevenHours = 11 * 60 * 60 * 1000,
        OneHalfDay = 12 * 60 * 60 * 1000,
        /// <summary>
        /// Built from other members: 43,200,000 plus 21,600,000 gives 64,800,000.
        /// </summary>
        EighteenHours = OneHalfDay + SixHours,
        OneDay = 1 * 24 * 60 * 60 * 1000,
        TwoDays = 2 * 24 * 60 * 60 * 1000,
        ThreeDays = 3 * 24 * 60 * 60 * 1000,
        FourDays = 4 * 24 * 60 * 60 * 1000,
        OneWeek = 1 * 7 * 24 * 60 * 60 * 1000,
        TwoWeeks = 2 * 7 * 24 * 60 * 60 * 1000
    }
}
