/*
 * Runs one Nitgen fingerprint reader from a hidden Windows Forms window, using a state machine
 * that `MachineLoop` drives on the form's UI thread. Load posts `MachineLoop`, which every 100 ms
 * runs the handler for `_currentState`: Init builds the NBioAPI engine and index search, LoadFir
 * queues the stored templates, OpenDevice opens the reader and returns to the interrupted state,
 * Identify captures and matches a finger, and Enroll captures a new template. Templates reach the
 * in-memory index only through `FingerPrintQueue`, which is locked on itself and drained in
 * batches before each identification. Results leave through the three events, each carrying the
 * provider. Clearing `IsRunning` ends the loop, closes the device and closes the form.
 */
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Util;
using NITGEN.SDK.NBioBSP;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Caldazo.Academy.Nitgen.QuaraTia;
using System.Diagnostics;

namespace Caldazo.Academy.Nitgen.HamsterHostLib
{
    public class ProviderFormNBioApiHandler : Form
    {
        #region Exported Types

        /// <summary>
        /// Enumeration that describes the states that the fingerprint reader can be.
        /// </summary>
        public enum FingerprintReaderStates
        {
            /// <summary>
            /// Initializes the driver if necessary.
            /// </summary>
            Init,
            /// <summary>
            /// Identifies a fingerprint.
            /// </summary>
            Identify,
            /// <summary>
            /// Enrolls a fingerprint.
            /// </summary>
            Enroll,
            /// <summary>
            /// Removes a fingerprint.
            /// </summary>
            Remove,
            /// <summary>
            /// Tente abrir o Device até que consiga
            /// </summary>
            OpenDevice,
            /// <summary>
            /// Loads the stored fingerprints into memory.
            /// </summary>
            LoadFir,
        }
        #endregion

        /// <summary>
        /// Constructor. Initializes Windows Forms component tree.
        /// </summary>
        public ProviderFormNBioApiHandler(HamsterNBioApiProvider provider)
        {
            _provider = provider;
            InitializeComponent();
        }
        #region Public properties

        /// <summary>
        /// Fingerprint sent event.
        /// </summary>
        public event EventHandler OnFingerprintEntered;

        /// <summary>
        /// Fingerprint enrolled event.
        /// </summary>
        public event EventHandler OnFingerprintEnrolled;

