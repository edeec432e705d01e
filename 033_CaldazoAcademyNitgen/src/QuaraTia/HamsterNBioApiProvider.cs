/*
 * Runs a fingerprint reader through a handler form that lives on its own STA thread with a message
 * loop, and gives callers a blocking facade over it. Start creates that thread and waits until the
 * handler exists and its events are wired. After that, Identify and Capture switch the handler's
 * state, and Load, Remove and Update put templates on the handler's queue. Capture blocks its
 * caller for up to 30 seconds, waiting for the handler's enrolled event. Reader settings travel as
 * a semicolon-separated string through ProviderData and can be edited in a dialog.
 */
using System;
using System.Collections.Generic;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Nitgen.HamsterHostLib;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using System.Net;

namespace Caldazo.Academy.Nitgen.QuaraTia
{
    [FingerprintPlugin("Nitgen Hamster Dx")]
    public class HamsterNBioApiProvider : IFingerprintReaderProvider, IFingerPrintCaptor
    {
        private long _id;
        public event EventHandler OnFingerprintEntered;
        public long TurnstileId { get; set; }
        /// <summary>
        /// Capture resets this event and waits on it; it is set when the handler raises its
        /// enrolled event.
        /// </summary>
        private ManualResetEvent _enrollResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set by StateMachine once the handler has been built and wired; Start blocks on it.
        /// </summary>
        private ManualResetEvent _handlerReadyEvent = new ManualResetEvent(false);
        private ProviderFormNBioApiHandler _providerFormHandler;
        private Thread _stateMachineThread;
        private string _providerName;

        public string ProviderName
        {
            get { return _providerName; }
            set { _providerName = value; }
        }

        /// <summary>
        /// Blocks overlapping Capture calls: a second call made while one is waiting returns null.
        /// </summary>
        private bool _enrolling = false;

        /// <summary>
        /// ProviderData writes and reads these five settings in this order: enroll, identify,
        /// verify, security level, Identifier.
        /// </summary>
        public uint EnrollImageQuality = 85;
        public uint IdentifyImageQuality = 70;
        public uint VerifyImageQuality = 50;
        public uint SecurityLevel = 7;
        public Int16 Identifier = 255;

        public HamsterNBioApiProvider()
        {
            // Stays true until Start has returned, and becomes true again after Stop.
            Stopped = true;
        }


        [STAThread]
        public void Start()
        {
            _handlerReadyEvent.Reset();
            _stateMachineThread = new Thread(StateMachine);
            _stateMachineThread.Name = _providerName;
            // The WinForms message loop run by Application.Run below needs an STA thread.
            _stateMachineThread.SetApartmentState(ApartmentState.STA);
            _stateMachineThread.Start();
            // Wait until the thread has built the handler, so calls made right after Start find
            // it set.
            _handlerReadyEvent.WaitOne();
            Stopped = false;
        }

        [STAThread]
        private void StateMachine()
        {
            _providerFormHandler = new ProviderFormNBioApiHandler(this);
            // This adds the delegate subscribed to this class's event at this moment, so handlers
            // that subscribe after Start are not forwarded.
            _providerFormHandler.OnFingerprintEntered += OnFingerprintEntered;
            _providerFormHandler.OnFingerprintVerification += OnFingerprintVerification;

            _providerFormHandler.OnFingerprintEnrolled += new EventHandler(_providerFormHandler_OnFingerprintEnrolled);

            _handlerReadyEvent.Set();

            // Application.Run blocks this thread and runs the handler form's message loop until
            // the form closes.
            Application.Run(_providerFormHandler);
        }

        private void _providerFormHandler_OnFingerprintEnrolled(object sender, EventArgs e)
        {
            _enrollResetEvent.Set();
        }

        public void Stop()
        {
            // Only clears the handler's IsRunning flag; the thread is not joined here.
            _providerFormHandler.IsRunning = false;
            Stopped = true;
        }

        public void Identify()
        {
            // Start must have run first, because this line dereferences the handler.
            _providerFormHandler.CurrentState = ProviderFormNBioApiHandler.FingerprintReaderStates.Identify;
        }

        public long Id { 
            get { return _id; } 
            set { _id = value; }
        }

        public List<FingerPrint> Capture(long code)
        {
            // A second caller gets null straight away instead of starting another enrolment.
            if (_enrolling)
                return null;

            _enrolling = true;
            _enrollResetEvent.Reset();

            _providerFormHandler.CurrentState = ProviderFormNBioApiHandler.FingerprintReaderStates.Enroll;

            // If no enrolled event arrives within 30 seconds, the flag is cleared and null is
            // returned.
            if (!_enrollResetEvent.WaitOne(TimeSpan.FromSeconds(30)))
            {
                _enrolling = false;
                return null;
            }
            
            _enrolling = false;

            // The event can be signalled without a template being captured; the caller then gets
            // null, not an empty list.
            if (_providerFormHandler.Template == null)
                return null;

            FingerPrint tempfinger = new FingerPrint();

            tempfinger.Finger = _providerFormHandler.Finger;

            tempfinger.TemplateType = FingerPrint.EnumTemplateType.ISO;

            tempfinger.Template = _providerFormHandler.Template;

            List<FingerPrint> tempList = new List<FingerPrint>();

            tempList.Add(tempfinger);

            return tempList;
        }

