/*
 * A login window that lists the database servers a user may reach and then launches an external
 * client program against the chosen one. When the form loads it asks the cloud service for the
 * client's public IP and adds the local system, if the registry names one. Each time the email,
 * password or search box is validated, it reloads the allowed databases from the service. Every
 * listed server is probed in the background, and its result is kept in `_statusServers`, which
 * colours the rows. A timer repeats the probing. The public IP decides whether entering goes
 * through local, direct cloud or Mir-relayed parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.CloudService;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Caldazo.Mir.Client.Lib;
using TalnoZa;
using TalnoZa.Asynchronous;
using TalnoZa.Dispose;
using TalnoZa.KurupiText;
using TalnoZa.Messages;
using TalnoZa.Patterns;

namespace SoldaTro {
    [Obfuscation(Exclude = false, Feature = "rename")]
    [Obfuscation(Exclude = false, Feature = "rename")]
    public partial class MainForm : Form {
        /// <summary>
        /// Passes the email and password to the cloud service, and returns the public IP that the
        /// form compares against each server's `InternetIp`.
        /// </summary>
        readonly WebServiceSoapClient _cloudService;
        /// <summary>
        /// The last filtered result of `GetAllowDatabases`. `VerifyServers` walks this list, so it
        /// stays null until a reload finishes.
        /// </summary>
        DatabaseInfo[] _databaseInfoList;
        string _email;
        string _externalIp;
        /// <summary>
        /// Set by each reload and cleared by cancel or closing. `VerifyServers` checks it between
        /// servers so that an ongoing pass stops early.
        /// </summary>
        bool _isRunning;
        /// <summary>
        /// The latest probe result per server, keyed by the same `DatabaseInfo` instances stored in
        /// the list item tags. Writes are locked because probe callbacks run outside the UI flow.
        /// </summary>
        readonly Dictionary<DatabaseInfo, ServerData> _statusServers = new Dictionary<DatabaseInfo, ServerData>();
        readonly MirPeer _mirPeer;
        /// <summary>
        /// Changed only by the peer's connect and disconnect events. `HasMirConnection` refuses
        /// relay checks while it is false.
        /// </summary>
        private bool _isMirConnected;

        public MainForm() {
            InitializeComponent();

            // Both helpers get the form before any asynchronous work is queued, since their
            // callbacks depend on it.
            WaitThread.MainForm = this;
            SingletonPattern<AsynchronousActionManager>.Instance.MainForm = this;
            _cloudService = new WebServiceSoapClient();

            // Fills the email box's suggestions with names stored on this machine by earlier
            // successful entries.
            LoadMachineUserNames();
            _mirPeer = new MirPeer("");
            _mirPeer.OnConnect += (sender, args) => { _isMirConnected = true; };
            _mirPeer.OnDisconnected += (sender, args) => { _isMirConnected = false; };
            _mirPeer.Connect("203.0.113.10");
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Input stays disabled until the public IP is known, because the Local/Remoto labels
            // and the cloud-mode test compare against `_externalIp`.
            pnlControlArea.Enabled = false;
            hdHeader.Description = "Aguarde. Iniciando conexão com a nuvem ...";
            SingletonPattern<AsynchronousActionManager>.Instance.Add(() => {
                _externalIp = _cloudService.GetClientIp();
                return _externalIp;
            }, state => {
                // The completion is marshalled to the UI thread with `BeginInvoke` before it
                // touches controls.
                BeginInvoke(new Action(() => {
                    AddLocalServer(lstAccessProfile);
                    hdHeader.Description = "Conectado. Digite email e senha para acessar seus servidores";
                    pnlControlArea.Enabled = true;
                    hdHeader.GifAnimated = null;
                }));
            });

        }

        /// <summary>
        /// Returns the first IPv4 address that the host's own name resolves to. Any lookup failure
        /// or the absence of an IPv4 entry yields null.
        /// </summary>
        public string GetExternalIp() {
            try {
                var address = Dns
                    .GetHostEntry(Dns.GetHostName())
                    .AddressList
                    .FirstOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                if (address != null)
                    return address.ToString();
            }
            catch {
                // ignored
            }
            return null;
        }

        void htbEmail_Validated(object sender, EventArgs e) {
            ReloadUserOptions();
        }

        /// <summary>
        /// Runs on every validated edit of email, search or password, so each of those edits starts
        /// a new cloud query.
        /// </summary>
        void ReloadUserOptions() {
            var old = ActiveControl;
            _isRunning = true;
            // The timer is reset to a short interval here. Each `VerifyServers` call then adds
            // 10000 ms: 10 becomes 10010 after the reload, then 20010 after the next tick, and so
            // on.
            timerVerifyServers.Interval = 10;
            lstAccessProfile.Enabled = false;
            // The text is copied into locals so that the background query uses the values present
            // at validation time.
            string email = _email = htbEmail.Text;
            string password = _password = txtPassword.Text;
            string search = ktbSearch.Text;

            ActiveControl = old;
            SingletonPattern<AsynchronousActionManager>.Instance.Add(() => {
                _databaseInfoList = _cloudService
                    .GetAllowDatabases(email.ToLower(), password)
                    .ToList()
                    .Where(item => item.Description.ToLower().IndexOf(search.ToLower(), StringComparison.Ordinal) > -1)
                    .ToArray();
                return _databaseInfoList;
            }, state => {
                var old2 = ActiveControl;
                var asDatabaseInfoList = state as DatabaseInfo[];
                // A null or non-array result leaves the previous list untouched; the list is still
                // re-enabled below.
                if (asDatabaseInfoList != null) {
                    // The local system entry is re-added first, and the cloud servers follow in
                    // description order.
                    lstAccessProfile.Items.Clear();
                    AddLocalServer(lstAccessProfile);
                    asDatabaseInfoList.OrderBy(item => item.Description).ToList().ForEach(databaseInfo => {
                        var old3 = ActiveControl;

                        var item = new ListViewItem(new[] {
                            databaseInfo.Description,
                            _externalIp == databaseInfo.InternetIp ? "Local" : "Remoto",
                            ""
                        }) {Tag = databaseInfo};
                        lstAccessProfile.Items.Add(item);
                        ActiveControl = old3;
                    });
                    VerifyServers();
                }
                lstAccessProfile.Enabled = true;
                ActiveControl = old2;
            });
        }

        void LoadMachineUserNames() {
            foreach (string userName in PersonUtil.GetMachineUserNames()) {
                htbEmail.Items.Add(new KurupiTextItem(userName));
            }
        }

        /// <summary>
        /// The probe starts right after the row is added, so the status colour can fill in on that
        /// row.
        /// </summary>
        void AddLocalServer(ListView lstView) {
            var info = GetDatabaseInfoLocal();
            if (info != null) {
                var old = ActiveControl;
                var item = new ListViewItem(new[] {
                                                      info.Description,
                                                      _externalIp,
                                                      "Local"
                                                  }) {Tag = info};
                lstView.Items.Add(item);
                VerifyDatabaseInfo(info, lstView);
                ActiveControl = old;
            }
        }

        /// <summary>
        /// Returns null when no database location is configured, which means no local entry is
        /// shown.
        /// </summary>
        DatabaseInfo GetDatabaseInfoLocal() {
            if (!string.IsNullOrEmpty(SingletonPattern<AppRegistry>.Instance.DatabaseLocation)) {
                var result = new DatabaseInfo {
                                                  DatabaseLocation = SingletonPattern<AppRegistry>.Instance.DatabaseLocation,
                                                  InternetIp = _externalIp,
                                              };
                result.Name = result.Description = "Sistema Local";
                result.LocalIp = SingletonPattern<AppRegistry>.Instance.DatabaseServerAddress;
                result.Port = SingletonPattern<AllThingsManager>.Instance.DatabasePort;
                return result;
            }
            return null;
        }

        /// <summary>
        /// The timer is paused while servers are queued and re-enabled afterwards, so ticks do not
        /// overlap a pass.
        /// </summary>
        void VerifyServers() {
            timerVerifyServers.Interval += 10000;
            timerVerifyServers.Enabled = false;
            if (_databaseInfoList != null)
                foreach (DatabaseInfo info in _databaseInfoList) {
                    if (!_isRunning)
                        break;
                    VerifyDatabaseInfo(info, lstAccessProfile);
                }
            timerVerifyServers.Enabled = true;
        }

        void UpdateListViewItem(DatabaseInfo info, ListView lstView) {
            BeginInvoke((Action) (() => {
                Control old = ActiveControl;
                // Finds the row by the tag's `Equals`. A row that was removed since the probe
                // started is simply skipped.
                ListViewItem item = lstView.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag.Equals(info));
                ServerData serverData = _statusServers[info];
                if (item != null) {
                    item.SubItems[2].Text = serverData.Status.GetDescription();
                    switch (serverData.Status) {
                        case EnumServerStatus.Offline:
                            item.BackColor = Color.LightCoral;
                            break;
                        case EnumServerStatus.Online:
                            item.BackColor = Color.DarkSeaGreen;
                            break;
                        case EnumServerStatus.Checking:
                            item.BackColor = Color.LightYellow;
                            break;
                    }
                }
                ActiveControl = old;
            }));
        }

        /// <summary>
        /// Servers not seen before get an empty `ServerData` record and are probed. A known server
        /// is probed again only when its recorded status is Offline. The row is refreshed with the
        /// current record right away, before the result arrives.
        /// </summary>
        void VerifyDatabaseInfo(DatabaseInfo info, ListView lstView) {
            Control old = ActiveControl;

            EnumServerStatus status = EnumServerStatus.Offline;
            lock (_statusServers) {
                if (_statusServers.ContainsKey(info)) {
                    status = _statusServers[info].Status;
                }
                else {
                    _statusServers[info] = new ServerData();
                }
            }

            UpdateListViewItem(info, lstView);
            ActiveControl = old;
            // A local copy is captured for the background closure.
            DatabaseInfo info1 = info;
            if (status == EnumServerStatus.Offline)
                SingletonPattern<AsynchronousActionManager>.Instance.Add(() => new StatusResult {
                    Info = info1,
                    ServerData = VerifyConnection(info1, lstView, true)
                }, o => {
                    Control old2 = ActiveControl;
                    var statusResult = o as StatusResult;
                    lock (_statusServers) {
                        // The fresh result replaces the stored record under the lock, and the row
                        // is then repainted from it.
                        if (statusResult != null) _statusServers[statusResult.Info] = statusResult.ServerData;
                    }
                    if (statusResult == null) return;
                    UpdateListViewItem(statusResult.Info, lstView);
                    ActiveControl = old2;
                });
        }

        /// <summary>
        /// A relay check is skipped when Mir is down, when the server shares the client's public
        /// IP, or when its local address is "localhost". Exceptions from the peer are traced and
        /// count as no connection.
        /// </summary>
        bool HasMirConnection(DatabaseInfo info) {
            if (!_isMirConnected)
                return false;
            if (_externalIp == info.InternetIp)
                return false;
            if (info.LocalIp == "localhost")
                return false;
            string name = BuildMirName(info);
            try {
                return _mirPeer.IsOtherPeerConnected(name);
            }
            catch (Exception ex) {
                Trace.WriteLine(string.Format("Erro ao testar se existe uma conexão Mir na outra ponta. E'{0}'", ex.Message));
            }
            return false;
        }

        static string BuildMirName(DatabaseInfo info) {
            return BuildMirName(info.LicenseId);
        }

        /// <summary>
        /// Formats the relay peer name, for example license 42 gives "42.server". A null id gives
        /// ".server".
        /// </summary>
        static string BuildMirName(long? licenseId) {
            return string.Format("{0}.server", licenseId);
        }

        private void btOK_Click(object sender, EventArgs e) {
            TryEnter(lstAccessProfile);
        }

         void TryEnter(ListView accessProfile) {
            if (accessProfile.SelectedItems.Count > 0) {
                var info = accessProfile.SelectedItems[0].Tag as DatabaseInfo;
                // Cloud mode means the server's public IP differs from the client's. Local entries
                // skip the password check, while cloud entries need a non-empty password equal to
                // the stored `ServerData.Password`.
                bool mCloudMode = info != null && _externalIp != info.InternetIp;
                if (info != null) {
                    if (!mCloudMode || (_statusServers[info].Password == txtPassword.Text && txtPassword.Text != string.Empty)) {
                        var parameters = new List<object>();
                        if (mCloudMode) {
                            ServerData data  = _statusServers[info];
                            // Relayed servers are addressed by their Mir peer name instead of the
                            // public IP and stored port.
                            if (data.IsMir)
                            {
                                parameters.Add("mir");
                                parameters.Add(string.Format("{0}.server", info.LicenseId));
                                parameters.Add("127.0.0.1");
                                parameters.Add(3050);
                            } else
                            {
                                parameters.Add("cloud");
                                parameters.Add(info.InternetIp);
                                parameters.Add(info.Port);
                            }
                        } else {
                            parameters.Add("local");
                            parameters.Add(info.LocalIp);
                            parameters.Add(3050);
                        }
                        // The database location is appended with inner quotes removed and wrapped
                        // in quotes with a trailing space. A local entry with address srv01 and
                        // location C:\Data gives: `local srv01 3050 "C:\Data "`.
                        parameters.Add("\"" + (info.DatabaseLocation ?? string.Empty).Replace("\"", string.Empty) + " \"");
                        var result = string.Join(" ", parameters.ToArray());
                        // For this one email, the argument line is shown first, and Cancel aborts
                        // the launch.
                        if (htbEmail.Text == "intelliuser") {
                            if (MessageForm.ShowMessage(result + "\r\nIP do Servidor na rede  : " + info.LocalIp + "\r\nEndereço do banco de dados : " +
                                    info.DatabaseLocation + "academy.fdb") == DialogResult.Cancel)
                                return;
                        }
                        Process.Start("Intellibody.exe", result);
                        // Only a launched entry remembers the email, which `LoadMachineUserNames`
                        // offers on the next start.
                        PersonUtil.AddMachineUserName(htbEmail.Text.ToLower());
                        return;
                    }
                }
                // Reached when the selected tag is not a `DatabaseInfo` or when the cloud password
                // does not match.
                MessageBox.Show("Senha inválida para o usuário no servidor selecionado");
            }
        }

        private void timerVerifyServers_Tick(object sender, EventArgs e) {
            VerifyServers();
        }

        private void btCancel_Click(object sender, EventArgs e) {
            timerVerifyServers.Enabled = false;
            _isRunning = false;
            Close();
        }

        /// <summary>
        /// Stops the timer and the running flag before the base close logic, so no new pass starts
        /// while the form closes.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            timerVerifyServers.Enabled = false;
            _isRunning = false;
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            // The Mir peer is disposed only after the form has closed. The singleton's `Terminate`
            // is then handed to `WaitThreadEx.Action`.
            _mirPeer.Dispose();
            WaitThreadEx.Action(() => SingletonPattern<IntelliDispose>.Instance.Terminate());
        }

        private void lstAccessProfile_DoubleClick(object sender, EventArgs e)
        {
            TryEnter(sender as ListView);
        }

        private void ktbSearch_Validated(object sender, EventArgs e)
        {
            ReloadUserOptions();
        }

        private void txtPassword_Validated(object sender, EventArgs e)
        {
            ReloadUserOptions();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

    }
}