        /// <summary>
        /// Fingerprint Verification event.
        /// </summary>
        public event EventHandler OnFingerprintVerification;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Together with ShowInTaskbar false and zero opacity in InitializeComponent, the
                // tool-window bit keeps this invisible form out of the Alt+Tab list.
                cp.ExStyle |= 0x80;	// Turn on WS_EX_TOOLWINDOW style bit
                return cp;
            }
        }

        /// <summary>
        /// State of the device driver.
        /// </summary>
        public FingerprintReaderStates CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        /// <summary>
        /// Flag that specifies whether the process is running or must stop.
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            set { _isRunning = value; }
        }

        /// <summary>
        /// Public so other code can queue loads and removals; every access here locks on the queue
        /// object itself, and any outside writer must do the same.
        /// </summary>
        public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();

        /// <summary>
        /// StateIdentify skips reading the sensor until one second has passed since this time, so a
        /// finger left on the reader is not verified again on every 100 ms pass.
        /// </summary>
        public DateTime _lastVerificationTime = DateTime.MinValue;

        #endregion

        /// <summary>
        /// Counts consecutive failed opens of the configured device; because it starts at 1 and is
        /// pre-incremented, the first fallback enumeration happens on the ninth failure, and after
        /// a success resets it to 0, on every tenth failure.
        /// </summary>
        private Int32 _tryOpen = 1;

        /// <summary>
        /// Static, so it is shared by every handler in the process; StateInitDevice records each
        /// provider's Identifier here, and the fallback in OpenDevice skips those IDs so it won't
        /// take a reader that belongs to another handler.
        /// </summary>
        private static Dictionary<int, Boolean> _devicesRegistered = new Dictionary<int, bool>();

        #region Event Handlers triggered by the Form class itself

        /// <summary>
        /// Form load event. Fired when this window is created.
        /// </summary>
        private void ProviderFormHandler_Load(object sender, EventArgs e)
        {
            // BeginInvoke posts MachineLoop to the message queue, so Load returns before the loop
            // starts; the loop then runs on the UI thread and keeps the form responsive through
            // Application.DoEvents.
            _isRunning = true;
            //Inicia o Loop
            BeginInvoke(new ThreadStart(MachineLoop));
        }

        #endregion

        #region Private methods
        /// <summary>
        /// A successful CheckFinger is taken as proof the device is already open. Otherwise any
        /// open device is closed and the provider's Identifier is tried. When the fallback opens
        /// unregistered devices one after another, the last one that opens stays open, yet this
        /// call still returns false; the next call then sees CheckFinger succeed and returns true.
        /// </summary>
        public bool OpenDevice()
        {
            bool existFinger;

            if (m_NBioAPI.CheckFinger(out existFinger) == NBioAPI.Error.NONE)
                return true;

            CloseDevice();
            uint res = m_NBioAPI.OpenDevice(_provider.Identifier);
            if (res != NBioAPI.Error.NONE)
            {
                if (++_tryOpen % 10 == 0)
                {
                    uint deviceCount;
                    short[] deviceIdArray;
                    NBioAPI.Type.DEVICE_INFO_EX[] deviceInfoArray;
                    res = m_NBioAPI.EnumerateDevice(out deviceCount, out deviceIdArray, out deviceInfoArray);
                    for (int i = 0; i < deviceCount; i++)
                    {
                        if (!_devicesRegistered.ContainsKey(deviceIdArray[i]))
                        {
                            CloseDevice();
                            if (m_NBioAPI.OpenDevice(deviceIdArray[i]) != NBioAPI.Error.NONE)
                                return false;
                        }
                    }
                }
                return false;
            }
            // Resetting the counter restarts the count toward the next fallback enumeration from
            // zero.
            _tryOpen = 0;
            return true;
        }

        public void CloseDevice()
        {
            // Closes whatever device ID the engine reports as open, so the caller does not need to
            // know which device was opened.
            short currentId = m_NBioAPI.GetOpenedDeviceID();
            m_NBioAPI.CloseDevice(currentId);
        }

        DateTime _lastSuccessTime;

        uint _lastSuccessFingerPrintId;


        private void StateIdentify()
        {
            Trace.WriteLine("Entrada StateIdentify");
            // Queued loads and removals are applied before the one-second hold-off check, so the
            // index keeps updating even while reads are paused.
            DequeueNews();

            // For example, if the last verification was at t=3.4 s, calls until t=4.4 s only drain
            // the queue and return.
            if ((DateTime.Now - _lastVerificationTime).TotalSeconds < 1)
                return;

            bool existFingerInReader = false;
            NBioAPI.Type.HFIR hfir;
            uint ret;
            try
            {
                Trace.WriteLine("Entrada m_NBioAPI.CheckFinger(out existFinger);");
                ret = m_NBioAPI.CheckFinger(out existFingerInReader);
                Trace.WriteLine("Saida m_NBioAPI.CheckFinger(out existFinger);");
                // A CheckFinger error is treated as a lost device: Identify is saved in _lastState
                // so StateOpenDevice can come back here after reopening. If CheckFinger throws
                // instead, the flag stays false and this pass captures nothing.
                if (ret != NBioAPI.Error.NONE)
                {
                    Trace.WriteLine("Erro " + ret);
                    _lastState = FingerprintReaderStates.Identify;
                    _currentState = FingerprintReaderStates.OpenDevice;
                    return;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Erro " + ex.Message);
            }


            Trace.WriteLine("  if (existFingerInReader)");
            if (existFingerInReader)
            {
                // A failed capture returns without raising any event, so that touch produces no
                // notification.
                uint res = m_NBioAPI.Capture(out hfir, 1000, m_WinOption);

                if (res != NBioAPI.Error.NONE)
                    return;

                bool msgSended = false;
                // The verification event fires before matching starts. _lastVerificationTime is
                // updated only when there is a subscriber, so with no subscriber the one-second
                // hold-off never engages.
                if (OnFingerprintVerification != null)
                {
                    OnFingerprintVerification(this, new FingerprintReaderManager.FingerprintEventArgs()
                    {
                        Provider = _provider
                    });
                    _lastVerificationTime = DateTime.Now;
                }

                try
                {
                    NBioAPI.IndexSearch.FP_INFO fpInfo;
                    // Searches every FIR added through DequeueNews at the provider's security
                    // level; myCallback returns NONE, so the search is never stopped early.
                    ret = m_IndexSearch.IdentifyData(hfir, _provider.SecurityLevel, out fpInfo, _cbInfo0);

                    if (ret == NBioAPI.Error.NONE)
                    {
                        UInt32 id = fpInfo.ID;
                        if (OnFingerprintEntered != null)
                        {
                            OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs()
                            {
                                Provider = _provider,
                                FingerPrintId = id,
                            });
                            msgSended = true;
                        }
                    }
                }
                catch
                {
                }


                // When matching finds nobody or throws, subscribers still get exactly one
                // OnFingerprintEntered per captured finger, with FingerPrintId 0 meaning
                // unidentified.
                if (!msgSended && OnFingerprintEntered != null)
                    OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs()
                    {
                        Provider = _provider,
                        FingerPrintId = 0,
                    });
            }

            Trace.WriteLine("Saída StateIdentify");
        }

        private void DequeueNews()
        {
            lock (FingerPrintQueue)
                if (FingerPrintQueue.Count > 0)
                {
                    int i = 0;
                    // Applies at most 50 items per call and stops early if IsRunning is cleared,
                    // so 1,000 queued templates take 20 Identify passes to load.
                    while (FingerPrintQueue.Count > 0 && i++ < 50 && _isRunning)
                    {
                        HamsterFingerPrint fingetPrint = FingerPrintQueue.Dequeue();
                        if (fingetPrint.FingerPrintAction == EnumFingerPrintAction.Load)
                        {
                            NBioAPI.Type.HFIR hfir;
                            // Converts the stored template from the _importType format into a FIR
                            // for verification; if conversion fails, the item is dropped without
                            // notice.
                            uint res = m_Export.FDxToNBioBSPEx(fingetPrint.Template, (uint)fingetPrint.Template.Length, _importType,
                                NBioAPI.Type.FIR_PURPOSE.VERIFY, out hfir);
                            if (res == NBioAPI.Error.NONE)
                            {
                                NBioAPI.IndexSearch.FP_INFO[] fpInfo;
                                res = m_IndexSearch.AddFIR(hfir, Convert.ToUInt32(fingetPrint.Id), out fpInfo);
                                // If AddFIR fails, the rest of this batch is abandoned: the failed
                                // item is already dequeued and lost, and the remaining items wait
                                // for the next call.
                                if (res != NBioAPI.Error.NONE)
                                {
                                    return;
                                }
                            }
                        }
                        else if (fingetPrint.FingerPrintAction == EnumFingerPrintAction.Remove)
                        {
                            m_IndexSearch.RemoveUser(Convert.ToUInt32(fingetPrint.Id));
                        }
                    }
                }
        }

        private void StateInitDevice()
        {
            // The provider's ID is registered before any engine work, so it is marked even if
            // initialization later throws and is retried.
            _devicesRegistered[_provider.Identifier] = true;
            Trace.WriteLine("Entrada InitDevice()");

            try
            {
                // Each attempt creates a fresh engine, so a retry after an exception does not
                // reuse a half-built one.
                m_NBioAPI = new NBioAPI();

                NBioAPI.Type.INIT_INFO_0 initInfo;
                uint ret = m_NBioAPI.GetInitInfo(out initInfo);
                if (ret == NBioAPI.Error.NONE)
                {
                    try
                    {
                        // The quality and security values come from the provider and are written
                        // over the engine defaults; the catch below ignores values this algorithm
                        // rejects, leaving those defaults in place.
                        initInfo.EnrollImageQuality = _provider.EnrollImageQuality;
                        initInfo.IdentifyImageQuality = _provider.IdentifyImageQuality;
                        initInfo.VerifyImageQuality = _provider.VerifyImageQuality;
                        initInfo.SecurityLevel = _provider.SecurityLevel;
                    }
                    catch
                    {
                        //pode originar erro caso pretend seja carregado de arquivo ini com parametros incompativeis com este algoritmo especifico
                    }

                    ret = m_NBioAPI.SetInitInfo(initInfo);
                    Trace.WriteLine("Dll Carregada");
                }

                try
                {
                    // A failure to load the skin resource is ignored; the engine then keeps its
                    // default resources.
                    m_NBioAPI.SetSkinResource("NBSP2Por.dll");
                }
                catch { }

                m_WinOption = new NBioAPI.Type.WINDOW_OPTION();
                m_WinOption.Option2 = new NBioAPI.Type.WINDOW_OPTION_2();

                // IndexSearch and Export are bound to this engine instance; StateIdentify,
                // DequeueNews and StateEnroll all depend on them.
                m_IndexSearch = new NBioAPI.IndexSearch(m_NBioAPI);
                m_Export = new NBioAPI.Export(m_NBioAPI);

                m_IndexSearch.InitEngine();

                _cbInfo0 = new NBioAPI.IndexSearch.CALLBACK_INFO_0();

                _cbInfo0.CallBackFunction = new NBioAPI.IndexSearch.INDEXSEARCH_CALLBACK(myCallback);

                // The invisible window style is what stops Capture in StateIdentify from showing
                // SDK dialogs; StateEnroll passes null instead, so Enroll gets no such option.
                m_WinOption.WindowStyle = NBioAPI.Type.WINDOW_STYLE.INVISIBLE;
                _currentState = FingerprintReaderStates.LoadFir;
                _retries = 0;
            }
            catch
            {
                // On an exception the state stays Init, so MachineLoop retries after this 5 s
                // pause; on the 11th consecutive failure the provider is stopped.
                _retries++;
                Thread.Sleep(5000);
                if (_retries > 10)
                {
                    _provider.Stop();
                }
            }
            if (_retries > 10)
            {
                _provider.Stop();
            }


            Trace.WriteLine("Saida InitDevice()");
        }

        /// <summary>
        /// Only queues the templates; they reach the index later, when StateIdentify calls
        /// DequeueNews. The next state is OpenDevice whether loading succeeds, throws or is skipped
        /// because there is no index search.
        /// </summary>
        private void StateLoadFir()
        {
            try
            {
                if (m_IndexSearch != null)
                {
                    LoadFirToMemory();
                    _currentState = FingerprintReaderStates.OpenDevice;
                    Trace.WriteLine("Digitais carregadas");
                }
            }
            catch
            {
            }
            _currentState = FingerprintReaderStates.OpenDevice;
        }

        private void StateOpenDevice()
        {
            try
            {
                if (OpenDevice())
                {

                    // Returns to the state that lost the device. _lastState starts as Init, the
                    // enum default, so the first successful open moves to Identify through the
                    // check below.
                    _currentState = (_lastState == FingerprintReaderStates.OpenDevice) ? FingerprintReaderStates.Identify : _lastState;
                    if (_currentState == FingerprintReaderStates.Init || _currentState == FingerprintReaderStates.LoadFir)
                        _currentState = FingerprintReaderStates.Identify;
                    Trace.WriteLine("Sucesso Open Device");
                    _tryOpen = 0;
                }
                else
                {
                    // Waits one second before the next attempt, blocking the UI thread during that
                    // time.
                    Thread.Sleep(1000);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returning NONE lets the index search run to completion without progress handling.
        /// </summary>
        public uint myCallback(ref NBioAPI.IndexSearch.CALLBACK_PARAM_0 cbParam0, IntPtr userParam)
        {
            return NBioAPI.Error.NONE;
        }

        private void LoadFirToMemory()
        {
            // Reads every Nitgen-type template; each is queued as a Load action under the queue
            // lock.
            List<FingerPrint> fingerPrints = FingerPrint.SelectAll(FingerPrint.EnumTemplateType.Nitgen);

            fingerPrints.ForEach((FingerPrint fingerPrint) =>
            {
                lock (FingerPrintQueue)
                {

                    FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) 
                    { FingerPrintAction = EnumFingerPrintAction.Load });
                }
            });
        }

        private void StateEnroll()
        {
            // Clearing Template and Finger first means a failed or cancelled enroll leaves null
            // and Undetermined for the event subscriber to detect.
            Template = null;
            Finger = Constants.FingerPrint.Undetermined;
            // State goes back to Identify before the blocking Enroll call, so each request to
            // enroll runs exactly once.
            _currentState = FingerprintReaderStates.Identify;

            NBioAPI.Type.HFIR hfir = new NBioAPI.Type.HFIR();

            uint ret = m_NBioAPI.Enroll(out hfir, null);
            if (ret == NBioAPI.Error.NONE)
            {
                NBioAPI.Export.EXPORT_DATA exportData;
                ret = m_Export.NBioBSPToFDx(hfir, out exportData, _importType);
                if (ret == NBioAPI.Error.NONE)
                {
                    // Only the first template of the first enrolled finger is kept.
                    Template = exportData.FingerData[0].Template[0].Data;
                    Finger = ConvertFingerNum(exportData.FingerData[0].FingerID);
                }
            }
            // Fires whether or not enrollment succeeded; subscribers tell the two apart by
            // checking Template for null.
            if (OnFingerprintEnrolled != null)
            {
                OnFingerprintEnrolled(this, new FingerprintReaderManager.FingerprintEventArgs() { Provider = _provider });
            }
        }

        /// <summary>
        /// Maps SDK finger numbers 1 to 5 to right thumb through little finger and 6 to 10 to left
        /// thumb through little finger, so 7 returns LeftIndexFinger; any other value gives
        /// Undetermined.
        /// </summary>
        private short ConvertFingerNum(Byte fingerNum)
        {
            switch (fingerNum)
            {
                case 5: return Constants.FingerPrint.RightMinimumFinger;
                case 4: return Constants.FingerPrint.RightRingFinger;
                case 3: return Constants.FingerPrint.RightMiddleFinger;
                case 2: return Constants.FingerPrint.RightIndexFinger;
                case 1: return Constants.FingerPrint.RightThumb;
                case 10: return Constants.FingerPrint.LeftMinimumFinger;
                case 9: return Constants.FingerPrint.LeftRingFinger;
                case 8: return Constants.FingerPrint.LeftMiddleFinger;
                case 7: return Constants.FingerPrint.LeftIndexFinger;
                case 6: return Constants.FingerPrint.LeftThumb;
                default: return Constants.FingerPrint.Undetermined;
            }
        }


        public short Finger { get; set; }

        /// <summary>
        /// The same format is used to import stored templates and to export enrolled ones, so an
        /// enrolled template can later be loaded into the index.
        /// </summary>
        const NBioAPI.Type.MINCONV_DATA_TYPE _importType = NBioAPI.Type.MINCONV_DATA_TYPE.MINCONV_TYPE_FIM01_HV;
        
              
        private void MachineLoop()
        {
            try
            {
                while (_isRunning)
                {

                    // States without a case here, such as Remove, do nothing but sleep on each
                    // pass.
                    switch (_currentState)
                    {
                        case FingerprintReaderStates.Init:
                            StateInitDevice();
                            break;
                        case FingerprintReaderStates.LoadFir:
                            StateLoadFir();
                            break;
                        case FingerprintReaderStates.OpenDevice:
                            StateOpenDevice();
                            break;
                        case FingerprintReaderStates.Identify:
                            StateIdentify();
                            break;
                        case FingerprintReaderStates.Enroll:
                            StateEnroll();
                            break;
                    }
                    // The loop holds the UI thread, so DoEvents is what keeps window messages
                    // flowing; the sleep paces the loop at about ten passes per second.
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                // Any exception escaping a state handler ends the loop and falls through to
                // cleanup.
                ex.ToString();
            }
            // While still in Init the engine may not exist yet, so closing the device is skipped.
            if (_currentState != FingerprintReaderStates.Init)
                CloseDevice();
            Close();
        }

        #endregion

        #region Private dynamic data

        /// <summary>
        /// Starts as Init, the enum default, so the first loop pass initializes the engine.
        /// </summary>
        ProviderFormNBioApiHandler.FingerprintReaderStates _currentState;
        bool _isRunning;
        /// <summary>
        /// Set by StateIdentify when the device is lost, so StateOpenDevice knows where to resume.
        /// </summary>
        ProviderFormNBioApiHandler.FingerprintReaderStates _lastState;
        short _currentIdentifier;


        /// <summary>
        /// Holds the template bytes from the last enrollment, written by StateEnroll before
        /// OnFingerprintEnrolled fires.
        /// </summary>
        public Byte[] Template { get; set; }

        readonly HamsterNBioApiProvider _provider;
        NBioAPI.Type.WINDOW_OPTION m_WinOption;
        NBioAPI.IndexSearch m_IndexSearch;
        NBioAPI.Export m_Export;
        NBioAPI.IndexSearch.CALLBACK_INFO_0 _cbInfo0;
        private Int32 _retries;
        private NBioAPI m_NBioAPI;
        private bool _identifyRunning;

        private IContainer components;

        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a zero-size, borderless, fully transparent form that is hidden from the taskbar;
        /// hooking Load here is what starts the state machine once the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //
            // Form
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProviderFormHandler";
            this.Opacity = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProviderFormHandler";

            this.Load += new System.EventHandler(this.ProviderFormHandler_Load);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
