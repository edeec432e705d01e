using System;
using System.Linq;
using System.Windows.Forms;
using Caldazo.Academy.AppContainer;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using DevExpress.DashboardWin;
using TalnoZa.Patterns;
using Xunit;
using System.Collections.Generic;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.EnumsUtil;
using Bridevan.Biblioteca.DatabaseLib.DataObject;

namespace Caldazo.Tests.Plugins
{
    /// <summary>
    /// This class shares ModulesDatabaseFixture's database with the other classes of this
    /// collection, which xUnit runs one at a time.
    /// </summary>
    [Collection("Modules 9")]
    public class OverviewTests
    {
        private readonly ModulesDatabaseFixture _db;

        public OverviewTests(ModulesDatabaseFixture db)
        {
            _db = db;
        }

        [Fact]
        public void AppLoaderLoadsTheOverviewAndHandsItToTheStartScreen()
        {
            AppLoader.Instance.LoadPlugins();

            var overview = AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Perspectiva Geral");
            // The start screen gets the overview through the bridge, which must hold the same
            // plugin instance that AppLoader loaded.
            Assert.Same(overview, SingletonPattern<OverviewPluginBridge>.Instance.Manager);
            Assert.NotNull(overview.Icon);
            Assert.True(overview.CanAccessModule());
            // Assert.Equal compares the sequences in order, so reordering the sections fails this.
            Assert.Equal(new[] { "Faturamento", "Alunos", "Fluxo de Caixa", "Vendas", "Treinos" }, overview.SectionList.Select(section => section.Name));
            // The sections are dropped so later tests build their own.
            overview.DisposeSections();
        }

        /// <summary>A paid income with one product line, as DlgPayment writes it.</summary>
        private void Income(string product, string activity, string paymentMethod, decimal amount, DateTime payDate)
        {
            // This is zero when no activity is given. The product then has none, and the dashboard
            // reports it as "Sem atividade".
            long activityId = 0;
            if (activity != null)
            {
                var a = new Activity { Name = activity };
                a.Insert();
                activityId = a.Id;
            }
            var p = new Product { Description = product, ProductValue = amount, ProductType = Constants.ProductType.SimpleProduct, ActivityId = activityId, Status = 1 };
            p.Insert();
            // The method is reused by name, so the incomes of one test share one payment method
            // row.
            var method = PaymentMethod.SelectAll().FirstOrDefault(m => m.Name == paymentMethod);
            if (method == null)
            {
                method = new PaymentMethod { Name = paymentMethod, PaymentType = Constants.PaymentType.CreditCard };
                method.Insert();
            }
            // Deal, pay and create dates are all payDate, so each chart places the income in
            // payDate's month.
            var deal = new Deal
            {
                PersonId = _db.PersonId, PaymentMethodId = method.Id, OperationType = 1, Amount = amount, Paid = Constants.PayStatus.Paid,
                DealDate = payDate, PayDate = payDate, CreateDate = payDate, Description = product
            };
            deal.Insert();
            var income = new Income { DealId = deal.Id };
            income.Insert();
            new RelIncomeProduct(null) { IncomeId = income.Id, ProductId = p.Id, Description = product, Amount = amount, ProductValue = amount, Quantity = 1 }.Insert();
        }

        /// <summary>The items the viewer shows (one control each).</summary>
        private static int Drawn(DashboardViewer viewer)
        {
            // Charts are matched by type name and cards by FlowLayoutPanel. The count equals
            // Dashboard.Items.Count once every item is drawn.
            return ModulesDatabaseFixture.All(viewer).Count(control => control.GetType().Name == "GraphControl" || control is FlowLayoutPanel);
        }

