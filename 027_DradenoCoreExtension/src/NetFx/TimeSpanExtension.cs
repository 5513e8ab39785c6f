using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx
{
    /// <summary>
    /// Extension methods for <see cref="TimeSpan"/> type are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class TimeSpanExtension
    {
        /// <summary>
        /// List of 24 hours for a day with 30 minute steps.
        /// </summary>
        [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
        private static List<String> lst24HourIn30MinuteStepsLong;

        /// <summary>
        /// List of 24 hours for a day with 30 minute steps.
        /// </summary>
        [DebuggerBrowsable ( DebuggerBrowsableState.Never )]
        private static List<String> lst24HourIn30MinuteStepsShort;

        /// <summary>
        /// Gets a list of 24 hours for a day with 30 minute steps.
        /// </summary>
        /// <returns></returns>
        public static List<String> Get24HourIn30MinuteStepsLong ()
        {
            // The list is built once on first call and then cached; the same instance is returned
            // every time, so callers that modify it change it for everyone. The check is not
            // locked, so two threads on the first call may each build a list.
            if ( lst24HourIn30MinuteStepsLong == null )
            {
                lst24HourIn30MinuteStepsLong = new List<String> ();

                TimeSpan start = new TimeSpan ( 0, 0, 0 ); //your start time
                TimeSpan end = new TimeSpan ( 23, 59, 59 ); //your end time
                TimeSpan step = new TimeSpan ( 0, 30, 0 ); //your time step

                // The loop starts at 00:00 and steps by 30 minutes while below 23:59:59, which
                // gives 48 entries, the last being 23:30:00.
                while ( start < end )
                {
                    lst24HourIn30MinuteStepsLong.Add ( ToLongTimeString ( start ) );
                    start = start.Add ( step );
                }
            }

            return lst24HourIn30MinuteStepsLong;
        }

        /// <summary>
        /// Gets a list of 24 hours for a day with 30 minute steps.
        /// </summary>
        /// <returns></returns>
        public static List<String> Get24HourIn30MinuteStepsShort ()
        {
            // Same lazy, unlocked caching as the long list; this one holds "hh:mm" entries from
            // 00:00 to 23:30.
            if ( lst24HourIn30MinuteStepsShort == null )
            {
                lst24HourIn30MinuteStepsShort = new List<String> ();

                TimeSpan start = new TimeSpan ( 0, 0, 0 ); //your start time
                TimeSpan end = new TimeSpan ( 23, 59, 59 ); //your end time
                TimeSpan step = new TimeSpan ( 0, 30, 0 ); //your time step

                while ( start < end )
                {
                    lst24HourIn30MinuteStepsShort.Add ( ToShortTimeString ( start ) );
                    start = start.Add ( step );
                }
            }

            return lst24HourIn30MinuteStepsShort;
        }

        /// <summary>
        /// Creates an equivalent representation of <paramref name="this"/> in a format value that reflects the active writing system, extended with the hour, minute and second.
        /// </summary>
        /// <param name="this">The object to create a short time representation of.</param>
        /// <returns>An equivalent printable representation of <paramref name="this"/> in a format value that reflects the active writing system.</returns>
        internal static string ToLongTimeString ( this TimeSpan @this )
        {
            // The escaped colons are literal separators in a TimeSpan custom format, so the output
            // is fixed, for example 09:30:00, whatever the current culture.
            return String.Format ( "{0:hh\\:mm\\:ss}", @this );
        }

        /// <summary>
        /// Creates an equivalent representation of <paramref name="this"/> in a format value that reflects the active writing system, extended with the hour and minute.
        /// </summary>
        /// <param name="this">The object to create a short time representation of.</param>
        /// <returns>An equivalent printable representation of <paramref name="this"/> in a format value that reflects the active writing system.</returns>
        internal static string ToShortTimeString ( this TimeSpan @this )
        {
            // The result has the form hh:mm, for example 13:30.
            return String.Format ( "{0:hh\\:mm}", @this );
        }
    }
}
