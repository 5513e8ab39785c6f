using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.Diagnostics
{
    /// <summary>
    /// Extension methods for <see cref="Stopwatch"/> class are defined here.
    /// </summary>
    internal static class StopwatchExtension
    {
        /// <summary>
        /// Gets the elapsed time in seconds value.
        /// </summary>
        /// <param name="this"><see cref="Stopwatch"/> object to calculate its elapsed time in seconds.</param>
        /// <returns>Elapsed time in seconds value.</returns>
        internal static double GetElapsedSeconds ( this Stopwatch @this )
        {
            // NaN, not zero, marks a missing stopwatch, so callers can tell it apart from an
            // elapsed time of zero.
            if ( @this == null )
                return double.NaN;

            // ElapsedMilliseconds is a whole number, so precision below one millisecond is lost
            // before the conversion.
            return @this.ElapsedMilliseconds.FromMillisecondsToSeconds ();
        }
    }
}
