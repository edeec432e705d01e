using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Reports;
using ControlsLib.Date;
using ElleFen.Finances;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Reports
{
    /// <summary>
    /// A database built by the program's own updates, with the rows of March 2024 the reports
    /// show: a pupil's paid monthly fee, a paid expense, and an income of April that no March
    /// report may show.
    /// </summary>
    public class ReportsDatabaseFixture : IDisposable
    {
        public string ConnectionString { get; }

        public ReportsDatabaseFixture()
        {
            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/reports-" + Guid.NewGuid().ToString("N") + "-" };
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            ConnectionString = manager.RemoteConnectionString;
            FbConnection.CreateDatabase(ConnectionString, 16384, true, false);

            // As AllThingsManager.InitializeRemoteDatabase and FrmMain.InitializeDatabase do.
            IntelliConnection.ClearAllConnection();
            IntelliConnection.PoolingActive = true;
            FactoryManager.ExpandedEnabled = false;
            FactoryManager.Instance.InstallFactory(ConnectionString);
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();
            // DatabaseUpdater is a per-process singleton that read the version of the first
            // database it met; it reads this one's, as it does when a new process starts.
            typeof(DatabaseUpdater).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance)
                                   .Invoke(DatabaseUpdater.Instance, null);
            new DatabaseUpdates().UpdateVersion();

            long person = Insert("PERSON", "CODE, NAME", 501L, "Ana Relatório");
            Insert("PUPIL", "PERSON_ID, REGISTRATION_DATE, STATUS", person, new DateTime(2024, 3, 1), 0);
            long money = Insert("PAYMENT_METHOD", "NAME, PAYMENT_TYPE", "Dinheiro", 0);
            long account = Insert("CHART_OF_ACCOUNTS", "NAME", "Energia");

            long fee = Deal(person, money, 1, "Mensalidade de março", 150m, new DateTime(2024, 3, 5, 10, 0, 0));
            Insert("INCOME", "DEAL_ID", fee);
            long bill = Deal(null, money, 2, "Conta de luz de março", 80m, new DateTime(2024, 3, 7, 9, 0, 0));
            Insert("EXPENSE", "DEAL_ID, CHART_OF_ACCOUNTS_ID", bill, account);
            long april = Deal(person, money, 1, "Mensalidade de abril", 999m, new DateTime(2024, 4, 2, 10, 0, 0));
            Insert("INCOME", "DEAL_ID", april);
        }

        private static long Deal(long? person, long paymentMethod, int operationType, string description, decimal amount, DateTime date)
        {
            long id = Insert("DEAL", "PAYMENT_METHOD_ID, OPERATION_TYPE, DESCRIPTION, AMOUNT, DEAL_DATE, PAY_DATE, CREATE_DATE, PAID",
                             paymentMethod, operationType, description, amount, date, date, date, 1);
            if (person.HasValue)
                DataObjectRow.ExecuteNonQuery("UPDATE DEAL SET PERSON_ID = ? WHERE ID = ?", person.Value, id);
            return id;
        }

        private static long Insert(string table, string columns, params object[] values)
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO " + table + " (" + columns + ") VALUES (" +
                                          string.Join(", ", values.Select(v => "?")) + ")", values);
            return Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT MAX(ID) FROM " + table));
        }

        public void Dispose()
        {
            try
            {
                IntelliConnection.ClearAllConnection();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(ConnectionString);
            }
            catch (FbException)
            {
                // A connection the library still holds keeps the file; it stays in CALDAZO_DB_DIR.
            }
        }
    }

    /// <summary>
    /// The report dialogs as the screens open them: a Razor report of 022 (the cash flow 015's
    /// cashier screen opens), a tag (.irl) report of 001, and the report saved as PDF. Under Mono
    /// the WebBrowser has no engine, so the produced HTML is read where the dialog keeps it.
    /// </summary>
    public class ReportsTests : IClassFixture<ReportsDatabaseFixture>
    {
        public ReportsTests(ReportsDatabaseFixture db)
        {
        }

        [Fact]
        public void CashFlowReportShowsTheIncomesAndExpensesOfThePeriod()
        {
            using (BrazilianCulture())
            using (var dlg = new CashierDailyReportDlg())
            {
                Generate(dlg);
                var html = WebUtility.HtmlDecode(ReportHtml(dlg, typeof(DlgReportRazorBase)));

                Assert.Contains("Relatório de Fluxo de Caixa", html);
                Assert.Contains("Período: 01/03/2024 a 31/03/2024", html);
                Assert.Contains("Ana Relatório - Mensalidade de março (Dinheiro)", html);
                Assert.Contains("Conta de luz de março", html);
                // The period's incomes, expenses and balance.
                Assert.Contains(">" + 150m.ToString("C") + "</td><td class=\"silver_cell\">" + 80m.ToString("C") + "</td><td class=\"silver_cell\">" + 70m.ToString("C") + "<", html);
                Assert.DoesNotContain("Mensalidade de abril", html);
            }
        }

        [Fact]
        public void IncomesTagReportListsThePaidIncomesOfThePeriod()
        {
            using (BrazilianCulture())
            using (var dlg = new DlgIncomesReport())
            {
                Show(dlg);
                Find<RadioButton>(dlg, "radPeriod").Checked = true;
                Find<DateTimePicker>(dlg, "dtpStart").Value = new DateTime(2024, 3, 1);
                Find<DateTimePicker>(dlg, "dtpEnd").Value = new DateTime(2024, 3, 31);
                Find<Button>(dlg, "btGenerateReport").PerformClick();
                var html = ReportHtml(dlg, typeof(DlgReportBase));

                Assert.Contains("Período: 01/03/2024 00:00:00 a 31/03/2024 23:59:59", html);
                Assert.Contains("<td>05/03/2024 10:00:00</td><td>Mensalidade de março</td><td align=\"right\">" + 150m.ToString("C") + "</td>", html);
                Assert.Contains("<b>Total: " + 150m.ToString("C") + "</b>", html);
                Assert.DoesNotContain("Conta de luz", html);
                Assert.DoesNotContain("Mensalidade de abril", html);
                Assert.DoesNotContain("<$", html);
            }
        }

        [Fact]
        public void ExpensesReportCountsTheLastDayOfThePeriod()
        {
            using (BrazilianCulture())
            using (var dlg = new DlgExpensesReport())
            {
                Show(dlg);
                Find<RadioButton>(dlg, "radPeriod").Checked = true;
                Find<DateTimePicker>(dlg, "dtpStart").Value = new DateTime(2024, 3, 1);
                // The bill was paid on the 7th at 9:00.
                Find<DateTimePicker>(dlg, "dtpEnd").Value = new DateTime(2024, 3, 7);
                Find<Button>(dlg, "btGenerateReport").PerformClick();
                var html = ReportHtml(dlg, typeof(DlgReportBase));

                Assert.Contains("Período: 01/03/2024 00:00:00 a 07/03/2024 23:59:59", html);
                Assert.Contains("<td>07/03/2024 09:00:00</td><td>Conta de luz de março</td>", html);
                Assert.Contains("<b>Total: " + 80m.ToString("C") + "</b>", html);
            }
        }

        [Fact]
        public void FrequencyReportOfAllPeriodsWithNoAttendanceShowsAZeroRow()
        {
            // The body building module's "Frequência" report, all years and months at once: the
            // database has no access yet, so the count is one row of 0.
            using (BrazilianCulture())
            using (var dlg = new ElleFen.Pupils.FrequencyReportDlg())
            {
                Show(dlg);
                Find<TalnoZa.KurupiText.KurupiTextBox>(dlg, "ktbYear").SelectItemByText("Todos");
                Find<TalnoZa.KurupiText.KurupiTextBox>(dlg, "ktbMonth").SelectItemByText("Todos");
                using (AnswerDialogs(dlg, null))
                    Find<ToolStrip>(dlg, "toolBar").Items["btGenerateReport"].PerformClick();
                var html = ReportHtml(dlg, typeof(DlgReportRazorBase));

                Assert.NotNull(html);
                Assert.Contains("Frequência de Alunos", WebUtility.HtmlDecode(html));
                Assert.Contains("<table width='0%'", html);
            }
        }

        [Fact]
        public void ActivePupilsReportOpensWithTheSubStatusItWasLastGeneratedWith()
        {
            // Generated for the active pupils in arrears; the dialog opened again restores that.
            using (BrazilianCulture())
            {
                using (var dlg = new ElleFen.Pupils.DlgPupilActiveReport())
                {
                    Show(dlg);
                    var status = Find<ComboBox>(dlg, "cmbStatus");
                    status.SelectedIndex = status.FindStringExact("Ativo");
                    var subStatus = Find<ComboBox>(dlg, "cmbSubStatus");
                    subStatus.SelectedIndex = subStatus.FindStringExact("Inadimplente");
                    using (AnswerDialogs(dlg, null))
                        Find<ToolStrip>(dlg, "toolBar").Items["btGenerateReport"].PerformClick();
                }
                using (var dlg = new ElleFen.Pupils.DlgPupilActiveReport())
                {
                    Show(dlg);
                    Assert.Equal("Inadimplente", Find<ComboBox>(dlg, "cmbSubStatus").Text);
                }
            }
        }

        [Fact]
        public void SavedPdfHoldsTheGeneratedReport()
        {
            var file = Path.Combine(Path.GetTempPath(), "fluxo-" + Guid.NewGuid().ToString("N") + ".pdf");
            try
            {
                using (BrazilianCulture())
                using (var dlg = new CashierDailyReportDlg())
                {
                    Generate(dlg);
                    using (AnswerDialogs(dlg, file))
                        Find<ToolStrip>(dlg, "toolBar").Items["btnSavePdf"].PerformClick();
                }

                var pdf = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(file));
                Assert.StartsWith("%PDF-", pdf);
                Assert.Contains("(Ana Relatório - Mensalidade de março \\(Dinheiro\\)", pdf);
                // The PDF stand-in writes the page's text, one table row a line.
                Assert.Contains("(Total R$ 150,00 R$ 80,00 R$ 70,00) '", pdf);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>The cash flow of March 2024, generated through the dialog's own button.</summary>
        private static void Generate(CashierDailyReportDlg dlg)
        {
            Show(dlg);
            var range = Find<DateRangeSelector>(dlg, "dateRangeSelector");
            range.StartDate = new DateTime(2024, 3, 1);
            range.EndDate = new DateTime(2024, 3, 31);
            // GenerateReport waits in a modal dialog for the template; an error message box would
            // wait for ever, so it is answered.
            using (AnswerDialogs(dlg, null))
                Find<ToolStrip>(dlg, "toolBar").Items["btGenerateReport"].PerformClick();
        }

        private static void Show(Form dlg)
        {
            dlg.WindowState = FormWindowState.Normal;
            dlg.Show();
            Application.DoEvents();
        }

        private static string ReportHtml(Form dlg, Type reportBase)
        {
            return (string)reportBase.GetField("_reportHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// While a modal dialog runs, Mono's save dialog gets the file name and Save, and message
        /// boxes (the create-file prompt, or an error) get OK.
        /// </summary>
        private static IDisposable AnswerDialogs(Form owner, string fileName)
        {
            return new System.Threading.Timer(_ =>
            {
                // The timer may still tick while the dialog is being closed.
                try
                {
                    if (!owner.IsDisposed && owner.IsHandleCreated)
                        owner.BeginInvoke((MethodInvoker)(() => AnswerDialogs(fileName)));
                }
                catch (InvalidOperationException)
                {
                }
            }, null, 500, 500);
        }

        private static void AnswerDialogs(string fileName)
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                var buttons = All(form).OfType<Button>().ToList();
                if (form.Text == "Salvar arquivo em" && fileName != null)
                {
                    var name = All(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (name.Text != fileName)
                    {
                        name.Text = fileName;
                        buttons.First(b => b.Text == "Save").PerformClick();
                    }
                }
                else if (form.GetType().Name == "MessageBoxForm")
                {
                    buttons.First(b => b.Text.Replace("&", "") == "OK").PerformClick();
                }
            }
        }

        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The program runs on Brazilian machines: the reports format and read dates and money
        /// as pt-BR does (the report thread included).
        /// </summary>
        private static IDisposable BrazilianCulture()
        {
            var current = Thread.CurrentThread.CurrentCulture;
            var pool = CultureInfo.DefaultThreadCurrentCulture;
            var brazil = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = brazil;
            CultureInfo.DefaultThreadCurrentCulture = brazil;
            return new Restore(() =>
            {
                Thread.CurrentThread.CurrentCulture = current;
                CultureInfo.DefaultThreadCurrentCulture = pool;
            });
        }

        private class Restore : IDisposable
        {
            private readonly Action _action;

            public Restore(Action action)
            {
                _action = action;
            }

            public void Dispose()
            {
                _action();
            }
        }
    }
}
