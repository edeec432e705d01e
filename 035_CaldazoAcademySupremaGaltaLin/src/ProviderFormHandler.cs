/*
 * Hosts a hidden form that drives a fingerprint scanner through a small state machine run on the
 * UI thread. After Load creates the scanner manager, MachineLoop repeatedly dispatches on
 * CurrentState: Init initializes the device and queues stored templates, Identify captures a
 * finger and searches the in-memory list, and Enroll shows EnrollmentForm modally before returning
 * to Identify. Templates reach the in-memory list only through FingerPrintQueue, which outside
 * callers may fill and DequeueNews drains under a lock on the queue. Results leave through the
 * OnFingerprintEntered and OnFingerprintEnrolled events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.Util;
using Suprema;
using Caldazo.Academy.Nitgen.QuaraTia;

namespace Caldazo.Academy.Suprema.GaltaLin
{
    public class ProviderFormHandler : Form
    {

        /// <summary>
        /// Size of extractTemplate, the buffer StateIdentify captures into before matching.
        /// </summary>
        private const int MAX_TEMPLATE_SIZE = 512;    // maximum size of fingerprint template
        private const int MAX_TEMPLATE_NUM = 10000;  // maximum number of fingerprint template
        private const int MAX_USERID_SIZE = 10;       // maximum size of user id
        private const int MAX_TEMPLATE_INPUT_NUM = 4; // maximum number of input fingerprint image
        private const int MAX_TEMPLATE_OUTPUT_NUM = 2; // maximum number of output fingerprint templates
        private const int FINGERDATA_COL_SERIAL = 0;  // Index of fingerprint table column 
        private const int FINGERDATA_COL_USERID = 1;  // Index of fingerprint table column 
        private const int FINGERDATA_COL_TEMPLATE1 = 2;  // Index of fingerprint table column 
        private const int FINGERDATA_COL_TEMPLATE2 = 3;  // Index of fingerprint table column 
        private const int UpdateIntervalInSeconds = 5;

        IContainer _components;

        private UFScannerManager m_ScannerManager;
        private UFMatcher m_Matcher;
        string m_strError;

        /// <summary>
        /// Count of templates in _allFingerPrintsList, passed to Identify as the number of entries
        /// to search; DequeueNews keeps it in step with the list.
        /// </summary>
        private int _templatesTotal;
        public byte[] Template { get; set; }
        public short Finger { get; set; }
        public byte[] TemplateSecond { get; set; }

        /// <summary>
        /// Raised on every identification: FingerPrintId is the matched print's Id, or 0 when no
        /// stored template matches.
        /// </summary>
        public event EventHandler OnFingerprintEntered;
        public event EventHandler OnFingerprintEnrolled;

        private readonly HamsterProvider _provider;

        // Data
        private DateTime _lastUpdate;
        /// <summary>
        /// MachineLoop has cases for Init, Identify and Enroll; in Remove it only pumps messages
        /// and sleeps.
        /// </summary>
        public enum FingerprintReaderStates { Init = 0, Identify, Enroll, Remove }
        private FingerprintReaderStates _currentState = FingerprintReaderStates.Init;
        private bool _isRunning = false;
        /// <summary>
        /// Read by InitDevice to choose the state after a successful init; when it is Init, the
        /// handler goes to Identify.
        /// </summary>
        private FingerprintReaderStates _lastState = FingerprintReaderStates.Init;
        private int _retries = 0;
        private FingerPrintList _allFingerPrintsList = new FingerPrintList();

        public FingerprintReaderStates CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        /// <summary>
        /// Setting this to false ends MachineLoop after its current pass, which then closes the
        /// form.
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
            set { _isRunning = value; }
        }

        // Buffers used in this sample
        private byte[] extractTemplate = new byte[MAX_TEMPLATE_SIZE];

        /// <summary>
        /// Public command queue feeding DequeueNews; any producer must lock on this queue object,
        /// as LoadFirToMemory and DequeueNews do.
        /// </summary>
        public Queue<HamsterFingerPrint> FingerPrintQueue = new Queue<HamsterFingerPrint>();

        public ProviderFormHandler(HamsterProvider provider)
        {
            _provider = provider;
            _lastUpdate = DateTime.Now;

            InitializeComponent();
        }

        /// <summary>
        /// The manager is created with this form as its owner, and MachineLoop is posted with
        /// BeginInvoke so it starts on the UI thread once Load returns; from then on it keeps
        /// messages flowing through Application.DoEvents.
        /// </summary>
        private void ProviderFormHandler_Load(object sender, EventArgs e)
        {
            _isRunning = true;
            this.m_ScannerManager = new global::Suprema.UFScannerManager(this);


            //Iniciar o "loop" principal da classe
            this.BeginInvoke(new ThreadStart(MachineLoop));
        }

        private void Application_Idle(object sender, EventArgs e)
        {
        }

        public void OpenDevice()
        {
        }

        public void CloseDevice()
        {
        }

        /// <summary>
        /// Drains pending load and remove commands first so newly queued prints are searchable,
        /// then blocks in ExtractTemplate until a finger is read. The whole list goes to Identify
        /// with its sizes, _templatesTotal and a 5000 timeout argument; a hit raises the event with
        /// that print's Id and calls Reposition with its index. OnFingerprintEntered is invoked
        /// directly, so it needs a subscriber, otherwise the exception sends MachineLoop back to
        /// Init. A 500 ms pause follows each report.
        /// </summary>
        private void StateIdentify()
        {
            DequeueNews();
            this.m_ScannerManager.Scanners[0].nTemplateType = _provider.GetSupremaFirstTemplateType();
            int TemplateSize;
            if (this.ExtractTemplate(this.extractTemplate, out TemplateSize, this.m_ScannerManager.Scanners[0]))
            {
                var allFingerTemplates = _allFingerPrintsList.FingerPrints.Select(item => item.Template).ToArray();

                int[] TemplateSizes = allFingerTemplates.Select(item => item.Length).ToArray();

                int MatchedIndex;
                m_Matcher.Identify(this.extractTemplate, TemplateSize, allFingerTemplates, TemplateSizes, _templatesTotal, 5000, out MatchedIndex);

                if (MatchedIndex >= 0)
                {
                    FingerPrint fingerPrint = _allFingerPrintsList.FingerPrints[MatchedIndex];
                    OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs() { Provider = _provider, FingerPrintId = fingerPrint.Id });
                    Thread.Sleep(500);
                    _allFingerPrintsList.Reposition(MatchedIndex, fingerPrint);
                }
                else
                {
                    OnFingerprintEntered(this, new FingerprintReaderManager.FingerprintEventArgs() { Provider = _provider, FingerPrintId = 0 });
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Can be called before the device exists: it returns when there is no manager or scanner
        /// and only aborts a capture in progress; any exception is swallowed.
        /// </summary>
        public void AbortCapturing()
        {
            try {
                if (this.m_ScannerManager == null)
                {
                    return;
                }
                if (this.m_ScannerManager.Scanners.Count == 0)
                {
                    return;
                }
                if (this.m_ScannerManager.Scanners[0].IsCapturing)
                {
                    this.m_ScannerManager.Scanners[0].AbortCapturing();
                }
            } catch {
                
            }
        }

        /// <summary>
        /// Blocks until a template is extracted into the caller's buffer, each capture waiting up
        /// to 60 seconds. A failed capture returns false with the message in m_strError and
        /// TemplateSize left at 0, while a failed extraction recaptures instead of returning.
        /// </summary>
        private bool ExtractTemplate(byte[] Template, out int TemplateSize, global::Suprema.UFScanner scanner)
        {
            UFS_STATUS ScannerStatus;
            int ImageQuality;
            TemplateSize = 0;
            scanner.Timeout = 60000;

            while (true)
            {
                scanner.ClearCaptureImageBuffer();

                ScannerStatus = scanner.CaptureSingleImage();

                if (ScannerStatus != UFS_STATUS.OK)
                {
                    global::Suprema.UFScanner.GetErrorString(ScannerStatus, out m_strError);
                    return false;
                }

                ScannerStatus = scanner.Extract(Template, out TemplateSize, out ImageQuality);

                if (ScannerStatus == UFS_STATUS.OK)
                    break;
                else
                {
                    global::Suprema.UFScanner.GetErrorString(ScannerStatus, out m_strError);
                }
            }
            return true;
        }

        /// <summary>
        /// Load commands add to the list and increment _templatesTotal; a Remove command calls
        /// Remove once per current template and then recounts from the list. Draining stops early
        /// if _isRunning is cleared, leaving the rest queued.
        /// </summary>
        private void DequeueNews()
        {
            lock (FingerPrintQueue)
            {
                if (FingerPrintQueue.Count > 0)
                {
                    while (FingerPrintQueue.Count > 0 && _isRunning)
                    {
                        HamsterFingerPrint command = FingerPrintQueue.Dequeue();

                        if (command.FingerPrintAction == EnumFingerPrintAction.Load)
                        {
                            _allFingerPrintsList.Insert(command);
                            _templatesTotal++;
                        }
                        else if (command.FingerPrintAction == EnumFingerPrintAction.Remove)
                        {
                            for (int i = 0; i < _templatesTotal; i++)
                            {
                                _allFingerPrintsList.Remove(command);
                            }
                            _templatesTotal = _allFingerPrintsList.FingerPrints.Count();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// On a fresh init every scanner and a new matcher get the first template type, stored
        /// prints are queued, and the state leaves Init only if a scanner exists. An "ERROR:
        /// Already initialized" result is treated as usable but skips that setup; any other failure
        /// keeps the state at Init so MachineLoop retries after its 100 ms pause.
        /// </summary>
        private void InitDevice()
        {
            Cursor.Current = Cursors.WaitCursor;

            UFS_STATUS ScannerStatus = m_ScannerManager.Init();

            if (ScannerStatus == UFS_STATUS.OK)
            {
                for (int i = 0; i < this.m_ScannerManager.Scanners.Count; ++i)
                {
                    this.m_ScannerManager.Scanners[i].nTemplateType = _provider.GetSupremaFirstTemplateType();
                }
                m_ScannerManager.ScannerEvent += ScannerEvent;

                this.m_Matcher = new global::Suprema.UFMatcher();
                this.m_Matcher.nTemplateType = _provider.GetSupremaFirstTemplateType();

                this.LoadFirToMemory();

                if (this.m_ScannerManager.Scanners.Count > 0)
                {
                    _currentState = _lastState == FingerprintReaderStates.Init ? FingerprintReaderStates.Identify : _lastState;
                }
            }
            else
            {
                global::Suprema.UFScanner.GetErrorString(ScannerStatus, out this.m_strError);

                if (m_strError != "ERROR: Already initialized")
                {
                    _currentState = FingerprintReaderStates.Init;
                    return;
                }

                if (this.m_ScannerManager.Scanners.Count > 0)
                {
                    _currentState = _lastState == FingerprintReaderStates.Init ? FingerprintReaderStates.Identify : _lastState;
                }
            }

            // Drains the commands LoadFirToMemory just queued, so the list is filled before the
            // first Identify.
            DequeueNews();
        }

        public void ScannerEvent(object sender, UFScannerManagerScannerEventArgs e)
        {

        }


        /// <summary>
        /// Only queues Load commands for every print of the first template type and zeroes
        /// _templatesTotal; DequeueNews does the inserting and counting.
        /// </summary>
        private void LoadFirToMemory()
        {
            List<FingerPrint> allFingers = FingerPrint.SelectAll(_provider.FirstTemplateType);
            _templatesTotal = 0;
            allFingers.ForEach(fingerPrint =>
            {
                lock (FingerPrintQueue)
                {
                    FingerPrintQueue.Enqueue(new HamsterFingerPrint(fingerPrint) { FingerPrintAction = EnumFingerPrintAction.Load });
                }
            });
        }

        /// <summary>
        /// Shows EnrollmentForm modally with this handler's scanner manager and copies its results,
        /// which may be null if the dialog closed before any capture was accepted;
        /// OnFingerprintEnrolled is raised whenever the dialog returns.
        /// </summary>
        private void StateEnroll()
        {
            var enrollmentForm = new EnrollmentForm(m_ScannerManager, _provider);
            enrollmentForm.ShowDialog();

            Template = enrollmentForm.Template;
            TemplateSecond = enrollmentForm.TemplateSecond;
            Finger = enrollmentForm.Finger;

            if (OnFingerprintEnrolled != null)
            {
                OnFingerprintEnrolled(this, new FingerprintReaderManager.FingerprintEventArgs() { Provider = _provider });
            }
        }

        /// <summary>
        /// Each pass runs the handler for the current state, then pumps messages and sleeps 100 ms.
        /// Any exception sets the state to Init, so the next pass reinitializes the device. When
        /// IsRunning turns false the loop exits, CloseDevice runs unless the state is still Init,
        /// and the form closes.
        /// </summary>
        private void MachineLoop()
        {
            while (_isRunning)
            {
                try
                {
                    switch (_currentState)
                    {
                        case FingerprintReaderStates.Init:
                            {
                                InitDevice();
                            }
                            break;
                        case FingerprintReaderStates.Identify:
                            {
                                StateIdentify();
                            }
                            break;
                        case FingerprintReaderStates.Enroll:
                            {
                                StateEnroll();
                                _currentState = FingerprintReaderStates.Identify;
                            }
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    _currentState = FingerprintReaderStates.Init;
                }

                Application.DoEvents();
                Thread.Sleep(100);
            }

            if (_currentState != FingerprintReaderStates.Init)
            {
                CloseDevice();
            }
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configures a borderless, zero-size, fully transparent window with no icon or taskbar
        /// entry, and wires Load to start the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProviderFormHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ProviderFormHandler";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ProviderFormHandler";
            this.Load += new System.EventHandler(this.ProviderFormHandler_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Adds bit 0x80 to the extended window style before the handle is created, on top of the
        /// invisible settings made in InitializeComponent.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x80;
                return cp;
            }
        }


    }
}
