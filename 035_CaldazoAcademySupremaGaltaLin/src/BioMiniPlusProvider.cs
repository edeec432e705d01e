/*
 * Connects a fingerprint reader to the host's reader and captor interfaces. Start runs a dedicated
 * STA thread that builds a BioMiniFormHandler form and pumps its message loop. The other members
 * drive that handler: they set its CurrentState, abort its capture, or queue template load, remove
 * and reload requests under a lock on its FingerPrintQueue. Capture switches the handler to Enroll
 * and blocks until the handler's enrolled event signals or two minutes pass. It then turns the
 * handler's templates into FingerPrint entries. Stop, Identify and Capture need Start to have run
 * first, while the queueing methods do nothing until the handler exists.
 */
using Caldazo.Academy.Lib.FingerprintReader.Attributes;
using Caldazo.Academy.Lib.FingerprintReader;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Util.FingerPrint;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.Suprema.GaltaLin
{
    [FingerprintPlugin("Suprema BioMini Plus")]
    public class BioMiniPlusProvider : BioMiniProvider, IFingerprintReaderProvider, IFingerPrintCaptor
    {
        private long _id;
        public event EventHandler OnFingerprintEntered;
        public BioMiniFormHandler _providerFormHandler;
        Thread _stateMachineThread;
        private string _providerName;
        private string _hostName;
        private string _providerData;
        /// <summary>
        /// Capture resets this event and the handler's enrolled event sets it; being manual-reset,
        /// it stays set until the next Capture resets it.
        /// </summary>
        private readonly ManualResetEvent _enrollResetEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent _handlerCreatedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set for the whole of a Capture wait and cleared on timeout or return, so a second
        /// Capture during an enrollment returns null.
        /// </summary>
        private bool _enrolling;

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
            // Serializes as "first;second" using the enums' integer values, with -1 when there is
            // no second type; for example, a first type of value 0 and no second type gives
            // "0;-1".
            get { return string.Format("{0};{1}", ((int)FirstTemplateType),(SecondTemplateType.HasValue ? ((int)SecondTemplateType.Value) : -1)); }
            set 
            { 
                try
                {
                    string[] pv = value.Split(';');
                    // Each assignment happens before the next parse, so "3" sets the first type,
                    // clears the second and then throws on pv[1]; the catch keeps what was already
                    // assigned.
                    FirstTemplateType = (EnumTemplateType)Convert.ToInt32(pv[0]);
                    SecondTemplateType = null;
                    // A negative second value such as -1 leaves SecondTemplateType null, which is
                    // the reverse of the getter's encoding.
                    if (DataConvert.ToInt32(pv[1],-1) >= 0)
                        SecondTemplateType = (EnumTemplateType)DataConvert.ToInt32(pv[1],-1);
                }
                catch { }
            
            }
        }

        /// <summary>
        /// Reports stopped until Start has created the handler.
        /// </summary>
        public BioMiniPlusProvider()
        {
            FirstTemplateType = EnumTemplateType.ANSI;
            Stopped = true;
        }
        [STAThread]
        public void Start()
        {

            // The form handler is created on this thread; Start waits until it exists, so Stop,
            // Identify and Capture can dereference it without a check.
            _handlerCreatedEvent.Reset();
            _stateMachineThread = new Thread(StateMachine) { Name = _providerName };
            // STA is needed because the handler is a Windows Forms form whose message loop runs on
            // this thread.
            _stateMachineThread.SetApartmentState(ApartmentState.STA);
            _stateMachineThread.Start();
            _handlerCreatedEvent.WaitOne();
            Stopped = false;
        }
        [STAThread]
        private void StateMachine()
        {
            // Set before the handler is constructed, which receives this provider.
            LogOn = true;
            _providerFormHandler = new BioMiniFormHandler(this);
            // This adds the provider event's delegates as they are at this moment, so subscribers
            // attached to OnFingerprintEntered after Start are not forwarded.
            _providerFormHandler.OnFingerprintEntered += OnFingerprintEntered;
            _providerFormHandler.OnFingerprintEnrolled += _providerFormHandler_OnFingerprintEnrolled;
            // Signalled only after both events are wired, releasing Start just before
            // Application.Run blocks this thread for the life of the form.
            _handlerCreatedEvent.Set();
            Application.Run(_providerFormHandler);
        }

        private void _providerFormHandler_OnFingerprintEnrolled(object sender, EventArgs e)
        {
            _enrollResetEvent.Set();
        }

        public void Stop()
        {
            // The thread is not joined here, so the message loop's lifetime is left to the
            // handler.
            _providerFormHandler.IsRunning = false;
            _providerFormHandler.AbortCapturing();
            Stopped = true;
        }

        public void Identify()
        {
            _providerFormHandler.CurrentState = BioMiniFormHandler.FingerprintReaderStates.Identify;
        }

        public long Id { get; set; }

        public List<FingerPrint> Capture()
        {
            // Returns null while another enrollment is waiting, and also when the reader is not in
            // Identify, such as before Identify has been called.
            if (_enrolling)
                return null;

            if (_providerFormHandler.CurrentState != BioMiniFormHandler.FingerprintReaderStates.Identify)
                return null;
            
            _enrolling = true;
           
            // Ends the identification capture in progress before the state changes to Enroll.
            _providerFormHandler.AbortCapturing();
            // The reset comes before the state change, so a signal left over from an earlier
            // enrollment cannot release this wait at once.
            _enrollResetEvent.Reset();
            _providerFormHandler.CurrentState = BioMiniFormHandler.FingerprintReaderStates.Enroll;
            // On timeout the handler's state is left at Enroll and the caller gets null.
            if(!_enrollResetEvent.WaitOne(TimeSpan.FromMinutes(2)))
            {
                _enrolling = false;
                return null;
            }
            
            // The list can come back empty if the handler produced no template.
            var retorno = new List<FingerPrint>();
            if (_providerFormHandler.Template != null)
            {
                var fp = new FingerPrint
                             {
                                 Finger = _providerFormHandler.Finger,
                                 TemplateType = FirstTemplateType,
                                 Template = _providerFormHandler.Template
                             };

                retorno.Add(fp);
            }

            if(_providerFormHandler.TemplateSecond!=null)
            {
                // A second template is added only when a second type is configured; both entries
                // share the same Finger.
                if (SecondTemplateType != null)
                {
                    var fp = new FingerPrint
                    {
                        Finger = _providerFormHandler.Finger,
                        TemplateType = (EnumTemplateType)SecondTemplateType,
                        Template = _providerFormHandler.TemplateSecond
                    };

                    retorno.Add(fp);
                }
            }

            _enrolling = false;
            return retorno;
        }

        public void Remove(long personCode, FingerPrint fingerPrint)
        {
            throw new NotImplementedException();
        }

        public void RemoveAll(long personCode)
        {
            throw new NotImplementedException();
        }

        public void LoadFingerPrint(FingerPrint fingerPrint, bool force)
        {
            // Only templates of the first configured type are queued, and calls made before Start
            // are dropped.
            if (fingerPrint.TemplateType == FirstTemplateType)
            {
                if (_providerFormHandler != null)
                {
                    // Locks the queue object itself, so every other access to FingerPrintQueue
                    // must lock the same object.
                    lock (_providerFormHandler.FingerPrintQueue)
                    {
                        _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
                                                                          {
                                                                              FingerPrintAction =
                                                                                  EnumFingerPrintAction.Load
                                                                          });
                    }
                }
            }
        }

        public void RemoveFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType == FirstTemplateType)
            {
                if (_providerFormHandler != null)
                {
                    lock (_providerFormHandler.FingerPrintQueue)
                    {
                        // Same filter and lock as LoadFingerPrint, queued with the Remove action.
                        _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
                        {
                            FingerPrintAction = EnumFingerPrintAction.Remove
                        });
                    }
                }
            }
        }

        public void UpdateFingerPrint(FingerPrint fingerPrint, bool force)
        {
            if (fingerPrint.TemplateType == FirstTemplateType)
            {
                if (_providerFormHandler != null)
                {
                    lock (_providerFormHandler.FingerPrintQueue)
                    {
                        // Queued with the Reload action, with the same filter and lock as
                        // LoadFingerPrint.
                        _providerFormHandler.FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint)
                                                                          {
                                                                              FingerPrintAction =
                                                                                  EnumFingerPrintAction.Reload
                                                                          });
                    }
                }
            }
        }

        public event EventHandler OnFingerprintVerification;

        public void ReloadAllFingerPrints()
        {
        }

        public DialogResult ShowConfigData()
        {
            DialogResult r = DialogResult.OK;

            // The dialog starts from the current template types; only OK copies its choices back,
            // and any other result leaves them unchanged.
            using (var f = new ConfigForm())
            {
                f.FirstTemplateType = FirstTemplateType;
                f.SecondTemplateType = SecondTemplateType;
                 r = f.ShowDialog();
                if (r == DialogResult.OK)
                {
                    FirstTemplateType = f.FirstTemplateType;
                    SecondTemplateType = f.SecondTemplateType;

                }
            }
            return r;
        }
    }
}
