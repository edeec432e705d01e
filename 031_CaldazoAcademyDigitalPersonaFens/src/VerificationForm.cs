/*
 * Runs a hidden WinForms capture form that identifies each captured fingerprint against templates
 * held in memory and reports the result through events. LoadFirToMemory reads stored templates and
 * queues them as Load actions in FingerPrintQueue. DequeueNews then files each one, by its Fmd
 * format, into _fingerPrintsUareU (ANSI) or _fingerPrintsOneTouch (DP registration formats). Each
 * capture first drains any new queue entries, then matches against the ANSI list with a threshold
 * that loosens on each retry, and on the first pass also tries the One Touch list. The _isRunning
 * flag, set by Start and Stop, decides whether queued templates get drained.
 */
using DPCtlUruNet;
using DPUruNet;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Caldazo.Academy.DigitalPersona.FensaTia
{
    public class VerificationForm : CaptureForm
    {
        /// <summary>
        /// Equals int.MaxValue, the same literal GetMaxRecognitionScore divides to get its
        /// threshold.
        /// </summary>
        private const int DPFJ_PROBABILITY_ONE = 2147483647;

        /// <summary>
        /// Sets how many extra ANSI passes follow the first. The loop condition `_retries++ &lt;
        /// _maxRetries` gives passes 0, 1 and 2 for the default of 2.
        /// </summary>
        public int _maxRetries = 2;

        /// <summary>
        /// Holds pending template changes (Load, Update or Remove) until the next DequeueNews call.
        /// Producers must lock on the queue itself, because DequeueNews drains it under that lock.
        /// </summary>
        public Queue<PersonaFingerPrint> FingerPrintQueue = new Queue<PersonaFingerPrint>();

        public DateTime _lastSuccessTime = DateTime.MinValue;

        /// <summary>
        /// Holds ANSI-format templates. The index Comparison.Identify returns refers to this list's
        /// order, so it is read under its lock while matching.
        /// </summary>
        public FingerPrintList _fingerPrintsUareU = new FingerPrintList();

        /// <summary>
        /// Holds DP_REGISTRATION and DP_PRE_REGISTRATION templates, matched with DP_VERIFICATION
        /// features from the capture.
        /// </summary>
        public FingerPrintList _fingerPrintsOneTouch = new FingerPrintList();
        
        private Fmd[] _fmdArray = new Fmd[0];
        
        private DateTime _nextVerification = DateTime.MinValue;
        
        private IContainer components;

        public bool IsRunning
        {
            get
            {
                return this._isRunning;
            }
            set
            {
                this._isRunning = value;
            }
        }
        
        public VerificationForm(FingerPrintProvider fingerPrintProvider)
        {
            this.InitializeComponent();
            // The provider supplies the sensitivity used by GetMaxRecognitionScore and is copied
            // into every event's arguments.
            this._provider = fingerPrintProvider;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        protected override void Init()
        {
            base.Init();
            base.Text = "Fingerprint Verification";
            // Loading happens here, so the template lists are rebuilt whenever Init runs.
            this.LoadFirToMemory();
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(200, 146);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IsLoad = true;
            this.Name = "VerificationForm";
            this.Opacity = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.VerificationFormLoad);
            this.ResumeLayout(false);
        }
        
        public event EventHandler OnFingerprintEntered;
        
        /// <summary>
        /// Raised once for each capture that passes the throttle, before any matching, so handlers
        /// can react before the slow comparison.
        /// </summary>
        public event EventHandler OnFingerprintVerification;
        
        protected override void OnCaptured(CaptureResult captureResult)
        {
            // A device failure restarts capture through Start, which also sets _isRunning, and
            // skips matching for this result.
            if (captureResult.ResultCode == DPUruNet.Constants.ResultCode.DP_DEVICE_FAILURE)
            {
                Start();
                return;
            }

            // Captures arriving within 300 ms after a failed match are dropped silently, with
            // neither event raised. Successful matches never set this delay.
            if (this._nextVerification > DateTime.Now)
            {
                return;
            }

            if (this.OnFingerprintVerification != null)
            {
                this.OnFingerprintVerification(this, new FingerprintReaderManager.FingerprintEventArgs()
                {
                    Provider = this._provider
                });
            }

            // Pumps pending window messages so the handlers' UI work is processed before the
            // blocking comparison starts.
            System.Windows.Forms.Application.DoEvents();

            try
            {
                // Applies queued template changes before matching, so a print enrolled just before
                // this capture can already be identified.
                DequeueNews();

                var _retries = 0;
                do
                {
                    // Features are re-extracted on every pass. Only the threshold changes between
                    // passes.
                    DataResult<Fmd> dataResult = FeatureExtraction.CreateFmdFromFid(captureResult.Data, DPUruNet.Constants.Formats.Fmd.ANSI);
                    
                    if (dataResult.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS)
                    {
                        Fmd data = dataResult.Data;
                        lock (this._fingerPrintsUareU)
                        {
                            IEnumerable<Fmd> fmds = from item in _fingerPrintsUareU.FingerPrints.Cast<PersonaFingerPrint>() select item.GetDigitalPersonaFmd();
                            // The candidate count of 1 means Indexes holds at most the single best
                            // candidate, so Indexes[0][0] is its position in _fingerPrintsUareU.
                            IdentifyResult identifyResult = Comparison.Identify(data, 0, fmds, GetMaxRecognitionScore(_retries), 1);
                            
                            if (identifyResult.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS && identifyResult.Indexes.Count<int[]>() > 0)
                            {
                                FingerPrint fingerPrint = this._fingerPrintsUareU.FingerPrints[identifyResult.Indexes[0][0]];
                                
                                if (this.OnFingerprintEntered != null)
                                {
                                    this.OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs()
                                    {
                                        Provider = this._provider,
                                        FingerPrintId = fingerPrint.Id
                                    });
                                }
                                // Passes the matched index and print to the list's Reposition
                                // before returning. No 300 ms delay applies after a match.
                                this._fingerPrintsUareU.Reposition(identifyResult.Indexes[0][0], fingerPrint);

                                return;
                            }
                        }                                        
                    }

                    // The One Touch lists are tried only on the first pass, after the strict ANSI
                    // attempt has failed.
                    if (0 == _retries)
                    {
                        var dataResultOneTouch = FeatureExtraction.CreateFmdFromFid(captureResult.Data, DPUruNet.Constants.Formats.Fmd.DP_VERIFICATION);
                        if (dataResultOneTouch.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS)
                        {
                            var dataOneTouch = dataResultOneTouch.Data;
                            lock (this._fingerPrintsOneTouch)
                            {
                                IEnumerable<Fmd> fmdsOneTouch = from item in _fingerPrintsOneTouch.FingerPrints.Cast<PersonaFingerPrint>() select item.GetDigitalPersonaFmd();
                                // On this first pass GetMaxRecognitionScore(0) gives the strictest
                                // threshold.
                                IdentifyResult identifyResultOneTouch = Comparison.Identify(dataOneTouch, 0, fmdsOneTouch, GetMaxRecognitionScore(_retries), 1);

                                if (identifyResultOneTouch.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS && identifyResultOneTouch.Indexes.Count<int[]>() > 0)
                                {
                                    FingerPrint fingerPrint = this._fingerPrintsOneTouch.FingerPrints[identifyResultOneTouch.Indexes[0][0]];
                                    
                                    if (this.OnFingerprintEntered != null)
                                    {
                                        this.OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs()
                                        {
                                            Provider = this._provider,
                                            FingerPrintId = fingerPrint.Id
                                        });
                                    }
                                    this._fingerPrintsOneTouch.Reposition(identifyResultOneTouch.Indexes[0][0], fingerPrint);

                                    return;
                                }
                            }                        
                        }
                        
                        // Makes a second One Touch attempt with the same extraction but a fixed
                        // threshold of 10 in place of the computed one.
                        var dataResultOneTouch2 = FeatureExtraction.CreateFmdFromFid(captureResult.Data, DPUruNet.Constants.Formats.Fmd.DP_VERIFICATION);
                        if (dataResultOneTouch2.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS)
                        {
                            var dataOneTouch3 = dataResultOneTouch2.Data;
                            lock (this._fingerPrintsOneTouch)
                            {
                                IEnumerable<Fmd> fmdsOneTouch3 = from item in _fingerPrintsOneTouch.FingerPrints.Cast<PersonaFingerPrint>() select item.GetDigitalPersonaFmd();
                                IdentifyResult identifyResultOneTouch3 = Comparison.Identify(dataOneTouch3, 0, fmdsOneTouch3, 10, 1);

                                if (identifyResultOneTouch3.ResultCode == DPUruNet.Constants.ResultCode.DP_SUCCESS && identifyResultOneTouch3.Indexes.Count<int[]>() > 0)
                                {
                                    FingerPrint fingerPrint = this._fingerPrintsOneTouch.FingerPrints[identifyResultOneTouch3.Indexes[0][0]];
                                    
                                    if (this.OnFingerprintEntered != null)
                                    {
                                        this.OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs()
                                        {
                                            Provider = this._provider,
                                            FingerPrintId = fingerPrint.Id
                                        });
                                    }
                                    this._fingerPrintsOneTouch.Reposition(identifyResultOneTouch3.Indexes[0][0], fingerPrint);

                                    return;
                                }
                            }
                        }
                    }
                } while (_retries++ < this._maxRetries);
            }
            catch
            {
            }

            this._nextVerification = DateTime.Now.AddMilliseconds(300);

            // A FingerPrintId of 0 is what handlers receive when no list matched or matching
            // threw.
            if (this.OnFingerprintEntered != null)
            {
                this.OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs()
                {
                    Provider = this._provider,
                    FingerPrintId = 0
                });
            }
        }

        /// <summary>
        /// Gets the comparison score threshold for the given retry
        /// </summary>
        private int GetMaxRecognitionScore(int retries)
        {
            // Divides int.MaxValue by the provider's sensibility scaled down by the pass number.
            // For a sensibility of 100000, pass 0 gives 2147483647 / 100000 = 21474, and pass 1
            // gives 2147483647 / 50000 = 42949, a looser threshold.
            return (int)(2147483647L / (this._provider._sensibility / (retries + 1)));
        }
                
        private void LoadFirToMemory()
        {
            // Each list is cleared under its own lock, the same lock OnCaptured holds while
            // matching.
            lock (this._fingerPrintsOneTouch)
            {
                this._fingerPrintsOneTouch.Clear();
            }

            lock (this._fingerPrintsUareU)
            {
                this._fingerPrintsUareU.Clear();
            }
            
            List<FingerPrint> fingerPrints = FingerPrint.SelectAll(new FingerPrint.EnumTemplateType[]
            {
                FingerPrint.EnumTemplateType.DIGITAL_PERSONA_4500,
                FingerPrint.EnumTemplateType.DigitalPersonaOneTouch
            });

            if (fingerPrints != null)
            {
                // Templates are queued in ascending Priority, so each list receives lower-priority
                // values first.
                fingerPrints.OrderBy(item => item.Priority).ToList().ForEach(delegate(FingerPrint fingerPrint)
                {
                    lock (this.FingerPrintQueue)
                    {
                        this.FingerPrintQueue.Enqueue(new PersonaFingerPrint(fingerPrint)
                        {
                            FingerPrintAction = EnumFingerPrintAction.Load,
                        });
                    }
                });
            }

            // If _isRunning is false at this point, the templates stay queued until a later
            // capture drains them.
            DequeueNews();
        }

        /// <summary>
        /// Drains the queue while holding only the queue lock, stopping as soon as _isRunning
        /// becomes false. Entries whose Fmd is null or of any other format are dequeued and
        /// dropped.
        /// </summary>
        private void DequeueNews()
        {
            lock (this.FingerPrintQueue)
            {
                if (this.FingerPrintQueue.Count > 0)
                {
                    while (this.FingerPrintQueue.Count > 0 && this._isRunning)
                    {
                        PersonaFingerPrint fingerPrint = this.FingerPrintQueue.Dequeue();
                        if ((fingerPrint.GetDigitalPersonaFmd() != null) && (fingerPrint.GetDigitalPersonaFmd().Format == DPUruNet.Constants.Formats.Fmd.ANSI))
                        {
                            if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
                            {
                                this._fingerPrintsUareU.Insert(fingerPrint);
                            }
                            else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Update)
                            {
                                // Updated prints are given priority 1 and then inserted like a
                                // newly loaded print.
                                fingerPrint.Priority = 1;

                                this._fingerPrintsUareU.Insert(fingerPrint);
                            }
                            else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
                            {
                                this._fingerPrintsUareU.Remove(fingerPrint);
                            }
                        }
                        else if (fingerPrint.GetDigitalPersonaFmd() != null)
                        {
                             // Only registration and pre-registration templates go to the One
                             // Touch list; other non-ANSI formats fall through unused.
                             if ((fingerPrint.GetDigitalPersonaFmd().Format == DPUruNet.Constants.Formats.Fmd.DP_REGISTRATION) ||
                                 (fingerPrint.GetDigitalPersonaFmd().Format == DPUruNet.Constants.Formats.Fmd.DP_PRE_REGISTRATION))
                            {
                                if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Load)
                                {
                                    this._fingerPrintsOneTouch.Insert(fingerPrint);
                                }
                                else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Update)
                                {
                                    fingerPrint.Priority = 1;

                                    this._fingerPrintsOneTouch.Insert(fingerPrint);
                                }
                                else if (fingerPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
                                {
                                    this._fingerPrintsOneTouch.Remove(fingerPrint);
                                }
                            }
                        }
                    }
                }
            }            
        }
        
        private void UpdateStatus(int far)
        {
        }
        
        /// <summary>
        /// Capture starts when the hidden form loads, with no separate call needed.
        /// </summary>
        private void VerificationFormLoad(object sender, EventArgs e)
        {
            this.Start();
        }

        /// <summary>
        /// Clears _isRunning first, so queued template changes stop being applied from this point.
        /// </summary>
        public override void Stop()
        {
            this._isRunning = false;
            base.Stop();
        }
        
        public override void Start()
        {
            this._isRunning = true;
            base.Start();
        }

        internal void StopCapture()
        {
            // Calls base.Stop rather than this Stop, so _isRunning is left unchanged and queued
            // templates still drain on later captures.
            AutoResetEvent resetEvent = new AutoResetEvent(false);

            // The stop is queued onto the form's UI thread. If this method itself runs on that
            // thread, the queued work cannot run until it returns, so the wait ends by the
            // one-second timeout.
            this.BeginInvoke(new Action(() =>
            {
                base.Stop();

                resetEvent.Set();
            }));

            // The wait is capped at one second, and the method returns whether or not the stop has
            // finished.
            resetEvent.WaitOne(TimeSpan.FromSeconds(1));
        }

        internal void StartCapture()
        {
            // Fire-and-forget: the method returns before capture restarts, and _isRunning is not
            // changed.
            this.BeginInvoke(new Action(() =>
            {
                base.Start();
            }));
        }

        internal void ReloadAllFingerPrints()
        {
            // Runs the reload on the UI thread, queued after any capture work already waiting
            // there.
            this.BeginInvoke(new Action(() =>
            {
                LoadFirToMemory();
            }));
        }
    }
}
