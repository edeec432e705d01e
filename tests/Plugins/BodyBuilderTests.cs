using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Inputs;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Interfaces;
using Caldazo.Academy.Lib.Print;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Inputs;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.UserNotification;
using Caldazo.Academy.Lib.Util;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.KurupiText;
using TalnoZa.Patterns;
using TalnoZa.Sections;
using Xunit;

namespace Caldazo.Tests.Plugins
{
    /// <summary>
    /// A database built by the program's own updates, shared by the Musculação and Avaliação
    /// Física tests, with the default user logged in behind the licence check (the tests create
    /// the plugins and their sections as FrmMain does after it) and one pupil. The workout sheets
    /// go to the system printer, as with the default settings (CUPS's PDF queue; see PrintedPdf).
    /// The program runs on Brazilian Windows (its screens parse dd/MM/yyyy dates), so the tests
    /// run in pt-BR.
    /// </summary>
    public class BodyBuilderDatabaseFixture : IDisposable
    {
        public const long PupilCode = 4321;

        public string ConnectionString { get; }
        public long PupilId { get; }
        public long EmployeeId { get; }
        public long ExerciseId { get; }
        private readonly CultureInfo _oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _oldDefaultCulture = CultureInfo.DefaultThreadCurrentCulture;

        public BodyBuilderDatabaseFixture()
        {
            var brazil = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = brazil;
            CultureInfo.DefaultThreadCurrentCulture = brazil;

            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/modules8-" + Guid.NewGuid().ToString("N") + "-" };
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

            // The default user logs in (DlgLogin) and has just confirmed the password.
            var personId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT PERSON_ID FROM USER_PASSPORT WHERE USER_NAME = ?", "caldazo"));
            CurrentUser.Instance.Name = "caldazo";
            CurrentUser.Instance.PersonId = personId;
            CurrentUser.Instance.AccessProfileId = new List<long> { AccessProfile.GetAdminId() };
            CurrentUser.Instance.SetSessionPermissonPassword(personId, DateTime.Now);
            SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = personId;
            EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;

            // A woman of 30 with a teacher, and an exercise of the muscle groups.
            var person = new Person { Name = "Maria da Silva", Code = PupilCode, Gender = "F", BirthDate = DateTime.Today.AddYears(-30).AddDays(-10) };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Status = 0, TeacherEmployeeId = EmployeeId, VisibilityFactor = 100 };
            pupil.Insert();
            PupilId = pupil.Id;
            var group = new GroupMuscle { Name = "PEITORAL" };
            group.Insert();
            var exercise = new Exercise { Name = "SUPINO RETO", GroupMuscleID = group.Id, Status = 1 };
            exercise.Insert();
            ExerciseId = exercise.Id;

            // The modules are loaded and their use cases registered for the administrator, as the
            // program's start does (AppLoader, then the profile update task FrmMain schedules).
            AppLoader.Instance.LoadPlugins();
            SingletonPattern<PermissionManager>.Instance.UpdateAllUseCases();
            CurrentUser.Instance.AccessProfileId = new List<long> { AccessProfile.GetAdminId() };
        }

