using System.ComponentModel;
using System.Diagnostics;

namespace Dradeno.Core.Extension.NetFx.ComponentModel
{
    /// <summary>
    /// Extension methods for <see cref="BackgroundWorker"/> class are defined here.
    /// </summary>
    [DebuggerStepThrough]
    internal static class BackgroundWorkerExtension
    {
        /// <summary>
        /// Disposes the resource and unregisters given event handlers.
        /// </summary>
        /// <param name="this">The <see cref="BackgroundWorker"/> object to be disposed and unregister events.</param>
        /// <param name="doWork">The event handler will be unregister from <see cref="BackgroundWorker.DoWork"/> event.</param>
        /// <param name="progressChanged">The event handler will be unregister from <see cref="BackgroundWorker.ProgressChanged"/> event.</param>
        /// <param name="completed">The event handler will be unregister from <see cref="BackgroundWorker.RunWorkerCompleted"/> event.</param>
        /// <remarks>Disposing does not necessarily clean up a component; see Component.Dispose() for more information.</remarks>
        internal static void DisposeAndUnregister ( this BackgroundWorker @this,
            DoWorkEventHandler doWork = null,
            ProgressChangedEventHandler progressChanged = null,
            RunWorkerCompletedEventHandler completed = null )
        {
            if ( @this == null ) return;

            // Each handler is removed only when given, because removing a null delegate would do
            // nothing anyway.
            if ( doWork != null )
                @this.DoWork -= doWork;

            if ( progressChanged != null )
                @this.ProgressChanged -= progressChanged;

            if ( completed != null )
                @this.RunWorkerCompleted -= completed;

            // Dispose runs last, after the handlers are detached, and does not cancel work that is
            // already running.
            @this.Dispose ();
        }
    }
}
