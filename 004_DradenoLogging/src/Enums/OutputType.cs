namespace Dradeno.Logging.Enums
{
    /// <summary>
    /// Severity of a message; it is passed along to listeners, and the loggers shown do not filter
    /// on it.
    /// </summary>
    internal enum OutputType
    {
        /// <summary>
        /// The debug type will only ever be output in debug build. 
        /// </summary>
        Debug,

        /// <summary>
        /// The error type is used when that event in the code did not work as expected.
        /// </summary>
        Error,

        /// <summary>
        /// The fatal type will inform the developer that an event that was not handled will occur and will cause the application to crash or need to be debugged.
        /// </summary>
        Fatal,

        /// <summary>
        /// The info level is used for normal output. It shows the normal progression of the application.
        /// </summary>
        Info,

        /// <summary>
        /// The warn type is used to display an unexpected event. The application can handle this type of event, and does not need to be immediately investigated.
        /// </summary>
        Warn
    }
}
