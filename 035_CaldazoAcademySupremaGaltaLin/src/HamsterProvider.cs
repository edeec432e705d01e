/*
 * Runs a ProviderFormHandler form on its own STA thread and drives the fingerprint reader by
 * setting that handler's state. Start creates the thread and blocks until the handler exists and
 * its events are wired, so Identify, Stop, Capture and the fingerprint queue methods depend on
 * Start having run. Capture moves the handler from Identify to Enroll and waits up to two minutes
 * for its enrolled event, then turns the handler's first and optional second templates into
 * FingerPrint objects. Load, remove and update calls wrap prints of the first template type and
 * put them on the handler's queue under a lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Nitgen.QuaraTia;

namespace Caldazo.Academy.Suprema.GaltaLin
{
    [FingerprintPlugin("Suprema BioMini 300")]
    public class HamsterProvider : BioMiniProvider, IFingerprintReaderProvider, IFingerPrintCaptor
    {
        #region Declarations

        private long _id;
        public event EventHandler OnFingerprintEntered;

        private ProviderFormHandler _providerFormHandler;

        #endregion

        #region Init Functions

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

        public string ProviderData
        {
            get
            {
                // Writes the two template types as their integer values, with -1 for no second
                // type; for example a first type of 2 and no second type gives "2;-1".
                return string.Format("{0};{1}", (int) FirstTemplateType, SecondTemplateType.HasValue? (int) SecondTemplateType.Value: -1);
            }
            set
            {
                // A null value makes Split throw, so nothing changes. Input with no ';', such as
                // "3", sets FirstTemplateType, clears SecondTemplateType, then throws on split[1].
                // The catch swallows it, leaving the first type set and no second type.
                try
                {
                    var split = value.Split(';');
                    FirstTemplateType = (FingerPrint.EnumTemplateType) Convert.ToInt32(split[0]);
                    SecondTemplateType = null;
                    // A negative result leaves SecondTemplateType null, which matches the -1 that
                    // the getter writes.
                    if (Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(split[1], -1) >= 0)
                    {
                        SecondTemplateType = (FingerPrint.EnumTemplateType)Bridevan.Biblioteca.DatabaseLib.Util.DataConvert.ToInt32(split[1], -1);
                    }
                }
                catch 
                {
                    //Just to ignore any conversion error. 
                }
            }
        }
        
        private System.Threading.Thread _stateMachineThread;
        /// <summary>
        /// Set by the worker thread once the handler is built and subscribed; Start waits on it.
        /// </summary>
        private readonly System.Threading.ManualResetEvent _formCreatedEvent = new System.Threading.ManualResetEvent(false);
        private string _providerName;
        private string _providerData;
     

        /// <summary>
        /// Set while Capture waits, so a second Capture call returns null instead of starting
        /// another enrollment.
        /// </summary>
        private bool _enrolling = false;
        private string _hostName;

        #endregion

        public HamsterProvider()
        {
            Stopped = true;
        }

        #region IFingerprintReader Members

        [STAThread]
        public void Start()
        {
            _formCreatedEvent.Reset();
            // The thread is named after the provider name as it is when Start runs.
            _stateMachineThread = new System.Threading.Thread(StateMachine)
            {
                Name = _providerName
            };
            // Windows Forms needs a single-threaded apartment to run the message loop in
            // StateMachine.
            _stateMachineThread.SetApartmentState(System.Threading.ApartmentState.STA);
            _stateMachineThread.Start();
            _formCreatedEvent.WaitOne();
            Stopped = false;
        }

        private void StateMachine()
        {
            _providerFormHandler = new ProviderFormHandler(this);
            // The current delegate of this provider's event is copied into the handler's event, so
            // only subscribers added before Start get forwarded fingerprints.
            _providerFormHandler.OnFingerprintEntered += OnFingerprintEntered;
            _providerFormHandler.OnFingerprintEnrolled += _providerFormHandler_OnFingerprintEnrolled;
            _formCreatedEvent.Set();
            // Blocks this worker thread in the form's message loop until the form closes.
            Application.Run(_providerFormHandler);
        }

        void _providerFormHandler_OnFingerprintEnrolled(object sender, EventArgs e)
        {
            // Releases the WaitOne in Capture.
            _enrollResetEvent.Set();
        }

        public void Stop()
        {
            // Needs Start first, because _providerFormHandler is null until StateMachine has run.
            _providerFormHandler.IsRunning = false;
            _providerFormHandler.AbortCapturing();
            Stopped = true;
        }

        public void Identify()
        {
            _providerFormHandler.CurrentState = ProviderFormHandler.FingerprintReaderStates.Identify;
        }

        #endregion

        #region IFingerPrint Members

        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #region Status

        /// <summary>
        /// Reset by Capture before it switches to Enroll and set by the handler's enrolled event.
        /// </summary>
        private System.Threading.ManualResetEvent _enrollResetEvent = new System.Threading.ManualResetEvent(false);

        public List<FingerPrint> Capture(long code)
        {
            // Returns null while another enrollment is in progress or when the handler is not in
            // Identify state.
            if (_enrolling)
                return null;

            if (_providerFormHandler.CurrentState != ProviderFormHandler.FingerprintReaderStates.Identify)
                return null;

            _enrolling = true;
            _providerFormHandler.AbortCapturing();
            // The reset comes before the switch to Enroll, so an enrolled signal raised after the
            // switch is not cleared.
            _enrollResetEvent.Reset();
            _providerFormHandler.CurrentState = ProviderFormHandler.FingerprintReaderStates.Enroll;

            // After two minutes with no enrolled event, the capture gives up and returns null.
            if (!_enrollResetEvent.WaitOne(TimeSpan.FromMinutes(2)))
            {
                _enrolling = false;
                return null;
            }

            // The list can come back empty when the handler produced no first template and no
            // usable second one.
            var fingers = new List<FingerPrint>();

            if (_providerFormHandler.Template != null )
            {
                var fid = new FingerPrint()
                {
                    Finger = _providerFormHandler.Finger,
                    TemplateType = FirstTemplateType,
                    Template = _providerFormHandler.Template
                };
                fingers.Add(fid);
            }

            // The second template is returned only when a second type is configured.
            if (_providerFormHandler.TemplateSecond != null && SecondTemplateType.HasValue)
            {
                var fid = new FingerPrint()
                {
                    Finger = _providerFormHandler.Finger,
                    TemplateType = SecondTemplateType.Value,
                    Template = _providerFormHandler.TemplateSecond
                };

                fingers.Add(fid);
            }
            _enrolling = false;

            return fingers;
        }

        public void Remove(long personCode, FingerPrint fingerPrint)
        {
        }

        public void RemoveAll(long personCode)
        {
        }

        public void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            // Prints of other template types, and any call made before Start, are dropped without
            // error.
            if (fingerPrint.TemplateType == FirstTemplateType && _providerFormHandler != null)
            {
                // Enqueues lock on the queue object itself, so any code that locks the same queue
                // sees each enqueue as a whole.
                lock (_providerFormHandler.FingerPrintQueue)
                {
                    _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
                    {
                        FingerPrintAction = EnumFingerPrintAction.Update
                    });
                }
            }
        }

        public void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType == FirstTemplateType && _providerFormHandler != null)
            {
                lock (_providerFormHandler.FingerPrintQueue)
                {
                    _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
                    {
                        FingerPrintAction = EnumFingerPrintAction.Remove
                    });
                }
            }
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType == FirstTemplateType && _providerFormHandler != null)
            {
                lock (_providerFormHandler.FingerPrintQueue)
                {
                    // Here an update is queued as ChangeOccuped, while LoadFingerPrint queues the
                    // Update action.
                    _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
                    {
                        FingerPrintAction = EnumFingerPrintAction.ChangeOccuped
                    });
                }
            }
        }

        #endregion
        #endregion

        #region IFingerPrintCaptor Members

        public event EventHandler OnFingerprintVerification;

        public void ReloadAllFingerPrints()
        {
            return;
        }

        public DialogResult ShowConfigData()
        {
            DialogResult dialogResult = DialogResult.OK;
            // The form edits copies of the two types, and the provider keeps its old types unless
            // the dialog returns OK.
            using (var configForm = new ConfigForm() )
            {
                configForm.FirstTemplateType = FirstTemplateType;
                configForm.SecondTemplateType = SecondTemplateType;
                dialogResult = configForm.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    FirstTemplateType = configForm.FirstTemplateType;
                    SecondTemplateType = configForm.SecondTemplateType;
                }
            }
            return dialogResult;
        }

        #endregion
    }
}
