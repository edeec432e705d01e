/*
 * Runs a fingerprint reader on its own STA thread, which hosts a ProviderFormHandler inside a
 * Windows Forms message loop. Start must be called first. It blocks until the worker thread has
 * created the handler and wired its events. Identify and Capture switch the handler's
 * CurrentState. Capture then waits up to two minutes for the handler's enrolled event and builds a
 * fingerprint from the handler's Finger and Template. Load, remove and update requests for LIV
 * templates are wrapped as HamsterFingerPrint and enqueued on the handler's FingerPrintQueue,
 * under a lock on that queue.
 */
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Nitgen.HamsterHostLib;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Caldazo.Academy.Nitgen.QuaraTia
{
    public class HamsterProvider : IFingerprintReaderProvider, IFingerPrintCaptor
    {
        private long _id;
        public event EventHandler OnFingerprintEntered;
        private ProviderFormHandler _providerFormHandler;
        private Thread _stateMachineThread;
        private string _providerName;
        private string _providerData;
        /// <summary>
        /// Set by the handler's enrolled event. Capture resets it before requesting enrollment and
        /// then waits on it.
        /// </summary>
        private ManualResetEvent _enrollResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Lets Start block until StateMachine has assigned _providerFormHandler, so calls made
        /// after Start returns find it non-null.
        /// </summary>
        private ManualResetEvent _handlerCreatedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Marks an enrollment in progress, so a second Capture call returns null instead of
        /// waiting.
        /// </summary>
        private bool _enrolling = false;
        private string _hostName;
        public event EventHandler OnFingerprintVerification;
        public long TurnstileId { get; set; }

        public string ProviderName
        {
            get { return _providerName; }
            set { _providerName = value; }
        }

        public string ProviderData
        {
            get { return _providerData; }
            set { _providerData = value; }
        }
        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }


        public HamsterProvider()
        {
            // The provider counts as stopped until Start has completed.
            Stopped = true;
        }

        [STAThread]
        public void Start()
        {
            // Reset so that a repeated Start waits for the new handler, not for a signal left over
            // from an earlier run.
            _handlerCreatedEvent.Reset();
            _stateMachineThread = new Thread(StateMachine) { Name = _providerName };
            // A Windows Forms message loop needs a single-threaded apartment, so this is set
            // before the thread starts.
            _stateMachineThread.SetApartmentState(ApartmentState.STA);
            _stateMachineThread.Start();
            // Released by StateMachine right after the handler exists and its events are wired,
            // before Application.Run begins blocking.
            _handlerCreatedEvent.WaitOne();
            Stopped = false;
        }


        private void StateMachine()
        {
            _providerFormHandler = new ProviderFormHandler(this);
            // Adds the delegates that OnFingerprintEntered holds at this moment; subscribers added
            // to the provider's event afterwards are not forwarded.
            _providerFormHandler.OnFingerprintEntered += OnFingerprintEntered;
            _providerFormHandler.OnFingerprintEnrolled += _providerFormHandler_OnFingerprintEnrolled;
            _handlerCreatedEvent.Set();
            // Runs the message loop on this worker thread, and does not return until the loop
            // ends.
            Application.Run(_providerFormHandler);
        }

        private void _providerFormHandler_OnFingerprintEnrolled(object sender, EventArgs e)
        {
            _enrollResetEvent.Set();
        }

        public void Stop()
        {
            // Only signals the handler through IsRunning; the worker thread is not joined here.
            _providerFormHandler.IsRunning = false;
            Stopped = true;
        }

        public void Identify()
        {
            // Throws if called before Start.
            _providerFormHandler.CurrentState = ProviderFormHandler.FingerprintReaderStates.Identify;
        }

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<FingerPrint> Capture()
        {
            if (_enrolling) return null;

            _enrolling = true;
            // Reset before switching state, so only an enrollment completed after this point
            // releases the wait below.
            _enrollResetEvent.Reset();
            _providerFormHandler.CurrentState = ProviderFormHandler.FingerprintReaderStates.Enroll;
            // On timeout the flag is cleared and null is returned, so a later Capture can start a
            // fresh enrollment.
            if (!_enrollResetEvent.WaitOne(TimeSpan.FromMinutes(2)))
            {
                _enrolling = false;
                return null;
            }
            // Id and PersonId stay unset; only the finger, the template and the LIV type are
            // filled in.
            var fingerPrint = new FingerPrint();
            fingerPrint.Finger = _providerFormHandler.Finger;
            fingerPrint.TemplateType = FingerPrint.EnumTemplateType.LIV;
            fingerPrint.Template = _providerFormHandler.Template;

            _enrolling = false;
            return new List<FingerPrint>() { fingerPrint };
        }


        public void Remove(long personCode, FingerPrint fingerPrint)
        {
            throw new NotImplementedException();
        }

        public void RemoveAll(long personCode)
        {
            throw new NotImplementedException();
        }

        public bool Stopped { get; set; }

        public void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            // Templates of any other type, and any call made before Start has created the handler,
            // are ignored without error.
            if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.LIV && _providerFormHandler!=null)
                lock (_providerFormHandler.FingerPrintQueue)
                {
                    // The queue object itself serves as the lock, so enqueuing here is serialized
                    // with any other code that locks on it.
                    var hamsterPrint = new HamsterFingerPrint(fingerPrint);
                    hamsterPrint.FingerPrintAction = EnumFingerPrintAction.Load;
                    _providerFormHandler.FingerPrintQueue.Enqueue(hamsterPrint);
                }
        }

        public void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.LIV && _providerFormHandler != null)
                lock (_providerFormHandler.FingerPrintQueue)
                {
                    var hamsterPrint = new HamsterFingerPrint(fingerPrint);
                    // Same path as LoadFingerPrint; only the action tag differs.
                    hamsterPrint.FingerPrintAction = EnumFingerPrintAction.Remove;
                    _providerFormHandler.FingerPrintQueue.Enqueue(hamsterPrint);
                }
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.LIV && _providerFormHandler != null)
                lock (_providerFormHandler.FingerPrintQueue)
                {
                    var hamsterPrint = new HamsterFingerPrint(fingerPrint);
                    // Same path as LoadFingerPrint, tagged as an update.
                    hamsterPrint.FingerPrintAction = EnumFingerPrintAction.Update;
                    _providerFormHandler.FingerPrintQueue.Enqueue(hamsterPrint);
                }
        }

        public void ReloadAllFingerPrints()
        {
        }

        public DialogResult ShowConfigData()
        {
            // No dialog is shown; the call always reports OK.
            return DialogResult.OK;
        }
    }
}
