using System;
using System.Windows.Threading;

namespace Dradeno.Core.Extension.NetFx.Windows.Threading
{
    /// <summary>
    /// Extension methods for <see cref="Dispatcher"/> class are defined here.
    /// </summary>
    internal static class DispatcherExtension
    {
        /// <summary>
        /// Asynchronous invokes the <paramref name="action"/> parameter.
        /// </summary>
        /// <param name="this"><see cref="Dispatcher"/> instance.</param>
        /// <param name="action">Action to be invoke</param>
        internal static void BeginInvokeEx ( this Dispatcher @this, Action action )
        {
            // A missing dispatcher or action is ignored silently.
            if ( @this == null || action == null ) return;

            //// In order to update the GUI, the operation must be done on the right thread
            if ( @this.CheckAccess () )
                action ();
            else
                @this.BeginInvoke ( action );
        }

        /// <summary>
        /// Asynchronous invokes the <paramref name="action"/> parameter.
        /// </summary>
        /// <typeparam name="TResult">Generic result parameter.</typeparam>
        /// <param name="this"><see cref="Dispatcher"/> instance.</param>
        /// <param name="action">Action to be invoke</param>
        internal static TResult BeginInvokeEx<TResult> ( this Dispatcher @this, Func<TResult> action )
        {
            // A missing dispatcher or action gives default(TResult).
            if ( @this == null || action == null ) return default ( TResult );

            //// In order to update the GUI, the operation must be done on the right thread
            if ( @this.CheckAccess () )
                return action ();
            else
            {
                // BeginInvoke queues the call and returns at once, so the operation is waited on
                // before Result is read. A null Result gives default(TResult).
                var result = @this.BeginInvoke ( action );
                result.Wait ();

                if ( result.Result == null )
                    return default ( TResult );
                else
                    return ( TResult ) result.Result;
            }
        }
    }
}
