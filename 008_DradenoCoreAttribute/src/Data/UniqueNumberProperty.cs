/*
 * Records one property name as a string on a class, and derived classes do not inherit it, so each
 * declares its own.
 */
using System;
using System.Diagnostics;

namespace Dradeno.Core.Attribute.Data {
    [DebuggerStepThrough]
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    internal sealed class UniqueNumberProperty : System.Attribute {
        /// <summary>
        /// The name is stored as given, with no check that such a property exists.
        /// </summary>
        internal UniqueNumberProperty(String property) {
            PropertyName = property;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public String PropertyName { get; set; }
    }
}
