/*
 * Runs a modal capture dialog that enrolls one fingerprint from the first scanner of a shared
 * scanner manager. The constructor fills the finger list and starts a background thread running
 * Make, which repeatedly captures and extracts a template, rejects images of quality under 80, and
 * asks for the finger a second time. Two accepted captures are compared with a matcher. On a match
 * the results are left in Template, TemplateSecond and Finger and the form closes itself on the UI
 * thread; a mismatch restarts the pair. Closing the form aborts any blocked capture and clears
 * _isRunning so the loop ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using static Caldazo.Academy.Lib.Util.Constants;
using TalnoZa.ComboBox;
using Suprema;

namespace Caldazo.Academy.Suprema.GaltaLin
{
    public partial class EnrollmentForm : Form
    {
        /// <summary>
        /// Size of the scratch buffers handed to Extract; each result is trimmed to the size
        /// Extract reports, e.g. a 384-byte template is copied out of the 512-byte buffer.
        /// </summary>
        private const int MaxTemplateSize = 512;
        /// <summary>
        /// Minimum image quality Extract must report for a capture to count; a capture scoring 79
        /// is shown as not verified and retried without advancing the pair.
        /// </summary>
        private const int MQuality = 80;

        private UFScannerManager m_ScannerManager;
        private UFMatcher _mMatcher;
        private string _mStrError;

        /// <summary>
        /// Worker thread running Make; it is started in the constructor, so capturing begins before
        /// the dialog is shown.
        /// </summary>
        private readonly Thread _thread;
        private readonly UFScanner _scanner;

        public byte[] Template { get; set; }
        public short Finger { get; set; }
        public byte[] TemplateSecond { get; set; }

        /// <summary>
        /// First capture of the current pair and its length, kept for the Verify call on the second
        /// capture.
        /// </summary>
        private byte[] _oldTemplate;
        private int _oldTemplateSize;
        /// <summary>
        /// Receives the byte length of the second-type template from Extract and sizes
        /// TemplateSecond.
        /// </summary>
        private int _secondtemplateType;
        /// <summary>
        /// Cleared by the closing handler; Make checks it before each attempt.
        /// </summary>
        private bool _isRunning = true;
        private BioMiniProvider _provider;

        /// <summary>
        /// Takes Scanners[0] from the manager, so at least one scanner must be present or the
        /// indexer fails before the form is built; LoadFields runs after InitializeComponent
        /// because it fills cmbFingers.
        /// </summary>
        public EnrollmentForm(UFScannerManager scannerManager, BioMiniProvider provider)
        {
            m_ScannerManager = scannerManager;
            _provider = provider;
            _scanner = m_ScannerManager.Scanners[0];
            InitializeComponent();

            LoadFields();

            _thread = new Thread(Make);
            _thread.Start();
            
        
        }

        /// <summary>
        /// Raises the dialog above other windows and gives it focus so the user sees the prompt.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            BringToFront();
            Activate();
        }

        /// <summary>
        /// Each combo item pairs a finger name with the id returned by GetValueByName, which Make
        /// later parses as a short; selecting index 3 preselects the fourth name, so Names needs at
        /// least four entries.
        /// </summary>
        private void LoadFields()
        {
            var allFingerNames = FingerPrintConst.Names;
            foreach (var fingerName in allFingerNames)
            {
                ComboBoxItem item = new ComboBoxItem() {Id = FingerPrintConst.GetValueByName(fingerName), Text = fingerName};
                cmbFingers.Items.Add(item);
            }

            cmbFingers.SelectedIndex = 3;
        }


        /// <summary>
        /// Posts the copy of the capture buffer into pbImageFrame.Image to the UI thread with
        /// BeginInvoke, so any error text is stored later on that thread; the worker then sleeps 50
        /// ms before continuing.
        /// </summary>
        private void DrawCapturedImage(UFScanner scanner)
        {
            
                pbImageFrame.BeginInvoke((MethodInvoker)delegate {
                    UFS_STATUS ret = scanner.GetCaptureImageBuffer(pbImageFrame.Image);
                    if ((int)ret < 0)
                    {
                        UFScanner.GetErrorString(this.m_ScannerManager.Scanners[0].LastError, out this._mStrError);
                        return;
                    }
                });
            Thread.Sleep(50);

            Application.DoEvents();
        }

        /// <summary>
        /// Worker-thread loop where each pass captures with a 5-second timeout and extracts a
        /// first-type template, and iTryCounter counts accepted captures: at 1 the template is
        /// stored and the user is prompted again, at 2 it is verified against the stored one. A
        /// match closes the form and returns; a mismatch resets the counter to 0, so the loop ends
        /// only on a match or when _isRunning is cleared. Exceptions are swallowed and the next
        /// pass starts.
        /// </summary>
        public void Make()
        {
            const int iMaxTryCounter = 2;

            _scanner.Timeout = 5000;

            int iTryCounter = 0;
            _scanner.ClearCaptureImageBuffer();
            while (iTryCounter < iMaxTryCounter && _isRunning)
            {
                try
                {
                    UFS_STATUS ScannerStatus = _scanner.CaptureSingleImage();

                    // A failed capture only records the error text; drawing and extraction still
                    // run, and a failed extraction sends the loop round again.
                    if (ScannerStatus != UFS_STATUS.OK)
                    {
                        UFScanner.GetErrorString(ScannerStatus, out _mStrError);
                    }
                    DrawCapturedImage(_scanner);
                    var captureTemplate = new byte[MaxTemplateSize];
                    var captureTemplateSecond = new byte[MaxTemplateSize];

                    // The template type is set before every extraction because the second-template
                    // branch below switches the scanner to the other type.
                    _scanner.nTemplateType = _provider.GetSupremaFirstTemplateType();
                    
                    int iTemplateSize;
                    int imageQuality;
                    ScannerStatus = _scanner.Extract(captureTemplate, out iTemplateSize, out imageQuality);

                    if (ScannerStatus == UFS_STATUS.OK)
                    {

                        if (imageQuality < MQuality)
                        {
                            lblDigital.Invoke((MethodInvoker) delegate
                                                                  {
                                                                      lblDigital.Text =
                                                                          "Digital não verificada!";
                                                                  });
                            

                            // leave iTryCounter as is.
                            continue;
                        }

                        // Only when the provider defines a second template type: the same image is
                        // extracted again in that format and trimmed to its reported length into
                        // TemplateSecond.
                        if (_provider.SecondTemplateType.HasValue)
                        {
                            _scanner.nTemplateType = _provider.GetSupremaSecondTemplateType();
                            _scanner.Extract(captureTemplateSecond, out _secondtemplateType, out imageQuality);

                            var captureTemplateSever = new byte[_secondtemplateType];
                            Array.Copy(captureTemplateSecond, captureTemplateSever, _secondtemplateType);
                            TemplateSecond = captureTemplateSever;
                        }

                        object finger = "";
                        // SelectedItem is read through Invoke because the combo belongs to the UI
                        // thread; Id goes through a string to Int16.Parse, so a non-numeric id
                        // throws and the catch starts a new pass.
                        cmbFingers.Invoke((MethodInvoker)delegate
                        {
                            finger = ((ComboBoxItem)cmbFingers.SelectedItem).Id;

                        });

                        byte[] captureTemplateFirst = new byte[iTemplateSize];
                        Array.Copy(captureTemplate, captureTemplateFirst,iTemplateSize);

                        Finger = Int16.Parse(Convert.ToString(finger));

                        // Template is replaced on every accepted capture, so after a match it
                        // holds the second capture of the pair.
                        Template = captureTemplateFirst;
                        iTryCounter++;

                        if (iTryCounter == 1)
                        {
                            lblDigital.Invoke((MethodInvoker) delegate {
                                                                           lblDigital.Text =
                                                                               "Posicione seu dedo no leitor novamente!";
                                                                       });

                            _oldTemplate = captureTemplateFirst;
                            _oldTemplateSize = iTemplateSize;
                            continue;
                        }

                        if (iTryCounter == 2)
                        {
                            // The matcher uses the same first template type as the extraction so
                            // both templates compare in one format.
                            _mMatcher = new UFMatcher();
                            _mMatcher.nTemplateType = _provider.GetSupremaFirstTemplateType();

                            bool bMatched;
                            UFM_STATUS MatcherStatus = _mMatcher.Verify(Template, iTemplateSize, _oldTemplate,
                                                                                    _oldTemplateSize, out bMatched);

                            if (MatcherStatus == UFM_STATUS.OK && bMatched != false)
                            {
                                lblDigital.Invoke((MethodInvoker) delegate{
                                                                               lblDigital.Text =
                                                                                   "Digital verificada com sucesso!";
                                                                           });

                                // Close is marshalled to the UI thread; it raises FormClosing,
                                // which aborts capture and clears _isRunning.
                                this.Invoke((MethodInvoker)Close);
                                return;
                            }
                            lblDigital.Invoke((MethodInvoker) delegate {
                                                                           lblDigital.Text =
                                                                               "Digital não verificada!";
                                                                       });
                            iTryCounter = 0;
                        }
                    }
                    else
                    {
                        UFScanner.GetErrorString(ScannerStatus, out _mStrError);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

      

        /// <summary>
        /// Aborting first releases a CaptureSingleImage call blocked on its 5-second timeout;
        /// clearing _isRunning then stops Make at its next loop check.
        /// </summary>
        private void EnrollmentFormFormClosing(object sender, FormClosingEventArgs e)
        {
            _scanner.AbortCapturing();
            _isRunning = false;
        }
    }
}
