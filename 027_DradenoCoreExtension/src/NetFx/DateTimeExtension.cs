#region Using Directives

using Dradeno.Core.Extension.Enums;

using System;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Dradeno.Core.Extension.NetFx
{

    /// <summary>
    /// Provides extension methods.
    /// </summary>
    [DebuggerStepThrough()]
    public static class DateTimeExtension
    {

        #region Methods

        /* Formatting based on the specified format:
         * Output formats: http://msdn2.microsoft.com/en-us/library/az4se3k1.aspx
         * Sample result: http://msdn2.microsoft.com/en-us/library/ee372286(VS.80).aspx */

        #region Format Patterns

        /// <summary>
        /// Gets the 'shortest-time' format based on the specified format (t)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternShortTime
        {
            // The composite-format patterns below are meant for String.Format with a single
            // argument at index 0. Their output depends on the current culture, except for r, s
            // and u, which are culture-invariant.
            get { return "{0:t}"; }
        }

        /// <summary>
        /// Gets the 'shortest-date' format based on the specified format (d)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternShortDate
        {
            get { return "{0:d}"; }
        }

        /// <summary>
        /// Gets the 'longest-time' format based on the specified format (T)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternLongTime
        {
            get { return "{0:T}"; }
        }

        /// <summary>
        /// Gets the 'longest-date' format based on the specified format (D)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternLongDate
        {
            get { return "{0:D}"; }
        }

        /// <summary>
        /// Gets the 'long-date-shortest-time' format based on the specified format (f)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternLongDateShortTime
        {
            get { return "{0:f}"; }
        }

        /// <summary>
        /// Gets the 'full-date-time' format based on the specified format (F)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternFullDateTime
        {
            get { return "{0:F}"; }
        }

        /// <summary>
        /// Gets the 'short-date-shortest-time' format based on the specified format (g)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternShortDateShortTime
        {
            get { return "{0:g}"; }
        }

        /// <summary>
        /// Gets the 'short-date-longest-time' format based on the specified format (G)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternShortDateLongTime
        {
            get { return "{0:G}"; }
        }

        /// <summary>
        /// Gets the 'month-day' format based on the specified format (m)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternMonthDay
        {
            get { return "{0:m}"; }
        }

        /// <summary>
        /// Gets the 'year-month' format based on the specified format (Y)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternYearMonth
        {
            // The lowercase y specifier produces the same year-month pattern as Y.
            get { return "{0:y}"; }
        }

        /// <summary>
        /// Gets the 'RFC-1123' format based on the specified format (R)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternRfc1123
        {
            // The r specifier formats the value as is and does not convert it to UTC first. The
            // value should therefore already be in UTC.
            get { return "{0:r}"; }
        }

        /// <summary>
        /// Gets the 'sortable-date-time' format based on the specified format (s)
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternSortableDateTime
        {
            get { return "{0:s}"; }
        }

        /// <summary>
        /// Gets the 'universal-sortable-date-time' format based on the specified format (u).
        /// </summary>
        /// <value>
        /// The pattern.
        /// </value>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static string PatternUniversalSortableDateTime
        {
            // Like r, the u specifier does no time-zone conversion and appends "Z" to the value as
            // given.
            get { return "{0:u}"; }
        }

        #endregion

        #region ToUniversalTime

        /// <summary>
        /// Converts the value of the current System.DateTime object to Coordinated Universal Time (UTC).
        /// </summary>
        /// <param name="this">Instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="DateTime"/> - An object whose System.DateTime.Kind property is System.DateTimeKind.Utc, and whose value is the UTC equivalent to the value of the current System.DateTime object.
        /// </returns>
        internal static DateTime? ToUniversalTime(this DateTime? @this)
        {
            // Null is passed through rather than mapped to a default date.
            if (@this.HasValue == false)
                return null;

            // A value with Kind Unspecified is treated as local time by ToUniversalTime.
            return @this.Value.ToUniversalTime();
        }

        #endregion

        #region ToLocalTime

        /// <summary>
        /// Converts the value of the current System.DateTime object to local time.
        /// </summary>
        /// <param name="this">Instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="DateTime"/> - An object whose System.DateTime.Kind property is System.DateTimeKind.Local, and whose value is the local time equivalent to the value of the current System.DateTime object, or System.DateTime.MaxValue if the converted value is too large to be represented by a System.DateTime object, or System.DateTime.MinValue if the converted value is too small to be represented as a System.DateTime object.
        /// </returns>
        internal static DateTime? ToLocalTime(this DateTime? @this)
        {
            // Null is passed through unchanged.
            if (@this.HasValue == false)
                return null;

            // A value with Kind Unspecified is treated as UTC by ToLocalTime.
            return @this.Value.ToLocalTime();
        }

        #endregion

        #region ToBeginOfDay

        /// <summary>
        /// Sets the time to '00:00:00'.
        /// </summary>
        /// <param name="this">Instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="DateTime"/> - The resulted date time.
        /// </returns>
        internal static DateTime ToBeginOfDay(this DateTime @this)
        {
            // Date already has a time of 00:00:00, so the added zero span changes nothing. Kind is
            // preserved.
            return @this.Date + new TimeSpan(hours: 0, minutes: 0, seconds: 0);
        }

        /// <summary>
        /// Sets the time to '00:00:00'.
        /// </summary>
        /// <param name="this">Instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="DateTime"/> - The resulted date time.
        /// </returns>
        internal static DateTime? ToBeginOfDay(this DateTime? @this)
        {
            if (@this.HasValue == false)
                return null;

            // Null is passed through. Otherwise the result matches the non-nullable overload.
            return @this.Value.Date + new TimeSpan(0, 0, 0);
        }

        #endregion

        #region ToEndOfDay

        /// <summary>
        /// Sets the time to '23:59:59'.
        /// </summary>
        /// <param name="this">Instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="DateTime"/> - The resulted date time.
        /// </returns>
        internal static DateTime ToEndOfDay(this DateTime @this)
        {
            // The result is exactly 23:59:59.000, so a timestamp such as 23:59:59.500 on the same
            // day compares greater than it.
            return @this.Date + new TimeSpan(hours: 23, minutes: 59, seconds: 59);
        }

        /// <summary>
        /// Sets the time to '23:59:59'.
        /// </summary>
        /// <param name="this">Instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="DateTime"/> - The resulted date time.
        /// </returns>
        internal static DateTime? ToEndOfDay(this DateTime? @this)
        {
            if (@this.HasValue == false)
                return null;

            // Null is passed through. Otherwise the result matches the non-nullable overload.
            return @this.Value.Date + new TimeSpan(23, 59, 59);
        }
        #endregion

        #region IsSameDay

        /// <summary>
        /// Determines whether the 'this' [instance's date] equals the reference.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="reference">The reference.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if the day of both date; otherwise FALSE.
        /// </returns>
        internal static bool IsSameDay(this DateTime @this, DateTime reference)
        {
            // Only the calendar date is compared. Kind is ignored, so a UTC value and a local
            // value are compared without conversion.
            return @this.Date == reference.Date;
        }

        /// <summary>
        /// Determines whether the 'this' [instance's date] equals the reference.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="reference">The reference.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if the day of both date; otherwise FALSE.
        /// </returns>
        internal static bool IsSameDay(this DateTime @this, DateTime? reference)
        {
            // A missing reference counts as a different day, never as the same day.
            if (reference.HasValue == false)
                return false;

            return @this.Date == reference.Value.Date;
        }

        /// <summary>
        /// Determines whether the 'this' [instance's date] equals the reference.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <param name="reference">The reference.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if the day of both date; otherwise FALSE.
        /// </returns>
        internal static bool IsSameDay(this DateTime? @this, DateTime? reference)
        {
            // If either side is null the result is FALSE, so two nulls are not considered the same
            // day.
            if (@this.HasValue == false)
                return false;

            if (reference.HasValue == false)
                return false;

            return @this.Value.Date == reference.Value.Date;
        }
        #endregion

        #region ToLongDateShortTimeString

        /// <summary>
        /// Converts the value of the DateTime to its equivalent long date and time string representation '<see cref="PatternLongDateShortTime"/>'.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="string"/> - The weekday + day + month + year and short hours, minutes.
        /// </returns>
        internal static string ToLongDateShortTimeString(this DateTime? @this)
        {
            // Null formats as an empty string rather than throwing.
            if (@this.HasValue == false)
                return String.Empty;

            return @this.Value.ToLongDateShortTimeString();
        }

        /// <summary>
        /// Converts the value of the DateTime to its equivalent long date and time string representation '<see cref="PatternLongDateShortTime"/>'.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="string"/> - The weekday + day + month + year and short hours, minutes.
        /// </returns>
        internal static string ToLongDateShortTimeString(this DateTime @this)
        {
            // The output uses the current culture's full date pattern with a short time.
            return String.Format(PatternLongDateShortTime, @this);
        }

        #endregion

        #region GetUtcNowWhenNewer

        /// <summary>
        /// Gets the UTC now when newer.
        /// </summary>
        /// <returns>
        /// <see cref="DateTime"/> - The value itself when it is newer than 'UtcNow'; otherwise the 'UtcNow'-Date.
        /// </returns>
        internal static DateTime? GetUtcNowWhenNewer(this DateTime? thisUtc)
        {
            // The current time is read once, so both comparisons and the returned value use the
            // same instant.
            DateTime nowUtc = DateTime.UtcNow;

            // Correct value if:
            // 1.) Value NOT has value
            if (thisUtc.HasValue == false)
                return nowUtc;

            // 2.) Value NOT newer than 'Now'
            if (!(thisUtc.Value > nowUtc))
                return nowUtc;

            // This is reached only when the value lies strictly in the future. A value equal to
            // now is replaced by now, which gives the same result.
            return thisUtc;
        }

        /// <summary>
        /// Gets the UTC now when newer.
        /// </summary>
        /// <returns>
        /// <see cref="DateTime"/> - The value itself when it is newer than 'UtcNow'; otherwise the 'UtcNow'-Date.
        /// </returns>
        internal static DateTime GetUtcNowWhenNewer(this DateTime thisUtc)
        {
            // The current time is read once, so both comparisons and the returned value use the
            // same instant.
            DateTime nowUtc = DateTime.UtcNow;

            // Correct value if:
            // 1.) Value is default
            if (thisUtc == default(DateTime))
                return nowUtc;
            
            // 2.) Value NOT newer than 'Now'
            if (!(thisUtc > nowUtc))
                return nowUtc;

            // This is reached only when the value is strictly later than the current UTC time.
            return thisUtc;
        }

        #endregion

        #region HasValueEx

        /// <summary>
        /// Determines whether this instance has a valid value.<br />
        /// Does NOT equal <see cref="DateTime.MinValue"/>, <see cref="DateTime.MaxValue"/> or <see cref="DateTime"/>-default instance.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="bool"/> - FASLE if given instance equals <see cref="DateTime.MinValue"/>, <see cref="DateTime.MaxValue"/> or <see cref="DateTime"/>-default instance; otherwise TRUE.
        /// </returns>
        internal static bool HasValueEx(this DateTime @this)
        {
            // default(DateTime) and DateTime.MinValue are the same value, so the first check
            // already covers the second.
            if (@this == default(DateTime))
                return false;

            if(@this == DateTime.MinValue)
                return false;

            // MaxValue is treated as a sentinel, not as a real date.
            if (@this == DateTime.MaxValue)
                return false;

            return true;
        }

        /// <summary>
        /// Determines whether this instance has a valid value.<br />
        /// Does NOT equal <see cref="DateTime.MinValue"/>, <see cref="DateTime.MaxValue"/> or <see cref="DateTime"/>-default instance.
        /// </summary>
        /// <param name="this">This instance (to be used as extension method).</param>
        /// <returns>
        /// <see cref="bool"/> - FASLE if given instance equals <see cref="DateTime.MinValue"/>, <see cref="DateTime.MaxValue"/>; otherwise TRUE.
        /// </returns>
        internal static bool HasValueEx(this DateTime? @this)
        {
            // Null counts as having no value. Non-null values go through the same sentinel checks.
            if (@this.HasValue == false)
                return false;

            return @this.Value.HasValueEx();
        }

        #endregion

        #region Add

        /// <summary>
        /// Adds a timespan by using the elapsed time of the given '<paramref name="stopwatch"/>'.
        /// </summary>
        /// <param name="this">The instance.</param>
        /// <param name="stopwatch">The stopwatch.</param>
        /// <returns></returns>
        internal static DateTime? Add(this DateTime? @this, Stopwatch stopwatch)
        {
            // A null date is returned as is, so the elapsed time is not applied to it.
            if (@this.HasValue == false)
                return @this;

            // A missing stopwatch leaves the date unchanged instead of throwing.
            if (stopwatch == null)
                return @this;

            // Elapsed is read at the moment of the call, so a running stopwatch adds its current
            // elapsed time. Adding beyond MaxValue throws ArgumentOutOfRangeException.
            return (@this + stopwatch.Elapsed);
        }

        #endregion

        #region GetTotalMsUntilUtc

        /// <summary>
        /// Returns the whole milliseconds from now until this UTC instant, clamped at 0 for past
        /// instants. The value should be UTC, because Kind is not checked before subtracting.
        /// </summary>
        internal static long GetTotalMsUntilUtc(this DateTime @this)
        {
            // The cast truncates toward zero, so 1500.9 ms becomes 1500.
            long output = (long)(@this - DateTime.UtcNow).TotalMilliseconds;
            // Past instants give 0 rather than a negative delay. For example, an instant 2 s ago
            // gives 0 and one 2 s ahead gives 2000.
            if(output < 0)
                output = 0;

            return output;
        }

        #endregion

        #region IsBetween

        /// <summary>
        /// Determines whether 'this' [instance (inclusive)] is between the specified start and end date.
        /// </summary>
        /// <param name="this">The instance (to be used as extension method).</param>
        /// <param name="startDate">The start date (inclusive).</param>
        /// <param name="endDate">The end date (inclusive).</param>
        /// <param name="compareTime">Indicates whether the time should be compared.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if 'this' [instance] is between the specified start and end date; otherwise, FALSE.
        /// </returns>
        internal static bool IsBetween(this DateTime @this, DateTime startDate, DateTime endDate, bool compareTime = true)
        {
            // With compareTime off, only dates are compared, so any time on the start or end day
            // counts as inside.
            if (compareTime == false)
                return (@this.Date >= startDate.Date && @this.Date <= endDate.Date);

            // Both bounds are inclusive, and Kind is ignored in the comparison.
            return (@this >= startDate && @this <= endDate);
        }

        /// <summary>
        /// Determines whether 'this' [instance (inclusive)] is between the specified start date and the end date calculated by addition of the timespan.
        /// </summary>
        /// <param name="this">The instance (to be used as extension method).</param>
        /// <param name="startDate">The start date (inclusive).</param>
        /// <param name="timeSpan">The time span to calculate the end date.</param>
        /// <param name="compareTime">Indicates whether the time should be compared.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if 'this' [instance] is between the specified start end the calculated end date; otherwise, FALSE.
        /// </returns>
        internal static bool IsBetween(this DateTime @this, DateTime startDate, TimeMs timeSpan, bool compareTime = true)
        {
            // The enum value is used directly as a number of milliseconds. For example, a 60000
            // value with a start of 10:00 gives an end of 10:01.
            DateTime endDate = startDate.AddMilliseconds((long)timeSpan);
            return @this.IsBetween(startDate, endDate, compareTime);
        }

        /// <summary>
        /// Determines whether 'this' [instance (inclusive)] is between the start date calculated by subtraction the timespan and the given end date.
        /// </summary>
        /// <param name="this">The instance (to be used as extension method).</param>
        /// <param name="timeSpan">The time span to calculate the start date.</param>
        /// <param name="endDate">The end date (inclusive).</param>
        /// <param name="compareTime">Indicates whether the time should be compared.</param>
        /// <returns>
        /// <see cref="bool"/> - TRUE if 'this' [instance] is between the calculated start end the given end date; otherwise, FALSE.
        /// </returns>
        internal static bool IsBetween(this DateTime @this, TimeMs timeSpan, DateTime endDate, bool compareTime = true)
        {
            // The span is negated so that the window extends backwards from endDate. A span that
            // is already negative would flip to forward, making start later than end.
            DateTime startDate = endDate.AddMilliseconds(((long)timeSpan).Reverse());
            return @this.IsBetween(startDate, endDate, compareTime);
        }

        #endregion

        #region IsWithinPlusMinus

        /// <summary>
        /// Determines whether 'this' date is within the specified to <paramref name="toValidate"/> by 'plus or minus' the given <paramref name="timespanMs"/>.
        /// </summary>
        /// <param name="this">The instance (to be used as extension method).</param>
        /// <param name="toValidate">The date to validate.</param>
        /// <param name="timespanMs">The timespan in ms.</param>
        /// <returns></returns>
        internal static bool IsWithinPlusMinus(this DateTime @this, DateTime toValidate, long timespanMs)
        {
            // Case: NO time
            if (@this == default(DateTime) || toValidate == default(DateTime))
                return false;

            // The sign of the tolerance is dropped, so -500 and 500 behave the same.
            if (timespanMs < 0)
                timespanMs = timespanMs.Reverse();

            // Calculate time difference in ms
            long timeDiffMs = (long)(@this - toValidate).TotalMilliseconds;

            // Reverse in case of failing subtraction order
            if (timeDiffMs < 0)
                timeDiffMs = timeDiffMs.Reverse();

            // Return weather the compared date
            // 'toValidate' is inside the +- frame
            return (timespanMs >= timeDiffMs);
        }

        /// <summary>
        /// Determines whether 'this' date is within the specified to <paramref name="toValidate"/> by 'plus or minus' the given <paramref name="timespanMs"/>.
        /// </summary>
        /// <param name="this">The instance (to be used as extension method).</param>
        /// <param name="toValidate">The date to validate.</param>
        /// <param name="timespanMs">The timespan in ms.</param>
        /// <returns></returns>
        internal static bool IsWithinPlusMinus(this DateTime? @this, DateTime? toValidate, long timespanMs)
        {
            // A null on either side is never within tolerance.
            if (@this.HasValue == false || toValidate.HasValue == false)
                return false;

            // A default(DateTime) on either side also yields FALSE in the non-nullable overload.
            return @this.Value.IsWithinPlusMinus(toValidate.Value, timespanMs);
        }

        #endregion

        #endregion

    }

}
