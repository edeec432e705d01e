using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.BoutiquePlugin.Interactions.Editors;
using Caldazo.Academy.BoutiquePlugin.Interactions.Inputs;
using Caldazo.Academy.BoutiquePlugin.Sections.Dialogs;
using Caldazo.Academy.BoutiquePlugin.Sections.Inputs;
using Caldazo.Academy.Lib.Sections;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.BoutiquePlugin.Sections.SubSections;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.Asynchronous;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Plugins
{
    /// <summary>
    /// A database built by the program's own updates, shared by the Boutique and Overview tests,
    /// with the default user logged in behind the licence check (the tests create the plugins and
    /// their sections as FrmMain does after it) and a cashier open for that user.
    /// </summary>
    public class ModulesDatabaseFixture : IDisposable
    {
        public string ConnectionString { get; }
        public long PersonId { get; }
        public long EmployeeId { get; }

        /// <summary>
        /// Mono's X11 driver can hang for good inside a native call when two threads run message
        /// loops (see the AsynchronousAction notes); no test fails from there, so the class ends its
        /// process instead of hanging once it runs over the time a class may take.
        /// </summary>
        private readonly System.Threading.Timer _watchdog = new System.Threading.Timer(state =>
        {
            Console.Error.WriteLine("ModulesDatabaseFixture: a classe passou de 170 s (travada); o processo termina.");
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }, null, TimeSpan.FromSeconds(170), System.Threading.Timeout.InfiniteTimeSpan);

        public ModulesDatabaseFixture()
        {
            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/modules9-" + Guid.NewGuid().ToString("N") + "-" };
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
            // FrmMain loads the plugins; the scheduled UpdatePermissionsTask then gives the
            // administrator profile every use case their attributes name.
            AppLoader.Instance.LoadPlugins();
            // No turnstiles here: the equipment layer's remote message handler (a GUI thread of its own)
            // ends, as it shares Mono's X11 connection with the screens under test.
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance.Terminate();
            SingletonPattern<PermissionManager>.Instance.UpdateAllUseCases();

            // The default user logs in (DlgLogin) and has just confirmed the password.
            PersonId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT PERSON_ID FROM USER_PASSPORT WHERE USER_NAME = ?", "caldazo"));
            CurrentUser.Instance.Name = "caldazo";
            CurrentUser.Instance.PersonId = PersonId;
            CurrentUser.Instance.AccessProfileId = new List<long> { AccessProfile.GetAdminId() };
            CurrentUser.Instance.SetSessionPermissonPassword(PersonId, DateTime.Now);
            SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = PersonId;
            EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;

            DataObjectRow.ExecuteNonQuery("INSERT INTO CASHIER (DESCRIPTION, AMOUNT) VALUES (?, ?)", "Caixa 1", 0m);
            DataObjectRow.ExecuteNonQuery("INSERT INTO ACTIVE_CASHIER (EMPLOYEE_ID, CASHIER_ID, INITIAL_DATE, INITIAL_AMOUNT) " +
                                          "SELECT ?, MAX(ID), ?, 0 FROM CASHIER", EmployeeId, DateTime.Now);
        }

        public void Dispose()
        {
            _watchdog.Dispose();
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

        public static T Find<T>(Control root, string name = null) where T : Control
        {
            return All(root).OfType<T>().FirstOrDefault(c => name == null || c.Name == name);
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (var grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// The main window of a test: FrmMain is the form the asynchronous results return to.
        /// Closing it ends the asynchronous actions' threads, as the program does when it ends
        /// (each runs its own message loop, which Mono's X11 driver does not share well with the
        /// next test's windows).
        /// </summary>
        public static MainWindow MainForm()
        {
            return new MainWindow();
        }

        public class MainWindow : Form
        {
            public MainWindow()
            {
                Width = 1000;
                Height = 800;
                Show();
                SingletonPattern<AsynchronousActionManager>.Instance.MainForm = this;
            }
        }

        /// <summary>Pumps the message loop until the condition holds (or 30 s pass).</summary>
        public static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }

    [CollectionDefinition("Modules 9")]
    public class ModulesDatabaseCollection : ICollectionFixture<ModulesDatabaseFixture>
    {
    }

    [Collection("Modules 9")]
    public class BoutiqueTests
    {
        private readonly ModulesDatabaseFixture _db;

        public BoutiqueTests(ModulesDatabaseFixture db)
        {
            _db = db;
        }

        private static Product NewProduct(string description, decimal value)
        {
            // As ProductInputControl.SetData saves a simple product.
            var product = new Product { Description = description, ProductValue = value, ProductType = Constants.ProductType.SimpleProduct, Status = 1 };
            product.Insert();
            return product;
        }

        /// <summary>
        /// One dialog of stock movements: each line is typed in the editor and confirmed with
        /// Enter, then OK.
        /// </summary>
        private static DialogResult Move(params Tuple<Product, decimal>[] lines)
        {
            using (var dialog = new DlgProductMovimentations())
            {
                dialog.Show();
                Application.DoEvents();
                var queue = ModulesDatabaseFixture.Find<ProductMovimentationInputControl>(dialog);
                foreach (var line in lines)
                    Assert.True(Line(queue, line.Item1, line.Item2));
                ModulesDatabaseFixture.All(dialog).OfType<Button>().Single(b => b.Text == "&OK").PerformClick();
                Application.DoEvents();
                return dialog.DialogResult;
            }
        }

        /// <summary>Types a line in the editor of the first blank line and confirms it (Enter).</summary>
        private static bool Line(ProductMovimentationInputControl queue, Product product, decimal quantity)
        {
            queue.Edit();
            Application.DoEvents();
            var editor = ModulesDatabaseFixture.Find<ProductMovimentationEditor>(queue);
            ModulesDatabaseFixture.Find<QueryKurupiTextBox>(editor, "ktbProduct").SetSelectedItem(product.Description, product.Id);
            ModulesDatabaseFixture.Find<KurupiTextBox>(editor, "ktbQuantity").Text = quantity.ToString();
            var committed = queue.CommitSelectedItem();
            Application.DoEvents();
            return committed;
        }

        [Fact]
        public void AppLoaderLoadsTheBoutiqueWithItsSections()
        {
            AppLoader.Instance.LoadPlugins();

            var boutique = AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Boutique");
            Assert.NotNull(boutique.Icon);
            Assert.True(boutique.CanAccessModule());
            Assert.Equal(new[] { "Produtos", "Relatórios" }, boutique.SectionList.Select(section => section.Name));
            boutique.DisposeSections();
        }

        [Fact]
        public void AProductIsRegisteredInTheProductsSection()
        {
            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var boutique = AppLoaderPlugin("Boutique");
                var section = boutique.SectionList.Single(s => s.Name == "Produtos");
                section.Dock = DockStyle.Fill;
                main.Controls.Add(section);
                // "Inserir": the section's insert input.
                ModulesDatabaseFixture.Find<TalnoZa.MotionHiddenContainer>(section, "mhcInsert").Expanded = true;
                var input = ModulesDatabaseFixture.All(section).OfType<ProductInputControl>().Single(control => control.InputRole == InputControl.InputRoles.Insert);
                ModulesDatabaseFixture.WaitFor(() => input.ConfirmButton.CanSelect);
                ModulesDatabaseFixture.Find<KurupiTextBox>(input, "htbDescription").Text = "Luva de Boxe";
                ModulesDatabaseFixture.Find<KurupiTextBox>(input, "htbProductValue").Text = 89.9m.ToString("n");
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                var product = DataObjectRow.DataSource("SELECT PRODUCT_VALUE, STATUS, QUANTITY FROM PRODUCT WHERE DESCRIPTION = ?", "Luva de Boxe").Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(89.9m, Convert.ToDecimal(product["PRODUCT_VALUE"]));
                Assert.Equal(1, Convert.ToInt32(product["STATUS"]));
                // No stock until it is moved in.
                Assert.Equal(0m, Convert.ToDecimal(product["QUANTITY"]));
                // The insert input is cleared for the next product.
                Assert.Equal(string.Empty, ModulesDatabaseFixture.Find<KurupiTextBox>(input, "htbDescription").Text);
                boutique.DisposeSections();
            }
        }

        [Fact]
        public void StockMovementsChangeTheStockAndShowInTheHistory()
        {
            var shirt = NewProduct("Camiseta Dry", 45m);
            var bottle = NewProduct("Squeeze", 15m);

            Assert.Equal(DialogResult.OK, Move(Tuple.Create(shirt, 10m), Tuple.Create(bottle, 4m)));
            Assert.Equal(DialogResult.OK, Move(Tuple.Create(shirt, -3m)));

            Assert.Equal(7m, new Product(shirt.Id).Quantity);
            Assert.Equal(4m, new Product(bottle.Id).Quantity);

            // The product section's history panel: newest first, previous quantity, movement and
            // the stock after it, and who moved it.
            using (var history = new ProductHistorySubTableControl())
            {
                history.Row = Product.SelectRow(shirt.Id);
                var rows = ModulesDatabaseFixture.Find<ListView>(history).Items.Cast<ListViewItem>()
                                                 .Select(item => new[] { item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text, item.SubItems[5].Text })
                                                 .ToList();
                Assert.Equal(2, rows.Count);
                Assert.Equal(new[] { "Caldazo", "10", "-3", "7" }, rows[0].Select(Trim));
                Assert.Equal(new[] { "Caldazo", "0", "10", "10" }, rows[1].Select(Trim));
            }
        }

        [Fact]
        public void AProductIsMovedOnlyOncePerBatch()
        {
            var towel = NewProduct("Toalha", 30m);

            using (var dialog = new DlgProductMovimentations())
            {
                dialog.Show();
                Application.DoEvents();
                var queue = ModulesDatabaseFixture.Find<ProductMovimentationInputControl>(dialog);
                Assert.True(Line(queue, towel, 2m));
                // The confirmed line takes the 100 pixels its card is drawn in; the blank line comes below it.
                var lines = queue.Items.Where(item => item.Visible && !item.IsDeleted).ToList();
                Assert.Equal(100, lines[0].Bounds.Height);
                Assert.True(lines[1].Bounds.Top >= lines[0].Bounds.Bottom);
                // The same product again in the same batch: "Produto já lançado".
                Assert.False(Line(queue, towel, 5m));
                // A zero quantity is refused too.
                var mat = NewProduct("Tapete", 80m);
                Assert.False(Line(queue, mat, 0m));

                ModulesDatabaseFixture.All(dialog).OfType<Button>().Single(b => b.Text == "&OK").PerformClick();
                Application.DoEvents();
            }
            Assert.Equal(2m, new Product(towel.Id).Quantity);
        }

        [Fact]
        public void AlterarValoresRaisesTheProductsValues()
        {
            var rope = NewProduct("Corda de Pular", 20m);

            using (var main = ModulesDatabaseFixture.MainForm())
            {
                var boutique = AppLoaderPlugin("Boutique");
                // Shown as FrmMain shows a table section.
                var section = (TableSectionControl)boutique.SectionList.Single(s => s.Name == "Produtos");
                section.Dock = DockStyle.Fill;
                main.Controls.Add(section);
                section.HasUseStarted = true;
                section.RefreshTable();
                var table = ModulesDatabaseFixture.Find<ListView>(section, "dlvTable");
                ModulesDatabaseFixture.WaitFor(() => table.Items.Cast<ListViewItem>().Any(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == rope.Id));
                table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == rope.Id).Selected = true;

                // The user gives 10% and confirms, and answers "Sim" to the question; anything
                // left open after 30 s is cancelled.
                var confirmed = false;
                var until = DateTime.Now.AddSeconds(30);
                var timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (top != null && DateTime.Now > until)
                        top.DialogResult = DialogResult.Cancel;
                    else if (top != null && top.GetType().Name == "MessageBoxForm")
                        top.DialogResult = DialogResult.Yes;
                    else if (!confirmed && Top<Caldazo.Academy.FinancesPlugin.Sections.Dialogs.DlgAlterProductValue>(dialog =>
                    {
                        ModulesDatabaseFixture.Find<TextBoxBase>(dialog, "htbPercentage").Text = "10";
                        ModulesDatabaseFixture.Find<Button>(dialog, "btnConfirm").PerformClick();
                    }))
                        confirmed = true;
                };
                timer.Start();
                ModulesDatabaseFixture.All(section).OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripButton>())
                                      .Single(button => button.Text == "Alterar Valores").PerformClick();
                timer.Dispose();
                boutique.DisposeSections();
            }

            Assert.Equal(22m, new Product(rope.Id).ProductValue);
        }

        private static string Trim(string text)
        {
            // Decimal columns come back as 10,00 or 10.00 depending on the culture.
            decimal value;
            return decimal.TryParse(text, out value) ? value.ToString("0.##") : text;
        }

        [Fact]
        public void QuickSaleFromTheTrayRecordsTheDealAndTakesTheStock()
        {
            var gel = NewProduct("Gel de Massagem", 25m);
            Product.AddQuantity(gel.Id, 5m, 0, _db.EmployeeId, null);
            DataObjectRow.ExecuteNonQuery("INSERT INTO PAYMENT_METHOD (NAME, PAYMENT_TYPE) VALUES (?, ?)", "Dinheiro Rápido", Constants.PaymentType.Money);
            long paymentMethodId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PAYMENT_METHOD WHERE NAME = ?", "Dinheiro Rápido"));
            var client = new Person { Name = "Cliente Balcão", Code = Person.GetFreeCode(1), Mail = "balcao@academia.example" };
            client.Insert();

            using (ModulesDatabaseFixture.MainForm())
            {
                QuickSale(client, gel, paymentMethodId);
            }

            var deal = DataObjectRow.DataSource("SELECT D.AMOUNT, D.PAID, D.PAYMENT_METHOD_ID, D.OPERATION_TYPE FROM DEAL D WHERE D.PERSON_ID = ?", client.Id).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(25m, Convert.ToDecimal(deal["AMOUNT"]));
            Assert.Equal(Constants.PayStatus.Paid, Convert.ToInt32(deal["PAID"]));
            Assert.Equal(paymentMethodId, Convert.ToInt64(deal["PAYMENT_METHOD_ID"]));
            Assert.Equal(gel.Id, Convert.ToInt64(DataObjectRow.ExecuteScalar(
                "SELECT RIP.PRODUCT_ID FROM REL_INCOME_PRODUCT RIP INNER JOIN INCOME I ON I.ID = RIP.INCOME_ID INNER JOIN DEAL D ON D.ID = I.DEAL_ID WHERE D.PERSON_ID = ?", client.Id)));
            Assert.Equal(4m, new Product(gel.Id).Quantity);
        }

        /// <summary>
        /// The tray's "Pagamento rápido": the dialogs open modally, and a timer plays the user:
        /// gives the password when asked, inserts the item, picks the client and the payment
        /// method, confirms, and prints no receipt.
        /// </summary>
        private static void QuickSale(Person client, Product product, long paymentMethodId)
        {
            var boutique = AppLoaderPlugin("Boutique");
            var tray = new NotifyIcon();
            boutique.UpdateStatusBar(new StatusStrip(), tray);
            var quickSale = tray.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == "Pagamento rápido");

            var steps = new Queue<Func<bool>>();
            steps.Enqueue(() => Top<DlgPaymentEx>(dialog =>
                ModulesDatabaseFixture.All(dialog).OfType<ToolStrip>().SelectMany(strip => strip.Items.OfType<ToolStripButton>())
                                      .Single(button => button.Name == "tsbInsert").PerformClick()));
            steps.Enqueue(() => Top<DlgInsertSubRecordProduct>(dialog =>
            {
                var list = ModulesDatabaseFixture.Find<ListView>(dialog);
                list.Items.Cast<ListViewItem>().Single(item => item.Text == product.Description).Selected = true;
                ModulesDatabaseFixture.Find<Button>(dialog, "btOK").PerformClick();
            }));
            steps.Enqueue(() => Top<DlgPaymentEx>(dialog =>
            {
                ModulesDatabaseFixture.Find<QueryKurupiTextBox>(dialog, "ktbPerson").SetSelectedItem(client.Name, client.Id);
                // The client's picture loads on an asynchronous action.
                ModulesDatabaseFixture.WaitFor(() => ModulesDatabaseFixture.Find<PictureBox>(dialog, "pbPicture").Image != null);
                ModulesDatabaseFixture.Find<DataKurupiTextBox>(dialog, "htbPaymentMethod").SetSelectedItem("Dinheiro Rápido", paymentMethodId);
                ModulesDatabaseFixture.Find<Button>(dialog, "btnConfirm").PerformClick();
            }));
            steps.Enqueue(() => Top<DlgConfirmPayment>(dialog =>
            {
                ModulesDatabaseFixture.Find<NumericUpDown>(dialog).Value = 0;
                ModulesDatabaseFixture.Find<Button>(dialog, "btOK").PerformClick();
            }));
            var authorized = new HashSet<Form>();
            var timer = new Timer { Interval = 200 };
            var since = DateTime.Now;
            string stuck = null;
            timer.Tick += (sender, args) =>
            {
                // A dialog that never comes, or one left open after the last step, fails the test
                // instead of leaving it waiting: every modal dialog is cancelled.
                if (DateTime.Now - since > TimeSpan.FromSeconds(30))
                {
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    stuck = stuck ?? (steps.Count + " passos; no topo: " + (top == null ? "nada" : top.GetType().Name + " " + top.Text));
                    steps.Clear();
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        form.DialogResult = DialogResult.Cancel;
                    return;
                }
                // A critical session may ask the password again (once per dialog).
                var asked = Application.OpenForms.OfType<DlgBioAuthorization>().LastOrDefault();
                if (asked != null && !authorized.Contains(asked) && Top<DlgBioAuthorization>(dialog =>
                {
                    ModulesDatabaseFixture.Find<TextBox>(dialog, "txtPassword").Text = "123";
                    ModulesDatabaseFixture.Find<Button>(dialog, "btOK").PerformClick();
                }))
                {
                    authorized.Add(asked);
                    return;
                }
                if (steps.Count > 0 && steps.Peek()())
                {
                    steps.Dequeue();
                    since = DateTime.Now;
                }
            };
            timer.Start();
            quickSale.PerformClick();
            timer.Stop();
            timer.Dispose();

            Assert.Null(stuck);
            Assert.Empty(steps);
        }

        private static Caldazo.Academy.AppContainerShareLib.Plugin.IAppPlugin AppLoaderPlugin(string name)
        {
            AppLoader.Instance.LoadPlugins();
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance.Terminate();
            return AppLoader.Instance.Plugins.Single(plugin => plugin.Name == name);
        }

        /// <summary>
        /// Acts on the dialog when it is the one the user sees (the last one opened). The act runs
        /// after the timer's tick, since a click may open the next modal dialog.
        /// </summary>
        private static bool Top<T>(Action<T> act) where T : Form
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal) as T;
            if (form == null)
                return false;
            form.BeginInvoke(new Action(() => act(form)));
            return true;
        }
    }
}
