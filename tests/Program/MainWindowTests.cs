using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.AppContainer;
using Caldazo.Academy.AppContainer.Dialogs;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Backup;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.SubSections;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.SystemSettings;
using Caldazo.Academy.Lib.Util;
using ControlsLib.TreeView;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa;
using TalnoZa.KurupiText;
using TalnoZa.ListView;
using TalnoZa.Messages;
using TalnoZa.Patterns;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Caldazo.Tests.AppContainer
{
    /// <summary>
    /// A database built by the program's own updates, behind the licence check: the plugins are
    /// loaded as FrmMain loads them after the check (the access control plugin's start sets the
    /// device manager the login dialogs ask for readers), and the access profiles are brought up
    /// to date as the program's scheduled permissions task does.
    /// </summary>
    public class MainWindowFixture : IDisposable
    {
        public string ConnectionString { get; }
        public Form MainWindow { get; }

        public MainWindowFixture()
        {
            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(BlebsGen.Generate());

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/mainwindow-" + Guid.NewGuid().ToString("N") + "-" };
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
            typeof(DatabaseUpdater).GetMethod("Initialize", BindingFlags.NonPublic | BindingFlags.Instance)
                                   .Invoke(DatabaseUpdater.Instance, null);
            new DatabaseUpdates().UpdateVersion();
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();

            // FrmMain hands itself to the background helpers before anything else; its screens are
            // made here on a window of the test's own.
            MainWindow = new Form();
            MainWindow.CreateControl();
            SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = MainWindow;
            Caldazo.Academy.Lib.Util.WaitThread.MainForm = MainWindow;

            AppLoader.Instance.LoadPlugins();
            new UpdatePermissionsTask { ProductVersion = Application.ProductVersion }.Execute();

            // The device layer's own window threads are stopped again (Devices.Manager stays set):
            // under Mono a second message loop on the X connection can take the expose event a
            // text box of the screen thread waits for, and the screen thread then waits for good.
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance.Terminate();
        }

        public void Dispose()
        {
            AppLoader.Instance.Plugins?.ForEach(plugin => plugin.Dispose());
            try
            {
                IntelliConnection.ClearAllConnection();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(ConnectionString);
            }
            catch (Exception)
            {
                // A connection a device thread still holds keeps the file; it stays in CALDAZO_DB_DIR.
            }
        }
    }

    public class MainWindowTests : IClassFixture<MainWindowFixture>
    {
        public MainWindowTests(MainWindowFixture db)
        {
        }

        // ----- the user on the screens -----

        /// <summary>
        /// Shows the dialog modally, as FrmMain does, and plays the steps on it: each step waits
        /// until its condition holds and then acts; message boxes on the way are answered with OK
        /// and their texts kept.
        /// </summary>
        private static DialogResult Play(Form dialog, List<string> messages, params Tuple<Func<bool>, Action>[] steps)
        {
            var queue = new Queue<Tuple<Func<bool>, Action>>(steps);
            Exception error = null;
            var timer = new Timer { Interval = 100 };
            var until = DateTime.Now.AddSeconds(30);
            timer.Tick += (sender, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    box.DialogResult = DialogResult.OK;
                    return;
                }
                if (DateTime.Now > until)
                {
                    error = new TimeoutException("A janela não terminou; passos restantes: " + queue.Count);
                    queue.Clear();
                    dialog.Dispose();
                    return;
                }
                if (queue.Count == 0 || !queue.Peek().Item1())
                    return;
                // Acts after the tick: a click may open a message box or a dialog modally, and the
                // timer does not tick again until its handler returns.
                var step = queue.Dequeue();
                until = DateTime.Now.AddSeconds(30);
                dialog.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        step.Item2();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                        queue.Clear();
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                }));
            };
            timer.Start();
            // A screen thread stuck outside its message loop (Mono's X11 layer) never ticks the
            // timer: the run is ended instead of left waiting.
            var watchdog = new System.Threading.Timer(state =>
            {
                Console.Error.WriteLine("MainWindowTests: " + dialog.GetType().Name + " não respondeu em 120 s");
                // The threads' stacks to the output (Mono's SIGQUIT dump), then the process is ended
                // outright: Environment.Exit would wait for the stuck thread.
                System.Diagnostics.Process.Start("kill", "-QUIT " + System.Diagnostics.Process.GetCurrentProcess().Id).WaitForExit();
                Thread.Sleep(2000);
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }, null, 120000, Timeout.Infinite);
            try
            {
                var result = dialog.ShowDialog();
                if (error != null)
                    throw new Exception("O passo falhou", error);
                Assert.Empty(queue);
                return result;
            }
            finally
            {
                watchdog.Dispose();
                timer.Stop();
                timer.Dispose();
            }
        }

        private static Tuple<Func<bool>, Action> Step(Func<bool> when, Action act)
        {
            return Tuple.Create(when, act);
        }

        private static Tuple<Func<bool>, Action> Step(Action act)
        {
            return Tuple.Create<Func<bool>, Action>(() => true, act);
        }

        private static T Find<T>(Control root, string name = null) where T : Control
        {
            return All(root).OfType<T>().First(c => name == null || c.Name == name);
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

        private static string Message(Control dialog)
        {
            var control = Find<MessageControl>(dialog);
            return control.Visible ? control.Message : null;
        }

        /// <summary>An active employee who may log in, with one access profile.</summary>
        private static long NewUser(string mail, string password, long accessProfileId)
        {
            var person = new Person { Name = "Funcionário " + mail, Code = Person.GetFreeCode(1), Mail = mail };
            person.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO EMPLOYEE (PERSON_ID, OFFICE_ID, STATUS) VALUES (?, ?, ?)", person.Id, 1L, 1);
            DataObjectRow.ExecuteNonQuery("INSERT INTO USER_PASSPORT (PERSON_ID, USER_NAME, PWD, ENCRYPTED, ACCESS_MODE) VALUES (?, ?, ?, ?, ?)", person.Id, mail, password, 0, 1);
            var employeeId = Employee.GetByPersonId(person.Id).Id;
            new RelEmployeeAccessProfile { EmployeeId = employeeId, AccessProfileId = accessProfileId }.Insert();
            return person.Id;
        }

        /// <summary>A profile of the gym's own (ids above 100 are the ones it may edit), with no permissions.</summary>
        private static long NewProfile(string description)
        {
            var profile = new AccessProfile { Description = description, PrefixWord = "" };
            profile.Insert();
            return profile.Id;
        }

        /// <summary>What the login dialogs set on a valid login.</summary>
        private static void LogIn(string userName, long accessProfileId)
        {
            var personId = UserPassport.SelectByUserName(userName).PersonId;
            CurrentUser.Instance.Name = userName;
            CurrentUser.Instance.PersonId = personId;
            CurrentUser.Instance.AccessProfileId = new List<long> { accessProfileId };
            CurrentUser.Instance.SetSessionPermissonPassword(personId, DateTime.Now);
            SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = personId;
        }

        /// <summary>True when no input or sub-table of the dialog is still loading in the background.</summary>
        private static bool Settled(Control dialog)
        {
            var inputLoading = typeof(Caldazo.Academy.Lib.Sections.Inputs.InputControl).GetField("_loading", BindingFlags.NonPublic | BindingFlags.Instance);
            var tableLoading = typeof(SubTableControl).GetField("_loading", BindingFlags.NonPublic | BindingFlags.Instance);
            return All(dialog).OfType<Caldazo.Academy.Lib.Sections.Inputs.InputControl>().All(input => !(bool)inputLoading.GetValue(input))
                   && All(dialog).OfType<SubTableControl>().All(table => !(bool)tableLoading.GetValue(table));
        }

        private static IAppPlugin AccessControlPlugin()
        {
            return AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Controle de Acesso");
        }

        // ----- the jobs -----

        [Fact]
        public void LoginByEmailAndProfileRefusesAWrongPasswordAndLogsInWithTheRightOne()
        {
            // Log off (Ctrl+L) as FrmMain.Login does: every plugin's sections are let go, then the
            // login dialog, then the same module is loaded again.
            var sectionsBefore = AccessControlPlugin().SectionList.ToList();
            AppLoader.Instance.Plugins.ForEach(plugin => plugin.DisposeSections());
            CurrentUser.Instance.Name = null;
            var messages = new List<string>();
            using (var dialog = new DlgLogin { LoginProvider = new DefaultLoginProvider() })
            {
                var email = Find<KurupiTextBox>(dialog, "htbEmail");
                var password = Find<KurupiTextBox>(dialog, "txtPassword");
                var profiles = Find<ListView>(dialog, "lstAccessProfile");
                var ok = Find<Button>(dialog, "btOK");
                var result = Play(dialog, messages,
                    Step(() => Find<Panel>(dialog, "pnlControlArea").Enabled, () =>
                    {
                        email.Text = "caldazo";
                        // Leaving the e-mail box lists the user's access profiles.
                        password.Focus();
                    }),
                    Step(() => profiles.Items.Count > 0, () =>
                    {
                        password.Text = "321";
                        ok.PerformClick();
                    }),
                    Step(() => Message(dialog) != null, () =>
                    {
                        Assert.Equal("Senha inválida ou email incorreto.", Message(dialog));
                        Assert.Null(CurrentUser.Instance.Name);
                        password.Text = "123";
                        ok.PerformClick();
                    }));

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal(new AccessProfile(AccessProfile.GetAdminId()).Description, Assert.Single(profiles.Items.Cast<ListViewItem>()).Text);
            }
            Assert.Equal("caldazo", CurrentUser.Instance.Name);
            Assert.Equal(UserPassport.SelectByUserName("caldazo").PersonId, CurrentUser.Instance.PersonId);
            Assert.Equal(new[] { AccessProfile.GetAdminId() }, CurrentUser.Instance.AccessProfileId);
            Assert.Empty(messages);
            // The module's sections are built anew for the new session.
            Assert.All(sectionsBefore, section => Assert.True(section.IsDisposed));
            var sectionsAfter = AccessControlPlugin().SectionList.ToList();
            Assert.Equal(sectionsBefore.Select(section => section.Name), sectionsAfter.Select(section => section.Name));
            Assert.All(sectionsAfter, section => Assert.False(section.IsDisposed));
        }

        [Fact]
        public void TheSupportUserWithAWrongPasswordIsRefusedBeforeItsPermissionsAreAsked()
        {
            var messages = new List<string>();
            using (var dialog = new DlgLogin { LoginProvider = new DefaultLoginProvider() })
            {
                var email = Find<KurupiTextBox>(dialog, "htbEmail");
                var password = Find<KurupiTextBox>(dialog, "txtPassword");
                var profiles = Find<ListView>(dialog, "lstAccessProfile");
                Func<Form> permissions = () => Application.OpenForms.OfType<DlgIntelliuserPermissions>().FirstOrDefault();
                var result = Play(dialog, messages,
                    Step(() => Find<Panel>(dialog, "pnlControlArea").Enabled, () =>
                    {
                        email.Text = "intelliuser";
                        password.Focus();
                    }),
                    Step(() => profiles.Items.Count > 0, () =>
                    {
                        password.Text = "errada";
                        Find<Button>(dialog, "btOK").PerformClick();
                    }),
                    Step(() => Message(dialog) != null || permissions() != null, () =>
                    {
                        var opened = permissions();
                        if (opened != null)
                            opened.Close();
                        Assert.Null(opened);
                        Assert.Equal("Senha inválida ou email incorreto.", Message(dialog));
                        Find<Button>(dialog, "btCancel").PerformClick();
                    }));

                Assert.Equal(DialogResult.Cancel, result);
            }
        }

        [Fact]
        public void SimpleLoginPicksTheUserFromTheListRefusesAWrongPasswordAndLogsIn()
        {
            var profileId = NewProfile("Recepção simples");
            NewUser("simples@academia.example", "abc", profileId);
            CurrentUser.Instance.Name = null;
            var messages = new List<string>();
            using (var dialog = new DlgLogin2 { LoginProvider = new DefaultLoginProvider() })
            {
                var users = Find<ComboBox>(dialog, "cmbEmail");
                var password = Find<KurupiTextBox>(dialog, "txtPassword");
                var profiles = Find<ListView>(dialog, "lstAccessProfile");
                var ok = Find<Button>(dialog, "btOK");
                Assert.Contains("simples@academia.example", users.Items.Cast<object>().Select(Convert.ToString));
                var result = Play(dialog, messages,
                    Step(() => Find<Panel>(dialog, "pnlControlArea").Enabled, () =>
                    {
                        users.SelectedItem = users.Items.Cast<object>().Single(item => Convert.ToString(item) == "simples@academia.example");
                        password.Focus();
                    }),
                    Step(() => profiles.Items.Count > 0, () =>
                    {
                        password.Text = "123";
                        ok.PerformClick();
                    }),
                    Step(() => Message(dialog) != null, () =>
                    {
                        Assert.Equal("Senha inválida ou email incorreto.", Message(dialog));
                        Assert.Null(CurrentUser.Instance.Name);
                        password.Text = "abc";
                        ok.PerformClick();
                    }));

                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal("simples@academia.example", CurrentUser.Instance.Name);
            Assert.Equal(new[] { profileId }, CurrentUser.Instance.AccessProfileId);
            Assert.Empty(messages);
        }

        [Fact]
        public void ChangedPasswordLogsInAndTheOldOneIsRefused()
        {
            NewUser("troca@academia.example", "antiga", AccessProfile.GetAdminId());
            LogIn("troca@academia.example", AccessProfile.GetAdminId());
            var messages = new List<string>();
            using (var dialog = new DlgAlterPassword())
            {
                var boxes = All(dialog).OfType<HyperTextBox>().ToDictionary(box => box.Name);
                var ok = All(dialog).OfType<Button>().Single(button => button.DialogResult == DialogResult.OK);
                var result = Play(dialog, messages,
                    Step(() =>
                    {
                        boxes["htbPassword"].Text = "errada";
                        boxes["htbNewPassword"].Text = "nova";
                        boxes["htbConfirmNewPassword"].Text = "nova";
                        ok.PerformClick();
                    }),
                    Step(() => messages.Count == 1, () =>
                    {
                        boxes["htbPassword"].Text = "antiga";
                        boxes["htbNewPassword"].Text = "nova";
                        boxes["htbConfirmNewPassword"].Text = "nova";
                        ok.PerformClick();
                    }));
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal(new[] { "Senha antiga inválida!", "Senha alterada com sucesso!" }, messages);
            Assert.True(new DefaultLoginProvider().IsValidLogin("troca@academia.example", "nova"));
            Assert.False(new DefaultLoginProvider().IsValidLogin("troca@academia.example", "antiga"));
        }

        [Fact]
        public void ModuleIsRefusedToAProfileWithoutItsPermissionAndOpenedForTheAdministrator()
        {
            var profileId = NewProfile("Sem módulos");
            NewUser("semmodulo@academia.example", "x", profileId);
            LogIn("semmodulo@academia.example", profileId);
            var messages = new List<string>();
            using (var startup = new FrmStartup { Plugins = AppLoader.Instance.Plugins })
            {
                var modules = Find<ListView>(startup, "lvPlugins");
                var result = Play(startup, messages,
                    Step(() =>
                    {
                        // A double-click on the module opens it.
                        modules.Items.Cast<ListViewItem>().Single(item => item.Text == "Controle de Acesso").Selected = true;
                        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(modules, new object[] { EventArgs.Empty });
                    }),
                    Step(() => messages.Count == 1, () =>
                    {
                        // The refusal leaves the picker open; the user gives up.
                        Assert.True(startup.Visible);
                        Find<Button>(startup, "btCancel").PerformClick();
                    }));
                Assert.Equal(DialogResult.Cancel, result);
            }
            Assert.Equal(new[] { "Você está sem permissão para acessar esse módulo" }, messages);

            // The administrator's profile (id 1) gets the administrator's startup form, as FrmMain chooses.
            LogIn("caldazo", AccessProfile.GetAdminId());
            messages.Clear();
            using (FrmStartup startup = new FrmStartupAdministrator { Plugins = AppLoader.Instance.Plugins })
            {
                var modules = Find<ListView>(startup, "lvPlugins");
                var result = Play(startup, messages,
                    Step(() =>
                    {
                        modules.Items.Cast<ListViewItem>().Single(item => item.Text == "Controle de Acesso").Selected = true;
                        Find<Button>(startup, "btOK").PerformClick();
                    }));
                Assert.Equal(DialogResult.OK, result);
                Assert.Same(AccessControlPlugin(), startup.SelectedPlugin);
            }
            Assert.Empty(messages);
        }

        [Fact]
        public void AdministratorWhoStaysOnTheStartScreenKeepsItsDashboard()
        {
            LogIn("caldazo", AccessProfile.GetAdminId());
            var messages = new List<string>();
            var overview = SingletonPattern<OverviewPluginBridge>.Instance.Manager;
            using (FrmStartup startup = new FrmStartupAdministrator { Plugins = AppLoader.Instance.Plugins })
            {
                Control viewer = null, viewerAfterRefusal = null;
                var result = Play(startup, messages,
                    Step(() =>
                    {
                        viewer = overview.GetDashboards();
                        // Cancelar asks whether to leave the program; the answer is not Yes.
                        Find<Button>(startup, "btCancel").PerformClick();
                    }),
                    Step(() => messages.Count == 1, () =>
                    {
                        Assert.True(startup.Visible);
                        viewerAfterRefusal = overview.GetDashboards();
                        Find<ListView>(startup, "lvPlugins").Items.Cast<ListViewItem>().Single(item => item.Text == "Controle de Acesso").Selected = true;
                        Find<Button>(startup, "btOK").PerformClick();
                    }));
                Assert.Equal(DialogResult.OK, result);
                // The form stayed open with the dashboard it shows.
                Assert.Same(viewer, viewerAfterRefusal);
            }
        }

        [Fact]
        public void SystemSettingIsSavedToTheKeyTableAndReadBack()
        {
            LogIn("caldazo", AccessProfile.GetAdminId());
            var messages = new List<string>();
            using (var dialog = new DlgSystemSettings())
            {
                var pages = Find<ListSectionItemsControl>(dialog);
                var result = Play(dialog, messages,
                    Step(() => pages.Items.Count > 0 && All(dialog).Any(c => c.Name == "GeneralSettingsPage"), () =>
                    {
                        var general = All(dialog).Single(c => c.Name == "GeneralSettingsPage");
                        Find<Control>(general, "htbAcademyName").Text = "Academia Teste";
                        Find<Control>(general, "htbInactivationThreshold").Text = "45";
                        Find<Button>(dialog, "btnConfirm").PerformClick();
                    }));
                Assert.Equal(DialogResult.OK, result);
                // Every page of SystemSettings/Controls is listed (a page that fails to build is left out).
                Assert.Equal(new[] { "Aplicativos", "Configurações de Avaliação Física", "Geral", "Musculação", "Notas Fiscais", "Pagamentos", "Turmas" },
                             pages.Items.Cast<ListSectionItem>().Select(item => item.Title).OrderBy(title => title));
            }
            Assert.Empty(messages);
            Assert.Equal("45", Convert.ToString(DataObjectRow.ExecuteScalar("SELECT KEY_VALUE FROM SYSTEM_KEY_SETTINGS WHERE KEY_NAME = ?", "InactivationThreshold")));
            // As the program reads it at its next start.
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();
            Assert.Equal(45, SingletonPattern<AppRegistry>.Instance.InactivationThreshold);
            Assert.Equal("Academia Teste", AcademyInfo.SelectAll()[0].Name);
        }

        [Fact]
        public void PermissionGivenInTheGeneralAccessProfileEditorOpensTheModule()
        {
            var profileId = NewProfile("Portaria");
            NewUser("portaria@academia.example", "p", profileId);
            LogIn("portaria@academia.example", profileId);
            Assert.False(AccessControlPlugin().CanAccessModule());

            LogIn("caldazo", AccessProfile.GetAdminId());
            var messages = new List<string>();
            using (var dialog = new DlgGeneralAccessProfile())
            {
                var table = Find<DataListView>(dialog, "dlvTable");
                TriStateTreeView tree = null;
                Play(dialog, messages,
                    Step(() => table.Items.Cast<ListViewItem>().Any(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == profileId), () =>
                    {
                        table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == profileId).Selected = true;
                    }),
                    // The user opens the profile's permissions once the profile has loaded.
                    Step(() => Settled(dialog), () => All(dialog).OfType<MotionHiddenContainer>().Single(container => container.InnerControl is UseCaseSubTableControl).Expanded = true),
                    Step(() => (tree = All(dialog).OfType<TriStateTreeView>().FirstOrDefault(t => t.Nodes.Count > 0 && t.Visible && t.IsHandleCreated)) != null
                               && tree.Nodes.Cast<TreeNode>().Any(node => node.Text == "Controle de Acesso"), () =>
                    {
                        tree.Focus();
                        tree.Nodes.Cast<TreeNode>().Single(node => node.Text == "Controle de Acesso").Checked = true;
                    }),
                    Step(() => Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM REL_ACCESS_PROFILE_USE_CASE WHERE ACCESS_PROFILE_ID = ?", profileId)) > 0,
                         () => dialog.Close()));
            }
            Assert.Empty(messages);

            LogIn("portaria@academia.example", profileId);
            Assert.True(AccessControlPlugin().CanAccessModule());
        }

        [Fact]
        public void FirstRunAsksForTheGymNameAndSavesIt()
        {
            // A new database holds the academy with an empty name, which makes FrmMain open the dialog.
            DataObjectRow.ExecuteNonQuery("UPDATE ACADEMY_INFO SET NAME = ? WHERE ID = ?", string.Empty, 1L);
            Assert.Equal(string.Empty, AcademyInfo.SelectAll()[0].Name);

            var messages = new List<string>();
            using (var dialog = new DlgAcademyName())
            {
                var name = Find<TextBox>(dialog, "txtName");
                var ok = Find<Button>(dialog, "btOK");
                var result = Play(dialog, messages,
                    Step(() => ok.PerformClick()),
                    Step(() => messages.Count == 1, () =>
                    {
                        name.Text = "Estúdio Corpo em Forma";
                        ok.PerformClick();
                    }));
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal(new[] { "Informe o nome do estúdio." }, messages);
            Assert.Equal("Estúdio Corpo em Forma", AcademyInfo.SelectAll()[0].Name);
        }

        [Fact]
        public void NotificationsAreListedAndMarkedResolved()
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO NOTIFICATIONS (DESCRIPTION, NATURE, STATUS, NOTIFICATIONS_DATE) VALUES (?, ?, ?, ?)",
                                          "Lista de espera: Pilates 19h", Constants.NotificationsNature.WaitingList, Constants.NotificationsStatus.Waiting, DateTime.Now);
            DataObjectRow.ExecuteNonQuery("INSERT INTO NOTIFICATIONS (DESCRIPTION, NATURE, STATUS, NOTIFICATIONS_DATE) VALUES (?, ?, ?, ?)",
                                          "Já resolvida", Constants.NotificationsNature.Others, Constants.NotificationsStatus.Resolved, DateTime.Now.AddDays(-1));
            // As the status-bar label does before it opens the dialog: what is there now is seen.
            SingletonPattern<AppRegistry>.Instance.LastNotificationId = Notifications.GetMaxId();
            Assert.Equal(Notifications.GetMaxId(), SingletonPattern<AppRegistry>.Instance.LastNotificationId);

            var messages = new List<string>();
            Func<DataGridView, string[]> shown = grid => grid.Rows.Cast<DataGridViewRow>().Select(row => Convert.ToString(((DataRowView)row.DataBoundItem)["DESCRIPTION"])).ToArray();
            using (var dialog = new DlgNotifications())
            {
                var grid = Find<DataGridView>(dialog, "dgvNotifications");
                var result = Play(dialog, messages,
                    Step(() => grid.Rows.Count > 0, () =>
                    {
                        // Resolved ones are left out of the first list.
                        Assert.Equal(new[] { "Lista de espera: Pilates 19h" }, shown(grid));
                        grid.ClearSelection();
                        Find<Button>(dialog, "btResolved").PerformClick();
                    }),
                    Step(() => messages.Count == 1, () =>
                    {
                        grid.Rows[0].Selected = true;
                        Find<Button>(dialog, "btResolved").PerformClick();
                    }),
                    Step(() => grid.Rows.Count == 0, () => Find<Button>(dialog, "btOK").PerformClick()));
                Assert.Equal(DialogResult.OK, result);
            }
            Assert.Equal(new[] { "Selecione alguma notificação" }, messages);
            Assert.Equal(Constants.NotificationsStatus.Resolved,
                         Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT STATUS FROM NOTIFICATIONS WHERE DESCRIPTION = ?", "Lista de espera: Pilates 19h")));
        }

        [Fact]
        public void BackupConfigurationIsKeptAndAMissingFolderRefusedAndPhonesShown()
        {
            var properties = SimpleBackupCopyProvider.Instance.Properties;
            bool online = properties.Online;
            string backupDir = properties.BackupDir;
            TimeSpan time = properties.ScheduleTime;
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "backup-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            try
            {
                var messages = new List<string>();
                using (var dialog = new DlgBackupConfiguration(new Form()))
                {
                    var directory = Find<TextBox>(dialog, "txtDirectory");
                    var ok = Find<Button>(dialog, "btOK");
                    var result = Play(dialog, messages,
                        Step(() =>
                        {
                            Find<CheckBox>(dialog, "chkOnline").Checked = true;
                            directory.Text = folder + "-nao-existe";
                            ok.PerformClick();
                        }),
                        Step(() => messages.Count == 1, () =>
                        {
                            directory.Text = folder;
                            Find<DateTimePicker>(dialog, "dtpTime").Value = DateTime.Today.AddHours(22).AddMinutes(30);
                            ok.PerformClick();
                        }));
                    Assert.Equal(DialogResult.OK, result);
                }
                Assert.Equal(new[] { "Informe uma pasta existente para gravar os backups." }, messages);
                // What the daily backup reads.
                Assert.True(properties.Online);
                Assert.Equal(folder, properties.BackupDir);
                Assert.Equal(new TimeSpan(22, 30, 0), properties.ScheduleTime);

                // Suporte Técnico > Telefones.
                using (var dialog = new DlgPhones())
                {
                    Assert.Equal(DialogResult.OK, Play(dialog, messages, Step(() => Find<Button>(dialog, "btOK").PerformClick())));
                }
            }
            finally
            {
                properties.Online = online;
                if (backupDir != null)
                    properties.BackupDir = backupDir;
                properties.ScheduleTime = time;
                System.IO.Directory.Delete(folder, true);
            }
        }
    }
}