        [Fact]
        public void StartScreenDashboardShowsTheIncomesPerMonthActivityAndPaymentMethod()
        {
            // Months no other test writes to.
            var month = DateTime.Today.AddMonths(-3).AddHours(10);
            // This is two months before month, so the two monthly sums cannot mix.
            var earlier = DateTime.Today.AddMonths(-5).AddHours(10);
            // These are the sums checked below. For month, 100 + 50 = 150; for earlier, 70. For
            // "Musculação Painel", 100 + 70 = 170. For "Cartão Painel", 100 + 50 + 70 = 220.
            Income("Plano Musculação Mensal", "Musculação Painel", "Cartão Painel", 100m, month);
            Income("Garrafa Painel", null, "Cartão Painel", 50m, month);
            Income("Plano Antigo", "Musculação Painel", "Cartão Painel", 70m, earlier);

            // FrmMain shows the administrator's start form over the main window; its OnLoad puts
            // the overview's viewer in the form and loads it through the bridge.
            using (ModulesDatabaseFixture.MainForm())
            using (var startForm = new FrmStartupAdministrator { Plugins = AppLoader.Instance.Plugins })
            {
                startForm.Show();
                var viewer = ModulesDatabaseFixture.Find<DashboardViewer>(startForm);
                // The viewer in the form is the one the overview's manager hands out.
                Assert.Same(SingletonPattern<OverviewPluginBridge>.Instance.Manager.GetDashboards(), viewer);
                // Loaded with the start screen's range, then drawn: the viewer shows its title.
                ModulesDatabaseFixture.WaitFor(() => viewer.Dashboard != null && viewer.Dashboard.DataSources.Single(source => source.Name == "Data Source by Activity").Data != null
                                                     && viewer.Controls.OfType<Label>().Any(label => label.Text.StartsWith("Painel de Dados entre")));
                // Every dashboard item has been drawn, not only loaded.
                Assert.Equal(viewer.Dashboard.Items.Count, Drawn(viewer));
                var rows = ((IEnumerable<SelectByActivityAndMonthModel>)viewer.Dashboard.DataSources.Single(source => source.Name == "Data Source by Activity").Data).ToList();

                // The monthly incomes (chart "Receitas"), paid.
                Func<DateTime, double> paidIn = date => rows.Where(row => row.PayDate.Year == date.Year && row.PayDate.Month == date.Month && row.Paid == Constants.PayStatus.Paid).Sum(row => row.Amount);
                Assert.Equal(150d, paidIn(month));
                Assert.Equal(70d, paidIn(earlier));
                // Status holds the name of the pay status, not its value.
                Assert.Equal(Constants.PayStatusConst.GetNameByValue(Constants.PayStatus.Paid), rows.First(row => row.PaymentMethodName == "Cartão Painel").Status);
                // The period's incomes per activity and per payment method (the pies); a product
                // without an activity counts as "Sem atividade".
                Assert.Equal(170d, rows.Where(row => row.ActivityName == "Musculação Painel").Sum(row => row.Amount));
                Assert.Equal(220d, rows.Where(row => row.PaymentMethodName == "Cartão Painel").Sum(row => row.Amount));
                Assert.Equal("Sem atividade", rows.Single(row => row.ProductDescription == "Garrafa Painel").ActivityName);

                // Closing the form drops the viewer: the next start builds a new one.
                startForm.Close();
                Assert.NotSame(viewer, SingletonPattern<OverviewPluginBridge>.Instance.Manager.GetDashboards());
            }
        }

        [Fact]
        public void TheStartDashboardStillLoadsWhenItsPointersAreClearedDuringTheLoad()
        {
            // FrmMain clears the pointers once the start form closes, which can be before the
            // dashboard has been built; the viewer handed to LoadDashboard still gets it.
            var overview = SingletonPattern<OverviewPluginBridge>.Instance.Manager;
            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var viewer = (DashboardViewer)overview.GetDashboards();
                main.Controls.Add(viewer);
                overview.LoadDashboard(viewer);
                // The pointers are cleared right after the load starts, before the dashboard can
                // have been built.
                overview.ClearDashboardPointers();
                ModulesDatabaseFixture.WaitFor(() => viewer.Dashboard != null && viewer.Controls.OfType<Label>().Any(label => label.Text.StartsWith("Painel de Dados entre")));
                Assert.StartsWith("Painel de Dados entre", viewer.Dashboard.Title.Text);
            }
        }

