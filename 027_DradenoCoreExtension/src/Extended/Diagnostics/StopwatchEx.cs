/*
 * A Stopwatch that its constructor can start; passing true saves a separate Start call.
 */
namespace Dradeno.Core.Extension.Extended.Diagnostics
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [DebuggerStepThrough]
    internal class StopwatchEx : Stopwatch
    {
        internal StopwatchEx(bool startImmediately = false)
        {
            if (startImmediately)
                Start();
        }
    }
}
