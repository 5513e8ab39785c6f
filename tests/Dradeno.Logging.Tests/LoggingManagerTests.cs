/*
 * Hooks the static EventLogger.OutputMessageRaisedImpl event and logs two messages. The first is
 * an error that carries only an exception, through a logger created from a type. The second is a
 * warning, through a logger created from a name. The handler is removed in finally so it cannot
 * collect events from other tests. The sender is the type's ToString or the given name. The
 * error's message is the exception message, and the event's ToString adds the exception type on
 * the next line.
 */
using System;
using System.Collections.Generic;
using Dradeno.Logging;
using Dradeno.Logging.Enums;
using Xunit;

namespace Dradeno.Logging.Tests
{
    public class LoggingManagerTests
    {
        [Fact]
        public void ErrorWithoutMessageCarriesTheExceptionMessageAndTheTypeAsSender()
        {
            var seen = new List<Tuple<object, OutputMessageEventArgs>>();
            EventHandler<OutputMessageEventArgs> handler = (s, e) => seen.Add(Tuple.Create(s, e));
            EventLogger.OutputMessageRaisedImpl += handler;
            try
            {
                LoggingManager.CreateLogger(typeof(LoggingManagerTests)).Error(new InvalidOperationException("kaputt"));
                LoggingManager.CreateLogger("Lizenz").Warn("w");
            }
            finally { EventLogger.OutputMessageRaisedImpl -= handler; }

            // Exactly two events, in the order the calls were made.
            Assert.Equal(2, seen.Count);
            Assert.Equal(typeof(LoggingManagerTests).ToString(), seen[0].Item1);
            Assert.Equal(OutputType.Error, seen[0].Item2.OutputType);
            Assert.Equal("kaputt", seen[0].Item2.Message);
            Assert.Contains("kaputt" + Environment.NewLine + "System.InvalidOperationException", seen[0].Item2.ToString());
            Assert.Equal("Lizenz", seen[1].Item1);
            Assert.Equal(OutputType.Warn, seen[1].Item2.OutputType);
        }
    }
}