        /// <summary>
        /// Shows the module's section as FrmMain.ShowSection does (filling the main window; the
        /// section reloads its dashboard when it becomes visible) and waits until the card or
        /// chart data it is asked for has been loaded from the database and drawn.
        /// </summary>
        private static DashboardViewer ShowSection(Form main, string name, Func<DashboardViewer, bool> shown)
        {
            var overview = AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Perspectiva Geral");
            // Existing sections are disposed first, so the one shown is new and loads when it
            // becomes visible in this window.
            overview.DisposeSections();
            var section = overview.SectionList.Single(s => s.Name == name);
            section.Dock = DockStyle.Fill;
            main.Controls.Add(section);
            var viewer = ModulesDatabaseFixture.Find<DashboardViewer>(section);
            // The wait covers both the data asked for and every item drawn, because data can be
            // loaded before it is drawn.
            ModulesDatabaseFixture.WaitFor(() => shown(viewer) && Drawn(viewer) == viewer.Dashboard.Items.Count);
            Assert.True(shown(viewer), name + " não mostrou os dados");
            // The loaded dashboard is drawn on the viewer's thread, after the load.
            for (var i = 0; i < 15; i++)
            {
                // These loops pump messages for about 300 ms in all (15 × 20 ms), so the drawing
                // queued after the load runs before the test reads the viewer.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return viewer;
        }

        /// <summary>The texts of the cards the viewer shows.</summary>
        private static IEnumerable<string> Cards(DashboardViewer viewer)
        {
            // Line breaks become spaces so a card's caption and value read as one string for
            // StartsWith and EndsWith.
            return ModulesDatabaseFixture.All(viewer).OfType<FlowLayoutPanel>().SelectMany(panel => panel.Controls.OfType<Label>()).Select(label => label.Text.Replace("\n", " "));
        }

        private static IEnumerable<T> Rows<T>(DashboardViewer viewer, string dataSource)
        {
            var data = viewer.Dashboard.DataSources.Single(source => source.Name == dataSource).Data;
            // Data is null before the first load and then gives no rows, so the WaitFor predicates
            // can poll without throwing. The list is a snapshot.
            return data == null ? Enumerable.Empty<T>() : ((IEnumerable<T>)data).ToList();
        }

        [Fact]
        public void FaturamentoShowsThePeriodsIncomesPerActivity()
        {
            var month = DateTime.Today.AddMonths(-1).AddHours(9);
            Income("Plano Pilates Faturamento", "Pilates Faturamento", "Boleto Faturamento", 120m, month);

            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var viewer = ShowSection(main, "Faturamento", v => Rows<SelectByActivityAndMonthModel>(v, "Data Source by Activity").Any(row => row.ActivityName == "Pilates Faturamento"));
                var rows = Rows<SelectByActivityAndMonthModel>(viewer, "Data Source by Activity").Where(row => row.ActivityName == "Pilates Faturamento").ToList();
                Assert.Equal(120d, rows.Sum(row => row.Amount));
                Assert.Equal("Boleto Faturamento", rows.Single().PaymentMethodName);
                Assert.Equal("Faturamento", viewer.Controls.OfType<Label>().First().Text);
            }
        }

