/*
 * Data-free marker for classes where only its presence counts, and derived classes inherit it.
 */
using System;
using System.Diagnostics;

namespace Dradeno.Core.Attribute.Data {
    [DebuggerStepThrough]
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    internal sealed class DoNotCreateChangeHistorySetFor : System.Attribute {
        internal DoNotCreateChangeHistorySetFor() {
        }
    }
}
