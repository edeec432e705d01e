using System;
using System.Windows.Forms;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers
{
    /// <summary>
    /// The hidden window a device provider runs on its own thread (Application.Run): it drives
    /// the provider one step at a time until the provider stops, waiting a second after a step
    /// that failed to talk to the device.
    /// </summary>
    public class ProviderMessageHandler : Form
    {
        private readonly Func<bool> _isStopped;
        private readonly Func<bool> _process;
        private readonly Timer _timer = new Timer { Interval = 10 };

        protected ProviderMessageHandler(string name, Func<bool> isStopped, Func<bool> process)
        {
            _isStopped = isStopped;
            _process = process;
            ClientSize = new System.Drawing.Size(1, 1);
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0D;
            ShowInTaskbar = false;
            Text = name;
            _timer.Tick += OnTick;
            Load += (sender, e) => _timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            _timer.Stop();
            if (_isStopped())
            {
                Close();
                return;
            }

            bool success;
            try
            {
                success = _process();
            }
            catch (Exception)
            {
                success = false;
            }
            _timer.Interval = success ? 10 : 1000;
            _timer.Start();
        }

        /// <summary>Ends the loop from any thread.</summary>
        public void CloseAll()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Close));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _timer.Stop();
            base.OnFormClosed(e);
        }
    }
}
