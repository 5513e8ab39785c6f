/*
 * Attaches one arbitrary object, possibly null, to a property as metadata, with at most one per
 * property.
 */
using System;
using System.Diagnostics;

namespace Dradeno.Core.Attribute.Data {
    [DebuggerStepThrough]
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    internal sealed class CustomDefaultValue : System.Attribute {
        internal CustomDefaultValue(Object defaultValue) {
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// Has no setter, so it keeps the constructor's value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Object DefaultValue { get; }
    }
}
