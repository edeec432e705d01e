/*
 * Keeps a lock-guarded list of IntelliDisposable objects with priorities, and Terminate calls
 * Terminate on each one in ascending priority order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalnoZa.Patterns;

namespace TalnoZa.Dispose
{
    public class IntelliDispose : SingletonPattern<IntelliDispose>
    {
        private class DisposableInfo
        {
            public DisposableInfo(IntelliDisposable intelliDisposable, int priority)
            {
                if (intelliDisposable == null)
                    throw new ArgumentNullException("ntelliDisposable");

                IntelliDisposable = intelliDisposable;
                Priority = priority;
            }

            public IntelliDisposable IntelliDisposable { get; private set; }
            public int Priority { get; private set; }
        }

        private List<DisposableInfo> _list = new List<DisposableInfo>();

        /// <summary>
        /// Without a priority the entry sorts after all explicit ones; registering the same object
        /// twice gives two entries and two Terminate calls.
        /// </summary>
        public void Register(IntelliDisposable intelliDisposable, int priority = Int32.MaxValue)
        {
            lock (_list)
                _list.Add(new DisposableInfo(intelliDisposable, priority));
        }

        public void Unregister(IntelliDisposable intelliDisposable)
        {
            // Drops every entry for the object, so one call undoes any number of Register calls.
            lock (_list)
                _list.RemoveAll(info => info.IntelliDisposable == intelliDisposable);
        }

        public void Terminate()
        {
            lock (_list)
                _list.OrderBy(info => info.Priority).ToList().ForEach(info => info.IntelliDisposable.Terminate());
        }
    }
}
