/*
 * Runs delegates on the thread whose synchronization context was captured by Initialize, normally
 * the GUI thread. Initialize must run on that thread first; otherwise each call fails in
 * VerifyTaskScheduler. Action and Func block until the delegate finishes, and ActionAsync only
 * queues it.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Caldazo.FileServer.Client.Backup.Lib.Threading.Ui
{
    /// <summary>
    /// http://stackoverflow.com/questions/8624284/handling-cross-thread-communication-with-a-message-loop
    /// or Threading.Invoke( form, { ... })
    /// http://stackoverflow.com/questions/12887209/difference-between-using-delegate-in-invoke-and-action
    /// </summary>
    public class UiThread
    {
        /// <summary>
        /// The scheduler is shared by all callers and is set once by Initialize.
        /// </summary>
        private static TaskScheduler _uiTaskSched;

        public static void Initialize()
        {
            _uiTaskSched = TaskScheduler.FromCurrentSynchronizationContext();
        }

        private static void VerifyTaskScheduler()
        {
            if (_uiTaskSched == null)
            {
                Debug.Fail("_uiTaskSched == null");

                throw new InvalidOperationException(
                    "O método CaldazoBackupHandler.InitializeAPI() deve ser chamado anteriorimente " +
                    "a partir da thread da GUI.");
            }
        }
        /// <summary>
        /// When called on the UI thread, RunSynchronously runs the task inline; from another thread
        /// it queues the task and blocks, and a fault is rethrown by Wait as an AggregateException.
        /// </summary>
        public static void Action(Action action)
        {
            try
            {
                VerifyTaskScheduler();

                var method = new Task(action);

                method.RunSynchronously(_uiTaskSched);
                method.Wait();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The task is queued and not awaited, so an exception it throws never reaches the caller.
        /// </summary>
        public static void ActionAsync(Action action)
        {
            try
            {
                VerifyTaskScheduler();

                var task = new Task(action);

                task.Start(_uiTaskSched);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static TReturn Func<TReturn>(Func<TReturn> func)
        {
            try
            {
                VerifyTaskScheduler();

                var query = new Task<TReturn>(func);

                // Result blocks like Wait and wraps a fault from func in an AggregateException.
                query.RunSynchronously(_uiTaskSched);

                return query.Result;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
