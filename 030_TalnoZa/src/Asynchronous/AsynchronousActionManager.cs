/*
 * Keeps a pool of reusable AsynchronousAction objects and hands each new job to the first one not
 * marked Busy, creating a new one only when every pooled action is busy. The list lock makes
 * picking, configuring and starting an action one step, so two callers cannot take the same idle
 * action. The manager registers itself with IntelliDispose when the singleton is created.
 * Terminate tells every pooled action to stop, then waits for their threads. MainForm must be set
 * before any job without an owner control returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TalnoZa.Dispose;
using TalnoZa.Patterns;

namespace TalnoZa.Asynchronous
{
    public class AsynchronousActionManager : SingletonPattern<AsynchronousActionManager>, IntelliDisposable
    {
        protected override void OnCreate()
        {
            TalnoZa.Patterns.SingletonPattern<IntelliDispose>.Instance.Register(this, Int32.MaxValue);

            base.OnCreate();
        }

        public Form MainForm { get; set; }

        private readonly List<AsynchronousAction> _actionProcesses = new List<AsynchronousAction>();

        /// <summary>
        /// The pool thread only posts the delegate, so func and returnMethod both run on MainForm's
        /// UI thread inside one posted call, and a null returnMethod just skips the callback.
        /// </summary>
        public void AddThreadPool(Func<object> func, AsynchronousAction.DelegateReturn returnMethod)
        {
            ThreadPool.QueueUserWorkItem
            (
                state =>
                MainForm.BeginInvoke
                (
                    new Action
                    (
                        delegate
                        {
                            var ret = func();
                            if (returnMethod != null)
                                returnMethod(ret);
                        }
                    )
                )
            );
        }

        public void Add(Func<object> func, AsynchronousAction.DelegateReturn returnMethod = null)
        {
            AsynchronousAction asynchronousAction;
            lock (_actionProcesses)
            {
                // Reuses an idle action before growing the pool; with three pooled actions where
                // only the second is idle, the second is taken and Count stays 3.
                asynchronousAction = _actionProcesses.FirstOrDefault(item => !item.Busy);
                if (asynchronousAction == null)
                {
                    asynchronousAction = new AsynchronousAction(this);
                    _actionProcesses.Add(asynchronousAction);
                }
                
                // All three fields are set again for each job, so nothing from the action's
                // previous job carries over; a null Owner makes the result go through MainForm.
                asynchronousAction.Func = func;
                asynchronousAction.Return = returnMethod;
                asynchronousAction.Owner = null;
                asynchronousAction.Execute();
            }
        }

        /// <summary>
        /// The result callback is posted through owner's BeginInvoke instead of MainForm's, so
        /// owner needs a created window handle by the time Func finishes.
        /// </summary>
        public void Add(Control owner, Func<object> func, AsynchronousAction.DelegateReturn returnMethod = null)
        {
            AsynchronousAction asynchronousAction;
            lock (_actionProcesses)
            {
                asynchronousAction = _actionProcesses.FirstOrDefault(item => !item.Busy);
                if (asynchronousAction == null)
                {
                    asynchronousAction = new AsynchronousAction(this);
                    _actionProcesses.Add(asynchronousAction);
                }

                asynchronousAction.Func = func;
                asynchronousAction.Return = returnMethod;
                asynchronousAction.Owner = owner;
                asynchronousAction.Execute();
            }
        }

        public void Terminate()
        {
            // Stopping runs on a helper thread so the caller waits at most 60 seconds in Join,
            // however long the actions take.
            var isRunning = true;
            var thread = new Thread
                 (
                     () =>
                     {
                         _actionProcesses.ForEach(item => item.Terminate());

                         // Polls once per second until no action reports an ActiveThread; clearing
                         // isRunning after Join makes the loop end on its next check.
                         while (isRunning && _actionProcesses.Any(item => item.ActiveThread != null))
                             Thread.Sleep(1000);
                             
                     }
                 );
            thread.Start();
            thread.Join(TimeSpan.FromSeconds(60));
            isRunning = false;
        }

        /// <summary>
        /// Counts every pooled action, both busy and idle.
        /// </summary>
        internal int Count()
        {
            return _actionProcesses.Count;
        }
    }
}
