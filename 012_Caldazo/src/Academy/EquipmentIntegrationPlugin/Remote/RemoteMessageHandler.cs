using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Windows.Forms;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Remote
{
    /// <summary>
    /// A client station's link to the server station, run on its own thread by AllDevicesManager:
    /// requests go out one at a time from this window's thread over the duplex channel, which is
    /// opened again after a failure; a keep-alive goes out every minute.
    /// </summary>
    public class RemoteMessageHandler : Form
    {
        private readonly DuplexChannelFactory<IRemoteTurnstileControl> _channelFactory;
        private IRemoteTurnstileControl _channel;
        private readonly System.Timers.Timer _keepAliveTimer;
        private bool _terminated;

        public RemoteMessageHandler(DuplexChannelFactory<IRemoteTurnstileControl> channelFactory)
        {
            _channelFactory = channelFactory;
            ClientSize = new System.Drawing.Size(1, 1);
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0D;
            ShowInTaskbar = false;
            Text = "Intellibody RemoteMessageHandler";

            _keepAliveTimer = new System.Timers.Timer(60000);
            _keepAliveTimer.Elapsed += (sender, e) => Send(channel => channel.KeepAlive());
            _keepAliveTimer.Start();
            Load += (sender, e) => Send(channel => { });
        }

        /// <summary>Opens the channel when there is none, and tells the server this station's addresses.</summary>
        private IRemoteTurnstileControl Channel
        {
            get
            {
                if (_channel == null || ((ICommunicationObject)_channel).State != CommunicationState.Opened)
                {
                    if (_channel != null)
                        ((ICommunicationObject)_channel).Abort();
                    _channel = _channelFactory.CreateChannel();
                    ((ICommunicationObject)_channel).Open();
                    _channel.SetAddresses(LocalAddresses());
                }
                return _channel;
            }
        }

        private static string[] LocalAddresses()
        {
            var addresses = new List<string> { Dns.GetHostName() };
            addresses.AddRange(Dns.GetHostAddresses(Dns.GetHostName())
                                  .Where(item => item.AddressFamily == AddressFamily.InterNetwork)
                                  .Select(item => item.ToString()));
            return addresses.ToArray();
        }

        /// <summary>Runs the request on this window's thread; a failed request drops the channel.</summary>
        private void Send(Action<IRemoteTurnstileControl> request)
        {
            if (_terminated)
                return;
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => Send(request)));
                return;
            }
            try
            {
                request(Channel);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine($"RemoteMessageHandler: {exception.Message}");
                if (_channel != null)
                    ((ICommunicationObject)_channel).Abort();
                _channel = null;
            }
        }

        public void TurnstileHashActionPerformed(TurnstileManager.ActionArgs args) => Send(channel => channel.TurnstileHashActionPerformed(args));
        public void TurnstileTraceActionPerformed(TurnstileManager.ActionArgs args) => Send(channel => channel.TurnstileTraceActionPerformed(args));
        public void TurnstileTranspassedPerformed(TurnstileManager.ActionArgs args) => Send(channel => channel.TurnstileTranspassedPerformed(args));
        public void PersonUpdatedPerformed(TurnstileManager.ActionArgs args) => Send(channel => channel.PersonUpdatedPerformed(args));
        public void ResultCommandPerformed(TurnstileManager.ActionArgs args) => Send(channel => channel.ResultCommandPerformed(args));

        public void SetState(long providerId, int situation) => Send(channel => channel.SetState(providerId, situation));

        public void SetState2(long providerId, int situation, EnumAccessError message, Hashtable specialFields) =>
            Send(channel => channel.SetState2(providerId, situation, message, specialFields));

        public void SetMessage(long providerId, string message) => Send(channel => channel.SetMessage(providerId, message));

        public void FingerPrintUpdate(FingerPrint fingerPrint, EnumFingerPrintAction fingerPrintAction)
        {
            switch (fingerPrintAction)
            {
                case EnumFingerPrintAction.Load:
                    Send(channel => channel.FingerPrintLoad(fingerPrint));
                    break;
                case EnumFingerPrintAction.Remove:
                    Send(channel => channel.FingerPrintRemove(fingerPrint));
                    break;
                case EnumFingerPrintAction.Update:
                    Send(channel => channel.FingerPrintUpdate(fingerPrint));
                    break;
            }
        }

        public void Print(List<PrintPart> printParts, string title, long providerId, string address) =>
            Send(channel => channel.Print(printParts, title, providerId, address));

        /// <summary>Says goodbye to the server and closes the channel; nothing is sent afterwards.</summary>
        public void Terminate()
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Terminate));
                return;
            }
            _terminated = true;
            _keepAliveTimer.Stop();
            if (_channel == null)
                return;
            try
            {
                _channel.Close();
                ((ICommunicationObject)_channel).Close();
            }
            catch (Exception)
            {
                ((ICommunicationObject)_channel).Abort();
            }
        }
    }
}
