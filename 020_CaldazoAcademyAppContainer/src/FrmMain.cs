/*
 * Runs the startup sequence of a desktop application, then hosts the plugin the user picks,
 * showing that plugin's sections in a split view. The constructor calls InitializeAll, which works
 * through the update check, database connection, plugin loading, license validation and idle
 * processes in order; with command-line arguments it instead runs one instruction and exits. After
 * the form loads, the login dialog and a startup dialog choose a plugin, and LoadPlugin rebuilds
 * the menus and section list from it, mapping F2 to F12 to the first eleven list positions. The
 * current plugin, the section list and the title snapshots are shared by the key, menu and
 * splitter handlers. A notification timer blinks a status label from a worker thread, and a
 * background purchase check may block the user or show a payment notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Caldazo.Academy.AppContainer.Dialogs;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.ApplicationNews;
using Caldazo.Academy.Lib.Backup.GUI;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.OreFinances;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.SystemSettings;
using Caldazo.Academy.Lib.UserNotification;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Validation;
using Caldazo.Academy.Lib.Update;
using Caldazo.FileServer.Client.Backup.Lib;
using Caldazo.Academy.AppContainer.Mir;
using Caldazo.Mir.Client.Lib;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using TalnoZa.Sections;
using TalnoZa.Shortcuts;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.AppContainer
{
    public class FrmMain : Form, IShortcutControl, ISectionManager
    {
        /// <summary>
        /// Backing list for Plugins; InitializePlugins fills it, LoginResult builds the module menu
        /// from it and Login disposes every plugin's sections through it.
        /// </summary>
        private List<IAppPlugin> _objAppPlugins;

        private List<IAppPlugin> Plugins
        {
            get
            {
                return _objAppPlugins;
            }
            set
            {
                _objAppPlugins = value;
            }
        }

        /// <summary>
        /// Loop flag for BlinkNotificationsProcess; TsNotificationsClick and OnClosed clear it, and
        /// the worker thread leaves its loop after its current 500 ms sleep.
        /// </summary>
        private bool _blinkIsRunning;

        /// <summary>
        /// Plugin whose menus and sections are on screen; the splitter persistence, notification
        /// label visibility and notification timer all read its Name.
        /// </summary>
        private IAppPlugin _currentPlugin;

        /// <summary>
        /// True while the shortcut overlay is shown; the timer tick sets it and key up clears it,
        /// so ShowShortcuts and HideShortcuts each run once per display.
        /// </summary>
        private bool _shortcutShown = false;

        /// <summary>
        /// Tried first, started hidden; RemoteAccessExeName is only launched when starting this one
        /// throws.
        /// </summary>
        private const string ForceRemoteAccessExeName = "ForceRemoteAccess.exe";

        public string RemoteAccessExeName = "acessoremoto.exe";

        /// <summary>
        /// Per-position copies of each section item's title and subtitle, taken at the end of
        /// LoadPlugin, so the show-names toggle can blank the items and later restore the text.
        /// </summary>
        private string[] _lsiTitles;
        private string[] _lsiSubTitles;

        /// <summary>
        /// Filled by the update manager through a ref argument, so the second update check in
        /// InitializeAll is skipped once the user has declined the first.
        /// </summary>
        protected bool RefusedUpdate = false;

        /// <summary>
        /// Number of menu strip items before any plugin adds its own; zero means not yet captured,
        /// and UnloadAll records it on its first call.
        /// </summary>
        private int _originalMenuCount = 0;
        /// <summary>
        /// Labels for the first eleven section items; position i gets KeyShortcuts[i], which
        /// matches SolveShortcut mapping F2 to index 0 through F12 to index 10.
        /// </summary>
        private static readonly string[] KeyShortcuts = new[] { "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12" };
        /// <summary>
        /// Static so the peer tunnel is built once per process; InitializeDatabase only creates it
        /// while it is null.
        /// </summary>
        private static MirPeerAdapter _mirPeerAdapter;
        /// <summary>
        /// Write-only; setting it loads the plugin's menus and sections, and LoadPlugin has already
        /// stored the same value in _currentPlugin.
        /// </summary>
        public IAppPlugin CurrentPlugin
        {
            set
            {
                LoadPlugin(value);
                _currentPlugin = value;
            }
        }

        public FrmMain(string[] args)
        {
            /* If args length is greater than 0 the full Caldazo not will be loaded and only the 
             * instruction that was parsed to AppLoader.Instance.LoadMainArgs will be executed.
             * */
            InitializeComponent();
            // The handle is forced before the form is handed to the asynchronous manager and
            // WaitThread, because BeginInvoke on a form needs an existing handle.
            if (!IsHandleCreated)
            {
                CreateControl();
            }
            SingletonPattern<AsynchronousActionManager>.Instance.MainForm = this;

            Visible = false;
            InitializeImages();

            WaitThread.MainForm = this;
            // The sound menu check starts from the registry value; its CheckStateChanged handler
            // writes any later change back.
            soundToolStripMenuItem.Checked = SingletonPattern<AppRegistry>.Instance.SoundEnable;

            if (!IsHandleCreated)
            {
                CreateControl();
            }
            // A false result from InitializeAll covers a started update, a failed database
            // connection, a refused license and a finished command-line run; all of them abort
            // construction with ApplicationExitException.
            if (!InitializeAll(args))
            {
                FrmSplash.CloseSplash();
                throw new ApplicationExitException();
            }
            // The title uses the first academy row's name and says "Remota" for cloud connections
            // and "Local" otherwise, so at least one academy row must exist here.
            Text = string.Format("Intellibody - {0} - Conexão {1}", AcademyInfo.SelectAll()[0].Name, SingletonPattern<AllThingsManager>.Instance.IsCloud ? "Remota" : "Local");
        }

        /// <summary>
        /// Sealing the override keeps the constructor's assignment to Text from reaching a subclass
        /// override, since a virtual call made in a constructor would otherwise do so.
        /// </summary>
        public override sealed string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Returns true only when an update was found and processed successfully, which tells the
        /// caller to stop starting up; the registry DontUpdate flag skips the check altogether.
        /// </summary>
        private static bool NeedUpdateNow(bool force, ref bool refusedUpdate)
        {
            if (SingletonPattern<AppRegistry>.Instance.DontUpdate)
            {
                return false;
            }
            FrmSplash.SplashState = FrmSplash.State.Updating;
            if (VerifyUpdate(force, ref refusedUpdate))
            {
                FrmSplash.CloseSplash();
                return true;
            }

            // With no update run, the splash moves on to the license validation state.
            FrmSplash.SplashState = FrmSplash.State.LicenseValidation;
            return false;
        }

        /// <summary>
        /// Connects to the database and upgrades its schema, returning false when startup must
        /// stop. For Mir connections it first opens a peer tunnel and points the database host and
        /// port at the tunnel's local listener.
        /// </summary>
        private static bool InitializeDatabase()
        {
            FrmSplash.SplashState = FrmSplash.State.WaitConnection;

            if (SingletonPattern<AllThingsManager>.Instance.IsMir)
            {
                if (_mirPeerAdapter == null)
                {
                    // The event holds the startup thread until OnConnect has stored the tunnel's
                    // port and host; without it InitializeRemoteDatabase could run against the old
                    // host and port. WaitOne has no timeout, so startup waits for as long as the
                    // connection takes.
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);

                    _mirPeerAdapter = new MirPeerAdapter(new MirPeer(string.Empty));
                    _mirPeerAdapter.MirPeer.OnConnect += (sender, args) =>
                    {
                        // The tunnel target is the configured Mir host followed by a loopback
                        // address and fixed port on that host; the ListenPort of the created
                        // connection then becomes the local database port.
                        string mirHost = string.Format(
                            "mir://{0}/{1}:{2}",
                            SingletonPattern<AllThingsManager>.Instance.MirHost, "127.0.0.1",
                            3050);

                        ListenerConnectionPeer conn = _mirPeerAdapter.MirPeer.Connections.Create(mirHost);
                        SingletonPattern<AllThingsManager>.Instance.DatabasePort = conn.ListenPort;
                        SingletonPattern<AllThingsManager>.Instance.DatabaseHost = "127.0.0.1";

                        manualResetEvent.Set();
                    };
                    _mirPeerAdapter.MirPeer.Connect("mir.vendor.example");
                    manualResetEvent.WaitOne();
                }
            }

            // The idle process is registered before the connection attempt, so it already exists
            // if InitializeRemoteDatabase fails.
            SingletonPattern<AllThingsManager>.Instance.RegisterDatabaseIdleProcess();
            try
            {
                SingletonPattern<AllThingsManager>.Instance.InitializeRemoteDatabase();
            }
            catch (Exception ex)
            {
                // The splash closes before any message box so it cannot cover the dialog.
                FrmSplash.CloseSplash();
                if (ex is DbException)
                {
                    // On a database error, a machine that is not the database server only gets an
                    // error message and RecoverConnection is terminated. The server machine is
                    // offered the configuration tool with the "database restart" arguments. Any
                    // other exception returns false without a message.
                    if (!SingletonPattern<AllThingsManager>.Instance.IsDatabaseServer(false))
                    {
                        MessageBox.Show("Não foi possível conectar-se ao banco de dados. Verifique se o servidor está acessivel na rede", "Erro de conexão",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        RecoverConnection.Instance.Terminate();
                        return false;
                    }
                    if (MessageBox.Show("Não foi possível conectar-se ao banco de dados.\r\nDeseja configurar tal acesso?", "Erro de conexão",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        Process.Start(new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "IntellibodyConfig.exe",
                            "database restart"));
                    }
                }

                return false;
            }
            // The dictionary is started only after the connection has succeeded.
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();
            // A failing schema update is passed to IntelliTreatment and does not stop startup, so
            // the method still returns true.
            try
            {
                DatabaseUpdates updates = new DatabaseUpdates();
                updates.OnUpdateChange += FrmSplash.OnUpdateChange;
                FrmSplash.SplashState = FrmSplash.State.UpdatingDatabase;
                updates.UpdateVersion();
            }
            catch (Exception ex)
            {
                SingletonPattern<IntelliTreatment>.Instance.Treat(ex, false, "", false);
            }
            // Connection retries are switched on only once the connection and schema steps have
            // both run.
            RecoverConnection.Instance.RetryOn = true;
            return true;
        }

        /// <summary>
        /// Used for local connections; the cloud branch of InitializeAll uses
        /// InitializeBasicIdleProcess instead.
        /// </summary>
        private static void InitializeAllIdleProcess()
        {
            NotificationSender.Instance.RegisterAllIdleProcess();
            NotificationSender.Instance.Start();
        }

        private static void InitializeBasicIdleProcess()
        {
            NotificationSender.Instance.RegisterBasicIdleProcess();
            NotificationSender.Instance.Start();
        }

        /// <summary>
        /// Queues a permission update task stamped with the current time and product version, but
        /// only when the manager flags use cases as needing an update; the splash message shows in
        /// either case.
        /// </summary>
        private static void InitializeProfiles()
        {
            FrmSplash.ShowMessage("Realizando atualização de perfis de acesso ...");
            if (SingletonPattern<AllThingsManager>.Instance.NeedUpdatePermissionUseCases)
            {
                new UpdatePermissionsTask
                {
                    ExecuteDate = DateTime.Now,
                    Content = Application.ProductVersion
                }.Save();
            }
        }

        /// <summary>
        /// Fills the validator's parameters and runs validation; only Warning status returns false,
        /// and every other status returns true. The academy name is added only when an academy row
        /// exists.
        /// </summary>
        private static bool VerifyLicense(bool showWindow, bool offline = false)
        {
            Validator.Instance.ProductID = 19;
            Validator.Instance.SellerCompanyID = 2;
            Validator.Instance.LicenseParams["DATABASE"] = SingletonPattern<AppRegistry>.Instance.DatabaseKey;
            if (AcademyInfo.SelectAll().Count > 0)
            {
                Validator.Instance.LicenseParams["NAME"] = AcademyInfo.SelectAll()[0].Name;
            }
            Validator.Instance.RunInitialLicenseValidation(showWindow, offline);
            if (Validator.Instance.Status == Validator.EnumStatus.Warning)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the full UI should open. Its order is update check (skipped for
        /// embedded databases), complements, database, the last-academy record, plugins and
        /// printing; then either a command-line run or profiles, license, a second update check,
        /// idle processes, news and backup.
        /// </summary>
        private bool InitializeAll(string[] args)
        {
            FrmSplash.ShowSplash();

            // Auto-attendance needs exactly two arguments, "musculação" then "autoatendimento",
            // compared in lower case; the flag is passed to the update check as its force or
            // autoAccept value.
            bool autoattendance = false;
            if (args.Length == 2)
            {
                autoattendance = args[0].ToLower() == "musculação" && args[1].ToLower() == "autoatendimento";
            }
            if (!SingletonPattern<AppRegistry>.Instance.IsFirebirdEmbedded)
            {
                FrmSplash.ShowMessage("Verificando atualizações");
                // A true result means the updater has taken over, so startup returns false and the
                // constructor exits.
                if (NeedUpdateNow(autoattendance, ref RefusedUpdate))
                {
                    FrmSplash.CloseSplash();
                    return false;
                }
            }
            FrmSplash.ShowMessage("Verificando complententos");
            SingletonPattern<InstallComponents>.Instance.AddComplements();

            FrmSplash.ShowMessage("Carregando Applicativo...");

            /* Initialize base database and schema controls */
            if (!InitializeDatabase())
            {
                // A database failure has already shown any message inside InitializeDatabase; here
                // the splash closes and startup stops.
                FrmSplash.CloseSplash();
                return false;
            }
            // Records the first academy's name as the last one logged, now that the database can
            // be read.
            SingletonPattern<AppRegistry>.Instance.LastAcademyLogged = AcademyInfo.SelectAll().FirstOrDefault().Name;

            FrmSplash.SplashState = FrmSplash.State.LoadingPlugins;

            // Carrega todos os plugins da pasta Plugins no diretório de instalação
            AppLoader.Instance.LoadPlugins();
            // The same list is assigned again inside InitializePlugins, which also lets each
            // plugin extend the status bar.
            Plugins = AppLoader.Instance.Plugins;
            InitializePlugins(AppLoader.Instance.Plugins);

            SingletonPattern<PrintManager>.Instance.Initialize();

            // Any argument count other than zero takes this branch, including the two
            // auto-attendance arguments. It registers only the UpdateClient idle process, runs the
            // arguments, terminates everything and returns false, so the normal UI never opens.
            if (args.Length != 0)
            {
                NotificationSender.Instance.RegisterIdleProcess(
                    "UpdateClient",
                    SingletonPattern<Lib.IdleProcesses.UpdateClientIdleProcess>.Instance);
                FrmSplash.CloseSplash();

                AppLoader.Instance.LoadMainArgs(args);
                GeneralTerminate.TerminateAll();
                return false;
            }


            // The permission profile update runs only for local connections.
            if (!SingletonPattern<AllThingsManager>.Instance.IsCloud)
            {
                InitializeProfiles();
            }

            // An offline check without a window comes first; only when it returns false is a
            // second validation with a window run. If both return false, startup terminates.
            if (!VerifyLicense(false, true) && !VerifyLicense(true))
            {
                FrmSplash.CloseSplash();
                GeneralTerminate.TerminateAll();
                return false;
            }

            // Verifica atualização
            if (!RefusedUpdate && NeedUpdateNow(autoattendance, ref RefusedUpdate))
            {
                // Reached when the second update check finds and applies an update; this check
                // only runs if the user did not refuse the first, and it is not limited to
                // non-embedded databases.
                FrmSplash.CloseSplash();
                return false;
            }

            /* Inicializa comunicação do banco para avaliar se é possível */
            if (!SingletonPattern<AllThingsManager>.Instance.IsCloud)
            {
                // Local connections register every idle process.
                InitializeAllIdleProcess();
            }
            else
            {
                // On cloud connections the configuration tool registers the URI scheme when the
                // application's key is missing under ClassesRoot, and only the basic idle
                // processes start.
                if (Registry.ClassesRoot.OpenSubKey("Intellibody") == null)
                {
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "IntellibodyConfig.exe", "registerschemeuri");
                }
                InitializeBasicIdleProcess();
            }

            // Verifica notícias

            new AppNewsManager().VerifyNews();

            // The splash closes after the news check and before the backup API starts, and the
            // product version is stored only on a successful startup.
            FrmSplash.CloseSplash();
            CaldazoBackupHandler.InitializeAPI();

            SingletonPattern<AppRegistry>.Instance.ProductVersion = Application.ProductVersion;

            return true;
        }

        /// <summary>
        /// Called from an asynchronous callback, so the work is queued on the UI thread. It shows
        /// the license window, then closes the main form whatever that window returns.
        /// </summary>
        private void FireWithoutLicense()
        {
            BeginInvoke(new Action(() =>
            {
                VerifyLicense(true);
                Close();
            }));
        }

        public void HideShortcuts()
        {
            ShortcutSender.Hide(this);
        }

        public void ShowShortcuts()
        {
            ShortcutSender.Show(this);
        }

        /// <summary>
        /// Ctrl and Alt combinations go straight to ShortcutSender. F2 to F12 select the section at
        /// index 0 to 10 and suppress the key press so the focused control does not also get it.
        /// Other keys are forwarded.
        /// </summary>
        public void SolveShortcut(object sender, KeyEventArgs e)
        {
            int index = -1;

            if (e.Control || e.Alt)
            {
                ShortcutSender.Send(sender, e, Controls);
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.F2:
                    index = 0;
                    break;

                case Keys.F3:
                    index = 1;
                    break;

                case Keys.F4:
                    index = 2;
                    break;

                case Keys.F5:
                    index = 3;
                    break;

                case Keys.F6:
                    index = 4;
                    break;

                case Keys.F7:
                    index = 5;
                    break;

                case Keys.F8:
                    index = 6;
                    break;

                case Keys.F9:
                    index = 7;
                    break;

                case Keys.F10:
                    index = 8;
                    break;

                case Keys.F11:
                    index = 9;
                    break;

                case Keys.F12:
                    index = 10;
                    break;

                default:
                    ShortcutSender.Send(sender, e, Controls);
                    break;
            }

            // An F-key past the last section does nothing and is neither forwarded nor suppressed;
            // with three sections, F5 gives index 3, which is not below 3, so it returns.
            if (index == -1 || index >= _lsiSections.Items.Count)
            {
                return;
            }

            _lsiSections.SelectedIndex = index;
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// Fires 300 ms after Ctrl goes down if it is still held, since key up stops the timer;
        /// stopping it here makes each press show the overlay at most once.
        /// </summary>
        private void OnTimerShowShortcutsTick(object sender, EventArgs e)
        {
            if (_shortcutShown == false)
            {
                _shortcutShown = true;
                ShowShortcuts();
            }

            // Para o timer
            tmrShowShortcuts.Stop();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // In the designer no login or license work may run.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }
            Visible = false;

            // The simple-login registry flag chooses DlgLogin2 over DlgLogin; either dialog's
            // result is returned boxed, and LoginResult unboxes it.
            Func<object> d = () =>
            {
                if (SingletonPattern<AppRegistry>.Instance.IsSimpleLogin == false)
                {
                    using (DlgLogin dlgLogin = new DlgLogin() { LoginProvider = new DefaultLoginProvider() })
                    {
                        return dlgLogin.ShowDialog();
                    }
                }
                using (DlgLogin2 dlgLogin = new DlgLogin2() { LoginProvider = new DefaultLoginProvider() })
                {
                    return dlgLogin.ShowDialog();
                }
            };
            // Exibe dialog de login
            LoginResult(d());
            // The license check runs in the background after login; only a non-null result that
            // converts to false closes the form through FireWithoutLicense.
            SingletonPattern<AsynchronousActionManager>.Instance.Add(() => VerifyLicense(false), state =>
            {
                if (state != null)
                {
                    if (!DataConvert.ToBoolean(state, false))
                    {
                        FireWithoutLicense();
                    }
                }
            });

        }

        /// <summary>
        /// Shows the form, then closes it unless login returned OK. It next runs the startup
        /// dialog, loads the chosen plugin, builds the module menu, asks for academy data when it
        /// is missing and starts the background purchase check.
        /// </summary>
        private void LoginResult(object dialogResult)
        {
            Visible = true;
            if (dialogResult == null || (DialogResult)dialogResult != DialogResult.OK)
            {
                Close();
                return;
            }

            // Exibe dialog de início do programa
            FrmStartup frmStartup;
            // Access profile id 1 gets the administrator startup form; any other set of profiles
            // gets the plain one.
            if (CurrentUser.Instance.AccessProfileId.Any(item => item == 1))
            {
                frmStartup = new FrmStartupAdministrator { Plugins = AppLoader.Instance.Plugins };
            }
            else
            {
                frmStartup = new FrmStartup { Plugins = AppLoader.Instance.Plugins };
            }
            DialogResult dr = DialogResult.OK;

            try
            {
                // If showing the startup form throws, a plain FrmStartup is shown instead, and its
                // result replaces the first one.
                dr = frmStartup.ShowDialog();
            }
            catch
            {
                /* May only preferences was overloaded and doesnt exists in this version */
                frmStartup = new FrmStartup { Plugins = AppLoader.Instance.Plugins };
                dr = frmStartup.ShowDialog();
            }

            // Dashboard pointers are cleared whatever the startup dialog returned, before a plugin
            // is loaded or the form closes.
            if (SingletonPattern<OverviewPluginBridge>.Instance.Manager != null)
            {
                SingletonPattern<OverviewPluginBridge>.Instance.Manager.ClearDashboardPointers();
            }

            // Cancelling or choosing no plugin closes the main form.
            if (dr == DialogResult.OK && frmStartup.SelectedPlugin != null)
            {
                CurrentPlugin = frmStartup.SelectedPlugin;
            }
            else
            {
                Close();
                return;
            }
            UpdateLoggedUser();

            // Each module menu item carries its plugin in Tag for OnPluginMenuItemClick; this runs
            // once per LoginResult, and Login reloads plugins without rebuilding this menu.
            foreach (ToolStripMenuItem mitemPlugin in _objAppPlugins.Select(appPlugin => new ToolStripMenuItem(appPlugin.Name) { Tag = appPlugin }))
            {
                mitemPlugin.Click += OnPluginMenuItemClick;
                tmiPlugins.DropDownItems.Add(mitemPlugin);
            }

            // Caso ainda não foi informado os dados do estúdio, exibe o dialog para informação
            CreateAcademyNameIfDoesntExist();

            // The asynchronous action's out arguments write these captured locals, and the
            // completion callback reads them.
            DateTime expireDateTime = new DateTime(), maturityDate = new DateTime(), lastViewing = new DateTime();
            long purchaseId = 0;
            // The purchase check only starts when the license status is Valid.
            if (Validator.Instance.Status == Validator.EnumStatus.Valid)
            {
                SingletonPattern<AsynchronousActionManager>.Instance.Add(() => VerifyCaldazoPayments(out expireDateTime, out maturityDate, out lastViewing, out purchaseId), state =>
                {
                    if (state != null)
                    {
                        // False means an open purchase was found. diff is the number of days since
                        // its earliest original maturity, and more than 25 shows the blocking
                        // maturity dialog, closing the form if it reports Blocked.
                        if ((bool)state == false)
                        {
                            int diff = DataConvert.ToInt32((DateTime.Now - expireDateTime).TotalDays, 0);
                            if (diff > 25)
                            {
                                using (DlgPaymentsMaturity dlg = new DlgPaymentsMaturity(expireDateTime))
                                {
                                    dlg.ShowDialog();
                                    if (dlg.Blocked)
                                    {
                                        Close();
                                    }
                                }
                            }
                            else
                            {
                                // Within tolerance: with a tolerance of 15 and expiry 10 days ago,
                                // maximumLastVisit is 5 days ahead. A notification is then added
                                // only if the last viewing is more than 90 days old, the user may
                                // open payments and a device manager exists.
                                DateTime maximumLastVisit = expireDateTime.AddDays(SingletonPattern<AllThingsManager>.Instance.TolerancePaymentCaldazo);
                                if (maximumLastVisit > DateTime.Now)
                                {
                                    if (lastViewing < DateTime.Now.AddDays(-90) && CurrentUser.Instance.CanLoadUseCase("Geral\\Menus\\Caldazo\\Pagamentos") && SingletonPattern<Devices>.Instance.Manager != null)
                                    {
                                        SingletonPattern<Devices>.Instance.Manager.AddNotification(new FrmIntellibodyPendenciesNotification(purchaseId, maturityDate, maximumLastVisit));
                                    }
                                }
                                else
                                {
                                    // Once expiry plus tolerance has passed, the check switches to
                                    // the current maturity date. If that date plus tolerance is
                                    // also past, it notifies when diff exceeds 15 days or the user
                                    // has payment permission.
                                    maximumLastVisit = maturityDate.AddDays(SingletonPattern<AllThingsManager>.Instance.TolerancePaymentCaldazo);
                                    if (maximumLastVisit < DateTime.Now)
                                    {
                                        if (diff > 15 ||
                                            CurrentUser.Instance.CanLoadUseCase("Geral\\Menus\\Caldazo\\Pagamentos"))
                                        {
                                            SingletonPattern<Devices>.Instance.Manager.AddNotification(new FrmIntellibodyPendenciesNotification(purchaseId, maturityDate, maximumLastVisit));
                                        }
                                    }
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// The label shows the person's name when PersonId has a value and is blank otherwise; a
        /// null id converts to 0 before the lookup.
        /// </summary>
        private void UpdateLoggedUser()
        {
            long? personId = CurrentUser.Instance.PersonId;
            Person person = Person.Select(Convert.ToInt64(personId));
            tsCurrentUserName.Text = personId.HasValue ? "Usuário logado: " + person.Name : "";
        }

        /// <summary>
        /// Evento disparado quando um plugin é selecionado no menu
        /// </summary>
        /// <param name="sender">Objeto disparador do evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnPluginMenuItemClick(object sender, EventArgs e)
        {
            // The Tag was set when LoginResult built the module menu; a missing plugin and a
            // denied module both show the same permission message.
            IAppPlugin plugin = ((ToolStripDropDownItem)sender).Tag as IAppPlugin;
            if (plugin != null && plugin.CanAccessModule())
            {
                LoadPlugin(plugin);
            }
            else
            {
                MessageBox.Show("Você está sem permissão para acessar esse módulo", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Evento que é disparado quando uma tecla é pressionada
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl starts the 300 ms overlay timer only if it is not already running; every key
            // still goes through SolveShortcut.
            if (e.Control && !tmrShowShortcuts.Enabled)
            {
                tmrShowShortcuts.Start();
            }

            // Envia evento para tratamento de shortcut
            SolveShortcut(sender, e);
        }

        private void OnShowSectionNamesMenuItemClick(object sender, EventArgs e)
        {
            foreach (ListSectionItem listSectionItem in _lsiSections.Items)
            {
                // Checked restores each item's text from the snapshots taken in LoadPlugin, and
                // unchecked blanks it. The arrays are indexed by list position, so they must match
                // the current item count.
                listSectionItem.Title = tsmiShowSectionNames.Checked ?
                    _lsiTitles[_lsiSections.Items.IndexOf(listSectionItem)]
                    : string.Empty;

                listSectionItem.SubTitle = tsmiShowSectionNames.Checked ?
                    _lsiSubTitles[_lsiSections.Items.IndexOf(listSectionItem)]
                    : string.Empty;
            }
            // The splitter is set to 170 with names shown and 48 without them, replacing any saved
            // per-plugin distance until the next plugin load.
            splitSections.SplitterDistance = tsmiShowSectionNames.Checked ? 170 : 48;

            _lsiSections.Refresh();
        }

        /// <summary>
        /// Evento que é disparado quando uma tecla é solta
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            // Caso há timer de espera ainda contando, cancela envio de ativação
            if (tmrShowShortcuts.Enabled)
            {
                // Releasing the key before the timer fires cancels it, so a quick Ctrl tap never
                // shows the overlay.
                tmrShowShortcuts.Stop();
            }

            // Caso exibição de shortcuts esteja exibidos
            if (_shortcutShown == false)
            {
                return;
            }

            // The overlay is hidden only when the timer tick showed it.
            _shortcutShown = false;
            HideShortcuts();
        }

        /// <summary>
        /// Evento que é disparado quando o usuário clica no item de menu 'Informações do estúdio'
        /// </summary>
        /// <param name="sender">objeto que disparou o evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnAcademyInformationMenuItemClick(object sender, EventArgs e)
        {
            // Cria dialog para informação dos dados de academia
            using (DlgAcademyName dlgAcademyName = new DlgAcademyName())
            {
                // Timeline sync is notified only when the dialog was confirmed with OK.
                dlgAcademyName.ShowDialog();

                if (dlgAcademyName.DialogResult != DialogResult.OK)
                {
                    return;
                }

                TimelineAcademySync.NotifyAcademyChanged();
            }
        }

        /// <summary>
        /// Evento que é disparado quando uma seção é selecionada no menu
        /// </summary>
        /// <param name="sender">Objeto disparador do evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnSectionMenuItemClick(object sender, EventArgs e)
        {
            // The Tag is the list position assigned in AddSection. The menu and the list are
            // filled and cleared together, so the position is also the list index.
            int index = (int)((ToolStripMenuItem)sender).Tag;
            _lsiSections.SelectedIndex = index;
        }

        /// <summary>
        /// Evento que é disparado quando o item selecionado do painel mudou 
        /// </summary>
        /// <param name="sender">Objeto disparador do evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnSelectedSectionIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, for example after the list is cleared;
            // otherwise the item's Tag holds its SectionControl, and ShowSection throws if that is
            // null.
            if (_lsiSections.SelectedIndex == -1)
            {
                return;
            }
            ShowSection(_lsiSections.Items[_lsiSections.SelectedIndex].Tag as SectionControl);
        }

        /// <summary>
        /// Evento disparado quando um item é clicado no menu 'Backup'
        /// </summary>
        /// <param name="sender">Objeto disparador do evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnBackupMenuItemClick(object sender, EventArgs e)
        {
            using (DlgBackupConfiguration dlgConfigBackup = new DlgBackupConfiguration(this))
            {
                dlgConfigBackup.ShowDialog();
            }
        }

        /// <summary>
        /// Evento que é disparado quando um item é clicado no menu 'Sair'
        /// </summary>
        /// <param name="sender">Objeto disparador do evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnExitMenuItemClick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Evento disparado quando um item do menu acesso remoto é clicado
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnRemoteAccessMenuItemClick(object sender, EventArgs e)
        {
            // Any failure launching the hidden executable falls back to the second one; the error
            // message appears only when both fail.
            try
            {
                Process.Start(new ProcessStartInfo(
                        AppDomain.CurrentDomain.BaseDirectory + ForceRemoteAccessExeName)
                    {
                        WindowStyle = ProcessWindowStyle.Hidden
                    });
            }
            catch
            {
                try
                {
                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + RemoteAccessExeName);
                }
                catch (Exception)
                {
                    MessageBox.Show("Não foi possível abrir o acesso remoto.", "Erro",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Clears the section list and the Cadastros submenu, then removes top-level menus added by
        /// the plugin. With seven designer menus and two plugin menus, the loop removes index 7
        /// twice and leaves seven.
        /// </summary>
        private void UnloadAll()
        {
            tmiCadastros.DropDownItems.Clear();
            _lsiSections.Items.Clear();
            // The first call always comes from LoadPlugin before any plugin menu exists, so the
            // captured count is the designer baseline.
            if (_originalMenuCount == 0)
            {
                _originalMenuCount = menuStrip.Items.Count;
            }
            while (menuStrip.Items.Count > _originalMenuCount)
            {
                menuStrip.Items.RemoveAt(_originalMenuCount);
            }
        }

        /// <summary>
        /// Carrega plugin
        /// </summary>
        /// <param name="objPlugin">Plugin que será carregado</param>
        public void LoadPlugin(IAppPlugin objPlugin)
        {
            // The order matters: unload, plugin menus, section manager, sections, then current
            // plugin. The splitter lookup needs the current plugin's Name. Selecting index 0 shows
            // the first section through the change event, and the title snapshots are taken last.
            Cursor.Current = Cursors.WaitCursor;

            UnloadAll();
            objPlugin.LoadMenu(MainMenuStrip);

            objPlugin.SectionManager = this;

            foreach (SectionControl sectionControl in objPlugin.SectionList)
            {
                AddSection(sectionControl, sectionControl.Name, sectionControl.Image);
            }

            _currentPlugin = objPlugin;

            // The per-user registry value is keyed "FrmMain_" plus the plugin name; a missing
            // value or anything not above 0 falls back to the plugin's DefaultSplitterDistance.
            int oPLuginSplitterDistance = DataConvert.ToInt32(SingletonPattern<AppRegistry>.Instance.UserKey.GetValue("FrmMain_" + _currentPlugin.Name), 0);

            splitSections.SplitterDistance = oPLuginSplitterDistance > 0 ? oPLuginSplitterDistance : _currentPlugin.DefaultSplitterDistance;
            UpdateNotificatiosVisible();

            if (_lsiSections.Items.Count > 0)
            {
                _lsiSections.SelectedIndex = 0;
            }

            // Arrays are sized to the new item count so OnShowSectionNamesMenuItemClick can index
            // them by position.
            _lsiTitles = new string[_lsiSections.Items.Count];
            _lsiSubTitles = new string[_lsiSections.Items.Count];

            foreach (ListSectionItem listSectionItem in _lsiSections.Items)
            {
                _lsiTitles[_lsiSections.Items.IndexOf(listSectionItem)] = listSectionItem.Title;
                _lsiSubTitles[_lsiSections.Items.IndexOf(listSectionItem)] = listSectionItem.SubTitle;
            }

            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// The notification label shows only for the plugin named "Secretaria", the same name the
        /// timer tick checks.
        /// </summary>
        private void UpdateNotificatiosVisible()
        {
            tsNotifications.Visible = _currentPlugin.Name == "Secretaria";
        }

        /// <summary>
        /// Opens the academy data dialog when the first academy row has an empty name.
        /// </summary>
        private void CreateAcademyNameIfDoesntExist()
        {
            if (AcademyInfo.SelectAll()[0].Name.Equals(String.Empty))
            {
                OnAcademyInformationMenuItemClick(this, EventArgs.Empty);
            }
        }

        private void InitializeImages()
        {
        }

        /// <summary>
        /// The position is the item count before the add. Positions 0 to 10 get an F-key label and
        /// later ones get none, and the same position goes into the matching Cadastros menu item's
        /// Tag.
        /// </summary>
        private void AddSection(SectionControl sectionCtrl, string title, Image iconImage)
        {
            int position = _lsiSections.Items.Count;

            string shortcut = string.Empty;

            if (position < KeyShortcuts.Length)
            {
                shortcut = KeyShortcuts[position];
            }

            ListSectionItem listSectionItem = new ListSectionItem(iconImage, title, shortcut)
            {
                Tag = sectionCtrl
            };
            _lsiSections.Items.Add(listSectionItem);

            // Cria item de menu que seleciona seção
            ToolStripMenuItem mitemSelectSection = new ToolStripMenuItem(title);
            mitemSelectSection.Click += OnSectionMenuItemClick;
            mitemSelectSection.Tag = position;
            tmiCadastros.DropDownItems.Add(mitemSelectSection);
        }

        /// <summary>
        /// Exibe seção especificada
        /// </summary>
        /// <param name="sectionCtrl">Controle de seção que será exibido</param>
        private void ShowSection(SectionControl sectionCtrl)
        {
            // Replaces the right panel's content with the given section while layout is suspended,
            // fills the panel on first docking and refreshes table sections each time they are
            // shown.
            if (sectionCtrl == null)
            {
                throw new ArgumentNullException("sectionCtrl");
            }

            splitSections.Panel2.Select();
            splitSections.Panel2.SuspendLayout();
            splitSections.Panel2.Controls.Clear();
            splitSections.Panel2.Controls.Add(sectionCtrl);
            if (sectionCtrl.Dock != DockStyle.Fill)
            {
                sectionCtrl.Select();
                sectionCtrl.Dock = DockStyle.Fill;
                sectionCtrl.Select();
            }

            // HasUseStarted marks a section already shown once; it is set after the first display.
            if (!sectionCtrl.HasUseStarted)
            {
                splitSections.Panel2.ResumeLayout();
            }

            sectionCtrl.HasUseStarted = true;
            TableSectionControl tableSectionControl = sectionCtrl as TableSectionControl;
            splitSections.Panel2.ResumeLayout();
            if (tableSectionControl != null)
            {
                tableSectionControl.RefreshTable();
            }
        }

        private void TsNotificationsClick(object sender, EventArgs e)
        {
            try
            {
                // Stopping the blink and storing the current maximum id as seen keeps the timer
                // tick from starting new blink threads until a newer notification arrives;
                // exceptions here are ignored.
                _blinkIsRunning = false;
                SingletonPattern<AppRegistry>.Instance.LastNotificationId = Notifications.GetMaxId();
                DlgNotifications dlg = new DlgNotifications();
                dlg.ShowDialog();
            }
            catch
            {
            }
        }

        private void TimerNotificationTick(object sender, EventArgs e)
        {
            try
            {
                // Runs every 30 s from the designer timer, only for the "Secretaria" plugin on
                // local connections; while the stored id differs from the maximum, each tick
                // starts a thread.
                if (_currentPlugin != null && _currentPlugin.Name == "Secretaria" && !SingletonPattern<AllThingsManager>.Instance.IsCloud)
                {
                    int max = Notifications.GetMaxId();
                    if (SingletonPattern<AppRegistry>.Instance.LastNotificationId != max)
                    {
                        new Thread(BlinkNotificationsProcess).Start();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread and changes colors only through BeginInvoke. A second thread
        /// returns at once while the flag is set; otherwise the color toggles every 500 ms until
        /// the flag clears, then resets to DarkGray.
        /// </summary>
        private void BlinkNotificationsProcess()
        {
            if (_currentPlugin.Name != "Secretaria")
            {
                BeginInvoke((MethodInvoker)(() => tsNotifications.BackColor = Color.DarkGray));
            }
            if (_blinkIsRunning)
            {
                return;
            }
            _blinkIsRunning = true;
            try
            {
                while (_blinkIsRunning)
                {
                    if (tsNotifications.BackColor == Color.DarkGray)
                    {
                        BeginInvoke((MethodInvoker)(() => tsNotifications.BackColor = Color.RoyalBlue));
                    }
                    else
                    {
                        BeginInvoke((MethodInvoker)(() => tsNotifications.BackColor = Color.DarkGray));
                    }
                    Thread.Sleep(500);
                }
                BeginInvoke((MethodInvoker)(() => tsNotifications.BackColor = Color.DarkGray));
            }
            catch
            {
            }
        }

        private void changePasswordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DlgAlterPassword dlgAlterPassword = new DlgAlterPassword();
            dlgAlterPassword.ShowDialog();
        }

        private void OnCallServiceClick(object sender, EventArgs e)
        {
            // Opens the support form that sends the database, modally, on each click.
            WinApp.Data.SendDatabaseForm sendDatabaseForm = new WinApp.Data.SendDatabaseForm();
            sendDatabaseForm.ShowDialog();

        }

        /// <summary>
        /// Evento que é disparado ao clicar no menu Usuários > Logoff
        /// </summary>
        /// <param name="sender">Item do menu que disparou o evento</param>
        /// <param name="e">Argumentos do evento</param>
        private void OnLogoffMenuItemClick(object sender, EventArgs e)
        {
            // Logoff runs the full Login flow, which tears down and rebuilds the current plugin.
            Login();
        }

        /// <summary>
        /// Removes the plugin menus and disposes every plugin's sections, ignoring errors, then
        /// shows the login dialog owned by this form. OK reloads the same plugin so its sections
        /// are rebuilt for the new user; any other result closes the form.
        /// </summary>
        private void Login()
        {
            try
            {
                UnloadAll();
                Plugins.ForEach(item => item.DisposeSections());
            }
            catch (Exception)
            {
            }


            if (SingletonPattern<AppRegistry>.Instance.IsSimpleLogin == false)
            {
                using (DlgLogin dlgLogin = new DlgLogin() { LoginProvider = new DefaultLoginProvider() })
                {
                    if (dlgLogin.ShowDialog(this) == DialogResult.OK)
                    {
                        UpdateLoggedUser();
                        LoadPlugin(_currentPlugin);
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            else
            {
                using (DlgLogin2 dlgLogin = new DlgLogin2() { LoginProvider = new DefaultLoginProvider() })
                {
                    if (dlgLogin.ShowDialog(this) == DialogResult.OK)
                    {
                        UpdateLoggedUser();
                        LoadPlugin(_currentPlugin);
                    }
                    else
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Asks the finance web service for every purchase of the validator's customer over the
        /// full date range and keeps rows with status 0, 4 or 5. With any match it fills the
        /// outputs from the row with the earliest original_maturity and returns false; with none it
        /// returns true.
        /// </summary>
        private bool VerifyCaldazoPayments(out DateTime firstMaturityPayment, out DateTime maturityPayment, out DateTime lastViewing, out long purchaseId)
        {
            firstMaturityPayment = new DateTime();
            maturityPayment = new DateTime();
            lastViewing = new DateTime();
            purchaseId = 0;

            FinancesWebServiceSoapClient client = new FinancesWebServiceSoapClient();
            long customerId = Validator.Instance.CustomerID;
            DateTime minDate = DateTime.MinValue;
            DateTime maxDate = DateTime.MaxValue;
            DataSet ds = client.GetPurchases(customerId, minDate, maxDate);

            // The status column is read with a default of 0, so rows whose status cannot be
            // converted are kept as status 0.
            IEnumerable<DataRow> rows = ds.Tables[0].Rows.Cast<DataRow>().
                ToList().
                Where(row => (DataConvert.ToInt16(row["status"], 0) == 0) ||
                             ((DataConvert.ToInt16(row["status"], 0) == 5) ||
                              (DataConvert.ToInt16(row["status"], 0) == 4)));

            DataRow[] dataRows = rows as DataRow[] ?? rows.ToArray();
            if (dataRows.Any())
            {
                // With two matching rows, the one with the smaller original_maturity is chosen; on
                // a tie, the first such row in the service's order wins.
                var minDate2 = dataRows.Select(row => DataConvert.ToDateTime(row["original_maturity"])).Min();
                var firstMaturityDateRow = dataRows.FirstOrDefault(row => DataConvert.ToDateTime(row["original_maturity"]) == minDate2);

                firstMaturityPayment = DataConvert.ToDateTime(firstMaturityDateRow["original_maturity"]);
                maturityPayment = DataConvert.ToDateTime(firstMaturityDateRow["maturity"]);
                lastViewing = DataConvert.ToDateTime(firstMaturityDateRow["last_viewing"]);
                purchaseId = DataConvert.ToInt64(firstMaturityDateRow["id"], 0);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exibe seção por número de índice
        /// </summary>
        /// <param name="intIndex">Número do índice que será exibido</param>
        public void SetSectionIndex(int intIndex)
        {
            // Goes through the list's change event, so a valid index shows that section and -1
            // does nothing.
            _lsiSections.SelectedIndex = intIndex;
        }

        /// <summary>
        /// Controle que comanda a seção de shortcut
        /// </summary>
        public Control MainControl
        {
            // The shortcut overlay is drawn relative to the whole form.
            get
            {
                return this;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clearing the flag lets a running blink thread leave its loop after the form closes.
            _blinkIsRunning = false;
            base.OnClosed(e);
        }

        internal void InitializePlugins(List<IAppPlugin> plugins)
        {
            // Each plugin gets the status strip and tray icon so it can add its own status items.
            Plugins = plugins;

            plugins.ForEach(plugin =>
                plugin.UpdateStatusBar(statusStrip, intelliIcon));
        }

        private void tsmSystemConfig_Click(object sender, EventArgs e)
        {
            // The permission manager evaluates the call; the attribute on ConfigSystem names the
            // use case path it requires.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => ConfigSystem());
        }

        [PermissionRequired("Geral\\Menus\\Configurações")]
        public void ConfigSystem()
        {
            using (DlgSystemSettings dlgSystemSettings = new DlgSystemSettings())
            {
                dlgSystemSettings.ShowDialog();
            }
        }

        private void tsmComputerConfig_Click(object sender, EventArgs e)
        {
            // The config tool receives this process's id and executable path, quoted so paths with
            // spaces stay one argument; launch failures are ignored.
            int id = Process.GetCurrentProcess().Id;
            string fileMainModuleFileName = Process.GetCurrentProcess().MainModule.FileName;
            ProcessStartInfo configProcessStart = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "IntellibodyConfig.exe",
                                          id.ToString(CultureInfo.InvariantCulture) + " \"" + fileMainModuleFileName + "\"");
            try
            {
                Process.Start(configProcessStart);
            }
            catch
            {
            }

        }

        private void tsmGeneralAccessProfileConfig_Click(object sender, EventArgs e)
        {
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => GeneralAccessProfileConfig());
        }

        [PermissionRequired("Geral\\Menus\\Configurações de Perfis de Acesso\\Visualizar")]
        public void GeneralAccessProfileConfig()
        {
            using (DlgGeneralAccessProfile dlgGeneralAccessProfile = new DlgGeneralAccessProfile())
            {
                dlgGeneralAccessProfile.ShowDialog();
            }
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Manual updates are refused for embedded databases; with no update configuration file
            // the click does nothing.
            if (SingletonPattern<AppRegistry>.Instance.IsFirebirdEmbedded)
            {
                MessageBox.Show("Não é possível atualizar o software. Por favor, contate a Caldazo para maiores informações.");
                return;
            }
            if (UpdateConfiguration.Instance.ConfigFileExist())
            {
                UpdateManager updateManager = new UpdateManager();
                // A quick update that reports success closes the main form.
                if (updateManager.ProcessQuickUpdate("caldazo.bodybuilder", UpdateConfiguration.Instance.InfoKey, true))
                {
                    Close();
                }
            }
        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://wiki.vendor.example");
        }

        private void intelliIcon_Click(object sender, EventArgs e)
        {
            // The context menu appears at the cursor only when one has been assigned to the icon.
            if (intelliIcon.ContextMenuStrip != null)
                intelliIcon.ContextMenuStrip.Show(Cursor.Position);
        }

        private void soundToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            SingletonPattern<AppRegistry>.Instance.SoundEnable = soundToolStripMenuItem.Checked;
        }

        private static bool VerifyUpdate(bool autoAccept, ref bool refusedUpdate)
        {
            // Without the update configuration file there is nothing to check and the result is
            // false.
            if (UpdateConfiguration.Instance.ConfigFileExist())
            {
                UpdateManager updateManager = new UpdateManager();
                if (updateManager.HaveNewVersion("caldazo.bodybuilder",
                    UpdateConfiguration.Instance.InfoKey, autoAccept, true, true))
                {
                    // The splash closes and the thread pauses one second before processing; if
                    // processing returns false the splash comes back and startup continues.
                    FrmSplash.CloseSplash();
                    Thread.Sleep(1000);
                    // inicia a atualização do aplicativo
                    bool result = updateManager.ProcessUpdate("caldazo.bodybuilder",
                        UpdateConfiguration.Instance.InfoKey, autoAccept, ref refusedUpdate);
                    if (!result)
                        FrmSplash.ShowSplash();

                    return result;
                }
                return false;
            }
            return false;
        }

        private void splitSections_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Saves the distance under the current plugin's key, which LoadPlugin reads back on
            // the next load.
            SingletonPattern<AppRegistry>.Instance.UserKey.SetValue("FrmMain_" + _currentPlugin.Name, ((SplitContainer)sender).SplitterDistance);
        }

        private void tsSoldaTro_Click(object sender, EventArgs e)
        {
            // Starts SoldaTro.exe from the installation directory.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "SoldaTro.exe");
        }


        private void tsCaldazoPayments_Click(object sender, EventArgs e)
        {
            // Goes through the permission manager, like the other configuration entries.
            SingletonPattern<PermissionManager>.Instance.Evaluate(() => CaldazoPayments());
        }

        [PermissionRequired("Geral\\Menus\\Caldazo\\Pagamentos")]
        public void CaldazoPayments()
        {
            using (DlgOreFinances dlgFinances = new DlgOreFinances())
            {
                dlgFinances.ShowDialog();
            }
        }

        private void tsPhones_Click(object sender, EventArgs e)
        {
            // Both phone menu items share this handler.
            using (DlgPhones dlgPhones = new DlgPhones())
            {
                dlgPhones.ShowDialog();
            }
        }

        private IContainer components;
        private SplitContainer splitSections;
        private MenuStrip menuStrip;
        private ToolStripMenuItem tmiFile;
        private ToolStripMenuItem sairToolStripMenuItem;
        /// <summary>
        /// Interval 300 ms; it is started on Ctrl down and stopped on tick or key up, so it acts as
        /// a one-shot delay.
        /// </summary>
        private System.Windows.Forms.Timer tmrShowShortcuts;
        private ToolStripMenuItem tmiCadastros;
        private ToolStripMenuItem tmiEdit;
        private ToolStripMenuItem tsmiShowSectionNames;
        private ToolStripMenuItem tmiPlugins;
        private ListSectionItemsControl _lsiSections;
        private TableSectionControl tableSectionControl1;
        private ToolStripMenuItem logoffToolStripMenuItem;
        /// <summary>
        /// Enabled from construction with a 30 s interval, so ticks can arrive before any plugin is
        /// loaded, which is why the tick checks _currentPlugin for null.
        /// </summary>
        private System.Windows.Forms.Timer timerNotification;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel statusLabel;
        private ToolStripStatusLabel tsCurrentUserName;
        private ToolStripStatusLabel tsNotifications;
        private StatusStrip statusStrip;
        private ToolStripMenuItem tsmConfig;
        private ToolStripMenuItem tsmSystemConfig;
        private ToolStripMenuItem tsmComputerConfig;
        private ToolStripMenuItem tsmGeneralAccessProfileConfig;
        private NotifyIcon intelliIcon;
        private ToolStripMenuItem soundToolStripMenuItem;
        private ToolStripMenuItem tsSoldaTro;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem tsManual;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsSupport;
        private ToolStripMenuItem tsRemoteAccess;
        private ToolStripMenuItem tsBackup;
        private ToolStripMenuItem tsUpdate;
        private ToolStripMenuItem tmiCaldazo;
        private ToolStripMenuItem tsCaldazoPayments;
        private ToolStripMenuItem tsPhones;
        private ToolStripMenuItem tsPhones2;

        /// <summary>
        /// The components container owns both timers and the tray icon, so disposing it stops them
        /// along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The menu strip gets seven top-level items, which UnloadAll keeps as its
        /// baseline. KeyPreview lets the form's KeyDown and KeyUp see keys before the focused
        /// control, which the shortcut handling relies on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            splitSections = new SplitContainer();
            _lsiSections = new ListSectionItemsControl();
            tableSectionControl1 = new TableSectionControl();
            menuStrip = new MenuStrip();
            tmiFile = new ToolStripMenuItem();
            logoffToolStripMenuItem = new ToolStripMenuItem();
            changePasswordToolStripMenuItem = new ToolStripMenuItem();
            tsSoldaTro = new ToolStripMenuItem();
            sairToolStripMenuItem = new ToolStripMenuItem();
            tmiEdit = new ToolStripMenuItem();
            tsmiShowSectionNames = new ToolStripMenuItem();
            tmiCadastros = new ToolStripMenuItem();
            tmiPlugins = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            tsManual = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            tsSupport = new ToolStripMenuItem();
            tsPhones2 = new ToolStripMenuItem();
            tsRemoteAccess = new ToolStripMenuItem();
            tsBackup = new ToolStripMenuItem();
            tsUpdate = new ToolStripMenuItem();
            tmiCaldazo = new ToolStripMenuItem();
            tsCaldazoPayments = new ToolStripMenuItem();
            tsPhones = new ToolStripMenuItem();
            tsmConfig = new ToolStripMenuItem();
            tsmSystemConfig = new ToolStripMenuItem();
            tsmComputerConfig = new ToolStripMenuItem();
            tsmGeneralAccessProfileConfig = new ToolStripMenuItem();
            soundToolStripMenuItem = new ToolStripMenuItem();
            tmrShowShortcuts = new System.Windows.Forms.Timer(components);
            timerNotification = new System.Windows.Forms.Timer(components);
            toolStripStatusLabel1 = new ToolStripStatusLabel();
            statusLabel = new ToolStripStatusLabel();
            tsCurrentUserName = new ToolStripStatusLabel();
            tsNotifications = new ToolStripStatusLabel();
            statusStrip = new StatusStrip();
            intelliIcon = new NotifyIcon(components);
            ((ISupportInitialize)splitSections).BeginInit();
            splitSections.Panel1.SuspendLayout();
            splitSections.SuspendLayout();
            menuStrip.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();

            // splitSections
            splitSections.BorderStyle = BorderStyle.FixedSingle;
            splitSections.Dock = DockStyle.Fill;
            splitSections.FixedPanel = FixedPanel.Panel1;
            splitSections.Location = new Point(0, 24);
            splitSections.Name = "splitSections";
            splitSections.Panel1.BackColor = Color.White;
            splitSections.Panel1.Controls.Add(_lsiSections);
            splitSections.Panel1.Controls.Add(tableSectionControl1);
            splitSections.Panel2.BackColor = Color.White;
            splitSections.Size = new Size(708, 397);
            splitSections.SplitterDistance = 181;
            splitSections.TabIndex = 0;
            splitSections.SplitterMoved += splitSections_SplitterMoved;

            // _lsiSections
            _lsiSections.BackColor = Color.White;
            _lsiSections.Dock = DockStyle.Fill;
            _lsiSections.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _lsiSections.Location = new Point(0, 0);
            _lsiSections.Name = "_lsiSections";
            _lsiSections.NavButtonsHeigth = 20;
            _lsiSections.SelectedIndex = -1;
            _lsiSections.Size = new Size(179, 395);
            _lsiSections.Style3D = false;
            _lsiSections.TabIndex = 1;
            _lsiSections.SelectedIndexChanged += OnSelectedSectionIndexChanged;

            // tableSectionControl1
            tableSectionControl1.AutoScroll = true;
            tableSectionControl1.BackColor = SystemColors.Control;
            tableSectionControl1.EditControl = null;
            tableSectionControl1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableSectionControl1.HasUseStarted = false;
            tableSectionControl1.Image = null;
            tableSectionControl1.Location = new Point(77, 56);
            tableSectionControl1.Name = "tableSectionControl1";
            tableSectionControl1.Size = new Size(465, 362);
            tableSectionControl1.TabIndex = 0;

            // menuStrip
            menuStrip.Items.AddRange(new ToolStripItem[] { tmiFile, tmiEdit, tmiCadastros, tmiPlugins, toolStripMenuItem2, tmiCaldazo, tsmConfig });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Size = new Size(708, 24);
            menuStrip.TabIndex = 1;
            menuStrip.Text = "menuStrip1";

            // tmiFile
            tmiFile.DropDownItems.AddRange(new ToolStripItem[] { logoffToolStripMenuItem, changePasswordToolStripMenuItem, tsSoldaTro, sairToolStripMenuItem });
            tmiFile.Name = "tmiFile";
            tmiFile.Size = new Size(61, 20);
            tmiFile.Text = "&Arquivo";

            // logoffToolStripMenuItem
            logoffToolStripMenuItem.Name = "logoffToolStripMenuItem";
            logoffToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.L;
            logoffToolStripMenuItem.Size = new Size(192, 22);
            logoffToolStripMenuItem.Text = "&Logoff";
            logoffToolStripMenuItem.Click += OnLogoffMenuItemClick;

            // changePasswordToolStripMenuItem
            changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
            changePasswordToolStripMenuItem.Size = new Size(192, 22);
            changePasswordToolStripMenuItem.Text = "Trocar senha";
            changePasswordToolStripMenuItem.Click += changePasswordToolStripMenuItem_Click;

            // tsSoldaTro
            tsSoldaTro.Name = "tsSoldaTro";
            tsSoldaTro.Size = new Size(192, 22);
            tsSoldaTro.Text = "Acessar outra Unidade";
            tsSoldaTro.Click += tsSoldaTro_Click;

            // sairToolStripMenuItem
            sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            sairToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Q;
            sairToolStripMenuItem.Size = new Size(192, 22);
            sairToolStripMenuItem.Text = "Sai&r";
            sairToolStripMenuItem.Click += OnExitMenuItemClick;

            // tmiEdit
            tmiEdit.DropDownItems.AddRange(new ToolStripItem[] { tsmiShowSectionNames });
            tmiEdit.Name = "tmiEdit";
            tmiEdit.Size = new Size(49, 20);
            tmiEdit.Text = "&Editar";

            // tsmiShowSectionNames
            tsmiShowSectionNames.Checked = true;
            tsmiShowSectionNames.CheckOnClick = true;
            tsmiShowSectionNames.CheckState = CheckState.Checked;
            tsmiShowSectionNames.Name = "tsmiShowSectionNames";
            tsmiShowSectionNames.ShortcutKeys = Keys.Control | Keys.H;
            tsmiShowSectionNames.Size = new Size(256, 22);
            tsmiShowSectionNames.Text = "Mostrar nomes das seções";
            tsmiShowSectionNames.Click += OnShowSectionNamesMenuItemClick;

            // tmiCadastros
            tmiCadastros.Name = "tmiCadastros";
            tmiCadastros.Size = new Size(71, 20);
            tmiCadastros.Text = "&Cadastros";

            // tmiPlugins
            tmiPlugins.Name = "tmiPlugins";
            tmiPlugins.Size = new Size(66, 20);
            tmiPlugins.Text = "Módulos";

            // toolStripMenuItem2
            toolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] { tsManual, toolStripSeparator1, tsSupport, tsPhones2, tsRemoteAccess, tsBackup, tsUpdate });
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(105, 20);
            toolStripMenuItem2.Text = "&Suporte Técnico";

            // tsManual
            tsManual.Name = "tsManual";
            tsManual.Size = new Size(201, 22);
            tsManual.Text = "Manual";
            tsManual.Click += manualToolStripMenuItem_Click;

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(198, 6);

            // tsSupport
            tsSupport.Name = "tsSupport";
            tsSupport.Size = new Size(201, 22);
            tsSupport.Text = "Solicitar suporte técnico";
            tsSupport.Click += OnCallServiceClick;

            // tsPhones2
            tsPhones2.Name = "tsPhones2";
            tsPhones2.Size = new Size(201, 22);
            tsPhones2.Text = "Telefones";
            tsPhones2.Click += tsPhones_Click;

            // tsRemoteAccess
            tsRemoteAccess.Name = "tsRemoteAccess";
            tsRemoteAccess.Size = new Size(201, 22);
            tsRemoteAccess.Text = "Acesso Remoto";
            tsRemoteAccess.Click += OnRemoteAccessMenuItemClick;

            // tsBackup
            tsBackup.Name = "tsBackup";
            tsBackup.Size = new Size(201, 22);
            tsBackup.Text = "&Backup";
            tsBackup.Click += OnBackupMenuItemClick;

            // tsUpdate
            tsUpdate.Name = "tsUpdate";
            tsUpdate.Size = new Size(201, 22);
            tsUpdate.Text = "Atualizar Intellibody";
            tsUpdate.Click += updateToolStripMenuItem_Click;

            // tmiCaldazo
            tmiCaldazo.DropDownItems.AddRange(new ToolStripItem[] { tsCaldazoPayments, tsPhones });
            tmiCaldazo.Name = "tmiCaldazo";
            tmiCaldazo.Size = new Size(74, 20);
            tmiCaldazo.Text = "&Caldazo";

            // tsCaldazoPayments
            tsCaldazoPayments.Name = "tsCaldazoPayments";
            tsCaldazoPayments.Size = new Size(140, 22);
            tsCaldazoPayments.Text = "Pagamentos";
            tsCaldazoPayments.Click += tsCaldazoPayments_Click;

            // tsPhones
            tsPhones.Name = "tsPhones";
            tsPhones.Size = new Size(140, 22);
            tsPhones.Text = "Telefones";
            tsPhones.Click += tsPhones_Click;

            // tsmConfig
            tsmConfig.DropDownItems.AddRange(new ToolStripItem[] { tsmSystemConfig, tsmComputerConfig, tsmGeneralAccessProfileConfig, soundToolStripMenuItem });
            tsmConfig.Name = "tsmConfig";
            tsmConfig.Size = new Size(96, 20);
            tsmConfig.Text = "Configurações";

            // tsmSystemConfig
            tsmSystemConfig.Name = "tsmSystemConfig";
            tsmSystemConfig.Size = new Size(280, 22);
            tsmSystemConfig.Text = "Configurações do Sistema";
            tsmSystemConfig.Click += tsmSystemConfig_Click;

            // tsmComputerConfig
            tsmComputerConfig.Name = "tsmComputerConfig";
            tsmComputerConfig.Size = new Size(280, 22);
            tsmComputerConfig.Text = "Configurações do Computador";
            tsmComputerConfig.Click += tsmComputerConfig_Click;

            // tsmGeneralAccessProfileConfig
            tsmGeneralAccessProfileConfig.Name = "tsmGeneralAccessProfileConfig";
            tsmGeneralAccessProfileConfig.Size = new Size(280, 22);
            tsmGeneralAccessProfileConfig.Text = "Configuração Geral de Perfis de Acesso";
            tsmGeneralAccessProfileConfig.Click += tsmGeneralAccessProfileConfig_Click;

            // soundToolStripMenuItem
            soundToolStripMenuItem.CheckOnClick = true;
            soundToolStripMenuItem.Name = "soundToolStripMenuItem";
            soundToolStripMenuItem.Size = new Size(280, 22);
            soundToolStripMenuItem.Text = "Som";
            soundToolStripMenuItem.CheckStateChanged += soundToolStripMenuItem_CheckStateChanged;

            // tmrShowShortcuts
            tmrShowShortcuts.Interval = 300;
            tmrShowShortcuts.Tick += OnTimerShowShortcutsTick;

            // timerNotification
            timerNotification.Enabled = true;
            timerNotification.Interval = 30000;
            timerNotification.Tick += TimerNotificationTick;

            // toolStripStatusLabel1
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            toolStripStatusLabel1.Size = new Size(0, 17);

            // statusLabel
            statusLabel.Name = "statusLabel";
            statusLabel.Size = new Size(0, 17);

            // tsCurrentUserName
            tsCurrentUserName.Name = "tsCurrentUserName";
            tsCurrentUserName.Size = new Size(0, 17);

            // tsNotifications
            tsNotifications.BackColor = Color.Gray;
            tsNotifications.ForeColor = Color.White;
            tsNotifications.Name = "tsNotifications";
            tsNotifications.RightToLeft = RightToLeft.No;
            tsNotifications.Size = new Size(116, 17);
            tsNotifications.Text = "Ultimas Notificações";
            tsNotifications.Click += TsNotificationsClick;

            // statusStrip
            statusStrip.BackColor = Color.Transparent;
            statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel1, statusLabel, tsCurrentUserName, tsNotifications });
            statusStrip.Location = new Point(0, 421);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(708, 22);
            statusStrip.TabIndex = 2;
            statusStrip.Text = "statusStrip1";

            // intelliIcon
            intelliIcon.Icon = (Icon)resources.GetObject("intelliIcon.Icon");
            intelliIcon.Text = "Intellibody";
            intelliIcon.Click += intelliIcon_Click;

            // FrmMain
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(708, 443);
            Controls.Add(splitSections);
            Controls.Add(menuStrip);
            Controls.Add(statusStrip);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MainMenuStrip = menuStrip;
            Name = "FrmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Caldazo IntelliBody";
            WindowState = FormWindowState.Maximized;
            Load += OnLoad;
            KeyDown += OnKeyDown;
            KeyUp += OnKeyUp;
            splitSections.Panel1.ResumeLayout(false);
            ((ISupportInitialize)splitSections).EndInit();
            splitSections.ResumeLayout(false);
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
