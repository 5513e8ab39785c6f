/*
 * Exception for a user interface element that cannot be found. It has the standard constructors
 * for no message, a message, a message plus an inner exception, and rebuilding from serialization
 * data, and it carries no fields of its own.
 */
namespace Dradeno.Core.Extension.Exceptions.UserInterface
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    [Serializable]
    [DebuggerStepThrough]
    public class UiElementNotFoundException : Exception
    {
        //--- public [constructors] 
        public UiElementNotFoundException()
        {
        }

        public UiElementNotFoundException(string message) : base(message)
        {
        }

        public UiElementNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        //--- protected [constructors] 
        protected UiElementNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
