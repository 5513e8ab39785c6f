/*
 * Contract for a logger with one method per severity level; the exception overloads let the
 * message be left out.
 */
using System;

namespace Dradeno.Logging.Interfaces
{
    public interface ILogger
    {
        void Debug(object message);
        void Error(object message);
        void Error(Exception ex, object message = null);
        void Fatal(object message);
        void Fatal(Exception ex, object message = null);
        void Info(object message);
        void Warn(object message);
    }
}
