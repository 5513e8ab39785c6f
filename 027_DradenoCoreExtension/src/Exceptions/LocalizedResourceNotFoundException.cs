/*
 * Exception for a localized resource that cannot be found, with the usual four constructors. It
 * adds no fields, so the protected serialization constructor only passes the data on to the base
 * class.
 */
namespace Dradeno.Core.Extension.Exceptions
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable]
    [DebuggerStepThrough]
    public class LocalizedResourceNotFoundException : Exception
    {
        //--- public [constructors] 
        public LocalizedResourceNotFoundException()
        {
        }

        public LocalizedResourceNotFoundException(string message) : base(message)
        {
        }

        public LocalizedResourceNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        //--- protected [constructors] 
        protected LocalizedResourceNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
