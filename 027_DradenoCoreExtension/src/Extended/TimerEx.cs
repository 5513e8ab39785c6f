namespace Dradeno.Core.Extension.Extended
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using Dradeno.Core.Extension.Enums;

    /// <summary>
    /// Timer that runs its action once at RunAtUtc and then every Interval; an Infinite interval
    /// runs it once only.
    /// </summary>
    [DebuggerStepThrough]
    internal class TimerEx : IDisposable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Timer timer;

        public TimerEx(DateTime runAtUtc, TimeMs interval = TimeMs.Infinite, Action action = null, String name = null)
        {
            RunAtUtc = runAtUtc;
            Interval = interval;
            Action = action;
            Name = name;

            // A start time in the past runs the action at once.
            var dueTime = Math.Max(0L, (long) (runAtUtc - DateTime.UtcNow).TotalMilliseconds);
            timer = new Timer(t => Action?.Invoke(), null, dueTime, (long) interval);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Action Action { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TimeMs Interval { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal String Name { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime RunAtUtc { get; }

        public void Dispose() => timer.Dispose();

        //--- [instance] [methods] 
        public override String ToString() => $"{Name}, interval {Interval}.";
    }
}
