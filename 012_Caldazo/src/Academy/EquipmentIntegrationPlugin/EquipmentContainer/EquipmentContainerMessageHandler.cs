using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.EquipmentContainer
{
    /// <summary>
    /// The equipment container's window, run on its own thread by AllDevicesManager when devices
    /// came from the container: it lists those devices and their state, hidden until asked for.
    /// </summary>
    public class EquipmentContainerMessageHandler : Form
    {
        private readonly ListView _listView;
        private readonly Timer _timer;

        public EquipmentContainerMessageHandler()
        {
            Text = "Contêiner de Equipamentos";
            ClientSize = new System.Drawing.Size(420, 200);
            ShowInTaskbar = false;
            _listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            _listView.Columns.Add("Equipamento", 200);
            _listView.Columns.Add("Situação", 180);
            Controls.Add(_listView);
            _timer = new Timer { Interval = 1000 };
            // This is the Windows Forms timer, so RefreshList runs on the UI thread. It is enabled
            // only while the window is visible.
            _timer.Tick += (sender, e) => RefreshList();
            FormClosing += OnFormClosing;
        }

        protected override void SetVisibleCore(bool value)
        {
            // Starts hidden; ShowEquipmentWindowContainer shows it.
            if (!IsHandleCreated)
            {
                // The handle is created even though the window stays hidden. Without it,
                // BeginInvoke from other threads in ShowEquipmentWindowContainer and Terminate
                // would fail.
                CreateHandle();
                value = false;
            }
            base.SetVisibleCore(value);
        }

        private void RefreshList()
        {
            _listView.Items.Clear();
            // The list is rebuilt from scratch on each tick, so a selected row does not survive a
            // refresh. Only providers that are IPartialEquipmentClass are shown.
            foreach (var provider in TurnstileManager.Instance.Providers.Values.Where(item => item is IPartialEquipmentClass))
            {
                _listView.Items.Add(new ListViewItem(new[] { provider.ProviderName, provider.Stopped ? "Desconectada" : "Conectada" }));
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window by the user only hides it; Terminate ends it.
            if (e.CloseReason == CloseReason.UserClosing && !_terminating)
            {
                e.Cancel = true;
                ShowEquipmentWindowContainer(false);
            }
        }

        private bool _terminating;

        /// <summary>
        /// This may be called from any thread once the handle exists; the work runs on the UI
        /// thread.
        /// </summary>
        public void ShowEquipmentWindowContainer(bool show)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                if (show)
                    RefreshList();
                _timer.Enabled = show;
                Visible = show;
            }));
        }

        public void Terminate()
        {
            // The flag is set before Close is posted, so OnFormClosing lets this close through.
            _terminating = true;
            // Without a handle there is no window to post to, and nothing is closed.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Close));
        }
    }
}
