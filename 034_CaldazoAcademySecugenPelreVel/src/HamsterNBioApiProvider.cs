/*
 * Runs a fingerprint reader through a form handler that lives on its own STA thread with a Windows
 * Forms message loop, and exposes capture and template management to the host. Start blocks until
 * that thread has created the handler, because every other operation reads or sets state on it.
 * Capture switches the handler into its Enroll state and waits up to 30 seconds for its enrolled
 * event. Load, remove and update requests are only queued on the handler. Reader settings travel
 * as one semicolon-separated string through ProviderData and can also be edited in a dialog.
 */
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using Caldazo.Academy.Lib.Util;
using Bridevan.Biblioteca.DatabaseLib.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Caldazo.Academy.Secugen.PelreVel
{
    [FingerprintPlugin("Secugen Hamster Plus")]
    public class HamsterNBioApiProvider:IFingerprintReaderProvider, IFingerPrintCaptor
    {
        private ProviderFormNBioApiHandler _providerFormHandler;
        /// <summary>
        /// Reset by Capture before each enrollment and set by the handler's enrolled event, so
        /// Capture can block until the handler has a template.
        /// </summary>
        private readonly ManualResetEvent _enrollResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Lets Start wait until the worker thread has built the handler and wired its events.
        /// </summary>
        private readonly ManualResetEvent _handlerCreatedEvent = new ManualResetEvent(false);

        private Thread _stateMachineThread;
        private string _providerName;
        private string _hostName;
        public event EventHandler OnFingerprintEntered;
        public long TurnstileId { get; set; }

        public string ProviderName
        {
            get { return _providerName; }
            set { _providerName = value; }
        }

        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        /// <summary>
        /// Guards Capture against a second enrollment while one is in progress; set before
        /// switching to Enroll and cleared on every exit after the wait.
        /// </summary>
        private bool _enrolling;

        public string ProviderData
        {
            get
            {
                // Seven fields in a fixed order, matching the indexes the setter reads. A null
                // SecondTemplateType is written as -1, so the defaults give "85;70;50;10;;"
                // followed by the first type's number and ";-1".
                return String.Format("{0};{1};{2};{3};{4};{5};{6}",
                    EnrollImageQuality,
                    IdentifyImageQuality,
                    VerifyImageQuality,
                    SecurityLevel,
                    Identifier,
                    DataConvert.ToInt16(FirstTemplateType),
                    SecondTemplateType==null?-1:DataConvert.ToInt16(SecondTemplateType));
            }
            set
            {
                try
                {
                    // Any exception, such as fewer than seven fields or a non-numeric quality, is
                    // swallowed. Fields assigned before the failing one keep their new values and
                    // the rest keep their old ones.
                    var pd = value.Split(';');
                    EnrollImageQuality = Convert.ToUInt32(pd[0]);
                    IdentifyImageQuality = Convert.ToUInt32(pd[1]);
                    VerifyImageQuality = Convert.ToUInt32(pd[2]);
                    SecurityLevel = Convert.ToUInt32(pd[3]);
                    Identifier = DataConvert.ToString(pd[4],"");
                    FirstTemplateType =(FingerPrint.EnumTemplateType)DataConvert.ToInt16(pd[5],0);
                    // Any negative seventh field, including the -1 the getter writes, becomes
                    // null; zero or more is cast to a template type.
                    SecondTemplateType = DataConvert.ToInt16(pd[6], 0) < 0 ? null : (FingerPrint.EnumTemplateType?)DataConvert.ToInt16(pd[6], 0);
                }
                catch
                {
                    //Silence is gold
                }
            }
        }

        /// <summary>
        /// Defaults used until ProviderData or the config dialog replaces them.
        /// </summary>
        public uint EnrollImageQuality = 85;
        public uint IdentifyImageQuality = 70;
        public uint VerifyImageQuality = 50;
        public uint SecurityLevel = 10;
        public string Identifier = String.Empty;
        public HamsterNBioApiProvider()
        {
            // The provider starts out stopped with ANSI as its only template type.
            Stopped = true;
            FirstTemplateType = FingerPrint.EnumTemplateType.ANSI;
            SecondTemplateType = null;
        }


        [STAThread]
        public void Start()
        {
            
            // Reset first so the wait below blocks until this run's thread has signaled, not an
            // earlier one.
            _handlerCreatedEvent.Reset();
            _stateMachineThread = new Thread(StateMachine) { Name = _providerName };
            _stateMachineThread.SetApartmentState(ApartmentState.STA);
            _stateMachineThread.Start();
            // Returns only after the handler exists, so Stop, Identify, Capture and the queue
            // methods find it non-null once Start has returned.
            _handlerCreatedEvent.WaitOne();
            Stopped = false;
        }

        [STAThread]
        private void StateMachine()
        {
            _providerFormHandler = new ProviderFormNBioApiHandler(this);
            // Adds the provider's current subscriber list to the handler. Delegates are immutable,
            // so subscribers attached to the provider after Start are not forwarded.
            _providerFormHandler.OnFingerprintEntered += OnFingerprintEntered;
            _providerFormHandler.OnFingerprintVerification += OnFingerprintVerification;
            _providerFormHandler.OnFingerprintEnrolled += _providerFormHandler_OnFingerprintEnrolled;
            // Signaled before Application.Run, which blocks this thread for the life of the form's
            // message loop.
            _handlerCreatedEvent.Set();
            Application.Run(_providerFormHandler);
        }

        void _providerFormHandler_OnFingerprintEnrolled(object sender, EventArgs e)
        {
            _enrollResetEvent.Set();
        }

        public void Stop()
        {
            // Only clears the handler's IsRunning flag; this call does not join or wait for the
            // worker thread.
            _providerFormHandler.IsRunning = false;
            Stopped = true;
        }

        public void Identify()
        {
            // Switches the handler's state machine to identification; the handler itself does the
            // matching.
            _providerFormHandler.CurrentState = ProviderFormNBioApiHandler.FingerprintReaderStates.Identify;
        }

        public long Id { get; set; }

        public List<FingerPrint> Capture(long code)
        {
            // Returns null at once if an enrollment is already pending.
            if (_enrolling) return null;
            _enrolling = true;
            _enrollResetEvent.Reset();
            _providerFormHandler.CurrentState = ProviderFormNBioApiHandler.FingerprintReaderStates.Enroll;
            // Returns false after 30 seconds without an enrolled event, and Capture then returns
            // null.
            bool result = _enrollResetEvent.WaitOne(TimeSpan.FromSeconds(30));
            _enrolling = false;
            if (!result)
            {
                _enrolling = false;
                return null;
            }
            _enrolling = false;

            // The event can fire without a template, which is also reported as null.
            if (_providerFormHandler.Template == null)
            {
                return null;
            }

            // The result is tagged with FirstTemplateType, the only type this provider captures.
            var ret = new FingerPrint
                          {
                              Finger = _providerFormHandler.Finger,
                              TemplateType = FirstTemplateType,
                              Template = _providerFormHandler.Template
                          };

            return new List<FingerPrint>{ret};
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
            // Prints of any type other than FirstTemplateType, or calls made before Start created
            // the handler, are ignored. The request is only queued here, under a lock on the queue
            // itself.
            if (fingerPrint.TemplateType != FirstTemplateType || _providerFormHandler==null) return;
            lock (_providerFormHandler.FingerPrintQueue)
            {
                _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });
            }
        }

        public void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType != FirstTemplateType || _providerFormHandler == null) return;
            lock (_providerFormHandler.FingerPrintQueue)
            {
                _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Remove });
            }
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType != FirstTemplateType || _providerFormHandler == null) return;
            lock (_providerFormHandler.FingerPrintQueue)
            {
                _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Update });
            }
        }

        public event EventHandler OnFingerprintVerification;
        public void ReloadAllFingerPrints()
        {

        }

        public DialogResult ShowConfigData()
        {
            // The variable holds Stopped, so the stop-and-restart around the dialog happens only
            // when Stopped is false.
            var wasRunning = Stopped;

            if (!wasRunning)
            {
                Stop();
            }
            DialogResult result;
            using (var configForm = new ConfigForm())
            {
                configForm.EnrollImageQuality = EnrollImageQuality;
                configForm.IdentifyImageQuality = IdentifyImageQuality;
                configForm.VerifyImageQuality = VerifyImageQuality;
                configForm.SecurityLevel = SecurityLevel;
                configForm.Identifier = Identifier;
                // The identifier can be edited only when the local machine name equals HostName.
                if (Dns.GetHostName() == HostName)
                {
                    configForm.CanSetIdentifier = true;
                }
                else
                    configForm.CanSetIdentifier = false;
                configForm.FirstTemplateType = FirstTemplateType;
                configForm.SecondTemplateType = SecondTemplateType;
                result = configForm.ShowDialog();
                // Settings are copied back only on OK; cancelling leaves every value unchanged.
                if (result == DialogResult.OK)
                {
                    EnrollImageQuality = configForm.EnrollImageQuality;
                    IdentifyImageQuality = configForm.IdentifyImageQuality;
                    VerifyImageQuality = configForm.VerifyImageQuality;
                    SecurityLevel = configForm.SecurityLevel;
                    Identifier = configForm.Identifier;
                    FirstTemplateType = configForm.FirstTemplateType;
                    SecondTemplateType = configForm.SecondTemplateType;
                }
            }
            if (!wasRunning)
            {
                Start();
            }
            return result;
        }

        public FingerPrint.EnumTemplateType? SecondTemplateType { get; set; }

        public FingerPrint.EnumTemplateType FirstTemplateType { get; set; }
    }
}
