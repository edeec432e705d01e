using System;
using System.Collections;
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
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.UserNotification;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Sections.Controls;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Util;
using FirebirdSql.Data.FirebirdClient;
using PersonalTrainerPlugin.Sections;
using PersonalTrainerPlugin.Sections.Controls;
using PersonalTrainerPlugin.Sections.Dialogs;
using PersonalTrainerPlugin.Sections.Inputs;
using TalnoZa.KurupiText;
using TalnoZa.ListView;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Plugins
{
    /// <summary>
    /// A database built by the program's own updates for the personal trainer tests, behind the
    /// licence check (plugins loaded, use cases given to the administrator, the default user
    /// logged in), with the receipt printer a device printer of the equipment layer that keeps
    /// what it prints. pt-BR, as the program runs.
    /// </summary>
    public class PersonalTrainerDatabaseFixture : IDisposable
    {
        public string ConnectionString { get; }
        public long PersonId { get; }
        public ReceiptPrinter Printer { get; } = new ReceiptPrinter();

        private readonly CultureInfo _oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _oldDefaultCulture = CultureInfo.DefaultThreadCurrentCulture;
        private readonly string _oldPrinterReceiptName;

        public PersonalTrainerDatabaseFixture()
        {
            var brazil = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = brazil;
            CultureInfo.DefaultThreadCurrentCulture = brazil;
            TestWatchdog.Start("PersonalTrainerTests", TimeSpan.FromSeconds(170));
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/personal-" + Guid.NewGuid().ToString("N") + "-" };
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            ConnectionString = manager.RemoteConnectionString;
            FbConnection.CreateDatabase(ConnectionString, 16384, true, false);

            IntelliConnection.ClearAllConnection();
            IntelliConnection.PoolingActive = true;
            FactoryManager.ExpandedEnabled = false;
            FactoryManager.Instance.InstallFactory(ConnectionString);
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();
            typeof(DatabaseUpdater).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance)
                                   .Invoke(DatabaseUpdater.Instance, null);
            new DatabaseUpdates().UpdateVersion();
            DataObjectRow.ExecuteNonQuery("UPDATE ACADEMY_INFO SET NAME = ?", "Academia Teste");

            AppLoader.Instance.LoadPlugins();
            new UpdatePermissionsTask { ProductVersion = Application.ProductVersion }.Execute();
            PersonId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT PERSON_ID FROM USER_PASSPORT WHERE USER_NAME = ?", "caldazo"));
            CrmDatabaseFixture.LogIn(PersonId, AccessProfile.GetAdminId());

            // The receipt printer is one of the equipment layer's printers; PrintManager started as
            // FrmMain starts it.
            Devices.Instance.Manager = Printer;
            _oldPrinterReceiptName = AppRegistry.Instance.PrinterReceiptName;
            AppRegistry.Instance.PrinterReceiptName = "ProviderId:1";
            SingletonPattern<PrintManager>.Instance.Initialize();
        }

        public void Dispose()
        {
            AppRegistry.Instance.PrinterReceiptName = _oldPrinterReceiptName ?? string.Empty;
            Devices.Instance.Manager = null;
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

    /// <summary>A printer of the equipment layer (Devices.Manager) that keeps each job's text.</summary>
    public class ReceiptPrinter : IAllDevicesManager
    {
        public readonly List<string> Jobs = new List<string>();

        public event Devices.DelegateTicketUpdated OnTicketUpdated;
        public event Devices.DelegateResultCommand OnResultCommand;

        public void Print(List<PrintPart> printParts, string title, string printerName)
        {
            lock (Jobs)
                Jobs.Add(title + "\n" + string.Concat(printParts.Select(part => part.Text)));
        }

        public int? GetPrinterColumns(string printerName) { return 40; }
        public void RegisterKeyboardObserver(IKeyboardIdentifier keyboardIdentifier) { }
        public void UnregisterKeyboardObserver(IKeyboardIdentifier keyboardIdentifier) { }
        public void AddNotification(NotificationForm frmNotification) { }
        public void FingerPrintLoad(FingerPrint fingerPrint) { }
        public void FingerPrintRemove(FingerPrint fingerPrint) { }
        public List<FingerPrint> FingerPrintCaptute(long code) { return new List<FingerPrint>(); }
        public Dictionary<long, string> GetFingerPrintReaders() { return new Dictionary<long, string>(); }
        public Dictionary<long, string> GetTurnstiles() { return new Dictionary<long, string>(); }
        public long GetPersonByBiometrics(Control parentControl, string provider = "") { return 0; }
        public string SelectBioProvider() { return string.Empty; }
        public void RegisterBioObserver(IBioIdentifier bioObserver) { }
        public void UnregisterBioObserver(IBioIdentifier bioObserver) { }
        public void UnlockTurnstile(long turnstileId) { }
        public void SetTurnstileState(long providerId, TurnstileSituation situation, EnumAccessError message, Hashtable specialFields) { }
    }

    [CollectionDefinition("Personal Trainer")]
    public class PersonalTrainerDatabaseCollection : ICollectionFixture<PersonalTrainerDatabaseFixture>
    {
    }

    [Collection("Personal Trainer")]
    public class PersonalTrainerTests : IDisposable
    {
        private readonly PersonalTrainerDatabaseFixture _db;

        public PersonalTrainerTests(PersonalTrainerDatabaseFixture db)
        {
            _db = db;
            CrmDatabaseFixture.LogIn(db.PersonId, AccessProfile.GetAdminId());
            lock (db.Printer.Jobs)
                db.Printer.Jobs.Clear();
        }

        public void Dispose()
        {
            Plugin().DisposeSections();
            SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = null;
        }

        private static IAppPlugin Plugin()
        {
            if (AppLoader.Instance.Plugins == null)
                AppLoader.Instance.LoadPlugins();
            return AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Personal Trainer");
        }

        private static T Section<T>(Form form) where T : Control
        {
            var section = Plugin().SectionList.OfType<T>().Single();
            section.Dock = DockStyle.Fill;
            form.Controls.Add(section);
            form.Show();
            SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = form;
            ((Caldazo.Academy.Lib.Sections.SectionControl)(Control)section).HasUseStarted = true;
            Application.DoEvents();
            return section;
        }

        private static void ClickTool(Control section, string text)
        {
            CrmTests.All(section).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>())
                    .Single(item => item.Text == text).PerformClick();
        }

        private static void SelectRow(Control section, Func<DataRow, bool> match)
        {
            var table = CrmTests.Find<DataListView>(section, "dlvTable");
            CrmTests.WaitFor(() => table.Items.Cast<ListViewItem>().Any(item => match((DataRow)item.Tag)));
            table.Items.Cast<ListViewItem>().First(item => match((DataRow)item.Tag)).Selected = true;
            Application.DoEvents();
        }

        private static long NewTrainer(string name)
        {
            var person = new Person { Name = name, Code = Person.GetFreeCode(700), Gender = "M" };
            person.Insert();
            var trainer = new PersonalTrainer { PersonId = person.Id, Status = 1 };
            trainer.Insert();
            return trainer.Id;
        }

        private static long NewPupil(string name)
        {
            var person = new Person { Name = name, Code = Person.GetFreeCode(1), Gender = "F" };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Status = 0 };
            pupil.Insert();
            return pupil.Id;
        }

        /// <summary>Credits bought as the payment of a "Créditos para Personal Trainer" product adds them.</summary>
        private static void BuyCredits(long trainerId, decimal quantity)
        {
            var product = new Product { Description = "Créditos", ProductType = Constants.ProductType.CreditPersonalTrainer, Status = 1 };
            PersonCreditUtil.AddCredits(new PersonalTrainer(trainerId).PersonId, product, "Compra de créditos", quantity);
        }

        private static decimal Credits(long trainerId)
        {
            var creditId = PersonCreditUtil.GetPersonCredit(new PersonalTrainer(trainerId).PersonId, EnumCreditType.PersonalTrainerCredit);
            return Convert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT COALESCE(SUM(OPERATION_AMOUNT), 0) FROM PERSON_CREDIT_OPERATION WHERE PERSON_CREDIT_ID = ?", creditId));
        }

        /// <summary>
        /// Relatórios, "Alunos por Promotor": the report of the pupils each promoter brought (the
        /// logged-in employee brought one).
        /// </summary>
        [Fact]
        public void AlunosPorPromotorReportsThePupilsOfThePromoter()
        {
            var pupilId = NewPupil("Aluna Indicada");
            var employeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
            DataObjectRow.ExecuteNonQuery("INSERT INTO REL_PUPIL_EMPLOYEE (PUPIL_ID, EMPLOYEE_ID) VALUES (?, ?)", pupilId, employeeId);

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var link = CrmTests.Find<LinkLabel>(Section<ReportSectionControl>(form), "lnkPupilByPromoter");
                // A LinkLabel has no PerformClick: the click raises LinkClicked for its link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                                 .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                using (var dialog = Application.OpenForms.OfType<ElleFen.Pupils.PupilByPromotersReportDlg>().Single())
                {
                    CrmTests.Find<ToolStrip>(dialog, "toolBar").Items["btGenerateReport"].PerformClick();
                    var html = (string)typeof(Caldazo.Academy.Lib.Sections.Reports.DlgReportRazorBase)
                        .GetField("_reportHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    Assert.Contains("Relatório de Alunos por Promotores", html);
                    Assert.Contains(Person.GetFromPupilId(pupilId).Code + "</td><td class=\"commom_cell\">Aluna Indicada", html);
                }
            }
        }

        /// <summary>
        /// Registers a trainer through the "Personal Trainers" section's insert panel; the new row,
        /// selected in the list, loads into the edit panel (a new trainer has no fingerprints yet).
        /// </summary>
        [Fact]
        public void APersonalTrainerIsRegisteredThroughTheSectionAndLoadsForEditing()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = Section<PersonalTrainerSectionControl>(form);
                var input = CrmTests.All(section).OfType<PersonalTrainerDataInputControl>().First(control => control != section.EditControl);
                // Ctrl+R opens the insert panel.
                section.SolveShortcut(section, new KeyEventArgs(Keys.Control | Keys.R));
                CrmTests.WaitFor(() => input.ConfirmButton.CanSelect);
                var info = CrmTests.Find<PersonalTrainerInfoUserControl>(input);
                info.PersonName = "Marcos Personal";
                info.Code = 900;
                info.Gender = "M";
                info.BirthDate = new DateTime(1985, 3, 2);
                info.Status = 1;
                input.ConfirmButton.PerformClick();

                var personId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PERSON WHERE CODE = ?", 900));
                Assert.True(PersonalTrainer.GetByPersonId(personId).Id > 0);

                section.RefreshTable();
                SelectRow(section, row => Convert.ToInt64(row["CODE"]) == 900);
                var edit = CrmTests.Find<PersonalTrainerInfoUserControl>(section.EditControl);
                CrmTests.WaitFor(() => edit.Code == 900);
                Assert.Equal("Marcos Personal", edit.PersonName);
                Assert.Equal(personId, edit.PersonId);
            }
        }

        /// <summary>Two trainers registered one after the other in the insert panel are two people.</summary>
        [Fact]
        public void TwoTrainersRegisteredOneAfterTheOtherAreTwoPeople()
        {
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = Section<PersonalTrainerSectionControl>(form);
                var input = CrmTests.All(section).OfType<PersonalTrainerDataInputControl>().First(control => control != section.EditControl);
                var info = CrmTests.Find<PersonalTrainerInfoUserControl>(input);
                foreach (var name in new[] { "Rita Personal", "Caio Personal" })
                {
                    // "Cadastrar...".
                    CrmTests.Find<TalnoZa.MotionHiddenContainer>(section, "mhcInsert").Expanded = true;
                    CrmTests.WaitFor(() => input.ConfirmButton.CanSelect);
                    info.PersonName = name;
                    info.Code = name == "Rita Personal" ? 910 : 911;
                    info.Gender = "F";
                    info.BirthDate = new DateTime(1990, 4, 5);
                    info.Status = 1;
                    input.ConfirmButton.PerformClick();
                    // The new trainer loads into the edit panel.
                    CrmTests.WaitFor(() => section.EditControl != null && CrmTests.Find<PersonalTrainerInfoUserControl>(section.EditControl).PersonName == name);
                }
                // The panels' motion (one timer shared by every section) ends before the form goes.
                var moving = (ICollection)typeof(TalnoZa.MotionHiddenContainer).GetField("mhcTimerActivatedList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                CrmTests.WaitFor(() => moving.Count == 0);
            }

            var names = DataObjectRow.DataSource("SELECT PE.NAME FROM PERSONAL_TRAINER T INNER JOIN PERSON PE ON PE.ID = T.PERSON_ID WHERE PE.CODE IN (910, 911) ORDER BY T.ID")
                                     .Tables[0].Rows.Cast<DataRow>().Select(row => (string)row["NAME"]);
            Assert.Equal(new[] { "Rita Personal", "Caio Personal" }, names);
        }

        /// <summary>
        /// A profile that may see the trainers but not give them pupils is refused the "Alunos"
        /// sub-table's insert: it is asked for the password of someone allowed, and gives up.
        /// </summary>
        [Fact]
        public void APupilIsNotGivenToATrainerWithoutTheInserirPermission()
        {
            var trainerId = NewTrainer("Vera Treinadora");
            var profile = new AccessProfile { Description = "Consulta de Personal Trainers" };
            profile.Insert();
            new RelAccessProfileUseCase { AccessProfileId = profile.Id, UseCaseId = new UseCase(@"Personal Trainer\Personal Trainers\Visualizar Seção").Id }.Insert();
            var person = new Person { Name = "Rita Recepção", Code = Person.GetFreeCode(1), Gender = "F" };
            person.Insert();
            var employee = new Employee { PersonId = person.Id, Status = 1 };
            employee.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO REL_EMPLOYEE_ACCESS_PROFILE (EMPLOYEE_ID, ACCESS_PROFILE_ID) VALUES (?, ?)", employee.Id, profile.Id);
            CrmDatabaseFixture.LogIn(person.Id, profile.Id);

            using (var form = new Form { Width = 1000, Height = 700 })
            using (var user = new CrmUser())
            {
                var pupils = CrmTests.Find<PersonalTrainerPlugin.Sections.SubSections.RelPersonalTrainerPupilSubTableControl>(Section<PersonalTrainerSectionControl>(form));
                pupils.Row = PersonalTrainer.SelectRow(trainerId);
                user.Answer(DialogResult.OK)
                    .On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog => CrmTests.Find<Button>(dialog, "btCancel").PerformClick());
                CrmTests.Find<ToolStrip>(pupils).Items["btInsert"].PerformClick();

                Assert.True(user.Done);
                Assert.StartsWith("Você não tem acesso para realizar tal operação.", user.Messages.Single());
            }
            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM REL_PERSONAL_TRAINER_PUPIL WHERE PERSONAL_TRAINER_ID = ?", trainerId)));
        }

        /// <summary>
        /// A closed lesson keeps on the desk the credits it used; only open lessons keep counting.
        /// </summary>
        [Fact]
        public void AClosedLessonShowsOnTheDeskTheCreditsItUsed()
        {
            var trainerId = NewTrainer("Lucas Treinador");
            var start = DateTime.Now.AddHours(-5);
            new PersonalTrainerTicket { PersonalTrainerId = trainerId, StartDate = start, EndDate = start.AddMinutes(50), Credits = 1 }.Insert();

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = Section<PersonalManagerSectionControl>(form);
                section.RefreshTable();
                var table = CrmTests.Find<DataListView>(section, "dlvTable");
                CrmTests.WaitFor(() => table.Items.Cast<ListViewItem>().Any(item => Convert.ToInt64(((DataRow)item.Tag)["PERSONAL_TRAINER_ID"]) == trainerId));
                var lesson = table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["PERSONAL_TRAINER_ID"]) == trainerId);
                Assert.Equal("1", lesson.SubItems[6].Text);
            }
        }

        /// <summary>
        /// The lesson desk (Gerenciamento de Aulas): a trainer's entry registered 70 minutes ago
        /// (the chosen trainer's photo is shown), a pupil registered in the lesson, and the lesson
        /// closed: two credits (each started hour counts) are taken from the trainer and the receipt
        /// is printed with the pupil.
        /// </summary>
        [Fact]
        public void ALessonIsOpenedAndClosedOnTheDeskWithItsCreditsUsedAndItsReceiptPrinted()
        {
            var trainerId = NewTrainer("Paulo Treinador");
            var pupilId = NewPupil("Ana Clara");
            var pupil = Person.GetFromPupilId(pupilId);
            BuyCredits(trainerId, 10);
            var start = DateTime.Now.AddMinutes(-70);
            var photo = new System.Drawing.Bitmap(16, 16);
            System.Drawing.Graphics.FromImage(photo).Clear(System.Drawing.Color.Red);
            PersonPicture.SetPicture(new PersonalTrainer(trainerId).PersonId, photo);
            var shownPhoto = System.Drawing.Color.Empty;

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = Section<PersonalManagerSectionControl>(form);
                using (var user = new CrmUser())
                {
                    user.On<DlgFastInputControlContainer>(dialog =>
                    {
                        var input = (PersonalTrainerTicketInputControl)dialog.InnerControl;
                        CrmTests.Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(input, "ktbPersonalTrainer").SetSelectedItem("Paulo Treinador", trainerId);
                        shownPhoto = ((System.Drawing.Bitmap)input.Picture).GetPixel(80, 60);
                        CrmTests.Find<Control>(input, "ktbStartDate").Text = start.ToString("dd/MM/yyyy HH:mm");
                        input.ConfirmButton.PerformClick();
                        input.CancelButton.PerformClick();
                    });
                    ClickTool(section, "Registrar entrada de Personal Trainer");
                    CrmTests.WaitFor(() => user.Done);
                }
                SelectRow(section, row => Convert.ToInt64(row["PERSONAL_TRAINER_ID"]) == trainerId);

                using (var user = new CrmUser())
                {
                    user.On<DlgPersonalTrainerPresences>(dialog =>
                            CrmTests.All(dialog).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(item => item.Text == "Registrar Aluno em Aula").PerformClick())
                        .On<DlgFastInputControlContainer>(dialog =>
                        {
                            var input = dialog.InnerControl;
                            CrmTests.Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(input, "ktbPupil").SetSelectedItem(pupil.Name + " (" + pupil.Code + ") ", pupilId);
                            input.ConfirmButton.PerformClick();
                            input.CancelButton.PerformClick();
                        })
                        .On<DlgPersonalTrainerPresences>(dialog =>
                        {
                            Assert.Single(CrmTests.Find<DataListView>(dialog, "dlvTable").Items);
                            dialog.Close();
                        });
                    ClickTool(section, "Registrar Aluno em Aula");
                    CrmTests.WaitFor(() => user.Done);
                }

                string shown = null;
                using (var user = new CrmUser())
                {
                    user.On<DlgLessonClose>(dialog =>
                    {
                        shown = dialog.Credits + " " + dialog.PersonName;
                        CrmTests.Find<Button>(dialog, "btnOk").PerformClick();
                    });
                    ClickTool(section, "Fechar a aula do Personal Trainer");
                    CrmTests.WaitFor(() => user.Done);
                }
                Assert.Equal("2 Paulo Treinador", shown);
            }
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), shownPhoto.ToArgb());

            var ticket = DataObjectRow.SelectSingle("SELECT * FROM PERSONAL_TRAINER_TICKET WHERE PERSONAL_TRAINER_ID = ?", trainerId);
            Assert.NotEqual(DBNull.Value, ticket["END_DATE"]);
            Assert.Equal(2, Convert.ToInt32(ticket["CREDITS"]));
            Assert.Equal(8m, Credits(trainerId));

            CrmTests.WaitFor(() => _db.Printer.Jobs.Count > 0);
            var receipt = _db.Printer.Jobs.Single();
            Assert.StartsWith("Aula de Personal Trainer", receipt);
            Assert.Contains("Personal Trainer: Paulo Treinador", receipt);
            // The receipt printer gets the text without accents.
            Assert.Contains("Creditos Consumidos : 2", receipt);
            Assert.Contains(pupil.Code.ToString("d6") + "  Ana Clara", receipt);
        }
    }
}
