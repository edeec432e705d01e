/*
 * Wraps a printer as a provider whose settings travel as one semicolon-separated string and whose
 * print jobs go to a ProviderFormHandler form. Start creates that handler, either on the calling
 * thread or on a dedicated thread that runs the form's message loop, and only then reports
 * Connected. Print forwards every job to the handler, so it belongs between Start and Stop.
 * ShowConfigData edits the same properties that ProviderData reads and writes.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Caldazo.Academy.Lib.PrinterReader;
using Caldazo.Academy.Lib.PrinterReader.Attributes;
using Bridevan.Biblioteca.DatabaseLib.Util;

namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.GenericPrinter
{
    [PrinterProvider("Impressora Genérica")]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class GenericPrinterProvider : IPrinterProvider
    {
        private const string _DEFAULT_COLUMNS = "50";
        private const string _DEFAULT_FORMATTING = "true";

        private long _id = 0;
        private ProviderFormHandler _providerFormHandler;
        private Thread _stateMachineThread;
        private readonly ManualResetEvent _handlerReady = new ManualResetEvent(false);
        private string _providerData;

        public event EventHandler OnFingerprintEntered;

        public long TurnstileId { set; get; }

        private string _providerName;
        public string ProviderName
        {
            set { _providerName = value; }
            get { return _providerName; }
        }

        public GenericPrinterProvider()
        {
            // A new provider reports Disconnected until Start has created the handler.
            Situation = Lib.Util.Constants.ProviderSituation.Disconnected;
        }

        [STAThread]
        public override void Start()
        {
            // Mono's X11 driver crashes now and then (in XFilterEvent) with a second thread pumping
            // windows: there the handler's hidden window is made on the thread that starts the
            // printer, whose message loop runs the jobs.
            if (TalnoZa.Asynchronous.AsynchronousAction.WithoutWindow)
            {
                // Reading Handle forces the form's window to be created now, on the calling
                // thread, so this path needs no extra thread.
                var handle = (this._providerFormHandler = new ProviderFormHandler(this)).Handle;
                Situation = Lib.Util.Constants.ProviderSituation.Connected;
                return;
            }
            // The handler form runs its own message loop on a dedicated thread. Print relies on
            // the handler created there, so Start waits until it exists.
            this._handlerReady.Reset();
            this._stateMachineThread = new Thread(StateMachine)
            {
                Name = _providerName
            };
            this._stateMachineThread.Start();
            // Blocks until StateMachine has assigned _providerFormHandler, so a Print right after
            // Start finds the handler set.
            this._handlerReady.WaitOne();
            Situation = Lib.Util.Constants.ProviderSituation.Connected;
        }

        private void StateMachine()
        {
            this._providerFormHandler = new ProviderFormHandler(this);
            // Signalled before Application.Run because Run blocks this thread until the form's
            // loop ends, which would otherwise keep Start waiting.
            this._handlerReady.Set();
            Application.Run(this._providerFormHandler);
        }

        public override void Stop()
        {
            this._providerFormHandler.IsRunning = false;
            // After this Print has no handler until Start runs again.
            this._providerFormHandler = null;
            Situation = Lib.Util.Constants.ProviderSituation.Disconnected;
        }

        public override DialogResult ShowConfigData()
        {
            // The dialog starts from the current values; PrinterColumns is not part of it and
            // keeps its value.
            ConfigGenericPrinter config = new ConfigGenericPrinter
            {
                PrintPort = this.Port,
                PrinterFormatting = PrinterFormatting,
                LeftMargin = LeftMargin,
                AutoCut = AutoCut
            };

            // Only OK copies the edited values back; any other result leaves the provider
            // unchanged and returns Cancel.
            if (config.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Port = config.PrintPort;
                PrinterFormatting = config.PrinterFormatting;
                AutoCut = config.AutoCut;
                LeftMargin = config.LeftMargin;
                return System.Windows.Forms.DialogResult.OK;
            }

            return System.Windows.Forms.DialogResult.Cancel;
        }

        public int LeftMargin { get; set; }

        public override void Print(System.Collections.Generic.List<Lib.Print.PrintPart> printParts, string title)
        {
            this._providerFormHandler.Print(printParts, title);
        }

        public override string ProviderData
        {
            get
            {
                // The field order must match the order the setter reads them back: Port,
                // PrinterColumns, PrinterFormatting, LeftMargin, AutoCut.
                return string.Format("{0};{1};{2};{3};{4}", this.Port, this.PrinterColumns, this.PrinterFormatting, LeftMargin, AutoCut);
            }
            set
            {
                // A null value makes Split throw before anything is assigned, and the empty catch
                // then leaves all settings as they were.
                try
                {
                    string[] strValues = value.Split(new char[] { ';' });
                    int idx = 0;

                    // Missing trailing fields come back from Peek as null: "COM1;40" gives Port
                    // "COM1", PrinterColumns "40", PrinterFormatting "true", and DataConvert
                    // receives the fallbacks 0 and true for LeftMargin and AutoCut.
                    this.Port = Peek(strValues, idx++);
                    this.PrinterColumns = Peek(strValues, idx++) ?? _DEFAULT_COLUMNS;
                    this.PrinterFormatting = Peek(strValues, idx++) ?? _DEFAULT_FORMATTING;
                    LeftMargin = DataConvert.ToInt32(Peek(strValues, idx++), 0);
                    AutoCut = DataConvert.ToBoolean(Peek(strValues, idx++), true);
                }
                catch
                {

                }
            }
        }

        public string PrinterFormatting { get; set; }

        public string PrinterColumns { get; set; }

        private string Peek(string[] values, int index)
        {
            // Throws only for a null array; an index outside the array returns null so callers can
            // substitute defaults.
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            if (index >= 0 && index < values.Length)
            {
                return values[index];
            }

            return null;
        }

        public string Port { get; set; }

        public bool AutoCut { get; set; }
    }
}
