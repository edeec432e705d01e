/*
 * Guards a using block with a Monitor lock on the given object, but only when the static
 * SwitchLock flag is on at construction; Dispose exits only if that instance entered.
 */
using System;
using System.Threading;

namespace Bridevan.Biblioteca.DatabaseLib.DataObject
{
    public class SwitchCriticalSection : IDisposable
    {
        private static bool _lockSwitch;
        private readonly bool _locked;
        private readonly object _syncRoot;

        public static bool SwitchLock
        {
            get { return _lockSwitch; }
            set { _lockSwitch = value; }
        }

        public SwitchCriticalSection(object syncRoot)
        {
            if (syncRoot == null)
                throw new ArgumentNullException("syncRoot");

            _syncRoot = syncRoot;

            if (_lockSwitch == false) return;
            Monitor.Enter(_syncRoot);
            _locked = true;
        }

        public void Dispose()
        {
            // _locked, not the current flag, decides the exit, so changing SwitchLock mid-block
            // keeps Enter and Exit paired.
            if (_locked == true) Monitor.Exit(_syncRoot);
        }
    }
}
