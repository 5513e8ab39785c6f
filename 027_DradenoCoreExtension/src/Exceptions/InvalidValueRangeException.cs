/*
 * Exception for a value outside a range. The value and the optional bounds go into the message,
 * where a null bound prints as empty text.
 */
namespace Dradeno.Core.Extension.Exceptions
{
    using System;
    using System.Diagnostics;

    [Serializable]
    [DebuggerStepThrough]
    public class InvalidValueRangeException : Exception
    {
        //--- public [constructors] 
        public InvalidValueRangeException(object value, object min = null, object max = null) : base($"The value {value} must been not less then {min} and not bigger then {max}.")
        {
        }
    }
}
