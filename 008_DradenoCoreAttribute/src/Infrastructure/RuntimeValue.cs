/*
 * Exposes the Never debugger-display state as a constant, so attribute arguments can name it
 * through this class.
 */
namespace Dradeno.Core.Attribute.Infrastructure {
    using System;
    using System.Diagnostics;

    [DebuggerStepThrough]
    internal static class RuntimeValue {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal const DebuggerBrowsableState DebuggerBrowsableState = System.Diagnostics.DebuggerBrowsableState.Never;
    }
}
