/*
 * Builds the abstract shared state for a printer setup wizard: the list of printers the user can
 * choose from, the chosen printer and the wizard pages. InitializePrinters merges printers
 * installed in Windows with printers stored in the database, connecting to the database first if
 * needed. A subclass supplies the default page width and mini-printer flag for Windows entries.
 * ShowWizard starts the dialog on a WelcomePage that holds this object, so every page can read and
 * change the same data. Call InitializePrinters before reading Printers, and set SelectedPrinter
 * before calling SaveNativePrinterData.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using Caldazo.Wizard;

namespace Caldazo.Academy.Lib.Wizard.PrinterConfigWizard
{
    public abstract class PrinterConfigData
    {
        public class WinConfig
        {
            public decimal PageWidth { get; set; }
        }

        public class NativeConfig
        {
            public int Columns { get; set; }
        }

        public class PrinterInfo
        {
            /// <summary>
            /// Provider id given to every Windows printer, since those have no database record.
            /// </summary>
            public const long NO_PROVIDER = -1;
            private readonly string _nickname;
            private readonly string _name;
            private readonly int _type;
            private readonly long _providerId;

            /// <summary>
            /// A printerType other than WINDOWS_PRINTER or NATIVE_PRINTER makes both IsWindows and
            /// IsNative false.
            /// </summary>
            public PrinterInfo(string nickname, string printerName, long providerId, decimal pageWidth, bool miniPrint, int columns, int printerType)
            {
                _nickname = nickname;
                _name = printerName;
                _providerId = providerId;
                PageWidth = pageWidth;
                Columns = columns;
                _type = printerType;
                MiniPrinter = miniPrint;
            }

            public bool IsWindows
            {
                get { return _type == PrinterConfigData.WINDOWS_PRINTER; }
            }

            public bool IsNative
            {
                get { return _type == PrinterConfigData.NATIVE_PRINTER; }
            }

            public int Columns { get; set; }

            public decimal PageWidth { get; set; }

            public bool MiniPrinter { get; set; }

            public string PrinterName
            {
                get { return _name; }
            }

            public long ProviderId
            {
                get { return _providerId; }
            }

            /// <summary>
            /// For Windows printers the nickname equals the installed name; for database printers
            /// it is Address\ProviderName.
            /// </summary>
            public override string ToString()
            {
                return _nickname;
            }
        }

        public const int WINDOWS_PRINTER = 0;
        public const int NATIVE_PRINTER = 1;
        /// <summary>
        /// Stays null until InitializePrinters runs.
        /// </summary>
        private IEnumerable<PrinterInfo> _printers;

        public bool IsPrinterConfigured { get; set; }
        public WelcomePage WelcomePage { get; set; }
        public PrintingTestPage PrintingTestPage { get; set; }
        public PrinterSelectionPage ConventionalKeyboardPage { get; set; }
        public SuccessPage SuccessPage { get; set; }
        public FailPage FailPage { get; set; }
        public string PrinterName { get; set; }
        public bool IsThermicalPrinter { get; set; }
        public int EndDocLineFeed { get; set; }

        /// <summary>
        /// Static, so the value is shared by all instances and subclasses.
        /// </summary>
        public static string PrinterFantasyName { get; set; }

        public static int ManagerType { get; set; }
        public NativeConfig NativePrinterConfig { get; set; }
        public IEnumerable<PrinterInfo> Printers
        {
            get { return _printers; }
        }

        public PrinterInfo SelectedPrinter { get; set; }

        public void InitializePrinters()
        {
            var printers = new List<PrinterInfo>();
            // The subclass's CurrentPageWidth and CurrentMiniPrinter are read once per installed
            // printer, and each Windows entry gets 0 columns.
            printers.AddRange(from string printerName in PrinterSettings.InstalledPrinters
                              let pageWidth = CurrentPageWidth
                              let miniPrint = CurrentMiniPrinter
                              select new PrinterInfo(
                                 printerName, printerName, PrinterInfo.NO_PROVIDER, pageWidth, miniPrint, 0, WINDOWS_PRINTER));

            // The check is repeated below because initialization may not succeed; in that case
            // only Windows printers are listed.
            if (!AllThingsManager.Instance.IsDatabaseInitialized)
            {
                AllThingsManager.Instance.DatabaseHost = AppRegistry.Instance.DatabaseServerAddress;
                AllThingsManager.Instance.DatabasePath = AppRegistry.Instance.DatabaseLocation;
                AllThingsManager.Instance.InitializeRemoteDatabase();
            }

            if (AllThingsManager.Instance.IsDatabaseInitialized)
            {
                // A record with Id 7 and Columns 0 becomes name "ProviderId:7" with 50 columns,
                // page width 0 and mini-printer set to true.
                printers.AddRange(from printer in Printer.SelectAll()
                                  let nickname = string.Format("{0}\\{1}", printer.Address, printer.ProviderName)
                                  let printerName = string.Format("ProviderId:{0}", printer.Id)
                                  let columns = (printer.Columns == 0) ? 50 : printer.Columns
                                select new PrinterInfo(nickname, printerName, printer.Id, 0, true, columns, NATIVE_PRINTER));
            }

            // Each call replaces the previous list with a new array: Windows printers first, then
            // database printers.
            _printers = printers.ToArray();
        }

        protected void SaveNativePrinterData()
        {
            if (SelectedPrinter == null)
            {
                throw new InvalidOperationException("Não existe nenhuma impressora selecionada em SelectedPrinter.");
            }

            // Builds a Printer from the selected entry's provider id and copies in the columns the
            // user may have edited; Update then saves it.
            var printer = new Printer(SelectedPrinter.ProviderId)
            {
                Columns = SelectedPrinter.Columns
            };
            printer.Update();
        }

        /// <summary>
        /// Default page width and mini-printer flag used for every Windows printer entry.
        /// </summary>
        public abstract decimal CurrentPageWidth { get; }
        public abstract bool CurrentMiniPrinter { get; }
        public abstract void FlushInformation();

        public DialogResult ShowWizard()
        {
            using (var wizard = new DlgWizard())
            {
                wizard.Text = "Assistente de Configuração de Mini-impressora";

                // Handing this object to the first page is how the wizard pages share the
                // configuration state.
                var page = new WelcomePage();
                page.KeyboardConfigData = this;

                wizard.ShowPage(page, false);

                // The using block disposes the wizard when the modal dialog closes, after its
                // result is returned.
                return wizard.ShowDialog();
            }
        }

        public bool IsConfigurationOk()
        {
            // Returns true whatever the current state is.
            return true;
        }
    }
}
