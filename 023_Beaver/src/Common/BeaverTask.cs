namespace Beaver.Common
{
    using System;
    using System.Threading;

    /// <summary>
    /// Starts its thread in the constructor, so work runs at once, and every reader waits on Lock
    /// for the result.
    /// </summary>
    public class BeaverTask<T>
    {
        private readonly object
            Lock = new object(); // Lock is used to lock the monitor all accesses and also been used as the monitor

        /// <summary>
        /// Runs inside the lock on the task thread, so a callback that blocks holds up every Get.
        /// </summary>
        private Callback<T>
            FinishCallable; // Will be executed on task finish and can be used to alter the fetched data in place

        private bool Finished; // Tells whether the task has finished or not

        private Exception
            Exception; // Will be thrown on request of the result after the task failed

        private Thread TaskThread { get; set; } // The thread used to execute the given callable

        private T Result { get; set; } // The result which is populated on task finish

        /**
     * Creates a task that will be running the given callable in a dedicated thread
     *
     * @version 1.1
     */
        public BeaverTask(Callable<T> callable)
        {
            // An exception thrown by callable fails the task, so Get() throws instead of waiting.
            TaskThread = new Thread(() =>
            {
                T value;
                try
                {
                    value = callable();
                }
                catch (Exception e)
                {
                    Fail(e.Message);
                    return;
                }

                SetResult(value);
            });
            TaskThread.Start();
        }

        /**
     * Awaits the result of the task without upper bound to the join timeout
     *
     * @return result of type T or throws an exception in failure
     * @version 1.0
     */
        public T Get()
        {
            T result;

            lock (Lock)
            {
                // The loop guards against wakeups that arrive before Finished is set.
                while (!Finished)
                {
                    Monitor.Wait(Lock);
                }

                if (Finished)
                {
                    if (Exception != null)
                    {
                        throw Exception;
                    }

                    result = Result;
                }
                else
                {
                    result = default(T);
                }
            }

            return result;
        }

        /**
     * Awaits the result of the task with an upper bound to the given join timeout
     *
     * @return result of type T or throws an exception in failure
     * @version 1.1
     */
        public T Get(int TimeOut)
        {
            // TimeOut is in seconds; 5 gives 5 * 10,000,000 ticks.
            var EndTicks = DateTime.UtcNow.Ticks + TimeOut * TimeSpan.TicksPerSecond;

            lock (Lock)
            {
                while (!Finished && EndTicks > DateTime.UtcNow.Ticks)
                {
                    // Waits up to TimeOut seconds as milliseconds, then the loop rechecks the
                    // deadline.
                    Monitor.Wait(Lock, 1000 * TimeOut);
                }

                if (!Finished)
                {
                    throw new TimeoutException();
                }

                if (Exception != null)
                {
                    throw Exception;
                }

                if (Finished)
                {
                    return Result;
                }

                return default(T);
            }
        }

        /**
     * Sets the result of the task. This is normally done by the implementation itself
     *
     * @version 1.0
     */
        public void SetResult(T t)
        {
            lock (Lock)
            {
                Result = t;
                Finished = true;
                Exception = null; // Remove possible exception
                Monitor.PulseAll(Lock);

                // A callback added after finishing is run by AddCallback instead.
                if (FinishCallable != null)
                {
                    FinishCallable(t);
                }
            }
        }

        /**
     * Sets the task to failure status making it throw the given exception as soon as the result is requested
     *
     * @version 1.0
     */
        public void Fail(string message)
        {
            lock (Lock)
            {
                Result = default(T);
                Finished = true;
                Exception = new Exception(message);
                Monitor.PulseAll(Lock);
            }
        }

        /**
     * Adds a callable (lambda function) to the task that will be invoked from within the internal task thread as soon
     * as the task has finished
     *
     * @version 1.1
     */
        public void AddCallback(Callback<T> callable)
        {
            lock (Lock)
            {
                FinishCallable = callable;
                if (Finished && Exception == null && callable != null)
                {
                    callable(Result);
                }
            }
        }

        /**
     * Kills the task only
     *
     * @version 1.0
     */
        public void Kill()
        {
            lock (Lock)
            {
                TaskThread.Abort();
            }
        }
    }
}
