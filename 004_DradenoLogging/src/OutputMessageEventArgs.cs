/*
 * Carries one logged message from the raising logger to event subscribers, with its level, source
 * type or name, optional exception and creation time, and formats it as text.
 */
using System;
using Dradeno.Logging.Enums;

namespace Dradeno.Logging
{
    internal class OutputMessageEventArgs : EventArgs
    {
        internal OutputMessageEventArgs(Type type, OutputType outputType, object message, Exception exception = null, string name = null)
        {
            Type = type;
            Name = name;
            OutputType = outputType;

            Message = message;
            Exception = exception;
        }

        /// <summary>
        /// Taken in local time when the arguments are constructed, not when a subscriber reads
        /// them.
        /// </summary>
        internal DateTime DateTime { get; } = DateTime.Now;

        internal Exception Exception { get; }

        internal object Message { get; }

        internal string Name { get; }

        internal OutputType OutputType { get; }

        internal Type Type { get; }

        public override string ToString()
        {
            string sender = Type != null ? Type.ToString() : Name;
            // An exception adds its full text on a new line after the message.
            if (Exception != null) return $"{DateTime}: {sender}:{Message}{Environment.NewLine}{Exception}";
            return $"{DateTime}: {sender}:{Message}";
        }
    }
}
