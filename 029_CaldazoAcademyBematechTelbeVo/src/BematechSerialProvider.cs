/*
 * Drives an older Bematech receipt printer through the MP2032 library, on a dedicated worker
 * thread that owns the form handler used for printing. Start launches that thread and blocks until
 * the handler exists, then marks the provider connected. The thread sets the printer model, opens
 * the port and then runs the handler's message loop. Print forwards jobs to the handler, and Stop
 * clears its IsRunning flag and closes the port. Settings round-trip through ProviderData as one
 * semicolon-separated string, or are edited through a configuration dialog.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.PrinterReader.Attributes;
using Caldazo.Academy.Lib.Print;
using static Caldazo.Academy.Lib.Util.Constants;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Caldazo.Academy.Lib.PrinterReader;
using Exemplo_MP2032_NãoFiscal;

#endregion

namespace Caldazo.Academy.Bematech.TelbeVo {
    [PrinterProvider("Bematech Serial (Antiga)")]
    public class BematechSerialProvider : IPrinterProvider {

        /// <summary>
        /// Fallbacks used when the ProviderData string has no columns or formatting field.
        /// </summary>
        private const String _DEFAULT_COLUMNS = "50";
        private const String _DEFAULT_FORMATTING = "true";

        private long _id;
        public event EventHandler OnFingerprintEntered;

        /// <summary>
        /// Obtém ou define o id do terminal
        /// associado ao solução de catraca
        /// </summary>
        public long TurnstileId { get; set; }

        private SerialProviderFormHandler _providerFormHandler;
        private Thread _stateMachineThread;
        /// <summary>
        /// Set by the worker thread once the handler constructor returns or throws, and reset at
        /// each Start so a later Start waits for its own handler.
        /// </summary>
        private readonly ManualResetEvent _handlerReady = new ManualResetEvent(false);
        private String _providerName;
        private String _providerData;

        public String ProviderName {
            get {
                return _providerName;
            }
            set {
                _providerName = value;
            }
        }

        public BematechSerialProvider() {
            Situation = ProviderSituation.Disconnected;
        }

        [STAThread]
        public override void Start() {
            _handlerReady.Reset();
            _stateMachineThread = new Thread(StateMachine) { Name = _providerName };
            _stateMachineThread.Start();
            // Waits here so that a Print call right after Start finds the handler already
            // assigned.
            _handlerReady.WaitOne();
            Situation = ProviderSituation.Connected;
        }

        private void StateMachine() {
            try {
                _providerFormHandler = new SerialProviderFormHandler(this);
            } finally {
                // Runs in finally so an exception in the constructor cannot leave Start blocked
                // forever.
                _handlerReady.Set();
            }

            MP2032.ConfiguraModeloImpressora(_providerFormHandler.GetModelByName(PrinterModel));

            // The port value "ETHERNET" selects a network printer, so the IP address is opened
            // instead of a port name.
            if (Port == "ETHERNET")
            {
                MP2032.IniciaPorta(PrinterIp);
            }
            else
            {
                 MP2032.IniciaPorta(Port);
            }
            // Blocks this thread for as long as the handler's message loop runs.
            Application.Run(_providerFormHandler);
        }

        public override void Stop() {

            // Stop assumes Start has run. The handler is null afterwards, so Print must not be
            // called until the next Start.
            _providerFormHandler.IsRunning = false;
            _providerFormHandler = null;

            Situation = ProviderSituation.Disconnected;

            MP2032.FechaPorta();
        }

        public override DialogResult ShowConfigData() {
            ConfigMP2032Printer printerConfig = new ConfigMP2032Printer() {
                PrintPort = Port,
                PrinterIp = PrinterIp,
                PrinterModel = PrinterModel,
                PrinterFormatting = PrinterFormatting,
                LeftMargin = LeftMargin,
                AutoCut = AutoCut
            };
            
            // Settings are copied back only on OK. Any other result leaves them unchanged and
            // reports Cancel. PrinterColumns is not edited here.
            if (printerConfig.ShowDialog() == DialogResult.OK) {
                Port = printerConfig.PrintPort;
                PrinterIp = printerConfig.PrinterIp;
                PrinterModel = printerConfig.PrinterModel;
                PrinterFormatting = printerConfig.PrinterFormatting;
                AutoCut = printerConfig.AutoCut;
                LeftMargin = printerConfig.LeftMargin;
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        public int LeftMargin { get; set; }
        
        public override void Print(List<PrintPart> printParts, String title) {
            _providerFormHandler.Print(printParts, title);
        }

        public override string ProviderData {
            get {
                // Field order is port, model, IP, columns, formatting, margin, auto-cut, and the
                // setter reads the fields back in the same order.
                return String.Format("{0};{1};{2};{3};{4};{5};{6}", Port, PrinterModel, PrinterIp, PrinterColumns, PrinterFormatting, LeftMargin, AutoCut);
            }
            set {
                try {
                    // Example: "COM1;M;;48" gives port COM1, model "M", an empty IP and 48
                    // columns. Formatting falls back to "true", and margin and auto-cut get the
                    // defaults passed to DataConvert. A null value throws inside the try, and the
                    // empty catch leaves the properties as they were.
                    String[] d = value.Split(';');
                    int i = 0;
                    Port = Peek(d, i++);
                    PrinterModel = Peek(d, i++);
                    PrinterIp = Peek(d, i++);
                    PrinterColumns = Peek(d, i++) ?? _DEFAULT_COLUMNS;
                    PrinterFormatting = Peek(d, i++) ?? _DEFAULT_FORMATTING;
                    LeftMargin = DataConvert.ToInt32(Peek(d, i++), 0);
                    AutoCut = DataConvert.ToBoolean(Peek(d, i++), true);
                }
                catch { }
            }
        }

        public String PrinterFormatting { get; set; }

        public String PrinterColumns { get; set; }

        /// <summary>
        /// An out-of-range index returns null rather than throwing, so missing trailing fields fall
        /// back to defaults.
        /// </summary>
        private String Peek(String[] values, int index) {
            if( values == null ) {
                throw new ArgumentNullException( "values" );
            }
            if (index >= 0 && index < values.Length) {
                return values[index];
            }
            return null;
        }

        public String PrinterModel { get; set; }

        public String Port { get; set; }

        public string PrinterIp { get; set; }

        public bool AutoCut { get; set; }
    }
}
