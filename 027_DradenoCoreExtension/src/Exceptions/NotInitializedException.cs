/*
 * Holds two exception types with no fields of their own; callers tell them apart only by type.
 * AlreadyInitializedException takes an optional message. NotInitializedException also takes an
 * inner exception and has the protected constructor that rebuilds it from serialization data.
 */
namespace Dradeno.Core.Extension.Exceptions
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable]
    [DebuggerStepThrough]
    public class AlreadyInitializedException : Exception
    {
        public AlreadyInitializedException()
        {
        }

        public AlreadyInitializedException(string message) : base(message)
        {
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    public class NotInitializedException : Exception
    {
        public NotInitializedException()
        {
        }

        public NotInitializedException(string message) : base(message)
        {
        }

        public NotInitializedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        //--- protected [constructors] 
        protected NotInitializedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
