using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.FinancesPlugin.Sections;
using Caldazo.Academy.FinancesPlugin.Sections.Dialogs;
using Caldazo.Academy.FinancesPlugin.Sections.Inputs;
using Caldazo.Academy.FinancesPlugin.Sections.Reports.ReportUserControl.Controls;
using Caldazo.Academy.FinancesPlugin.Sections.SubSections;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.KurupiText;
using TalnoZa.KurupiText.Data.TextBox;
using TalnoZa.ListView;
using TalnoZa.Patterns;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Caldazo.Tests.Plugins
{
    /// <summary>
    /// A database built by the program's own updates for the Secretaria tests, with the default
    /// user logged in behind the licence check: the plugins are loaded as FrmMain loads them after
    /// the check and the access profiles are brought up to date as the program's scheduled task
    /// does then. The program runs on Brazilian Windows (its texts parse dd/MM/yyyy dates and
    /// "R$ " amounts), so the tests run in pt-BR.
    /// </summary>
    public class SecretariaDatabaseFixture : IDisposable
    {
        public string ConnectionString { get; }
        public long PersonId { get; }
        public long EmployeeId { get; }
        public long MonthlyFidelity { get; }

        private readonly CultureInfo _oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _oldDefaultCulture = CultureInfo.DefaultThreadCurrentCulture;

        public SecretariaDatabaseFixture()
        {
            var brazil = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = brazil;
            CultureInfo.DefaultThreadCurrentCulture = brazil;

            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/secretaria-" + Guid.NewGuid().ToString("N") + "-" };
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

            // FrmMain loads the plugins; the permission task then records their use cases and
            // gives them all to the administrator's profile.
            AppLoader.Instance.LoadPlugins();
            new UpdatePermissionsTask { ProductVersion = Application.ProductVersion }.Execute();

            // The default user logs in (DlgLogin) and has just confirmed the password.
            PersonId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT PERSON_ID FROM USER_PASSPORT WHERE USER_NAME = ?", "caldazo"));
            LogIn(PersonId, AccessProfile.GetAdminId());
            EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;

            var fidelity = new SchemeFidelity { Description = "Mensal", FidelityTime = 1 };
            fidelity.Insert();
            MonthlyFidelity = fidelity.Id;
        }

        public static void LogIn(long personId, long accessProfileId)
        {
            CurrentUser.Instance.Name = "caldazo";
            CurrentUser.Instance.PersonId = personId;
            CurrentUser.Instance.AccessProfileId = new List<long> { accessProfileId };
            CurrentUser.Instance.SetSessionPermissonPassword(personId, DateTime.Now);
            SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = personId;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _oldCulture;
            CultureInfo.DefaultThreadCurrentCulture = _oldDefaultCulture;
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

    [CollectionDefinition("Secretaria")]
    public class SecretariaDatabaseCollection : ICollectionFixture<SecretariaDatabaseFixture>
    {
    }

    /// <summary>
    /// Plays the user on the modal dialogs a click opens: each step runs on a timer tick until it
    /// reports done; message boxes are answered and their texts kept.
    /// </summary>
    public sealed class SecretariaUser : IDisposable
    {
        private readonly Queue<Tuple<Func<bool>, Action>> _steps = new Queue<Tuple<Func<bool>, Action>>();
        private readonly Timer _timer = new Timer { Interval = 150 };
        private readonly Control _invoker = new Control();
        private DateTime _since = DateTime.Now;
        public readonly List<string> Messages = new List<string>();
        public Exception Error { get; private set; }
        public bool Done { get { return _steps.Count == 0; } }

        public SecretariaUser()
        {
            _timer.Tick += (sender, e) =>
            {
                if (_steps.Count == 0)
                {
                    // A dialog left open after the last step fails the test instead of leaving it waiting.
                    if (Top() != null && DateTime.Now - _since > TimeSpan.FromSeconds(30))
                        Stop(new TimeoutException("Aberto sem passo: " + Top().GetType().Name + " " + Top().Text));
                    return;
                }
                if (!_steps.Peek().Item1())
                {
                    // A dialog that never comes fails the test instead of leaving it waiting.
                    if (DateTime.Now - _since > TimeSpan.FromSeconds(30))
                        Stop(new TimeoutException("Esperando: " + _steps.Count + " passos; no topo: " + (Top() == null ? "nada" : Top().GetType().Name)));
                    return;
                }
                _since = DateTime.Now;
                // Acts from the message loop, not from the tick: a click may open the next dialog
                // modally, and the timer does not tick again while its handler runs.
                var step = _steps.Dequeue();
                _invoker.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        step.Item2();
                    }
                    catch (Exception ex)
                    {
                        Stop(ex);
                    }
                }));
            };
            _invoker.CreateControl();
            _timer.Start();
        }

        private void Stop(Exception error)
        {
            Error = error;
            _steps.Clear();
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>Acts on the dialog of type T once it is the visible one on top.</summary>
        public SecretariaUser On<T>(Action<T> act) where T : Form
        {
            _steps.Enqueue(Tuple.Create<Func<bool>, Action>(
                () => Top() is T && !IsMessageBox(Top()),
                () => act((T)Top())));
            return this;
        }

        /// <summary>Answers the message box on top and keeps its text.</summary>
        public SecretariaUser Answer(DialogResult answer)
        {
            _steps.Enqueue(Tuple.Create<Func<bool>, Action>(
                () => Top() != null && IsMessageBox(Top()),
                () =>
                {
                    var box = Top();
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    var button = SecretariaTests.All(box).OfType<Button>().FirstOrDefault(b => b.DialogResult == answer);
                    if (button != null)
                        button.PerformClick();
                    else
                        box.DialogResult = answer;
                }));
            return this;
        }

        private static Form Top()
        {
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
        }

        private static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
            _invoker.Dispose();
        }
    }

    [Collection("Secretaria")]
    public class SecretariaTests : IDisposable
    {
        private readonly SecretariaDatabaseFixture _db;

        public SecretariaTests(SecretariaDatabaseFixture db)
        {
            _db = db;
            SecretariaDatabaseFixture.LogIn(db.PersonId, AccessProfile.GetAdminId());
        }

        public void Dispose()
        {
            // As FrmMain at logoff: the next test gets new sections.
            Plugin().DisposeSections();
            SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = null;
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

        /// <summary>Pumps the message loop until the condition holds (or 30 s pass).</summary>
        public static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static IAppPlugin Plugin()
        {
            if (AppLoader.Instance.Plugins == null)
                AppLoader.Instance.LoadPlugins();
            return AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Secretaria");
        }

        /// <summary>A pupil as the section saves one (person and pupil records).</summary>
        private static long NewPupil(string name, long code)
        {
            var person = new Person { Name = name, Code = code, Gender = "M", BirthDate = new DateTime(1990, 5, 17) };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Status = 0 };
            pupil.Insert();
            return pupil.Id;
        }

        /// <summary>A monthly service of an activity, as the products section saves one.</summary>
        private static Product NewMonthlyService(string activityName, string description, decimal value)
        {
            var activity = new Activity { Name = activityName };
            activity.Insert();
            var category = new Category { Description = "Livre " + activityName };
            category.Insert();
            var product = new Product
            {
                Description = description, ProductValue = value, ProductType = Constants.ProductType.MonthlyService,
                ActivityId = activity.Id, CategoryId = category.Id, Status = 1
            };
            product.Insert();
            return product;
        }

        /// <summary>A plan of one item, due on the given day, as the plan builder saves one.</summary>
        private static long NewPlan(long pupilId, Product product, DateTime pay)
        {
            var scheme = new Scheme { Description = product.Description, Cost = product.ProductValue, BruteValue = product.ProductValue, MonthPeriod = 1 };
            scheme.Insert();
            new SchemeItem { SchemeId = scheme.Id, ProductId = product.Id, Cost = product.ProductValue }.Insert();
            var plan = new RelPupilScheme { PupilId = pupilId, SchemeId = scheme.Id, InitialDate = pay, Pay = pay, Status = Constants.RelPupilSchemeStatus.Enabled };
            plan.Insert();
            return plan.Id;
        }

        private static long NewPaymentMethod(string name)
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO PAYMENT_METHOD (NAME, PAYMENT_TYPE) VALUES (?, ?)", name, Constants.PaymentType.Money);
            return Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PAYMENT_METHOD WHERE NAME = ?", name));
        }

        private static long NewCashier(string description, decimal amount)
        {
            var cashier = new Cashier { Description = description, Amount = amount };
            cashier.Insert();
            return cashier.Id;
        }

        /// <summary>Ends, behind the screens, any cashier session the user left open.</summary>
        private void CloseOpenCashiers()
        {
            DataObjectRow.ExecuteNonQuery("UPDATE ACTIVE_CASHIER SET FINAL_DATE = ?, FINAL_AMOUNT = INITIAL_AMOUNT WHERE EMPLOYEE_ID = ? AND FINAL_DATE IS NULL",
                                          DateTime.Now, _db.EmployeeId);
        }

        /// <summary>The user's open cashier session; one is opened behind the screens when there is none.</summary>
        private long OpenCashier()
        {
            var open = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId;
            if (open.HasValue)
                return open.Value;
            var cashierId = NewCashier("Caixa " + Guid.NewGuid().ToString("N").Substring(0, 6), 0m);
            DataObjectRow.ExecuteNonQuery("INSERT INTO ACTIVE_CASHIER (EMPLOYEE_ID, CASHIER_ID, INITIAL_DATE, INITIAL_AMOUNT) VALUES (?, ?, ?, 0)",
                                          _db.EmployeeId, cashierId, DateTime.Now);
            return SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.Value;
        }

        /// <summary>A person working here, with an employee record in the given access profile.</summary>
        private static long NewEmployeeInProfile(string name, long accessProfileId)
        {
            var person = new Person { Name = name, Code = Person.GetFreeCode(900), Gender = "F" };
            person.Insert();
            var employee = new Employee { PersonId = person.Id, Status = 1 };
            employee.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO REL_EMPLOYEE_ACCESS_PROFILE (EMPLOYEE_ID, ACCESS_PROFILE_ID) VALUES (?, ?)", employee.Id, accessProfileId);
            return person.Id;
        }

        /// <summary>An access profile holding only the given use cases.</summary>
        private static long NewProfile(string description, params string[] useCases)
        {
            var profile = new AccessProfile { Description = description };
            profile.Insert();
            foreach (var useCase in useCases)
                new RelAccessProfileUseCase { AccessProfileId = profile.Id, UseCaseId = new UseCase(useCase).Id }.Insert();
            return profile.Id;
        }

        private static ToolStripItem MenuItem(MenuStrip menu, string text)
        {
            return menu.Items.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        /// <summary>Opens the section's insert panel ("Cadastrar...") and gives its input once it can be used.</summary>
        private static T OpenInsert<T>(Control section) where T : InputControl
        {
            Find<TalnoZa.MotionHiddenContainer>(section, "mhcInsert").Expanded = true;
            var input = All(section).OfType<T>().Single(control => control.InputRole == InputControl.InputRoles.Insert);
            WaitFor(() => input.ConfirmButton.CanSelect);
            return input;
        }

        /// <summary>Types a pupil in the section's insert input ("Inserir") and confirms it.</summary>
        private static PupilDataInputControl InsertThroughTheSection(PupilSectionControl section, long code, string name, DateTime birthDate)
        {
            var input = OpenInsert<PupilDataInputControl>(section);
            var info = Find<PupilInfoUserControl>(input);
            info.Code = code;
            info.PersonName = name;
            info.BirthDate = birthDate;
            info.Gender = "M";
            input.ConfirmButton.PerformClick();
            Application.DoEvents();
            return input;
        }

        /// <summary>The message the panel shows; null while it is hidden.</summary>
        private static string InputMessage(InputControl input)
        {
            var message = Find<Control>(input, "msgCtrl");
            return message.Visible ? (string)message.GetType().GetProperty("Message").GetValue(message) : null;
        }

        private static int PupilsWithCode(long code)
        {
            return Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM PUPIL P INNER JOIN PERSON PE ON PE.ID = P.PERSON_ID WHERE PE.CODE = ?", code));
        }

        /// <summary>
        /// A section of the loaded plugin on a form, shown as FrmMain shows a section:
        /// docked in its area, marked in use and its table loaded. At the end the panels' motion
        /// (one timer shared by every section) is let finish before the form goes.
        /// </summary>
        private class SectionHost<T> : IDisposable where T : Caldazo.Academy.Lib.Sections.TableSectionControl
        {
            private readonly Form _form = new Form { Width = 1000, Height = 700 };
            public T Section { get; }

            public SectionHost()
            {
                Section = Plugin().SectionList.OfType<T>().Single();
                Section.Dock = DockStyle.Fill;
                _form.Controls.Add(Section);
                _form.Show();
                // FrmMain is where the background jobs hand back their results.
                SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = _form;
                Section.HasUseStarted = true;
                Section.RefreshTable();
                Application.DoEvents();
            }

            public void Dispose()
            {
                var moving = (System.Collections.ICollection)typeof(TalnoZa.MotionHiddenContainer)
                    .GetField("mhcTimerActivatedList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                WaitFor(() => moving.Count == 0);
                _form.Dispose();
            }
        }

        /// <summary>The Alunos section.</summary>
        private sealed class PupilSectionHost : SectionHost<PupilSectionControl>
        {
        }

        /// <summary>"Cadastrar..." in Visitantes e Acompanhantes: a visitor typed in and confirmed.</summary>
        private static void InsertVisitor(VisitorSectionControl section, long code, string name, int visitorType)
        {
            var input = OpenInsert<VisitorDataInputControl>(section);
            var info = Find<VisitorInfoUserControl>(input);
            info.Code = code;
            info.PersonName = name;
            info.BirthDate = new DateTime(1992, 7, 1);
            info.Gender = "F";
            info.VisitorType = visitorType;
            input.ConfirmButton.PerformClick();
            // The new visitor loads into the edit panel.
            WaitFor(() => section.EditControl != null && Find<VisitorInfoUserControl>(section.EditControl).PersonName == name);
        }

        private static List<string> VisitorNames(params long[] codes)
        {
            return DataObjectRow.DataSource("SELECT PE.NAME FROM VISITOR V INNER JOIN PERSON PE ON PE.ID = V.PERSON_ID WHERE PE.CODE IN (" +
                                            string.Join(",", codes.Select(code => "?")) + ") ORDER BY V.ID", codes.Cast<object>().ToArray())
                                .Tables[0].Rows.Cast<DataRow>().Select(row => (string)row["NAME"]).ToList();
        }

        private static void SelectPupil(PupilSectionControl section, long code)
        {
            var table = Find<DataListView>(section, "dlvTable");
            WaitFor(() => table.Items.Cast<ListViewItem>().Any(item => Convert.ToInt64(((DataRow)item.Tag)["CODE"]) == code));
            table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["CODE"]) == code).Selected = true;
            Application.DoEvents();
        }

        [Fact]
        public void AppLoaderLoadsTheSecretariaAndHandsItOnAsTheFinancesPlugin()
        {
            AppLoader.Instance.LoadPlugins();

            var secretaria = Plugin();
            Assert.Same(secretaria, TeldazoPlugins.Instance.FinancesPlugin);
            Assert.NotNull(secretaria.Icon);
            Assert.True(secretaria.CanAccessModule());
            Assert.Equal(new[]
                         {
                             "Alunos", "Matrículas em Turmas", "Turmas", "Pessoas", "Visitantes e Acompanhantes", "Funcionários", "Atividades",
                             "Fidelidade dos Planos", "Produtos e Serviços", "Descontos", "Convênios", "Exames", "Locais", "Cargos",
                             "Prêmios Fidelidade", "Receitas e Despesas", "Caixas", "Formas de Pagamento", "Planos de Contas",
                             "Notas Fiscais", "Perfis de Acesso", "Relatórios"
                         },
                         secretaria.SectionList.Select(section => section.Name));
            secretaria.DisposeSections();

            var menu = new MenuStrip();
            secretaria.LoadMenu(menu);
            Assert.Equal(new[] { "Abrir Caixa", "Consultar ou Encerrar Caixa", "Operações" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
        }

        [Fact]
        public void APupilIsInsertedThroughTheSectionInput()
        {
            using (var host = new PupilSectionHost())
            {
                var section = host.Section;
                var input = InsertThroughTheSection(section, 501, "João Pereira", new DateTime(1988, 3, 9));
                var info = Find<PupilInfoUserControl>(input);

                var row = DataObjectRow.DataSource("SELECT P.ID, PE.NAME, PE.BIRTH_DATE FROM PUPIL P INNER JOIN PERSON PE ON PE.ID = P.PERSON_ID WHERE PE.CODE = ?", 501L)
                                       .Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("João Pereira", row["NAME"]);
                Assert.Equal(new DateTime(1988, 3, 9), Convert.ToDateTime(row["BIRTH_DATE"]).Date);
                // The new pupil is in the section's list, and the input is cleared for the next.
                Assert.Contains(Find<DataListView>(section, "dlvTable").Items.Cast<ListViewItem>(),
                                item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == Convert.ToInt64(row["ID"]));
                Assert.Equal(string.Empty, info.PersonName);
            }
        }

        [Fact]
        public void APupilIsEnrolledInAPlanFromThePlansSubTable()
        {
            var pupilId = NewPupil("Ana Souza", 601);
            var swimming = NewMonthlyService("NATAÇÃO", "Natação 2x semana", 150m);

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                var section = host.Section;
                SelectPupil(section, 601);

                user.On<DlgPupilSchemeBuilder>(dialog => Find<ToolStrip>(dialog, "toolStrip").Items["tsbInsert"].PerformClick())
                    .On<DlgInsertSubRecord>(dialog =>
                    {
                        Find<ListView>(dialog).Items.Cast<ListViewItem>().Single(item => item.Text == swimming.Description).Selected = true;
                        Find<Button>(dialog, "btOK").PerformClick();
                    })
                    .On<DlgPupilSchemeBuilder>(dialog =>
                    {
                        Find<KurupiTextBox>(dialog, "htbPeriod").SelectItemByText("Mensal");
                        Find<Button>(dialog, "btnConfirm").PerformClick();
                    });
                var plans = Find<SchemeSubTableControl>(section);
                Find<ToolStrip>(plans).Items["btInsert"].PerformClick();

                Assert.Null(user.Error);
                Assert.True(user.Done);
            }

            var plan = DataObjectRow.DataSource("SELECT R.SCHEME_ID, R.STATUS, R.INITIAL_DATE, S.MONTH_PERIOD, S.DESCRIPTION FROM REL_PUPIL_SCHEME R " +
                                                "INNER JOIN SCHEME S ON S.ID = R.SCHEME_ID WHERE R.PUPIL_ID = ?", pupilId).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(Constants.RelPupilSchemeStatus.Enabled, Convert.ToInt32(plan["STATUS"]));
            Assert.Equal(DateTime.Today, Convert.ToDateTime(plan["INITIAL_DATE"]).Date);
            Assert.Equal(1m, Convert.ToDecimal(plan["MONTH_PERIOD"]));
            Assert.Equal("Natação 2x semana", plan["DESCRIPTION"]);
            var item = DataObjectRow.DataSource("SELECT PRODUCT_ID, COST FROM SCHEME_ITEM WHERE SCHEME_ID = ?", plan["SCHEME_ID"]).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(swimming.Id, Convert.ToInt64(item["PRODUCT_ID"]));
            Assert.Equal(150m, Convert.ToDecimal(item["COST"]));
        }

        /// <summary>
        /// "Contrato" in the plans of a pupil who has a namesake: the contract is that pupil's.
        /// </summary>
        [Fact]
        public void TheContractOfAPupilWithANamesakeIsThatPupils()
        {
            NewPupil("Paulo Homônimo", 731);
            var pupilId = NewPupil("Paulo Homônimo", 732);
            object chosen = null;

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                SelectPupil(host.Section, 732);
                user.On<DlgShowContract>(dialog =>
                {
                    chosen = Find<QueryKurupiTextBox>(dialog, "ktbPupilPerson").SelectedValue;
                    dialog.Close();
                });
                Find<ToolStrip>(Find<SchemeSubTableControl>(host.Section)).Items.Cast<ToolStripItem>().Single(item => item.Text == "Contrato").PerformClick();

                Assert.Null(user.Error);
                Assert.True(user.Done);
            }
            Assert.Equal(Person.GetFromPupilId(pupilId).Id, Convert.ToInt64(chosen));
        }

        [Fact]
        public void APaymentIsRecordedFromThePupilSection()
        {
            var pupilId = NewPupil("Carla Mendes", 701);
            var pilates = NewMonthlyService("PILATES", "Pilates 3x semana", 200m);
            var planId = NewPlan(pupilId, pilates, DateTime.Today);
            var money = NewPaymentMethod("Dinheiro");
            var activeCashierId = OpenCashier();
            var since = DateTime.Now.AddSeconds(-1);

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                var section = host.Section;
                SelectPupil(section, 701);

                // A payment is critical: the clerk confirms it with the password every time.
                user.On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog =>
                    {
                        Find<TextBox>(dialog, "txtPassword").Text = "123";
                        Find<Button>(dialog, "btOK").PerformClick();
                    })
                    .On<DlgPupilPayment>(dialog =>
                    {
                        Find<DataKurupiTextBox>(dialog, "htbPaymentMethod").SetSelectedItem("Dinheiro", money);
                        Find<Button>(dialog, "btnConfirm").PerformClick();
                    })
                    .On<DlgConfirmPayment>(dialog =>
                    {
                        // One receipt, on the system printer (the default settings).
                        Find<NumericUpDown>(dialog).Value = 1;
                        Find<Button>(dialog, "btOK").PerformClick();
                    });
                BodyBuilderDatabaseFixture.WithPrintManager(() => section.tlbToolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == "Pagamento").PerformClick());

                Assert.Null(user.Error);
                Assert.True(user.Done);
            }

            var deal = DataObjectRow.DataSource("SELECT D.AMOUNT, D.PAID, D.PAYMENT_METHOD_ID, D.ACTIVE_CASHIER_PAID_ID FROM DEAL D INNER JOIN PUPIL P ON P.PERSON_ID = D.PERSON_ID WHERE P.ID = ?",
                                                pupilId).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(200m, Convert.ToDecimal(deal["AMOUNT"]));
            Assert.Equal(Constants.PayStatus.Paid, Convert.ToInt32(deal["PAID"]));
            Assert.Equal(money, Convert.ToInt64(deal["PAYMENT_METHOD_ID"]));
            Assert.Equal(activeCashierId, Convert.ToInt64(deal["ACTIVE_CASHIER_PAID_ID"]));
            // The plan is paid up to the next month.
            Assert.Equal(DateTime.Today.AddMonths(1), new RelPupilScheme(planId).Pay.Date);
            var receipt = BodyBuilderDatabaseFixture.PrintedPdf(since, "Carla Mendes");
            Assert.Contains("Pilates 3x semana", receipt);
            Assert.Contains("R$ 200,00", receipt);
        }

        [Fact]
        public void AFixedPayDayPastTheMonthsEndFallsOnItsLastDay()
        {
            // Pay day 31 fixed, and a plan paid up to the 10th of the last month with fewer days.
            var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            while (DateTime.DaysInMonth(month.Year, month.Month) == 31)
                month = month.AddMonths(-1);
            var pupilId = NewPupil("Elisa Prado", 703);
            NewPlan(pupilId, NewMonthlyService("YOGA", "Yoga 2x semana", 120m), month.AddDays(9));
            string nextPay = null;
            SingletonPattern<AppRegistry>.Instance.FixedPayDate = true;
            SingletonPattern<AppRegistry>.Instance.FineDay = 31;
            try
            {
                using (var host = new PupilSectionHost())
                using (var user = new SecretariaUser())
                {
                    var section = host.Section;
                    SelectPupil(section, 703);

                    user.On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog =>
                        {
                            Find<TextBox>(dialog, "txtPassword").Text = "123";
                            Find<Button>(dialog, "btOK").PerformClick();
                        })
                        .On<DlgPupilPayment>(dialog =>
                        {
                            nextPay = Find<KurupiTextBox>(dialog, "htbNextPay").Text;
                            Find<Button>(dialog, "btnClose").PerformClick();
                        });
                    section.tlbToolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == "Pagamento").PerformClick();

                    Assert.Null(user.Error);
                    Assert.True(user.Done);
                }
            }
            finally
            {
                SingletonPattern<AppRegistry>.Instance.FixedPayDate = false;
                SingletonPattern<AppRegistry>.Instance.FineDay = 5;
            }

            Assert.Equal(month.AddMonths(1).AddDays(-1).ToString("dd/MM/yyyy"), nextPay);
        }

        /// <summary>
        /// "Outros › Caderneta" on a pupil: an entry changed there with "Alterar" is saved.
        /// </summary>
        [Fact]
        public void AnEntryChangedInTheCadernetaIsSaved()
        {
            var pupilId = NewPupil("Bruna Alves", 705);
            var entry = new PersonMoneyAccount
            {
                PersonId = new Pupil(pupilId).PersonId, Description = "Troco", MoneyValue = 20m, OperationDate = DateTime.Today, EmployeeId = _db.EmployeeId
            };
            entry.Insert();

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                SelectPupil(host.Section, 705);
                user.On<DlgPersonMoneyAccount>(dialog =>
                    {
                        var entries = Find<DataListView>(dialog, "dlvTable");
                        WaitFor(() => entries.Items.Count == 1);
                        entries.Items[0].Selected = true;
                        Find<ToolStrip>(dialog, "tsMenuBar").Items["tsEdit"].PerformClick();
                    })
                    .On<DlgFastInputControlContainer>(dialog =>
                    {
                        Find<TalnoZa.HyperTextBox>(dialog, "htbDescription").Text = "Troco da mensalidade";
                        dialog.InnerControl.ConfirmButton.PerformClick();
                        dialog.Close();
                    })
                    .On<DlgPersonMoneyAccount>(dialog => Find<Button>(dialog, "btOK").PerformClick());
                var others = (ToolStripMenuItem)host.Section.tlbToolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == "Outros");
                others.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Caderneta").PerformClick();

                Assert.Null(user.Error);
                Assert.True(user.Done);
            }

            Assert.Equal("Troco da mensalidade", new PersonMoneyAccount(entry.Id).Description);
        }

        /// <summary>
        /// Abrir Caixa from the module's menu, then Consultar ou Encerrar Caixa; returns the texts
        /// of the messages seen on the way.
        /// </summary>
        private List<string> OpenAndCloseThroughTheMenu(string cashier, long cashierId, string initialAmount, bool withdraw, Action whileOpen = null)
        {
            var menu = new MenuStrip();
            Plugin().LoadMenu(menu);
            using (var user = new SecretariaUser())
            {
                user.On<DlgFastInputControlContainer>(dialog =>
                {
                    Find<QueryKurupiTextBox>(dialog, "htbCashier").SetSelectedItem(cashier, cashierId);
                    Find<KurupiTextBox>(dialog, "htbInitialAmount").Text = initialAmount;
                    dialog.InnerControl.ConfirmButton.PerformClick();
                });
                MenuItem(menu, "Abrir Caixa").PerformClick();
                Assert.Null(user.Error);
                Assert.True(user.Done);

                if (whileOpen != null)
                    whileOpen();

                user.On<DlgCashier>(dialog =>
                    {
                        Find<CheckBox>(dialog, "chbWithdraw").Checked = withdraw;
                        Find<Button>(dialog, "btnClose").PerformClick();
                    })
                    .Answer(DialogResult.Yes)
                    .Answer(DialogResult.OK)
                    .On<DlgCashier>(dialog => Find<Button>(dialog, "btOK").PerformClick());
                MenuItem(menu, "Consultar ou Encerrar Caixa").PerformClick();
                Assert.Null(user.Error);
                Assert.True(user.Done);
                return user.Messages;
            }
        }

        [Fact]
        public void ACashierIsOpenedAndClosedFromTheMenu()
        {
            CloseOpenCashiers();
            var cashierId = NewCashier("Caixa Recepção", 50m);

            long activeCashierId = 0;
            var messages = OpenAndCloseThroughTheMenu("Caixa Recepção", cashierId, "80,00", false, () =>
            {
                var open = DataObjectRow.DataSource("SELECT ID, CASHIER_ID, INITIAL_AMOUNT, FINAL_DATE FROM ACTIVE_CASHIER WHERE EMPLOYEE_ID = ? AND FINAL_DATE IS NULL",
                                                    _db.EmployeeId).Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(cashierId, Convert.ToInt64(open["CASHIER_ID"]));
                Assert.Equal(80m, Convert.ToDecimal(open["INITIAL_AMOUNT"]));
                activeCashierId = Convert.ToInt64(open["ID"]);
                Assert.Equal(activeCashierId, SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId);
            });

            Assert.Equal(new[] { "Tem certeza que deseja encerrar o caixa atual ?", "Caixa encerrado." }, messages);
            var closed = DataObjectRow.DataSource("SELECT FINAL_DATE, FINAL_AMOUNT FROM ACTIVE_CASHIER WHERE ID = ?", activeCashierId).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.NotEqual(DBNull.Value, closed["FINAL_DATE"]);
            Assert.Equal(80m, Convert.ToDecimal(closed["FINAL_AMOUNT"]));
            // The counted money stays in the register for its next session.
            Assert.Equal(80m, new Cashier(cashierId).Amount);
            Assert.Null(SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId);
        }

        [Fact]
        public void AProfileWithoutSecretariaIsRefusedTheModule()
        {
            var profile = NewProfile("Somente Recepção de Visitas");
            var personId = NewEmployeeInProfile("Paula Lima", profile);
            SecretariaDatabaseFixture.LogIn(personId, profile);

            var secretaria = Plugin();
            Assert.False(secretaria.CanAccessModule());
            Assert.Empty(secretaria.SectionList);
        }


        [Fact]
        public void ThePupilInputRefusesACodeOrANameAndBirthDateAlreadyTaken()
        {
            NewPupil("Marcos Dias", 502);

            using (var host = new PupilSectionHost())
            {
                var section = host.Section;
                var input = InsertThroughTheSection(section, 502, "Outro Aluno", new DateTime(1995, 1, 2));
                Assert.Equal("O código preenchido já foi cadastrado para algum outro aluno.", InputMessage(input));

                // NewPupil's birth date: the same person typed again under a free code.
                input = InsertThroughTheSection(section, 503, "Marcos Dias", new DateTime(1990, 5, 17));
                Assert.StartsWith("Já existe outro aluno cadastrado com mesmo nome e data de nascimento.", InputMessage(input));
            }
            Assert.Equal(1, PupilsWithCode(502));
            Assert.Equal(0, PupilsWithCode(503));
        }

        [Fact]
        public void APupilIsNotInsertedWithoutTheInserirPermission()
        {
            var profile = NewProfile("Consulta de Alunos", @"Secretaria\Alunos\Visualizar Seção");
            SecretariaDatabaseFixture.LogIn(NewEmployeeInProfile("Rita Alves", profile), profile);

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                var section = host.Section;
                // Refused, the user is asked for the password of someone allowed, and gives up.
                user.Answer(DialogResult.OK)
                    .On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog => Find<Button>(dialog, "btCancel").PerformClick());
                InsertThroughTheSection(section, 504, "Sem Permissão", new DateTime(1991, 7, 7));

                Assert.Null(user.Error);
                Assert.True(user.Done);
                Assert.StartsWith("Você não tem acesso para realizar tal operação.", user.Messages.Single());
            }
            Assert.Equal(0, PupilsWithCode(504));
        }

        [Fact]
        public void AProfileWithOnlyTheCashiersGetsTheModuleWithThatSectionAlone()
        {
            var profile = NewProfile("Somente Caixas", @"Secretaria\Caixas\Visualizar Seção");
            SecretariaDatabaseFixture.LogIn(NewEmployeeInProfile("Vera Costa", profile), profile);

            var secretaria = Plugin();
            Assert.True(secretaria.CanAccessModule());
            Assert.Equal(new[] { "Caixas" }, secretaria.SectionList.Select(section => section.Name));
        }

        [Fact]
        public void APlanWithoutItemsIsRefusedAndNothingIsSaved()
        {
            var pupilId = NewPupil("Bruno Rocha", 602);

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                var section = host.Section;
                SelectPupil(section, 602);

                user.On<DlgPupilSchemeBuilder>(dialog =>
                    {
                        Find<KurupiTextBox>(dialog, "htbPeriod").SelectItemByText("Mensal");
                        Find<Button>(dialog, "btnConfirm").PerformClick();
                    })
                    .Answer(DialogResult.OK)
                    // The builder stays open for the missing item; the user gives up.
                    .On<DlgPupilSchemeBuilder>(dialog => Find<Button>(dialog, "btnClose").PerformClick());
                Find<ToolStrip>(Find<SchemeSubTableControl>(section)).Items["btInsert"].PerformClick();

                Assert.Null(user.Error);
                Assert.True(user.Done);
                Assert.Equal(new[] { "Você deve cadastrar no mínimo um Item." }, user.Messages);
            }
            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM REL_PUPIL_SCHEME WHERE PUPIL_ID = ?", pupilId)));
        }

        [Fact]
        public void APaymentWithoutAnOpenCashierReopensTheLastCashierUsed()
        {
            CloseOpenCashiers();
            var cashierId = NewCashier("Caixa Tarde", 0m);
            DataObjectRow.ExecuteNonQuery("INSERT INTO ACTIVE_CASHIER (EMPLOYEE_ID, CASHIER_ID, INITIAL_DATE, INITIAL_AMOUNT, FINAL_DATE, FINAL_AMOUNT) VALUES (?, ?, ?, 0, ?, 0)",
                                          _db.EmployeeId, cashierId, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(-1));
            var pupilId = NewPupil("Diego Nunes", 702);
            NewPlan(pupilId, NewMonthlyService("MUSCULAÇÃO", "Musculação livre", 90m), DateTime.Today);
            var money = NewPaymentMethod("Dinheiro Tarde");

            using (var host = new PupilSectionHost())
            using (var user = new SecretariaUser())
            {
                var section = host.Section;
                SelectPupil(section, 702);

                user.On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog =>
                    {
                        Find<TextBox>(dialog, "txtPassword").Text = "123";
                        Find<Button>(dialog, "btOK").PerformClick();
                    })
                    .On<DlgPupilPayment>(dialog =>
                    {
                        Find<DataKurupiTextBox>(dialog, "htbPaymentMethod").SetSelectedItem("Dinheiro Tarde", money);
                        Find<Button>(dialog, "btnConfirm").PerformClick();
                    })
                    .On<DlgConfirmPayment>(dialog =>
                    {
                        Find<NumericUpDown>(dialog).Value = 0;
                        Find<Button>(dialog, "btOK").PerformClick();
                    });
                section.tlbToolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == "Pagamento").PerformClick();

                Assert.Null(user.Error);
                Assert.True(user.Done);
            }

            var session = DataObjectRow.DataSource("SELECT ID, CASHIER_ID FROM ACTIVE_CASHIER WHERE EMPLOYEE_ID = ? AND FINAL_DATE IS NULL", _db.EmployeeId)
                                       .Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(cashierId, Convert.ToInt64(session["CASHIER_ID"]));
            Assert.Equal(Convert.ToInt64(session["ID"]), Convert.ToInt64(DataObjectRow.ExecuteScalar(
                "SELECT D.ACTIVE_CASHIER_PAID_ID FROM DEAL D INNER JOIN PUPIL P ON P.PERSON_ID = D.PERSON_ID WHERE P.ID = ?", pupilId)));
        }

        [Fact]
        public void ASecondCashierIsNotOpenedWhileOneIsOpen()
        {
            OpenCashier();
            var menu = new MenuStrip();
            Plugin().LoadMenu(menu);

            using (var user = new SecretariaUser())
            {
                user.Answer(DialogResult.OK);
                MenuItem(menu, "Abrir Caixa").PerformClick();
                Assert.Null(user.Error);
                Assert.Equal(new[] { "Já existe um caixa aberto para você. Certifique-se de fechá-lo antes de abrir outro." }, user.Messages);
            }
            Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM ACTIVE_CASHIER WHERE EMPLOYEE_ID = ? AND FINAL_DATE IS NULL", _db.EmployeeId)));
        }

        [Fact]
        public void ClosingCountsTheSessionsMovementsAndWithdrawalEmptiesTheRegister()
        {
            CloseOpenCashiers();
            var cashierId = NewCashier("Caixa Noite", 20m);
            var money = NewPaymentMethod("Dinheiro Noite");

            long activeCashierId = 0;
            OpenAndCloseThroughTheMenu("Caixa Noite", cashierId, "100,00", true, () =>
            {
                activeCashierId = SingletonPattern<LastAuthenticatedPerson>.Instance.ActiveCashierId.Value;
                // An income of 45,00 and an expense of 10,00 paid in this session; an unpaid one
                // does not count.
                const string deal = "INSERT INTO DEAL (DESCRIPTION, AMOUNT, OPERATION_TYPE, PAID, DEAL_DATE, PAY_DATE, ACTIVE_CASHIER_PAID_ID, PAYMENT_METHOD_ID) VALUES (?, ?, ?, ?, ?, ?, ?, ?)";
                DataObjectRow.ExecuteNonQuery(deal, "Mensalidade", 45m, (int)Constants.OperationTypes.Entrance, Constants.PayStatus.Paid, DateTime.Now, DateTime.Now, activeCashierId, money);
                DataObjectRow.ExecuteNonQuery(deal, "Material de limpeza", 10m, (int)Constants.OperationTypes.Exit, Constants.PayStatus.Paid, DateTime.Now, DateTime.Now, activeCashierId, money);
                DataObjectRow.ExecuteNonQuery(deal, "Mensalidade futura", 70m, (int)Constants.OperationTypes.Entrance, 0, DateTime.Now, DateTime.Now, activeCashierId, money);
            });

            Assert.Equal(135m, Convert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT FINAL_AMOUNT FROM ACTIVE_CASHIER WHERE ID = ?", activeCashierId)));
            Assert.Equal(0m, new Cashier(cashierId).Amount);
        }

        /// <summary>
        /// Operações, "Gerenciamento de Caixa": picked in the list, today's open session offers "Encerrar" and
        /// a session closed earlier today does not, so its registers are not counted into it a second time.
        /// </summary>
        [Fact]
        public void ASessionClosedEarlierTodayOffersNoClosingInTheCashierManagement()
        {
            CloseOpenCashiers();
            var cashierId = NewCashier("Caixa Madrugada", 0m);
            var closed = new MultipleCashier { MultipleCashierDate = DateTime.Now.AddMinutes(-2), MultipleCashierCloseDate = DateTime.Now.AddMinutes(-1), Closed = 1 };
            closed.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO ACTIVE_CASHIER (EMPLOYEE_ID, CASHIER_ID, INITIAL_DATE, INITIAL_AMOUNT, FINAL_DATE, FINAL_AMOUNT, MULTIPLE_CASHIER_ID) VALUES (?, ?, ?, 0, ?, 40, ?)",
                                          _db.EmployeeId, cashierId, closed.MultipleCashierDate, closed.MultipleCashierCloseDate, closed.Id);
            var open = new MultipleCashier { MultipleCashierDate = DateTime.Now };
            open.Insert();
            DataObjectRow.ExecuteNonQuery("UPDATE ACTIVE_CASHIER SET MULTIPLE_CASHIER_ID = ? WHERE ID = ?", open.Id, OpenCashier());
            var menu = new MenuStrip();
            Plugin().LoadMenu(menu);

            var offered = new List<bool>();
            using (var user = new SecretariaUser())
            {
                user.On<DlgAllCashiers>(dialog =>
                {
                    var sessions = Find<KurupiTextBox>(dialog, "ktbMultipleCashier");
                    var close = Find<Button>(dialog, "btnClose");
                    foreach (var session in new[] { open.Id, closed.Id })
                    {
                        sessions.SelectedItem = sessions.Items.Cast<KurupiTextItem>().Single(item => Convert.ToInt64(item.Tag) == session);
                        offered.Add(close.Visible);
                    }
                    dialog.DialogResult = DialogResult.Cancel;
                });
                ((ToolStripMenuItem)MenuItem(menu, "Operações")).DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Gerenciamento de Caixa").PerformClick();
                Assert.Null(user.Error);
                Assert.True(user.Done);
            }

            Assert.Equal(new[] { true, false }, offered);
        }

        /// <summary>
        /// "Inserir Despesa" in Receitas e Despesas: the dialog stays open for the next expense, and that one,
        /// entered without touching the parcel count, is saved once, as the first one is.
        /// </summary>
        [Fact]
        public void TheNextExpenseEnteredInTheSameDialogIsSavedOnce()
        {
            OpenCashier();
            var money = NewPaymentMethod("Dinheiro Despesas");
            var chart = new ChartOfAccounts { Name = "Despesas Gerais" };
            chart.Insert();

            using (var host = new SectionHost<IncomeExpenseSectionControl>())
            using (var user = new SecretariaUser())
            {
                user.On<Caldazo.Academy.Lib.Sections.Dialogs.DlgFastInputControlContainer>(dialog =>
                {
                    var input = Find<ExpenseInputControl>(dialog);
                    foreach (var expense in new[] { Tuple.Create("Material de limpeza", "30,00"), Tuple.Create("Conta de luz", "120,00") })
                    {
                        Find<TalnoZa.KurupiText.KurupiTextBox>(input, "htbDescription").Text = expense.Item1;
                        Find<TalnoZa.KurupiText.KurupiTextBox>(input, "htbAmount").Text = expense.Item2;
                        Find<TalnoZa.KurupiText.KurupiTextBox>(input, "htbDealDate").Text = DateTime.Today.ToString("dd/MM/yyyy");
                        Find<DataKurupiTextBox>(input, "htbPaymentMethod").SetSelectedItem("Dinheiro Despesas", money);
                        Find<DataKurupiTextBox>(input, "htbChartOfAccounts").SetSelectedItem("Despesas Gerais", chart.Id);
                        input.ConfirmButton.PerformClick();
                    }
                    dialog.DialogResult = DialogResult.Cancel;
                });
                host.Section.tlbToolbar.Items.Cast<ToolStripItem>().Single(item => item.Text == "Inserir Despesa").PerformClick();

                Assert.Null(user.Error);
                Assert.True(user.Done);
            }

            const string deals = "SELECT COUNT(*) FROM DEAL D INNER JOIN EXPENSE E ON E.DEAL_ID = D.ID WHERE D.DESCRIPTION = ? AND D.AMOUNT = ?";
            Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar(deals, "Material de limpeza", 30m)));
            Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar(deals, "Conta de luz", 120m)));
        }

        /// <summary>
        /// Caixas: with a full first page, a register entered in "Cadastrar" gives the list a second page.
        /// </summary>
        [Fact]
        public void ARegisterEnteredPastAFullPageOpensASecondPage()
        {
            using (var host = new SectionHost<CashierSectionControl>())
            {
                // The sections' page size, which the Receitas e Despesas section sets for all of them.
                var rowsPerPage = (int)typeof(Caldazo.Academy.Lib.Sections.TableSectionControl)
                    .GetField("RowsPerPage", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                for (var count = Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM CASHIER")); count < rowsPerPage; count++)
                    NewCashier("Caixa " + count, 0m);
                host.Section.RefreshTable();
                // The section's own page links, below its list.
                var pages = host.Section.Controls.OfType<TalnoZa.Navigation.Pages.LinkPageControl>().Single();
                Assert.Equal(1, pages.PagesCount);

                var input = OpenInsert<CashierInputControl>(host.Section);
                Find<TalnoZa.HyperTextBox>(input, "htbName").Text = "Caixa Extra";
                Find<TalnoZa.HyperTextBox>(input, "htbAmount").Text = "0,00";
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                Assert.Equal(2, pages.PagesCount);
            }
        }

        /// <summary>
        /// "Cadastrar" in Pessoas: a person without a name is refused with the panel's message; with a name the
        /// person is saved, and the panel says so when opened again.
        /// </summary>
        [Fact]
        public void APersonIsEnteredInPessoas()
        {
            using (var host = new SectionHost<IndividualPersonSectionControl>())
            {
                var input = OpenInsert<IndividualPersonDataInputControl>(host.Section);
                var info = Find<PersonInfoUserControl>(input);
                info.Code = 831;
                input.ConfirmButton.PerformClick();
                Application.DoEvents();
                Assert.Equal("É necessário preencher o campo Nome.", InputMessage(input));

                info.PersonName = "Ana Pessoa";
                input.ConfirmButton.PerformClick();
                OpenInsert<IndividualPersonDataInputControl>(host.Section);
                WaitFor(() => InputMessage(input) != null);
                Assert.Equal("'Ana Pessoa' cadastrado com sucesso!", InputMessage(input));
            }
            Assert.Equal("Ana Pessoa", DataObjectRow.ExecuteScalar("SELECT NAME FROM PERSON WHERE CODE = ?", 831));
        }

        /// <summary>
        /// A visitor without a name is refused with the panel's message; two visitors entered one after the
        /// other in the same insert panel are two people, and the panel says the last one was saved.
        /// </summary>
        [Fact]
        public void TwoVisitorsEnteredOneAfterTheOtherAreTwoPeople()
        {
            using (var host = new SectionHost<VisitorSectionControl>())
            {
                var input = OpenInsert<VisitorDataInputControl>(host.Section);
                Find<VisitorInfoUserControl>(input).Code = 810;
                input.ConfirmButton.PerformClick();
                Application.DoEvents();
                Assert.Equal("É necessário preencher o campo Nome.", InputMessage(input));

                InsertVisitor(host.Section, 811, "Lucia Visitante", Constants.VisitorType.Visitor);
                InsertVisitor(host.Section, 812, "Marcos Visitante", Constants.VisitorType.Visitor);

                // The edit panel takes the place of "Cadastrar", which says the last one was saved when opened again.
                OpenInsert<VisitorDataInputControl>(host.Section);
                WaitFor(() => InputMessage(input) != null);
                Assert.Equal("Visitante 'Marcos Visitante' cadastrado com sucesso!", InputMessage(input));
            }
            Assert.Equal(new[] { "Lucia Visitante", "Marcos Visitante" }, VisitorNames(811, 812));
        }

        /// <summary>
        /// Relatórios › Visitantes › "Visitantes" › "Gerar Relatório": the visitors entered today
        /// are listed with their type for today, and not for a period that ends yesterday.
        /// </summary>
        [Fact]
        public void TheVisitorsReportListsTheVisitorsEnteredInItsPeriod()
        {
            using (var host = new SectionHost<VisitorSectionControl>())
            {
                InsertVisitor(host.Section, 821, "Paula Visitante", Constants.VisitorType.Visitor);
                InsertVisitor(host.Section, 822, "Rui Acompanhante", Constants.VisitorType.Companion);
            }

            var reports = Plugin().SectionList.OfType<FinancesReportSectionControl>().Single();
            using (var form = new Form { Width = 1000, Height = 700 })
            using (var user = new SecretariaUser())
            {
                reports.Dock = DockStyle.Fill;
                form.Controls.Add(reports);
                form.Show();
                var page = Find<VisitorsReportPage>(reports);
                Find<TabControl>(reports).SelectedTab = (TabPage)page.Parent;
                Application.DoEvents();
                var link = Find<LinkLabel>(page, "lnkVisitors");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                                 .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                using (var dialog = Application.OpenForms.OfType<ElleFen.Visitors.VisitorsReportDlg>().Single())
                {
                    Func<string> generate = () =>
                    {
                        Find<ToolStrip>(dialog, "toolBar").Items["btGenerateReport"].PerformClick();
                        return System.Net.WebUtility.HtmlDecode((string)typeof(Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase)
                            .GetField("_reportHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                    };
                    var today = generate();
                    Assert.Contains(">Paula Visitante</td><td class=\"commom_cell\">Visitante<", today);
                    Assert.Contains(">Rui Acompanhante</td><td class=\"commom_cell\">Acompanhante<", today);

                    var period = Find<ControlsLib.Date.DateRangeSelector>(dialog);
                    period.StartDate = DateTime.Today.AddDays(-7);
                    period.EndDate = DateTime.Today.AddDays(-1);
                    var untilYesterday = generate();
                    Assert.DoesNotContain("Paula Visitante", untilYesterday);
                    Assert.DoesNotContain("Rui Acompanhante", untilYesterday);
                }
                Assert.Null(user.Error);
            }
        }

        /// <summary>A class of the teacher on Mondays, from start to end, as the class input saves one.</summary>
        private static PupilClass NewPupilClass(string code, long teacherId, TimeSpan start, TimeSpan end, decimal commission)
        {
            var activity = new Activity { Name = "TURMA " + code };
            activity.Insert();
            var level = new ClassLevel { Description = "Nível " + code };
            level.Insert();
            var room = new Room { Description = "Sala " + code };
            room.Insert();
            var pupilClass = new PupilClass
            {
                ActivityId = activity.Id, LevelId = level.Id, RoomId = room.Id, TeacherId = teacherId, Code = code, Status = 1, Vacancies = 10,
                DayOfWeek = 1, InitialTimetable = DateTime.MinValue.Add(start), FinalTimetable = DateTime.MinValue.Add(end), Commission = commission
            };
            pupilClass.Insert();
            return pupilClass;
        }

        [Fact]
        public void TheClassesSectionShowsAClassStartingFivePastTheHourAtThatTime()
        {
            NewPupilClass("T905", _db.EmployeeId, new TimeSpan(9, 5, 0), new TimeSpan(10, 5, 0), 0m);

            using (var host = new SectionHost<PupilClassSectionControl>())
            {
                var table = Find<DataListView>(host.Section, "dlvTable");
                Func<ListViewItem, bool> isT905 = item => (string)((DataRow)item.Tag)["CODE_CORRECT"] == "T905";
                WaitFor(() => table.Items.Cast<ListViewItem>().Any(isT905));
                Assert.Equal("09:05 - 10:05", table.Items.Cast<ListViewItem>().Single(isT905).SubItems["HORARIO"].Text);
            }
        }

        /// <summary>
        /// "Cadastrar" in Turmas: a weekday typed that is not one of the list's days is refused with
        /// the panel's message, and no class is saved.
        /// </summary>
        [Fact]
        public void AClassWithAWeekdayNotInTheListIsRefusedInTurmas()
        {
            var activity = new Activity { Name = "TURMA DIA" };
            activity.Insert();
            var level = new ClassLevel { Description = "Nível Dia" };
            level.Insert();
            var room = new Room { Description = "Sala Dia" };
            room.Insert();

            using (var host = new SectionHost<PupilClassSectionControl>())
            {
                var input = OpenInsert<PupilClassInputControl>(host.Section);
                Find<DataKurupiTextBox>(input, "htbActivity").SetSelectedItem(activity.Name, activity.Id);
                Find<QueryKurupiTextBox>(input, "htbTeacher").SetSelectedItem("caldazo", _db.EmployeeId);
                Find<DataKurupiTextBox>(input, "htbRoom").SetSelectedItem(room.Description, room.Id);
                Find<DataKurupiTextBox>(input, "htbLevel").SetSelectedItem(level.Description, level.Id);
                Find<KurupiTextBox>(input, "htbInitialTimetable").Text = "07:30";
                Find<KurupiTextBox>(input, "htbFinalTimetable").Text = "08:30";
                Find<KurupiTextBox>(input, "htbDayOfWeek").Text = "Segunda";
                Find<KurupiTextBox>(input, "htbVacancies").Text = "10";
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                Assert.Equal("Dia da Semana Inválido!", InputMessage(input));
            }
            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM PUPIL_CLASS WHERE ACTIVITY_ID = ?", activity.Id)));
        }

        [Fact]
        public void TheTeachersCommissionPeriodKeepsTheCentsOfTheRate()
        {
            var pupilId = NewPupil("Caio Ramos", 631);
            var planId = NewPlan(pupilId, NewMonthlyService("FUNCIONAL", "Funcional mensal", 100m), DateTime.Today);
            var schemeItemId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT SI.ID FROM SCHEME_ITEM SI INNER JOIN REL_PUPIL_SCHEME R ON R.SCHEME_ID = SI.SCHEME_ID WHERE R.ID = ?", planId));
            // One teacher earns the same rate on all classes, the other the rate of each class.
            var sameRate = new Employee(Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM EMPLOYEE WHERE PERSON_ID = ?", NewEmployeeInProfile("Lia Professora", AccessProfile.GetAdminId()))))
                { CommissionType = Constants.EmployeeCommissionType.SameOnAllPupilClasses, Commission = 12.5m };
            sameRate.Update();
            var byClass = new Employee(Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM EMPLOYEE WHERE PERSON_ID = ?", NewEmployeeInProfile("Rui Professor", AccessProfile.GetAdminId()))))
                { CommissionType = Constants.EmployeeCommissionType.ByPupilClasses };
            byClass.Update();

            foreach (var pupilClass in new[] { NewPupilClass("C125", sameRate.Id, new TimeSpan(7, 0, 0), new TimeSpan(8, 0, 0), 0m),
                                               NewPupilClass("C075", byClass.Id, new TimeSpan(8, 0, 0), new TimeSpan(9, 0, 0), 7.5m) })
            {
                new RelPupilClass { PupilId = pupilId, PupilClassId = pupilClass.Id, SchemeItemId = schemeItemId }.Insert();
                // As the class input does when a class is saved.
                CommissionManager.UpdatePupilClass(pupilClass.Id, DateTime.Now);
            }

            Assert.Equal(12.5m, Convert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT COMMISSION FROM EMPLOYEE_COMMISSION WHERE EMPLOYEE_ID = ?", sameRate.Id)));
            Assert.Equal(7.5m, Convert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT COMMISSION FROM EMPLOYEE_COMMISSION WHERE EMPLOYEE_ID = ?", byClass.Id)));
        }

        [Fact]
        public void AdjustingARecessFindsTheRecessLocksOfThoseDates()
        {
            var pupilId = NewPupil("Bia Lopes", 621);
            var planId = NewPlan(pupilId, NewMonthlyService("YOGA", "Yoga mensal", 120m), DateTime.Today);
            var start = DateTime.Today.AddDays(10);
            var end = DateTime.Today.AddDays(20);
            // "Trancar" in Trancamento de Plano records each plan's recess lock so.
            SchemeUtil.LockSchemePeriod(start, end, planId, "Recesso", EnumLockMotive.AcademyRecess, _db.EmployeeId);

            // "Ajustar" lists the recess locks to undo: for the same dates, and for dates inside the lock.
            Assert.Equal(planId, Assert.Single(SchemeUtil.GetIntersectedRecessLock(start, end)).RelPupilSchemeIId);
            Assert.Equal(planId, Assert.Single(SchemeUtil.GetIntersectedRecessLock(start.AddDays(2), end.AddDays(-2))).RelPupilSchemeIId);
        }

        /// <summary>
        /// Joining two records of one person (Pessoas › Remover › "Unificar", PersonUtil.Union as
        /// DlgPersonUnion calls it): the removed record's personal trainer moves to the person
        /// that stays.
        /// </summary>
        [Fact]
        public void JoiningTwoPeopleKeepsThePersonalTrainerOfTheRemovedOne()
        {
            var keptPersonId = new Pupil(NewPupil("Rosa Unida", 841)).PersonId;
            var removed = new Person { Name = "Rosa Unida", Code = 842, Gender = "F", BirthDate = new DateTime(1990, 5, 17) };
            removed.Insert();
            var trainer = new PersonalTrainer { PersonId = removed.Id, Status = 1 };
            trainer.Insert();

            Assert.True(PersonUtil.Union(keptPersonId, removed.Id));

            Assert.Equal(keptPersonId, Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT PERSON_ID FROM PERSONAL_TRAINER WHERE ID = ?", trainer.Id)));
        }

        /// <summary>
        /// Joining two people who are both personal trainers folds the two trainers into one: the
        /// plan and the accesses of the trainer removed go to the trainer that stays.
        /// </summary>
        [Fact]
        public void JoiningTwoTrainersMovesThePlanAndAccessesOfTheRemovedOne()
        {
            var kept = new Person { Name = "Caio Unido", Code = 843, Gender = "M", BirthDate = new DateTime(1985, 3, 2) };
            kept.Insert();
            new PersonalTrainer { PersonId = kept.Id, Status = 1 }.Insert();
            var removed = new Person { Name = "Caio Unido", Code = 844, Gender = "M", BirthDate = new DateTime(1985, 3, 2) };
            removed.Insert();
            var trainer = new PersonalTrainer { PersonId = removed.Id, Status = 1 };
            trainer.Insert();
            new RelPersonalTrainerScheme { PersonalTrainerId = trainer.Id }.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO ACCESS_TICKET (PERSON_ID, PERSONAL_TRAINER_ID, TICKET_DATE) VALUES (?, ?, ?)", removed.Id, trainer.Id, DateTime.Now);

            Assert.True(PersonUtil.Union(kept.Id, removed.Id));

            var stays = Assert.Single(PersonalTrainer.SelectListByPerson(kept.Id, null)).Id;
            Assert.Single(RelPersonalTrainerScheme.GetByPersonalTrainer(stays));
            Assert.Equal(1, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM ACCESS_TICKET WHERE PERSONAL_TRAINER_ID = ?", stays)));
        }

        /// <summary>
        /// "Ajustar motivos de pagamento" (PaymentUtil.AdjustPaymentRason on each first parcel) on a
        /// first parcel of two monthly services: the one paid the month before is a renewal, the
        /// other one a change of product.
        /// </summary>
        [Fact]
        public void PaymentReasonIsSetForEachMonthlyServiceOfTheFirstParcel()
        {
            var pupilId = NewPupil("Davi Motivo", 851);
            Product yoga = NewMonthlyService("YOGA MOTIVO", "Yoga motivo", 100m), judo = NewMonthlyService("JUDO MOTIVO", "Judo motivo", 100m);
            var planId = NewPlan(pupilId, yoga, DateTime.Today);
            Func<DateTime, Product[], long> pay = (date, products) =>
            {
                var deal = new Deal { PersonId = new Pupil(pupilId).PersonId, OperationType = 1, Amount = 100m * products.Length, Paid = Constants.PayStatus.Paid,
                                      DealDate = date, PayDate = date, CreateDate = date, RelPupilSchemeId = planId };
                deal.Insert();
                deal.FirstParcelId = deal.Id;
                deal.Update();
                var income = new Income { DealId = deal.Id };
                income.Insert();
                foreach (var product in products)
                    new RelIncomeProduct(null) { IncomeId = income.Id, ProductId = product.Id, Amount = 100m, ProductValue = 100m, Quantity = 1, Period = 1, PeriodStartDate = date }.Insert();
                return deal.Id;
            };
            pay(DateTime.Today.AddDays(-20), new[] { yoga });
            var dealId = pay(DateTime.Today, new[] { yoga, judo });

            PaymentUtil.AdjustPaymentRason(dealId);

            Func<Product, int> reason = product => Convert.ToInt32(DataObjectRow.ExecuteScalar(
                "SELECT RIP.PAYMENT_RASON FROM REL_INCOME_PRODUCT RIP INNER JOIN INCOME I ON I.ID = RIP.INCOME_ID WHERE I.DEAL_ID = ? AND RIP.PRODUCT_ID = ?", dealId, product.Id));
            Assert.Equal(100 + Constants.PaymentRason.Renew, reason(yoga));
            Assert.Equal(100 + Constants.PaymentRason.ChangeProduct, reason(judo));
        }

        /// <summary>
        /// "Atualizar status" of a pupil Off for over 30 days cancels the pupil's loyalty points
        /// (Pontos Fidelidade): once, however often it runs, and updating one pupil leaves another
        /// pupil's cancellation in place.
        /// </summary>
        [Fact]
        public void UpdatingTheStatusOfInactivePupilsCancelsEachOnesLoyaltyPointsOnce()
        {
            Func<long, long> inactiveWithPoints = pupilId =>
            {
                var pupil = new Pupil(pupilId) { Status = Constants.PupilStatus.Off };
                pupil.Update();
                var credit = new PersonCredit { PersonId = pupil.PersonId, Amount = 100, CreditType = (short)Caldazo.Academy.Lib.EnumsUtil.EnumCreditType.PersonLoyalty };
                credit.Insert();
                return credit.Id;
            };
            long first = NewPupil("Igor Inativo", 611), second = NewPupil("Lia Inativa", 612);
            long firstCredit = inactiveWithPoints(first), secondCredit = inactiveWithPoints(second);

            PupilUtil.UpdatePupilStatus(second);
            PupilUtil.UpdatePupilStatus(first);
            PupilUtil.UpdatePupilStatus(first);

            Func<long, decimal> cancelled = creditId => Convert.ToDecimal(DataObjectRow.ExecuteScalar(
                "SELECT COALESCE(SUM(OPERATION_AMOUNT), 0) FROM PERSON_CREDIT_OPERATION WHERE PERSON_CREDIT_ID = ?", creditId));
            Assert.Equal(-100m, cancelled(firstCredit));
            Assert.Equal(-100m, cancelled(secondCredit));
        }
    }
}
