/*
 * Runs an application update in three stages (connection check, package download, package
 * deployment) and shows its progress in a fixed dialog. A private state machine, moved by
 * ChangeState, decides which log line is written, what the progress timer reads and what Cancel
 * and closing do. Load starts the ProxyVerifier; its success event starts the PackDownloader; the
 * download-finished event builds a SoftwarePack and a PackDeployer; the deploy-finished event
 * moves to Finished and closes. Worker events reach the form's handlers through Invoke,
 * BeginInvoke or UIEventHandler wrappers. When the form closes after a successful update, the
 * owner process is started again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;


using UpdateClient.Proxy;

namespace UpdateClient
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Created in the constructor; _packDeploy, in contrast, is assigned only in
        /// PackDownloader_DownloadFinished and stays null until then.
        /// </summary>
        private ProxyVerifier _proxyVerifier;
        private PackDownloader _packDownloader;
        private PackDeployer _packDeploy;
        private enum States
        {
            Preparing, VerifyConnection, Downloading, Expanding, Cancelled, Finished
        }
        private States _state;
        private string _localPacks;
        private string _ownerProcess;
        private string _ownerProcessArgs;
        /// <summary>
        /// Set to true only on entering Finished; OnClosing reads it to decide whether to relaunch
        /// the owner process.
        /// </summary>
        private bool _success = false;
        private string _processesToClose;

        /// <summary>
        /// Does nothing when the state is unchanged, so a repeated Downloading (from both
        /// VerificationSuccess and DownloadStarted) logs its line only once. Each real transition
        /// resets the progress bar to zero first.
        /// </summary>
        private void ChangeState(States newState)
        {
            if (_state != newState)
            {
                _state = newState;
                xProgress.Current = 0;
                switch (_state)
                {
                        // cancelado
                    case States.Cancelled:
                        break;

                        // verificando conexão
                    case States.VerifyConnection:
                        WriteLine("Verificando conexão...");
                        break;

                        // fazendo download
                    case States.Downloading:
                        WriteLine("Fazendo download da atualização...");
                        break;

                        // expandindo instalação
                    case States.Expanding:
                        WriteLine("Extraindo pacote...");
                        break;

                        // finalizado
                    case States.Finished:
                        // Finished swaps the animation for the success image and relabels the
                        // button, whose click then simply closes the form.
                        picAnimation.Hide();
                        picUpdateError.Hide();
                        picUpdateOk.Show();
                        WriteLine("Atualização finalizada com sucesso.");
                        _success = true;
                        btnCancel.Text = "&Fechar";

                        break;
                }
            }
        }

        public FrmMain(string localPacks, string ownerProcess, string ownerProcessArgs, string processesToClose)
        {
            _localPacks = localPacks;
            _ownerProcess = ownerProcess;
            _ownerProcessArgs = ownerProcessArgs;
            _processesToClose = processesToClose;
            InitializeComponent();

            // With the "unconditional" option the cancel button, Escape key and control box are
            // removed, so the user cannot abort the update from the form.
            if(Convert.ToBoolean(GlobalOptions.Instance["unconditional"]))
            {
                this.btnCancel.Hide();
                this.CancelButton = null;
                this.ControlBox = false;
            }

            // Configuration must be loaded before the downloader is built, because its constructor
            // arguments come from UpdateConfiguration.Instance.
            UpdateConfiguration.Instance.Load();
            
            _proxyVerifier = new ProxyVerifier();
            _proxyVerifier.ProxyConfigCancelled +=
                delegate(object sender, EventArgs e)
                {
                    this.BeginInvoke(new EventHandler(_proxyVerifier_ProxyConfigCancelled), sender, e);
                };
            // Invoke rather than BeginInvoke: the raiser waits until the dialog has closed, so
            // e.Cancelled set by the handler is already set when the call returns.
            _proxyVerifier.ProxyConfigNeeded +=
                delegate(object sender, ProxyVerifier.ProxyConfigArgs e)
                {
                    this.Invoke(new ProxyVerifier.ProxyConfigHandler(_proxyVerifier_ProxyConfigNeeded), sender, e);
                };
            _proxyVerifier.ProxyErrorMessage +=
                delegate(object sender, ProxyVerifier.ProxyConfigArgs e)
                {
                    this.Invoke(new ProxyVerifier.ProxyConfigHandler(_proxyVerifier_ProxyErrorMessage), sender, e);
                };
            _proxyVerifier.VerificationSuccess +=
                delegate(object sender, EventArgs e)
                {
                    this.BeginInvoke(new EventHandler(_proxyVerifier_VerificationSuccess), sender, e);
                };

            _packDownloader = new PackDownloader(
                UpdateConfiguration.Instance.ApplicationNamespace,
                UpdateConfiguration.Instance.InfoKey,
                _localPacks);

            _packDownloader.DownloadStarted +=
                new UIEventHandler(this, new EventHandler(this.PackDownloader_DownloadStarted));
            _packDownloader.DownloadFinished +=
                new UIEventHandler(this, new EventHandler(this.PackDownloader_DownloadFinished));
            _packDownloader.DownloadCancelled +=
                new UIEventHandler(this, new EventHandler(this.PackDownloader_DownloadCancelled));
            _packDownloader.ExceptionHappened +=
                new UIEventHandler(this, new EventHandler(this.ExceptionHappened));
        }

        /// <summary>
        /// Retorna ou define o caminho base da instalação da aplicação.
        /// </summary>
        public static string BaseDirectory { get; set; }

        #region Proxy Verifier
        /// <summary>
        /// The download starts only after the connection check succeeds.
        /// </summary>
        void _proxyVerifier_VerificationSuccess(object sender, EventArgs e)
        {
            ChangeState(States.Downloading);
            _packDownloader.Start();
        }

        void _proxyVerifier_ProxyErrorMessage(object sender, ProxyVerifier.ProxyConfigArgs e)
        {
            WriteLine("Erro ao verificar conexão: " + e.ErrorMessage);
        }

        /// <summary>
        /// Any dialog result other than OK marks the request as cancelled for the verifier.
        /// </summary>
        void _proxyVerifier_ProxyConfigNeeded(object sender, ProxyVerifier.ProxyConfigArgs e)
        {
            using (DlgProxyConfig dlg = new DlgProxyConfig())
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    e.Cancelled = true;
                }
            }
        }

        /// <summary>
        /// Runs after the base handler. The executable path is BaseDirectory + name + ".exe", and
        /// every "xxx" in the arguments becomes a double quote, e.g. xxxC:\a bxxx becomes "C:\a b".
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (_success && _ownerProcess != string.Empty)
                Process.Start(BaseDirectory + _ownerProcess + ".exe", _ownerProcessArgs.Replace("xxx", "\""));
        }

        /// <summary>
        /// Shows the error image, warns the user and closes the form; nothing is relaunched because
        /// _success is still false.
        /// </summary>
        void _proxyVerifier_ProxyConfigCancelled(object sender, EventArgs e)
        {
            picAnimation.Hide();
            picUpdateError.Show();
            picUpdateOk.Hide();

            MessageBox.Show(
                this,
                "Operação cancelada pelo usuário.",
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);

            this.Close();
        }
        #endregion

        #region Pack Deploy
        /// <summary>
        /// The sender decides whose InnerException is shown: the deployer's or the downloader's.
        /// </summary>
        void ExceptionHappened(object sender, EventArgs e)
        {
            Exception innerException = null;
            if (sender == _packDeploy)
            {
                innerException = _packDeploy.InnerException;
            }
            else if (sender == _packDownloader)
            {
                innerException = _packDownloader.InnerException;
            }

            picAnimation.Hide();
            picUpdateError.Show();
            picUpdateOk.Hide();

            MessageBox.Show(
                this,
                "Erro na Atualização: " +
                "\r\n" +
                "\r\n" +
                innerException.Message,
                Application.ProductName,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);

            this.Close();
        }

        void PackDownloader_DownloadStarted(object sender, EventArgs e)
        {
            ChangeState(States.Downloading);
        }

        /// <summary>
        /// The downloaded file becomes the pack. The deployer receives the downloader's ignore list
        /// and a ';'-joined list of processes, e.g. "a;b" and "c" give "a;b;c".
        /// </summary>
        void PackDownloader_DownloadFinished(object sender, EventArgs e)
        {
            SoftwarePack pack = new SoftwarePack(_packDownloader.FileName);
            ChangeState(States.Expanding);

            _packDeploy = new PackDeployer(
                pack,
                BaseDirectory,
                _packDownloader.IgnoreList,
                _ownerProcess,
                _processesToClose + ";" + UpdateConfiguration.Instance.ProcessessToClose);

            // Trace lines are posted with BeginInvoke, so the deployer does not wait for the text
            // box to update.
            _packDeploy.OnTrace +=
                delegate(string traceLine)
                {
                    this.BeginInvoke(new PackDeployer.TraceHandler(PackDeploy_OnTrace), traceLine);
                };
            _packDeploy.ExceptionHappened +=
                new UIEventHandler(this, new EventHandler(this.ExceptionHappened));
            _packDeploy.DeployFinished +=
                new UIEventHandler(this, new EventHandler(this.PackDeploy_DeployFinished));

            _packDeploy.StartDeploy();
        }

        /// <summary>
        /// The success box appears only when no owner process will be relaunched. Close then runs
        /// OnClosing, which sees _success as true.
        /// </summary>
        void PackDeploy_DeployFinished(object sender, EventArgs e)
        {
            ChangeState(States.Finished);

            if (_ownerProcess == string.Empty)
                MessageBox.Show(this, "Atualização finalizada com sucesso!", "Atualização", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            this.Close();
        }

        void PackDeploy_OnTrace(string traceLine)
        {
            WriteLine(traceLine);
        }

        /// <summary>
        /// Only shows the error image and logs the line; it does not close the form.
        /// </summary>
        void PackDownloader_DownloadCancelled(object sender, EventArgs e)
        {
            picAnimation.Hide();
            picUpdateError.Show();
            picUpdateOk.Hide();
            WriteLine("Atualização cancelada pelo usuário.");
        }
        #endregion 

        #region Métodos de UI
        /// <summary>
        /// Shared Paint handler for four panels: an etched line along each panel's top edge
        /// separates it from the one above.
        /// </summary>
        private void Panels_Paint(object sender, PaintEventArgs e)
        {
            Panel pnl = (Panel)sender;
            ControlPaint.DrawBorder3D(
                e.Graphics,
                new Rectangle(0, 0, pnl.Width, pnl.Height),
                Border3DStyle.Etched,
                Border3DSide.Top);
        }

        /// <summary>
        /// Adds a CRLF after each line so the multiline text box shows one message per line.
        /// </summary>
        private void WriteLine(string line)
        {
            txtConsole.AppendText(line);
            txtConsole.AppendText("\r\n");
        }
        #endregion     

        #region Eventos do form
        private void DoProxyTest()
        {
        }
            
        /// <summary>
        /// The timer starts here and keeps polling for the rest of the form's life.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            ChangeState(States.VerifyConnection);
            _proxyVerifier.Start();
            tmrProgress.Start();
        }

        /// <summary>
        /// Polls every 10 ms. Downloading shows bytes received against total length; Expanding
        /// shows the deployer's progress against its maximum. In Finished the bar stays at the zero
        /// set by ChangeState, and any other state forces it to zero.
        /// </summary>
        private void tmrProgress_Tick(object sender, EventArgs e)
        {
            switch (_state)
            {
                case States.Downloading:
                    xProgress.Maximum = _packDownloader.Length;
                    xProgress.Current = _packDownloader.DownloadedLength;
                    break;
                case States.Expanding:
                    xProgress.Maximum = _packDeploy.MaxProgress;
                    xProgress.Current = _packDeploy.Progress;
                    break;
                case States.Finished:
                    break;
                default:
                    xProgress.Current = 0;
                    break;
            }
        }

        /// <summary>
        /// During Downloading or Expanding the active worker is cancelled and the state moves to
        /// Cancelled before Close. FrmMain_FormClosing therefore finds Cancelled and does not
        /// cancel a second time. The form closes in every state.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            switch (_state)
            {
                case States.Downloading:
                    _packDownloader.Cancel();
                    ChangeState(States.Cancelled);
                    break;
                case States.Expanding:
                    _packDeploy.Cancel();
                    ChangeState(States.Cancelled);
                    break;
                case States.Cancelled:
                    break;
                case States.Finished:
                    break;
                default:
                    break;
            }

            this.Close();
        }

        /// <summary>
        /// Covers closing by other routes, such as the control box, by cancelling whichever worker
        /// matches the current state.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            switch (_state)
            {
                case States.Downloading:
                    _packDownloader.Cancel();
                    break;
                case States.Expanding:
                    _packDeploy.Cancel();
                    break;
            }
        }
        #endregion

    }
}
