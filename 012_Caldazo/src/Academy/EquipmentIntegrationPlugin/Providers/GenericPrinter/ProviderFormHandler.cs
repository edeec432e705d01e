using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Caldazo.Academy.Lib.Print;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.GenericPrinter
{
    /// <summary>
    /// The generic printer's hidden window, on its own thread: print jobs are queued on it and sent
    /// in turn as plain text to the printer's port — a serial port of this machine, or else the
    /// port as a file (a device such as /dev/usb/lp0, LPT1 or a shared printer). Lines get the
    /// left margin; with formatting, bold parts are sent in ESC/POS bold; with the paper cut, a
    /// cut ends the job.
    /// </summary>
    public class ProviderFormHandler : Form
    {
        private readonly GenericPrinterProvider _provider;
        private bool _isRunning = true;

        public ProviderFormHandler(GenericPrinterProvider provider)
        {
            _provider = provider;
            ClientSize = new System.Drawing.Size(1, 1);
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0D;
            ShowInTaskbar = false;
            Text = provider.ProviderName;
        }

        public bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                _isRunning = value;
                if (!_isRunning && IsHandleCreated)
                    BeginInvoke(new MethodInvoker(Close));
            }
        }

        public void Print(List<PrintPart> printParts, string title)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    Send(Render(printParts));
                }
                catch (Exception exception)
                {
                    System.Diagnostics.Trace.WriteLine($"Impressora Genérica '{_provider.ProviderName}' ({title}): {exception.Message}");
                }
            }));
        }

        private byte[] Render(IEnumerable<PrintPart> printParts)
        {
            var formatting = string.Equals(_provider.PrinterFormatting, "true", StringComparison.OrdinalIgnoreCase);
            var margin = new string(' ', Math.Max(_provider.LeftMargin, 0));
            var text = new StringBuilder();
            var lineStart = true;
            foreach (var part in printParts)
            {
                var bold = formatting && part.Font != null && (part.Font.FontStyle & (int)System.Drawing.FontStyle.Bold) != 0;
                if (bold)
                    text.Append("\x1B" + "E\x01");
                foreach (var c in (part.Text ?? string.Empty).Replace("\r", ""))
                {
                    if (lineStart && c != '\n')
                        text.Append(margin);
                    text.Append(c == '\n' ? "\r\n" : c.ToString());
                    lineStart = c == '\n';
                }
                if (bold)
                    text.Append("\x1B" + "E\x00");
            }
            text.Append("\r\n\r\n\r\n");
            if (_provider.AutoCut)
                text.Append("\x1D" + "V\x00");
            return Encoding.GetEncoding(850).GetBytes(text.ToString());
        }

        private void Send(byte[] data)
        {
            var port = _provider.Port;
            if (SerialPort.GetPortNames().Contains(port))
            {
                using (var serialPort = new SerialPort(port))
                {
                    serialPort.Open();
                    serialPort.Write(data, 0, data.Length);
                }
                return;
            }
            using (var stream = new FileStream(port, FileMode.Append, FileAccess.Write))
                stream.Write(data, 0, data.Length);
        }
    }
}