        /// <summary>
        /// Runs the action with the print manager started as FrmMain starts it, and stops it after.
        /// Under Mono its hidden window is made on the test's thread, whose loop runs the jobs.
        /// </summary>
        public static void WithPrintManager(Action action)
        {
            var manager = SingletonPattern<PrintManager>.Instance;
            var handler = typeof(PrintManager).GetField("_printManagerEventHandle", BindingFlags.NonPublic | BindingFlags.Instance);
            manager.Initialize();
            try
            {
                WaitFor(() => ((Control)handler.GetValue(manager)).IsHandleCreated);
                action();
            }
            finally
            {
                manager.Terminate();
                WaitFor(() => handler.GetValue(manager) == null);
            }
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

        /// <summary>
        /// The text (pdftotext) of a PDF the system printer, CUPS's PDF queue, wrote to ~/PDF since
        /// the given time and that holds the expected text; null if none lands within 30 s.
        /// </summary>
        public static string PrintedPdf(DateTime since, string expected)
        {
            var folder = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "PDF"));
            string text = null;
            WaitFor(() => folder.Exists && (text = folder.GetFiles("*.pdf").Where(file => file.LastWriteTime >= since)
                                                            .Select(file => PdfText(file.FullName)).FirstOrDefault(t => t.Contains(expected))) != null);
            return text;
        }

        private static string PdfText(string file)
        {
            using (var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var text = pdftotext.StandardOutput.ReadToEnd();
                pdftotext.WaitForExit();
                return text;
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

        /// <summary>
        /// Runs the steps one per timer tick while a modal dialog the test opens is up; each step
        /// returns true when it is done. A step that throws, a step not done within 30 s, or a
        /// dialog still open 30 s after the last step closes the open dialogs, and Dispose
        /// rethrows the failure.
        /// </summary>
        public static Driver Drive(params Func<bool>[] steps)
        {
            return new Driver(steps);
        }

        public class Driver : IDisposable
        {
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };
            // Ticks while a step waits in a dialog it opened (the step timer does not tick again meanwhile).
            private readonly System.Windows.Forms.Timer _watchdog = new System.Windows.Forms.Timer { Interval = 500 };
            private readonly Func<bool>[] _steps;
            private int _step;
            private DateTime _since = DateTime.Now;
            private Exception _failure;

            public Driver(Func<bool>[] steps)
            {
                _steps = steps;
                _timer.Tick += (sender, e) =>
                {
                    _timer.Stop();
                    try
                    {
                        if (_step < _steps.Length && _steps[_step]())
                        {
                            _step++;
                            _since = DateTime.Now;
                        }
                    }
                    catch (Exception ex)
                    {
                        Fail(ex);
                    }
                    if (_step < _steps.Length)
                        _timer.Start();
                };
                _watchdog.Tick += (sender, e) =>
                {
                    var open = ModalForms();
                    if ((_step < _steps.Length || open.Count > 0) && DateTime.Now - _since > TimeSpan.FromSeconds(30))
                        Fail(new TimeoutException((_step < _steps.Length ? "Passo " + _step + " não concluído" : "Aberto sem passo") + ": "
                                                  + string.Join(", ", open.Select(f => f.GetType().Name + " '" + f.Text + "'"))));
                };
                _timer.Start();
                _watchdog.Start();
            }

            private static List<Form> ModalForms()
            {
                return Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
            }

            /// <summary>Keeps the first failure, ends the steps and cancels the open dialogs, the top one first.</summary>
            private void Fail(Exception ex)
            {
                _failure = _failure ?? ex;
                _step = _steps.Length;
                _since = DateTime.Now.AddSeconds(-25);
                foreach (var form in Enumerable.Reverse(ModalForms()))
                    form.DialogResult = DialogResult.Cancel;
            }

            public void Dispose()
            {
                _timer.Dispose();
                _watchdog.Dispose();
                if (_failure != null)
                    throw new Exception("A step failed", _failure);
            }
        }
    }

    /// <summary>The host's section area, as FrmMain hands it to a plugin.</summary>
    public class HostSections : ISectionManager
    {
        public Control MainControl { get; } = new Panel();
        public int Index { get; private set; } = -1;
        public void SetSectionIndex(int intIndex) { Index = intIndex; }
    }

    [CollectionDefinition("Modules 8")]
    public class BodyBuilderDatabaseCollection : ICollectionFixture<BodyBuilderDatabaseFixture>
    {
    }

    [Collection("Modules 8")]
    public class BodyBuilderTests
    {
        private readonly BodyBuilderDatabaseFixture _db;

        public BodyBuilderTests(BodyBuilderDatabaseFixture db)
        {
            _db = db;
        }

        private static IAppPlugin Plugin(string name)
        {
            if (AppLoader.Instance.Plugins == null)
                AppLoader.Instance.LoadPlugins();
            return AppLoader.Instance.Plugins.Single(plugin => plugin.Name == name);
        }

        [Fact]
        public void AppLoaderLoadsBothModulesWithTheirSections()
        {
            var bodyBuilder = Plugin("Musculação");
            var assessment = Plugin("Avaliação Física");
            Assert.True(bodyBuilder.CanAccessModule() && assessment.CanAccessModule());
            Assert.NotNull(bodyBuilder.Icon);
            Assert.NotNull(assessment.Icon);

            // FrmMain hands over its section area before it asks for the sections.
            bodyBuilder.SectionManager = new HostSections();
            Assert.Equal(new[] { "Alunos", "Professores", "Configuração de Agendas", "Equipamentos", "Atividades", "Objetivos", "Grupos Musculares",
                                 "Exercícios", "Anamnese", "Séries", "Relatórios", "Treinos Pré-Elaborados", "Perfis de Acesso" },
                         bodyBuilder.SectionList.Select(section => section.Name));
            Assert.Equal(new[] { "Aluno", "Professores", "Relatórios" }, assessment.SectionList.Select(section => section.Name));
            bodyBuilder.DisposeSections();
            assessment.DisposeSections();
        }

        /// <summary>
        /// Runs the action on a Musculação section (Alunos by default), shown as FrmMain shows a section (docked in its area,
        /// in use, its table loaded); the panels' motion (one timer shared by every section) ends before the form goes.
        /// </summary>
        private static void WithPupilSection(Action<Caldazo.Academy.BodyBuilderPlugin.Sections.PupilSectionControl> action)
        {
            WithSection(action);
        }

        private static void WithSection<TSection>(Action<TSection> action) where TSection : Caldazo.Academy.Lib.Sections.TableSectionControl
        {
            var bodyBuilder = Plugin("Musculação");
            bodyBuilder.SectionManager = new HostSections();
            var section = bodyBuilder.SectionList.OfType<TSection>().Single();
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                section.Dock = DockStyle.Fill;
                form.Controls.Add(section);
                form.Show();
                section.HasUseStarted = true;
                section.RefreshTable();
                action(section);
                var moving = (ICollection)typeof(TalnoZa.MotionHiddenContainer).GetField("mhcTimerActivatedList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                BodyBuilderDatabaseFixture.WaitFor(() => moving.Count == 0);
            }
            bodyBuilder.DisposeSections();
        }

        /// <summary>"Cadastrar..." in Musculação's Alunos without a name: the save is refused and the panel says why.</summary>
        [Fact]
        public void ThePupilPanelShowsWhyAPupilWithoutANameIsRefused()
        {
            WithPupilSection(section =>
            {
                BodyBuilderDatabaseFixture.Find<TalnoZa.MotionHiddenContainer>(section, "mhcInsert").Expanded = true;
                var input = BodyBuilderDatabaseFixture.All(section).OfType<PupilDataInputControl>().Single(control => control.InputRole == InputControl.InputRoles.Insert);
                BodyBuilderDatabaseFixture.WaitFor(() => input.ConfirmButton.CanSelect);
                BodyBuilderDatabaseFixture.Find<Caldazo.Academy.Lib.Sections.Controls.PersonInfoUserControl>(input).Code = 4400;
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                var message = BodyBuilderDatabaseFixture.Find<Control>(input, "msgCtrl");
                Assert.True(message.Visible);
                Assert.Equal("É necessário preencher o campo Nome.", message.GetType().GetProperty("Message").GetValue(message));
            });
            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM PERSON WHERE CODE = ?", 4400)));
        }

        /// <summary>
        /// "Grupos Musculares": a group chosen in the list shows in "Alterar..." and is renamed there;
        /// the same group is changed and none is added.
        /// </summary>
        [Fact]
        public void AGroupChosenInTheListIsRenamedInTheEditPanel()
        {
            var group = new GroupMuscle { Name = "DORSAL" };
            group.Insert();
            WithSection<Caldazo.Academy.BodyBuilderPlugin.Sections.GroupsSectionControl>(section =>
            {
                var table = BodyBuilderDatabaseFixture.Find<TalnoZa.ListView.DataListView>(section, "dlvTable");
                BodyBuilderDatabaseFixture.WaitFor(() => table.Items.Count > 0);
                table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == group.Id).Selected = true;
                Application.DoEvents();
                BodyBuilderDatabaseFixture.Find<TalnoZa.MotionHiddenContainer>(section, "mhcEdit").Expanded = true;
                var edit = BodyBuilderDatabaseFixture.All(section).OfType<GroupsInputControl>().Single(control => control.InputDataRow != null);
                BodyBuilderDatabaseFixture.WaitFor(() => edit.ConfirmButton.CanSelect);
                var name = BodyBuilderDatabaseFixture.Find<TalnoZa.HyperTextBox>(edit, "htbName");
                Assert.Equal("DORSAL", name.Text);
                name.Text = "COSTAS";
                edit.ConfirmButton.PerformClick();
                Application.DoEvents();
            });
            Assert.Equal("COSTAS", new GroupMuscle(group.Id).Name);
            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM GROUP_MUSCLE WHERE ID <> ? AND NAME IN ('DORSAL', 'COSTAS')", group.Id)));
        }

        /// <summary>
        /// A workout sheet is made for the pupil (FicheInputControl), an exercise is added to its
        /// training A (TrainingInputControl, as DlgFiche hosts it), the sheet is cloned with the
        /// pupil section's "Clonar" and the clone is printed.
        /// </summary>
        [Fact]
        public void WorkoutSheetIsBuiltClonedAndPrinted()
        {
            long ficheId;
            using (var form = new Form())
            {
                var input = new FicheInputControl { PupilId = _db.PupilId, InputRole = InputControl.InputRoles.Insert, Dock = DockStyle.Fill };
                form.Controls.Add(input);
                form.Show();
                BodyBuilderDatabaseFixture.Find<KurupiTextBox>(input, "ktbFicheName").Text = "HIPERTROFIA";
                var days = BodyBuilderDatabaseFixture.Find<KurupiTextBox>(input, "htbDays");
                days.SelectItemByText(EnumFicheDays.Weeks4.GetDescription());
                input.ConfirmButton.PerformClick();
                Application.DoEvents();

                var fiche = Fiche.SelectByPupil(_db.PupilId).Single(f => f.Name == "HIPERTROFIA");
                Assert.Equal((int)EnumFicheStatus.Next, fiche.Status);
                ficheId = fiche.Id;
            }

            using (var form = new Form())
            {
                var training = new TrainingInputControl { FicheId = ficheId, Dock = DockStyle.Fill };
                form.Controls.Add(training);
                form.Show();
                BodyBuilderDatabaseFixture.Find<KurupiTextBox>(training, "htbTraining").Text = "A";
                ((TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox)BodyBuilderDatabaseFixture.Find<KurupiTextBox>(training, "htbExercise"))
                    .SetSelectedItem("SUPINO RETO (PEITORAL)", _db.ExerciseId);
                BodyBuilderDatabaseFixture.Find<KurupiTextBox>(training, "htbRepeat").Text = "3x12";
                BodyBuilderDatabaseFixture.Find<KurupiTextBox>(training, "htbLoad").Text = "20kg";
                training.ConfirmButton.PerformClick();
                Application.DoEvents();
            }

            var trainingA = Training.GetFromFiche(ficheId).Single();
            Assert.Equal("A", trainingA.Name);
            var rel = RelExerciseTraining.GetFromTraining(trainingA.Id).Single();
            Assert.Equal(_db.ExerciseId, rel.ExerciseId);
            Assert.Equal("3x12", rel.ExerciseRepeat);

            // Alunos › the pupil › Fichas de Treinamento › "Clonar": the sheet to copy is chosen in the dialog,
            // and the new sheet's window opens with the copied exercise.
            WithPupilSection(section =>
            {
                var table = BodyBuilderDatabaseFixture.Find<TalnoZa.ListView.DataListView>(section, "dlvTable");
                BodyBuilderDatabaseFixture.WaitFor(() => table.Items.Count > 0);
                table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["CODE"]) == BodyBuilderDatabaseFixture.PupilCode).Selected = true;
                Application.DoEvents();

                Func<Caldazo.Academy.Lib.Sections.Dialogs.DlgFastInputControlContainer> dialog =
                    () => Application.OpenForms.OfType<Caldazo.Academy.Lib.Sections.Dialogs.DlgFastInputControlContainer>().Single();
                Func<FicheFromPupilUserControl> fromPupil = () => BodyBuilderDatabaseFixture.Find<FicheFromPupilUserControl>(dialog());
                using (BodyBuilderDatabaseFixture.Drive(
                    () =>
                    {
                        ((TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox)fromPupil().HtbPupil).SetSelectedItem("Maria da Silva", _db.PupilId);
                        return true;
                    },
                    () =>
                    {
                        var sheet = fromPupil().HtbFiche.Items.Cast<KurupiTextItem>().FirstOrDefault(item => item.Text.EndsWith("HIPERTROFIA"));
                        if (sheet == null)
                            return false;
                        fromPupil().HtbFiche.SelectedItem = sheet;
                        dialog().InnerControl.ConfirmButton.PerformClick();
                        return true;
                    }))
                {
                    var fiches = BodyBuilderDatabaseFixture.Find<Caldazo.Academy.BodyBuilderPlugin.Sections.SubSections.FicheSubTableControl>(section);
                    BodyBuilderDatabaseFixture.Find<ToolStrip>(fiches).Items.Cast<ToolStripItem>().Single(item => item.Text == "Clonar").PerformClick();
                }

                using (var newSheet = Application.OpenForms.OfType<DlgFiche>().Single())
                {
                    var exercises = BodyBuilderDatabaseFixture.Find<TalnoZa.ListView.DataListView>(newSheet, "dlvTable");
                    BodyBuilderDatabaseFixture.WaitFor(() => exercises.Items.Count > 0);
                    Assert.Equal("SUPINO RETO", ((DataRow)exercises.Items.Cast<ListViewItem>().Single().Tag)["EXERCISE_NAME"]);
                }
            });
            var cloneId = Fiche.SelectByPupil(_db.PupilId).Max(f => f.Id);
            Assert.NotEqual(ficheId, cloneId);
            var clonedTraining = Training.GetFromFiche(cloneId).Single();
            Assert.Equal("A", clonedTraining.Name);
            Assert.Equal(_db.ExerciseId, RelExerciseTraining.GetFromTraining(clonedTraining.Id).Single().ExerciseId);

            // A receipt sent before it to a printer that isn't there fails, and the sheet prints its own parts.
            var since = DateTime.Now.AddSeconds(-1);
            BodyBuilderDatabaseFixture.WithPrintManager(() =>
            {
                SingletonPattern<PrintManager>.Instance.Print("RECIBO PERDIDO", "Recibo", "Impressora Removida");
                new PrintFiche().Print(cloneId, clonedTraining.Id);
            });

            var sheet = BodyBuilderDatabaseFixture.PrintedPdf(since, "3x12");
            Assert.Contains("Maria da Silva", sheet);
            Assert.Contains("SUPINO RETO", sheet);
        }

        /// <summary>
        /// The pupils' numeric keypad set up (here the one keyboard there is): a pupil's code and Enter
        /// typed on it (real X key events) while a window of the program has the focus print the pupil's
        /// sheet, through the keypad manager the module started when it was loaded.
        /// </summary>
        [Fact]
        public void ACodeTypedOnTheKeypadPrintsThePupilsSheet()
        {
            var person = new Person { Name = "Joana Teclado", Code = 4330, Gender = "F", BirthDate = DateTime.Today.AddYears(-25) };
            person.Insert();
            new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Status = 0, TeacherEmployeeId = _db.EmployeeId, VisibilityFactor = 100 }.Insert();
            var since = DateTime.Now.AddSeconds(-1);
            string printed = null;
            SingletonPattern<AppRegistry>.Instance.NumericKeyboardDeviceName = "Teclado do computador";
            try
            {
                using (var form = new Form())
                {
                    form.Show();
                    BodyBuilderDatabaseFixture.WithPrintManager(() =>
                    {
                        Process.Start(new ProcessStartInfo("xdotool", "windowfocus --sync " + form.Handle + " key --delay 50 4 3 3 0 Return") { UseShellExecute = false }).WaitForExit();
                        printed = BodyBuilderDatabaseFixture.PrintedPdf(since, "JOANA TECLADO");
                    });
                }
            }
            finally
            {
                SingletonPattern<AppRegistry>.Instance.NumericKeyboardDeviceName = string.Empty;
            }
            Assert.NotNull(printed);
        }

        /// <summary>
        /// A current sheet of no set duration ("Não informado") renamed in its window (DlgFiche's
        /// FicheInputControl) keeps no expiry, as a new one gets, so the next print does not expire it.
        /// </summary>
        [Fact]
        public void ACurrentSheetWithNoDurationKeepsNoExpiryWhenChanged()
        {
            var fiche = new Fiche { PupilId = _db.PupilId, Name = "LIVRE", Status = (int)EnumFicheStatus.Current, InitialDate = DateTime.Today.AddDays(-3),
                                    ExpirationDate = DateTime.MaxValue, SessionMax = 1000, CreateDate = DateTime.Now };
            fiche.Insert();
            using (var form = new Form())
            {
                var input = new FicheInputControl { InputRole = InputControl.InputRoles.Edit, InputDataRow = Fiche.SelectRow(fiche.Id), Dock = DockStyle.Fill };
                form.Controls.Add(input);
                form.Show();
                BodyBuilderDatabaseFixture.Find<KurupiTextBox>(input, "ktbFicheName").Text = "LIVRE 2";
                input.ConfirmButton.PerformClick();
                Application.DoEvents();
            }
            var saved = new Fiche(fiche.Id);
            Assert.Equal("LIVRE 2", saved.Name);
            Assert.Equal(DateTime.MaxValue.Date, saved.ExpirationDate.Date);
        }

        /// <summary>
        /// The sheet window's grouping button (DlgFiche) groups the last two exercises of a training
        /// and then ungroups them: each keeps its place in the training.
        /// </summary>
        [Fact]
        public void ExercisesGroupedAndUngroupedKeepTheirPlaceInTheTraining()
        {
            var fiche = new Fiche { PupilId = _db.PupilId, Name = "CIRCUITO", Status = (int)EnumFicheStatus.Next };
            fiche.Insert();
            var training = new Training { FicheId = fiche.Id, Name = "A" };
            training.Insert();
            var ids = Enumerable.Range(1, 3).Select(order =>
            {
                var rel = new RelExerciseTraining { TrainingId = training.Id, ExerciseId = _db.ExerciseId, ExerciseOrder = order, ExerciseRepeat = order + "x10" };
                rel.Insert();
                return (int)rel.ID;
            }).ToArray();
            Func<string> orders = () => string.Join(" ", RelExerciseTraining.GetFromTraining(training.Id).OrderBy(rel => rel.ID)
                                                                              .Select(rel => rel.ExerciseOrder + "/" + rel.ExerciseSubOrder));

            RelExerciseTraining.GroupExercises(new[] { ids[1], ids[2] });
            Assert.Equal("1/ 2/1 2/2", orders());

            RelExerciseTraining.UngroupExercises(new[] { ids[1], ids[2] });
            Assert.Equal("1/ 2/ 3/", orders());
        }
    }
}