        [Fact]
        public void FluxoDeCaixaShowsTheDaysIncomesAgainstItsExpenses()
        {
            var day = DateTime.Today.AddMonths(-2).AddHours(11);
            Income("Plano Fluxo", null, "Dinheiro Fluxo", 90m, day);
            // This is paid two hours after the income, at 13:00 the same day, so it counts on
            // day.Date: 90 − 40 = 50.
            var expense = new Deal { PersonId = _db.PersonId, OperationType = 2, Amount = 40m, Paid = Constants.PayStatus.Paid, DealDate = day, PayDate = day.AddHours(2), CreateDate = day, Description = "Conta de luz" };
            expense.Insert();
            new Expense { DealId = expense.Id }.Insert();
            // Not paid yet: not in the cash flow.
            new Deal { PersonId = _db.PersonId, OperationType = 2, Amount = 500m, Paid = Constants.PayStatus.NotPaid, DealDate = day, PayDate = day, CreateDate = day, Description = "Aluguel" }.Insert();

            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var viewer = ShowSection(main, "Fluxo de Caixa", v => Rows<TotalModel>(v, "Data Source Cash Flow").Any(row => row.PayDate == day.Date));
                var total = Rows<TotalModel>(viewer, "Data Source Cash Flow").Single(row => row.PayDate == day.Date);
                Assert.Equal(90d, total.AmountIncome);
                Assert.Equal(-40d, total.AmountExpense);
                Assert.Equal(50d, total.Amount);
                // The period's cards add up every day of the range.
                var all = Rows<TotalModel>(viewer, "Data Source Cash Flow").ToList();
                // The balance card ends with the sum of Amount over all rows, formatted as
                // "#,##0.##" in the current culture; 50 alone gives "50".
                Assert.Contains(Cards(viewer), text => text.StartsWith("Saldo") && text.EndsWith(all.Sum(row => row.Amount).ToString("#,##0.##")));
            }
        }

        [Fact]
        public void VendasShowsTheSalesOfThePeriodByProduct()
        {
            var day = DateTime.Today.AddMonths(-1).AddDays(-3).AddHours(15);
            Income("Kimono Vendas", "Judô Vendas", "Pix Vendas", 210m, day);

            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var viewer = ShowSection(main, "Vendas", v => Rows<SalesDashboardModel>(v, "dataSourceByActivityCreateDate").Any(row => row.ProductDescription == "Kimono Vendas"));
                var sale = Rows<SalesDashboardModel>(viewer, "dataSourceByActivityCreateDate").Single(row => row.ProductDescription == "Kimono Vendas");
                Assert.Equal(210d, sale.Amount);
                Assert.Equal("Judô Vendas", sale.ActivityName);
                // No receipt names the seller; no plan was sold.
                Assert.Equal("Não informado", sale.EmployeeName);
                Assert.Equal("Sem plano", sale.PeriodDescription);
            }
        }

        [Fact]
        public void TreinosCountsTheSheetsPerTeacherAndStatus()
        {
            var day = DateTime.Today.AddMonths(-1).AddDays(-5).AddHours(8);
            // Two sheets have the employee and one has none. Total counts the two current sheets
            // of that day together.
            for (var i = 0; i < 2; i++)
                DataObjectRow.ExecuteNonQuery("INSERT INTO FICHE (STATUS, CREATE_DATE, EMPLOYEE_ID, NAME) VALUES (?, ?, ?, ?)", (int)EnumFicheStatus.Current, day, _db.EmployeeId, "Ficha A");
            // With no EMPLOYEE_ID, the dashboard names the teacher "Sem professor".
            DataObjectRow.ExecuteNonQuery("INSERT INTO FICHE (STATUS, CREATE_DATE, NAME) VALUES (?, ?, ?)", (int)EnumFicheStatus.Expired, day, "Ficha B");

            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var viewer = ShowSection(main, "Treinos", v => Rows<FicheDashboardModel>(v, "dataSourceByCreateDate").Any(row => row.CreateDate == day.Date));
                var rows = Rows<FicheDashboardModel>(viewer, "dataSourceByCreateDate").Where(row => row.CreateDate == day.Date).ToList();
                Assert.Equal(2, rows.Single(row => row.Status == (int)EnumFicheStatus.Current).Total);
                Assert.Equal("Vigente", rows.Single(row => row.Status == (int)EnumFicheStatus.Current).StatusName);
                Assert.Equal("Sem professor", rows.Single(row => row.Status == (int)EnumFicheStatus.Expired).EmployeeName);
                Assert.Equal("Treinos", viewer.Controls.OfType<Label>().First().Text);
            }
        }

    }
}