        /// <summary>
        /// Remove and RemoveAll do nothing in this provider.
        /// </summary>
        public void Remove(long personCode, FingerPrint fingerPrint)
        {
        }

        public void RemoveAll(long personCode)
        {
        }

        public bool Stopped { get; set; }

        public void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            // Templates that are not ISO are ignored. So is every call made before Start has built
            // the handler.
            if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.ISO)
            {
                if (_providerFormHandler != null)
                {
                    // The lock is taken on the queue object itself, so enqueues from different
                    // callers cannot interleave.
                    lock (_providerFormHandler.FingerPrintQueue)
                    {
                        HamsterFingerPrint tempFingerPrint = new HamsterFingerPrint(fingerPrint);
                        tempFingerPrint.FingerPrintAction = EnumFingerPrintAction.Load;
                        _providerFormHandler.FingerPrintQueue.Enqueue(tempFingerPrint);
                    }
                }
            }
        }
        
        public void RemoveFingerPrint(FingerPrint fingerPrint,bool force)
        {
            if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.ISO)
            {
                if (_providerFormHandler != null)
                {
                    lock (_providerFormHandler.FingerPrintQueue)
                    {
                        HamsterFingerPrint tempFingerPrint = new HamsterFingerPrint(fingerPrint);
                        tempFingerPrint.FingerPrintAction = EnumFingerPrintAction.Remove;
                        _providerFormHandler.FingerPrintQueue.Enqueue(tempFingerPrint);
                    }
                }
            }
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint,bool force)
        {
            if (fingerPrint.TemplateType == FingerPrint.EnumTemplateType.ISO)
            {
                if (_providerFormHandler != null)
                {
                    lock (_providerFormHandler.FingerPrintQueue)
                    {
                        HamsterFingerPrint tempFingerPrint = new HamsterFingerPrint(fingerPrint);
                        tempFingerPrint.FingerPrintAction = EnumFingerPrintAction.Update;
                        _providerFormHandler.FingerPrintQueue.Enqueue(tempFingerPrint);
                    }
                }
            }
        }

        public event EventHandler OnFingerprintVerification;

        public void ReloadAllFingerPrints()
        {
           
        }

        public string HostName { get; set; }

        public string ProviderData
        {
            get
            {
                // With the default values this yields "85;70;50;7;255".
                return string.Format("{0};{1};{2};{3};{4}", EnrollImageQuality, IdentifyImageQuality, VerifyImageQuality,SecurityLevel,Identifier);
            }
            set
            {
                try
                {
                    // Errors are swallowed, so fields parsed before the failing one keep their new
                    // values. For example, "90;60" sets the enroll and identify qualities, then
                    // fails at index 2 and leaves the rest unchanged.
                    string[] providerData = value.Split(';');
                    EnrollImageQuality = (uint)(Convert.ToInt64(providerData[0]));
                    IdentifyImageQuality = (uint)(Convert.ToInt64(providerData[1]));
                    VerifyImageQuality = (uint)(Convert.ToInt64(providerData[2]));
                    SecurityLevel = (uint)(Convert.ToInt64(providerData[3]));
                    Identifier = DataConvert.ToInt16(providerData[4], (short)0);
                }
                catch (Exception)
                {
                    
                }
            }
        }

        public DialogResult ShowConfigData()
        {
            DialogResult tempDialogReult = DialogResult.Cancel;
            using (ConfigForm configForm = new ConfigForm())
            {
                configForm.EnrollImageQuality = EnrollImageQuality;
                configForm.IdentifyImageQuality = IdentifyImageQuality;
                configForm.VerifyImageQuality = VerifyImageQuality;
                configForm.SecurityLevel = SecurityLevel;
                configForm.Identifier = Identifier;
                // Identifier can be edited only when this machine's DNS host name equals HostName.
                if (Dns.GetHostName() == HostName)
                    configForm.CanSetIdentifier = true;
                else
                    configForm.CanSetIdentifier = false;

                tempDialogReult = configForm.ShowDialog();

                // On any result other than OK, the provider's settings stay unchanged.
                if (tempDialogReult == DialogResult.OK)
                {
                    EnrollImageQuality = configForm.EnrollImageQuality;
                    IdentifyImageQuality = configForm.IdentifyImageQuality;
                    VerifyImageQuality = configForm.VerifyImageQuality;
                    SecurityLevel = configForm.SecurityLevel;
                    Identifier = configForm.Identifier;
                }
            }
            return tempDialogReult;
        }
    } 
}
