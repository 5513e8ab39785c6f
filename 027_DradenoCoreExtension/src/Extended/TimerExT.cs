/*
 * A timer that also carries a value of any type in Data. ToString shows that value when the timer
 * has no name and the value is a string.
 */
namespace Dradeno.Core.Extension.Extended
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Dradeno.Core.Extension.Enums;

    [DebuggerStepThrough]
    internal class TimerExT<T> : TimerEx
    {
        public TimerExT(DateTime runAtUtc, TimeMs interval = TimeMs.Infinite, T data = default, Action action = null, String name = null) : base(runAtUtc, interval, action, name) => Data = data;

        /// <summary>
        /// Turns a relative delay into an absolute UTC start time; for example, FiveSeconds starts
        /// 5,000 ms after the call.
        /// </summary>
        public TimerExT(TimeMs startDelay, TimeMs interval = TimeMs.Infinite, T data = default, Action action = null, String name = null) : this(DateTime.UtcNow.AddMilliseconds((int) startDelay), interval, data, action, name)
        {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal T Data { get; set; }

        //--- [instance] [methods] 
        public override String ToString() => $"{(!String.IsNullOrEmpty(Name) ? Name : Data as String)}, interval {Interval}.";
    }
}
