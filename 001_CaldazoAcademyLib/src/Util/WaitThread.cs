using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// Runs a database call off the screen's thread and waits for it while the screen keeps
    /// painting. MainForm is the program's main window (set by FrmMain), on which background code
    /// invokes its screen work.
    /// </summary>
    public class WaitThread
    {
        public static Form MainForm { get; set; }

        /// <summary>
        /// Runs work on the wait pool and returns once it is done. On a thread with a message loop
        /// the window messages are pumped meanwhile and the wait cursor shows; an exception of
        /// work is thrown here again.
        /// </summary>
        internal static object Run(Func<object> work)
        {
            object result = null;
            Exception error = null;
            using (var done = new ManualResetEvent(false))
            {
                WaitThreadPool.Instance.Queue(() =>
                {
                    try
                    {
                        result = work();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    finally
                    {
                        done.Set();
                    }
                });

                if (Application.MessageLoop)
                {
                    Cursor previous = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;
                    while (!done.WaitOne(20))
                        Application.DoEvents();
                    Cursor.Current = previous;
                }
                else
                {
                    done.WaitOne();
                }
            }

            if (error is TargetInvocationException && error.InnerException != null)
                error = error.InnerException;
            if (error != null)
                throw error;
            return result;
        }
    }

    /// <summary>
    /// A WaitThread bound to one delegate (e.g. a section's GetPagesCount), called with the
    /// delegate's own arguments through Execute.
    /// </summary>
    public class WaitThread<TResult, TDelegate> : WaitThread where TDelegate : class
    {
        private readonly Control _owner;
        private readonly Delegate _method;

        public WaitThread(Control owner, TDelegate method)
        {
            _owner = owner;
            _method = method as Delegate;
            if (_method == null)
                throw new ArgumentException("O método deve ser um delegate.", "method");
        }

        public Control Owner
        {
            get { return _owner; }
        }

        public TResult Execute(params object[] args)
        {
            return (TResult)Run(() => _method.DynamicInvoke(args));
        }
    }

    /// <summary>
    /// WaitThread for a lambda: Func returns its value, Action only waits.
    /// </summary>
    public static class WaitThreadEx
    {
        public static T Func<T>(Func<T> function)
        {
            return (T)WaitThread.Run(() => function());
        }

        public static void Action(Action action)
        {
            WaitThread.Run(() =>
            {
                action();
                return null;
            });
        }
    }

    /// <summary>
    /// The threads the WaitThreads run on. Program starts them before the main window and stops
    /// them at the end; while stopped, the work goes to the .NET thread pool.
    /// </summary>
    public class WaitThreadPool : SingletonPattern<WaitThreadPool>
    {
        private const int ThreadCount = 4;

        private BlockingCollection<Action> _queue;
        private Thread[] _threads;

        public bool IsRunning
        {
            get { return _queue != null; }
        }

        public void Start()
        {
            lock (this)
            {
                if (_queue != null)
                    return;
                _queue = new BlockingCollection<Action>();
                var queue = _queue;
                _threads = new Thread[ThreadCount];
                for (int i = 0; i < ThreadCount; i++)
                {
                    _threads[i] = new Thread(() =>
                    {
                        foreach (Action work in queue.GetConsumingEnumerable())
                            work();
                    }) { IsBackground = true, Name = "WaitThreadPool" };
                    _threads[i].Start();
                }
            }
        }

        public void Stop()
        {
            Thread[] threads;
            lock (this)
            {
                if (_queue == null)
                    return;
                _queue.CompleteAdding();
                _queue = null;
                threads = _threads;
                _threads = null;
            }
            foreach (Thread thread in threads)
            {
                if (thread != Thread.CurrentThread)
                    thread.Join(TimeSpan.FromSeconds(5));
            }
        }

        public void Queue(Action work)
        {
            lock (this)
            {
                if (_queue != null && !_queue.IsAddingCompleted)
                {
                    _queue.Add(work);
                    return;
                }
            }
            ThreadPool.QueueUserWorkItem(state => work());
        }
    }
}
