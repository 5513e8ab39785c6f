/*
 * Turns each logging call into a raise of one static event shared by all instances, so one
 * subscriber receives every logger's output. Each level method tags its message with an output
 * type and hands it to a single raiser that builds the event arguments. A logger holds either a
 * type or a name, and the other stays null.
 */
using System;
using Dradeno.Logging.Enums;
using Dradeno.Logging.Interfaces;

namespace Dradeno.Logging
{
    internal class EventLogger : ILogger
    {
        private readonly string name;
        private readonly Type type;

        public EventLogger(Type type)
        {
            this.type = type;
        }

        public EventLogger(string name)
        {
            this.name = name;
        }

        public void Debug(object message)
        {
            RaiseOutputMessageRaised(OutputType.Debug, message);
        }

        public void Error(object message)
        {
            RaiseOutputMessageRaised(OutputType.Error, message);
        }

        public void Error(Exception ex, object message = null)
        {
            // With no message given, the exception's own text is used; a null exception leaves the
            // message null as well.
            if (message == null) message = ex?.Message;
            RaiseOutputMessageRaised(OutputType.Error, message, ex);
        }

        public void Fatal(object message)
        {
            RaiseOutputMessageRaised(OutputType.Fatal, message);
        }

        public void Fatal(Exception ex, object message = null)
        {
            if (message == null) message = ex?.Message;
            RaiseOutputMessageRaised(OutputType.Fatal, message, ex);
        }

        public void Info(object message)
        {
            RaiseOutputMessageRaised(OutputType.Info, message);
        }

        public void Warn(object message)
        {
            RaiseOutputMessageRaised(OutputType.Warn, message);
        }

        private void RaiseOutputMessageRaised(OutputType outputType, object message, Exception exception = null)
        {
            // The type wins over the name; a logger made from a name has a null type, so its name
            // becomes the sender.
            string sender = type != null ? type.ToString() : name;
            OutputMessageRaisedImpl?.Invoke(sender, new OutputMessageEventArgs(type, outputType, message, exception, name));
        }

        /// <summary>
        /// Starts with an empty handler, so raising with no subscribers does nothing.
        /// </summary>
        internal static event EventHandler<OutputMessageEventArgs> OutputMessageRaisedImpl = delegate { };
    }
}
