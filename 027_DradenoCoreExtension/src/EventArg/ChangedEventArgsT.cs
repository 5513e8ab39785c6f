/*
 * Event data holding a value from before and after a change, both set once in the constructor. The
 * step-through and hidden-property attributes keep it out of the way when debugging.
 */
namespace Dradeno.Core.Extension.EventArg
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [DebuggerStepThrough]
    internal class ChangedEventArgsT<T> : EventArgs
    {
        internal ChangedEventArgsT(T oldState, T newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal T NewState { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal T OldState { get; }
    }
}
