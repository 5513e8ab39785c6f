/*
 * Exception for an invalid session, created with or without a message; it adds no data of its own.
 */
namespace Dradeno.Core.Extension.Exceptions
{
    using System;
    using System.Diagnostics;

    [Serializable]
    [DebuggerStepThrough]
    public class InvalidSessionException : Exception
    {
        //--- public [constructors] 
        public InvalidSessionException()
        {
        }

        public InvalidSessionException(string message) : base(message)
        {
        }
    }
}
