/*
 * Data-free marker on a class or property where only its presence counts, and derived types and
 * overrides inherit it.
 */
using System;
using System.Diagnostics;

namespace Dradeno.Core.Attribute.Data {
    [DebuggerStepThrough]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    internal sealed class HideInChangeHistory : System.Attribute {
        internal HideInChangeHistory() {
        }
    }
}
