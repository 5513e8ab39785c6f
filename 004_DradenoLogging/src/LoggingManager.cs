/*
 * Hands out loggers of the internal event-raising class, keyed by a type or by a name that becomes
 * their messages' sender.
 */
using System;
using System.Diagnostics;
using Dradeno.Logging.Interfaces;

namespace Dradeno.Logging
{
    [DebuggerStepThrough]
    public static class LoggingManager
    {
        public static ILogger CreateLogger(Type type)
        {
            return new EventLogger(type);
        }

        public static ILogger CreateLogger(string name)
        {
            return new EventLogger(name);
        }
    }
}
