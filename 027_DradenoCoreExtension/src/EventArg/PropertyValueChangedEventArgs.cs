/*
 * Event data for one property change: the object that changed, the property's name and value type,
 * and its old and new value. All of them are fixed at construction and read-only afterwards. Two
 * constructors take the same values in different orders.
 */
namespace Dradeno.Core.Extension.EventArg
{
    using System;
    using System.Diagnostics;

    [DebuggerStepThrough]
    public class PropertyValueChangedEventArgs : EventArgs
    {
        public PropertyValueChangedEventArgs(object entity, Type valueType, string propertyName, object oldValue, object newValue)
        {
            Entity = entity;
            ValueType = valueType;
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Sets the same five properties as the first constructor; only the property name moves to
        /// the last position.
        /// </summary>
        public PropertyValueChangedEventArgs(object entity, Type valueType, object oldValue, object newValue, string propertyName )
        {
            Entity = entity;
            ValueType = valueType;
            OldValue = oldValue;
            NewValue = newValue;
            PropertyName = propertyName;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public object Entity { get; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public Type ValueType { get; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public object OldValue { get; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public object NewValue { get; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public string PropertyName { get; }
    }
}
