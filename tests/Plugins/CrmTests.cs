using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Dialogs;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.ScheduleActions;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Wizard;
using CustomerRelationshipPlugin.Dialogs;
using CustomerRelationshipPlugin.Interactions.Editors;
using CustomerRelationshipPlugin.Interactions.Inputs;
using CustomerRelationshipPlugin.Interactions.Items;
using CustomerRelationshipPlugin.Sections;
using CustomerRelationshipPlugin.SendMailWizard;
using CustomerRelationshipPlugin.SendSmsWizard;
using FirebirdSql.Data.FirebirdClient;
using MSDN.Html.Editor;
using SmsApiStub;
using SmtpServerStub;
using TalnoZa.KurupiText;
using TalnoZa.ListView;
using TalnoZa.Patterns;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Caldazo.Tests.Plugins
{
    /// <summary>
    /// A database built by the program's own updates for the customer relationship tests, behind
    /// the licence check: the plugins loaded as FrmMain loads them after it, the use cases given to
    /// the administrator as the permission task does, the default user logged in. The gym's mail
    /// account points at the SMTP stand-in and the SMS gateway setting at the SMS stand-in; this
    /// machine is the background server that sends them. pt-BR, as the program runs.
    /// </summary>
    public class CrmDatabaseFixture : IDisposable
    {
        public const string AcademyMail = "academia@academia.local";
        public const string SmsUser = "academia";
        public const string SmsPassword = "sms123";

        public string ConnectionString { get; }
        public long PersonId { get; }
        public SmtpServer Smtp { get; }
        public SmsApiServer Sms { get; }

        private readonly CultureInfo _oldCulture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo _oldDefaultCulture = CultureInfo.DefaultThreadCurrentCulture;

        public CrmDatabaseFixture()
        {
            var brazil = new CultureInfo("pt-BR");
            Thread.CurrentThread.CurrentCulture = brazil;
            CultureInfo.DefaultThreadCurrentCulture = brazil;
            TestWatchdog.Start("CrmTests", TimeSpan.FromSeconds(170));
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());

            Smtp = new SmtpServer(0);
            Smtp.Start();
            Sms = new SmsApiServer(FreePort(), SmsUser, SmsPassword);
            Sms.Start();
            var userKey = SingletonPattern<AppRegistry>.Instance.UserKey;
            userKey.SetValue("SmsApiUrl", Sms.Url);
            userKey.Flush();

            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/crm-" + Guid.NewGuid().ToString("N") + "-" };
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

            // The gym's mail account and SMS gateway login (SYSTEM_KEY_SETTINGS); its background
            // jobs run on this machine.
            var settings = SingletonPattern<AppRegistry>.Instance;
            settings.Smtp = "127.0.0.1";
            settings.SmtpPort = Smtp.Port;
            settings.Mail = AcademyMail;
            settings.Password = "senha";
            settings.SmsUser = SmsUser;
            settings.SmsPassword = SmsPassword;
            settings.BackgroudServers = "127.0.0.1";
            // Mails per hour: each send round may send what the tests queued, however recent the
            // last round was.
            settings.MailSpeed = 600000;
            DataObjectRow.ExecuteNonQuery("UPDATE ACADEMY_INFO SET NAME = ?", "Academia Teste");

            AppLoader.Instance.LoadPlugins();
            // No turnstiles here: the equipment layer's own GUI threads (its remote message
            // handler) end, as they share Mono's X11 connection with the screens under test.
            Caldazo.Academy.EquipmentIntegrationPlugin.AllDevicesManager.Instance.Terminate();
            new UpdatePermissionsTask { ProductVersion = Application.ProductVersion }.Execute();

            PersonId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT PERSON_ID FROM USER_PASSPORT WHERE USER_NAME = ?", "caldazo"));
            LogIn(PersonId, AccessProfile.GetAdminId());
        }

        public static void LogIn(long personId, long accessProfileId)
        {
            CurrentUser.Instance.Name = "caldazo";
            CurrentUser.Instance.PersonId = personId;
            CurrentUser.Instance.AccessProfileId = new List<long> { accessProfileId };
            CurrentUser.Instance.SetSessionPermissonPassword(personId, DateTime.Now);
            SingletonPattern<LastAuthenticatedPerson>.Instance.PersonId = personId;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _oldCulture;
            CultureInfo.DefaultThreadCurrentCulture = _oldDefaultCulture;
            var userKey = SingletonPattern<AppRegistry>.Instance.UserKey;
            userKey.DeleteValue("SmsApiUrl", false);
            userKey.Flush();
            Smtp.Dispose();
            Sms.Dispose();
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
    /// Ends the test process when a test class runs past its time instead of leaving it hanging:
    /// under Mono's X11 driver a scroll (ScrollWindow, ProcessGraphicsExpose) can wait forever for
    /// an X event that a hidden worker form's message loop (TalnoZa AsynchronousAction) took.
    /// </summary>
    public static class TestWatchdog
    {
        public static void Start(string name, TimeSpan limit)
        {
            new Thread(() =>
            {
                Thread.Sleep(limit);
                Console.Error.WriteLine(name + ": still running after " + limit.TotalSeconds + " s; the process is ended.");
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }) { IsBackground = true, Name = "TestWatchdog" }.Start();
        }
    }

    [CollectionDefinition("Crm")]
    public class CrmDatabaseCollection : ICollectionFixture<CrmDatabaseFixture>
    {
    }

    /// <summary>
    /// Plays the user on the modal windows a click opens: each step waits, on a timer, for its
    /// window to be the one on top, then acts from the message loop. Message boxes are answered
    /// and their texts kept. A step that throws closes the modal windows; Dispose rethrows it.
    /// </summary>
    public sealed class CrmUser : IDisposable
    {
        private readonly Queue<Tuple<Func<bool>, Action>> _steps = new Queue<Tuple<Func<bool>, Action>>();
        private readonly Timer _timer = new Timer { Interval = 150 };
        private readonly Control _invoker = new Control();
        private DateTime _since = DateTime.Now;
        public readonly List<string> Messages = new List<string>();
        private Exception _error;

        public CrmUser()
        {
            _timer.Tick += (sender, e) =>
            {
                if (_steps.Count == 0)
                {
                    // A window left open after the last step fails the test instead of leaving it waiting.
                    if (Top() != null && DateTime.Now - _since > TimeSpan.FromSeconds(30))
                        Stop(new TimeoutException("Aberto sem passo: " + Top().GetType().Name + " " + Top().Text + " " + Describe(Top())));
                    return;
                }
                if (!_steps.Peek().Item1())
                {
                    // A window that never comes fails the test instead of leaving it waiting.
                    if (DateTime.Now - _since > TimeSpan.FromSeconds(30))
                        Stop(new TimeoutException("Esperando: " + _steps.Count + " passos; no topo: " + (Top() == null ? "nada" : Top().GetType().Name + " " + Describe(Top()))));
                    return;
                }
                _since = DateTime.Now;
                // Acts from the message loop, not from the tick: a click may open the next window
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

        private static string Describe(Form form)
        {
            var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(form) : string.Empty;
        }

        /// <summary>
        /// Cancels the open windows from the top down, with their own cancel button where they have
        /// one, from the message loop (a window that asks again on closing does not block the timer).
        /// </summary>
        private void Stop(Exception error)
        {
            if (_error == null)
                _error = error;
            _steps.Clear();
            _since = DateTime.Now;
            _invoker.BeginInvoke(new Action(() =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToList())
                {
                    var cancel = CrmTests.All(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Cancel);
                    if (cancel != null)
                        cancel.PerformClick();
                    else
                        form.DialogResult = DialogResult.Cancel;
                }
            }));
        }

        public bool Done
        {
            get { return _steps.Count == 0; }
        }

        /// <summary>Acts on the window of type T once it is the visible modal one on top.</summary>
        public CrmUser On<T>(Action<T> act) where T : Form
        {
            _steps.Enqueue(Tuple.Create<Func<bool>, Action>(() => Top() is T && !IsMessageBox(Top()), () => act((T)Top())));
            return this;
        }

        /// <summary>Answers the message box on top and keeps its text.</summary>
        public CrmUser Answer(DialogResult answer)
        {
            _steps.Enqueue(Tuple.Create<Func<bool>, Action>(
                () => Top() != null && IsMessageBox(Top()),
                () =>
                {
                    var box = Top();
                    var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
                    var button = CrmTests.All(box).OfType<Button>().FirstOrDefault(b => b.DialogResult == answer);
                    if (button != null)
                        button.PerformClick();
                    else
                        box.DialogResult = answer;
                }));
            return this;
        }

        public static Form Top()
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
            if (_error != null)
                throw new Exception("A step on the screen failed", _error);
        }
    }

    [Collection("Crm")]
    public class CrmTests : IDisposable
    {
        private readonly CrmDatabaseFixture _db;

        public CrmTests(CrmDatabaseFixture db)
        {
            _db = db;
            CrmDatabaseFixture.LogIn(db.PersonId, AccessProfile.GetAdminId());
        }

        public void Dispose()
        {
            Plugin().DisposeSections();
            SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = null;
            WaitThread.MainForm = null;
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
            return AppLoader.Instance.Plugins.Single(plugin => plugin.Name == "Relacionamento com Clientes");
        }

        private static long Count(string sql, params object[] args)
        {
            return Convert.ToInt64(DataObjectRow.ExecuteScalar(sql, args));
        }

        /// <summary>A pupil as the front desk saves one (person and pupil records).</summary>
        private static long NewPupil(string name, string mail = null, string cellphone = null, int status = 0)
        {
            var person = new Person { Name = name, Code = Person.GetFreeCode(1), Gender = "F", Mail = mail, CellPhone = cellphone };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Status = status };
            pupil.Insert();
            return pupil.Id;
        }

        private static long PersonOfPupil(long pupilId)
        {
            return Person.GetFromPupilId(pupilId).Id;
        }

        /// <summary>Clicks the wizard's button with that text (Avançar, Finalizar, ...).</summary>
        private static void Click(Form wizard, string text)
        {
            All(wizard).OfType<Button>().Single(b => b.Text == text).PerformClick();
        }

        [Fact]
        public void AppLoaderLoadsTheCustomerRelationshipAndPersonalTrainerModules()
        {
            AppLoader.Instance.LoadPlugins();

            var names = AppLoader.Instance.Plugins.Select(plugin => plugin.Name).ToList();
            Assert.Contains("Relacionamento com Clientes", names);
            Assert.Contains("Personal Trainer", names);

            var crm = Plugin();
            Assert.NotNull(crm.Icon);
            Assert.True(crm.CanAccessModule());
            Assert.Equal(new[] { "Alunos", "Respostas Padronizadas", "Cadastro de Resultados", "Natureza do Contato", "Fontes de Divulgação", "Formas de Contato", "Envio de Emails" },
                         crm.SectionList.Select(section => section.Name));
            // The pupils are the front desk's section with the contact and promoter panels.
            Assert.IsAssignableFrom<Caldazo.Academy.FinancesPlugin.Sections.PupilSectionControl>(crm.SectionList[0]);

            var menu = new MenuStrip();
            crm.LoadMenu(menu);
            Assert.Equal(new[] { "Ações", "Ajuda" }, menu.Items.Cast<ToolStripItem>().Select(item => item.Text));
        }

        /// <summary>
        /// Runs the send-mail wizard as the "Escrever Novo Email" button does: pupils, review,
        /// "Escrever um email" and the message written in DlgSendMail. The mail is queued, then
        /// the mail idle process sends the queue through the gym's account.
        /// </summary>
        [Fact]
        public void TheSendMailWizardWritesToTheChosenPupilsAndTheMailReachesTheServer()
        {
            var pupilId = NewPupil("Carla Mendes", "carla@alunos.local");
            DlgSendMail sendMail = null;
            using (var mainForm = new Form())
            {
                mainForm.Show();
                // FrmMain is where the mail dialog's progress is shown.
                WaitThread.MainForm = mainForm;

                using (var user = new CrmUser())
                {
                    user.On<DlgWizard>(wizard =>
                        {
                            Find<CheckBox>(wizard, "chkPupil").Checked = true;
                            Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(wizard, "ktbPupil").SetSelectedItem("Carla Mendes", PersonOfPupil(pupilId));
                            Click(wizard, "&Avançar >>");
                        })
                        .On<DlgWizard>(wizard =>
                        {
                            var contacts = Find<ListView>(wizard, "lvContacts");
                            Assert.Equal(new[] { "Carla Mendes" }, contacts.Items.Cast<ListViewItem>().Select(item => item.Text));
                            Click(wizard, "&Avançar >>");
                        })
                        .On<DlgWizard>(wizard => Click(wizard, "&Finalizar"))
                        .On<DlgSendMail>(dialog =>
                        {
                            sendMail = dialog;
                            Find<TextBox>(dialog, "txtSubject").Text = "Aula experimental, $NOME_DO_ALUNO$";
                            Find<HtmlEditorControl>(dialog).InnerHtml = "<p>Venha treinar na $NOME_DA_ACADEMIA$.</p>";
                            Find<Button>(dialog, "btOK").PerformClick();
                        });

                    Assert.Equal(DialogResult.OK, new SendMailConfigData().ShowWizard());
                    WaitFor(() => user.Done);
                    // The wizard leaves its mail dialog undisposed; disposed here, not by the
                    // finalizer after the fonts are gone.
                    if (sendMail != null)
                        sendMail.Dispose();
                }
                WaitFor(() => Count("SELECT COUNT(*) FROM SEND_MAIL WHERE PERSON_ID = ?", PersonOfPupil(pupilId)) == 1);
                // The dialog's worker shows and closes its progress window through the main form;
                // both run before the main form goes.
                var until = DateTime.Now.AddSeconds(2);
                WaitFor(() => DateTime.Now > until && !Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "DlgProgress"));
            }

            SingletonPattern<SendMailIdleProcess>.Instance.SendMails(null);

            var received = _db.Smtp.Messages.Single(m => m.To.Contains("carla@alunos.local"));
            Assert.Equal(CrmDatabaseFixture.AcademyMail, received.From);
            Assert.Equal("Aula experimental, Carla Mendes", received.Header("Subject"));
            Assert.Contains("Venha treinar na Academia Teste.", received.Body);
            Assert.Equal(1, Count("SELECT MAIL_STATUS FROM SEND_MAIL WHERE PERSON_ID = ?", PersonOfPupil(pupilId)));
        }

        /// <summary>
        /// Runs the send-SMS wizard as the module's menu does: pupils, review and the message.
        /// The mail idle process sends the queued message through the SMS gateway.
        /// </summary>
        [Fact]
        public void TheSendSmsWizardQueuesAMessageThatReachesTheGateway()
        {
            var pupilId = NewPupil("Rita Souza", cellphone: "(41) 99876-5432");
            var menu = new MenuStrip();
            Plugin().LoadMenu(menu);
            var sendSms = ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == "Enviar Mensagens de Celular (SMS)");

            using (var user = new CrmUser())
            {
                user.On<DlgWizard>(wizard =>
                    {
                        Find<CheckBox>(wizard, "chkPupil").Checked = true;
                        Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(wizard, "ktbPupil").SetSelectedItem("Rita Souza", PersonOfPupil(pupilId));
                        Click(wizard, "&Avançar >>");
                    })
                    .On<DlgWizard>(wizard =>
                    {
                        Assert.Equal(new[] { "Rita Souza" }, Find<ListView>(wizard, "lvContacts").Items.Cast<ListViewItem>().Select(item => item.Text));
                        Click(wizard, "&Avançar >>");
                    })
                    .On<DlgWizard>(wizard =>
                    {
                        Find<TextBox>(wizard, "txtMessage").Text = "Sua aula experimental e amanha as 10h.";
                        Click(wizard, "&Finalizar");
                    });

                sendSms.PerformClick();
                WaitFor(() => user.Done);
            }
            Assert.Equal(1, Count("SELECT COUNT(*) FROM SEND_SMS WHERE PERSON_ID = ?", PersonOfPupil(pupilId)));

            SingletonPattern<SendMailIdleProcess>.Instance.DoProcess();

            var sent = _db.Sms.Sent.Single(sms => sms.Number == "41998765432");
            Assert.Equal("Sua aula experimental e amanha as 10h.", sent.Text);
            Assert.Equal(1, Count("SELECT SMS_STATUS FROM SEND_SMS WHERE PERSON_ID = ?", PersonOfPupil(pupilId)));
        }

        /// <summary>
        /// The module's pupil section, shown as FrmMain shows a section, with the pupil selected.
        /// </summary>
        private static PupilSectionControl ShowPupil(Form form, long pupilId)
        {
            var section = Plugin().SectionList.OfType<PupilSectionControl>().Single();
            section.Dock = DockStyle.Fill;
            form.Controls.Add(section);
            form.Show();
            SingletonPattern<TalnoZa.Asynchronous.AsynchronousActionManager>.Instance.MainForm = form;
            section.HasUseStarted = true;
            section.RefreshTable();
            var code = Person.GetFromPupilId(pupilId).Code;
            var table = Find<DataListView>(section, "dlvTable");
            WaitFor(() => table.Items.Cast<ListViewItem>().Any(item => Convert.ToInt64(((DataRow)item.Tag)["CODE"]) == code));
            table.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["CODE"]) == code).Selected = true;
            Application.DoEvents();
            return section;
        }

        /// <summary>Edits the queue's item of type TItem (the first of them) and commits it.</summary>
        private static void EditItem<TItem, TEditor>(PersonContactInputControl queue, Action<TEditor> fill)
            where TEditor : Control
        {
            queue.SelectedIndex = queue.Items.FindIndex(item => item is TItem && item.Visible);
            queue.Edit();
            fill(Find<TEditor>(queue));
            Assert.True(queue.CommitSelectedItem());
        }

        /// <summary>
        /// Records a first contact with a pupil through the pupils' contact panel ("Inserir"):
        /// the contact's nature and origin, an interaction taken from the standard replies, a trial
        /// class and a return date, saved with OK.
        /// </summary>
        [Fact]
        public void AContactWithAnInteractionATrialAndAReturnIsRecordedThroughThePupilsContactQueue()
        {
            var pupilId = NewPupil("Bruno Lima", "bruno@alunos.local");
            var nature = new ContactNature { Description = "Visita" };
            nature.Insert();
            var origin = new ContactOrigin { Description = "Indicação" };
            origin.Insert();
            var activity = new Activity { Name = "Natação" };
            activity.Insert();
            new TextInteraction { Description = "Convidado para aula experimental." }.Insert();
            var trialDate = DateTime.Today.AddDays(2).AddHours(10);
            var returnDate = DateTime.Today.AddDays(3).AddHours(9);

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = ShowPupil(form, pupilId);
                using (var user = new CrmUser())
                {
                    user.On<DlgPersonContact>(dialog =>
                    {
                        var queue = Find<PersonContactInputControl>(dialog);
                        // Tall enough for the whole queue: Mono's X11 scrolling (ScrollWindow) can
                        // wait forever for an X event that the hidden worker forms' loops take.
                        dialog.WindowState = FormWindowState.Normal;
                        dialog.SetBounds(0, 0, 1280, 2400);
                        Application.DoEvents();
                        EditItem<PersonContactMainItem, PersonContactMainEditor>(queue, editor =>
                        {
                            Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(editor, "ktbContactNature").SetSelectedItem("Visita", nature.Id);
                            Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(editor, "ktbContactOrigin").SetSelectedItem("Indicação", origin.Id);
                        });
                        EditItem<PersonContactInteractionMainItem, PersonContactInteractionMainEditor>(queue, editor =>
                        {
                            Find<KurupiTextBox>(editor, "ktbContactType").SelectItemByText("Telefone");
                            // "Interações Padrão": the standard reply fills the text.
                            using (var picker = new CrmUser())
                            {
                                picker.On<DlgTextInteraction>(texts => Find<Button>(texts, "btnOk").PerformClick());
                                Find<Button>(editor, "btnTextInteraction").PerformClick();
                            }
                        });
                        EditItem<PersonContactTrialItem, PersonContactTrialEditor>(queue, editor =>
                        {
                            Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(editor, "ktbActivity").SetSelectedItem("Natação", activity.Id);
                            Find<Control>(editor, "htbTrialDate").Text = trialDate.ToString("dd/MM/yyyy HH:mm");
                        });
                        EditItem<PersonContactReturnItem, PersonContactReturnEditor>(queue, editor =>
                            Find<Control>(editor, "htbReturnDate").Text = returnDate.ToString("dd/MM/yyyy HH:mm"));
                        Find<Button>(dialog, "btOK").PerformClick();
                    })
                    // Saving a contact asks the clerk's password every time.
                    .On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog =>
                    {
                        Find<TextBox>(dialog, "txtPassword").Text = "123";
                        Find<Button>(dialog, "btOK").PerformClick();
                    });

                    // The pupil's contact panel refreshes for the selected pupil (as when it is
                    // opened); its "Inserir" opens the contact.
                    section.PersonContactSubTable.RefreshTable();
                    WaitFor(() => section.PersonContactSubTable.PupilId == pupilId);
                    section.PersonContactSubTable.InsertPersonContact();
                    WaitFor(() => user.Done);
                }
            }

            var personId = PersonOfPupil(pupilId);
            var contact = DataObjectRow.SelectSingle("SELECT * FROM PERSON_CONTACT WHERE PERSON_ID = ?", personId);
            Assert.Equal(nature.Id, Convert.ToInt64(contact["CONTACT_NATURE_ID"]));
            Assert.Equal(origin.Id, Convert.ToInt64(contact["CONTACT_ORIGIN_ID"]));
            Assert.Equal(0, Convert.ToInt32(contact["CONTACT_STATUS"]));
            var contactId = Convert.ToInt64(contact["ID"]);
            var interaction = DataObjectRow.SelectSingle("SELECT * FROM CONTACT_INTERACTION WHERE PERSON_CONTACT_ID = ?", contactId);
            // The standard reply's text, as its register keeps it (capitalized).
            Assert.Equal("Convidado para aula experimental.", interaction["CONTENT"].ToString(), ignoreCase: true);
            var trial = DataObjectRow.SelectSingle("SELECT * FROM CONTACT_TRIAL WHERE PERSON_CONTACT_ID = ?", contactId);
            Assert.Equal(activity.Id, Convert.ToInt64(trial["ACTIVITY_ID"]));
            Assert.Equal(trialDate, Convert.ToDateTime(trial["TRIAL_DATE"]));
            var ret = DataObjectRow.SelectSingle("SELECT * FROM CONTACT_RETURN WHERE PERSON_CONTACT_ID = ?", contactId);
            Assert.Equal(returnDate, Convert.ToDateTime(ret["RETURN_DATE"]));
        }

        /// <summary>
        /// Changes an open contact through the pupils' contact panel ("Alterar"): closed with a
        /// positive result and its reason, its interaction, trial and return changed, saved with OK.
        /// </summary>
        [Fact]
        public void ChangingAnOpenContactClosesItAndStoresTheChangedInteractionTrialAndReturn()
        {
            var pupilId = NewPupil("Carlos Dias");
            var nature = new ContactNature { Description = "Telefonema" };
            nature.Insert();
            new ContactMotivation { Description = "Matriculou-se", Status = 0 }.Insert();
            var activity = new Activity { Name = "Pilates" };
            activity.Insert();
            var trialDate = DateTime.Today.AddDays(4).AddHours(8);
            var returnDate = DateTime.Today.AddDays(5).AddHours(17);
            // The open contact as the dialog filed it earlier.
            var ic = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var employeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId;
            var contact = new Caldazo.Academy.Lib.Entities.PersonContact { PersonId = PersonOfPupil(pupilId), ContactDate = DateTime.Today, ContactStatus = 0, ContactNatureId = nature.Id, EmployeeId = employeeId };
            ic.Context.PersonContacts.Add(contact);
            ic.Context.SaveChanges();
            ic.Context.ContactInteractions.Add(new Caldazo.Academy.Lib.Entities.ContactInteraction { PersonContactId = contact.Id, ContactType = 0, ContactDate = DateTime.Today, Content = "Pediu os horários.", EmployeeId = employeeId });
            ic.Context.ContactTrials.Add(new Caldazo.Academy.Lib.Entities.ContactTrial { PersonContactId = contact.Id, TrialDate = DateTime.Today.AddDays(1), ActivityId = activity.Id, EmployeeId = employeeId, Status = 0 });
            ic.Context.ContactReturns.Add(new Caldazo.Academy.Lib.Entities.ContactReturn { PersonContactId = contact.Id, ReturnDate = DateTime.Today.AddDays(2) });
            ic.Context.SaveChanges();
            ic.Free();

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = ShowPupil(form, pupilId);
                using (var user = new CrmUser())
                {
                    user.On<DlgPersonContact>(dialog =>
                    {
                        var queue = Find<PersonContactInputControl>(dialog);
                        dialog.WindowState = FormWindowState.Normal;
                        dialog.SetBounds(0, 0, 1280, 2400);
                        Application.DoEvents();
                        EditItem<PersonContactMainItem, PersonContactMainEditor>(queue, editor =>
                        {
                            Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(editor, "ktbStatus").SelectItemByText("Fechado");
                            Find<TalnoZa.KurupiText.Data.TextBox.QueryKurupiTextBox>(editor, "ktbFinalResult").SelectItemByText("Positivo");
                            Find<KurupiTextBox>(editor, "ktbMotivation").SelectItemByText("Matriculou-se");
                        });
                        EditItem<PersonContactInteractionMainItem, PersonContactInteractionMainEditor>(queue, editor =>
                            Find<TextBox>(editor, "txtContent").Text = "Vem amanhã para a matrícula.");
                        EditItem<PersonContactTrialItem, PersonContactTrialEditor>(queue, editor =>
                            Find<Control>(editor, "htbTrialDate").Text = trialDate.ToString("dd/MM/yyyy HH:mm"));
                        EditItem<PersonContactReturnItem, PersonContactReturnEditor>(queue, editor =>
                            Find<Control>(editor, "htbReturnDate").Text = returnDate.ToString("dd/MM/yyyy HH:mm"));
                        Find<Button>(dialog, "btOK").PerformClick();
                    })
                    .On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog =>
                    {
                        Find<TextBox>(dialog, "txtPassword").Text = "123";
                        Find<Button>(dialog, "btOK").PerformClick();
                    });

                    var contacts = section.PersonContactSubTable;
                    contacts.RefreshTable();
                    var table = Find<DataListView>(contacts, "dlvTable");
                    WaitFor(() => table.Items.Count == 1);
                    All(contacts).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Text == "Alterar").PerformClick();
                    WaitFor(() => user.Done);
                    WaitFor(() => table.Items.Count == 1 && table.Items[0].SubItems["CONTACT_STATUS"].Text == "Fechado");
                    Assert.Equal("Fechado", table.Items[0].SubItems["CONTACT_STATUS"].Text);
                    Assert.Equal("Vem amanhã para a matrícula.", table.Items[0].SubItems["CONTENT_INTERACTIONS"].Text);
                }
            }

            var stored = DataObjectRow.SelectSingle("SELECT * FROM PERSON_CONTACT WHERE ID = ?", contact.Id);
            Assert.Equal(1, Convert.ToInt32(stored["CONTACT_STATUS"]));
            Assert.Equal("Matriculou-se", new ContactMotivation(Convert.ToInt64(stored["CONTACT_MOTIVATION_ID"])).Description);
            Assert.NotEqual(DBNull.Value, stored["FINAL_DATE"]);
            Assert.Equal(trialDate, Convert.ToDateTime(DataObjectRow.ExecuteScalar("SELECT TRIAL_DATE FROM CONTACT_TRIAL WHERE PERSON_CONTACT_ID = ?", contact.Id)));
            Assert.Equal(returnDate, Convert.ToDateTime(DataObjectRow.ExecuteScalar("SELECT RETURN_DATE FROM CONTACT_RETURN WHERE PERSON_CONTACT_ID = ?", contact.Id)));
        }

        /// <summary>
        /// A closed contact opened through "Alterar" and its main item confirmed as it is, saved
        /// with OK, keeps the final date it was closed on.
        /// </summary>
        [Fact]
        public void AClosedContactSavedAgainKeepsTheDateItWasClosedOn()
        {
            var pupilId = NewPupil("Diana Fechada");
            var nature = new ContactNature { Description = "Balcão" };
            nature.Insert();
            var motivation = new ContactMotivation { Description = "Sem interesse", Status = 1 };
            motivation.Insert();
            var closedOn = DateTime.Today.AddDays(-3).AddHours(15);
            var ic = SingletonPattern<AllThingsManager>.Instance.GetIntelliContext();
            var contact = new Caldazo.Academy.Lib.Entities.PersonContact { PersonId = PersonOfPupil(pupilId), ContactDate = DateTime.Today.AddDays(-5), ContactStatus = 1, FinalDate = closedOn,
                                                                          ContactMotivationId = motivation.Id, ContactNatureId = nature.Id, EmployeeId = SingletonPattern<LastAuthenticatedPerson>.Instance.EmployeeId };
            ic.Context.PersonContacts.Add(contact);
            ic.Context.SaveChanges();
            ic.Free();

            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var section = ShowPupil(form, pupilId);
                using (var user = new CrmUser())
                {
                    user.On<DlgPersonContact>(dialog =>
                    {
                        var queue = Find<PersonContactInputControl>(dialog);
                        dialog.WindowState = FormWindowState.Normal;
                        dialog.SetBounds(0, 0, 1280, 2400);
                        Application.DoEvents();
                        EditItem<PersonContactMainItem, PersonContactMainEditor>(queue, editor => { });
                        Find<Button>(dialog, "btOK").PerformClick();
                    })
                    .On<Caldazo.Academy.Lib.Security.DlgBioAuthorization>(dialog =>
                    {
                        Find<TextBox>(dialog, "txtPassword").Text = "123";
                        Find<Button>(dialog, "btOK").PerformClick();
                    });

                    var contacts = section.PersonContactSubTable;
                    contacts.RefreshTable();
                    WaitFor(() => Find<DataListView>(contacts, "dlvTable").Items.Count == 1);
                    All(contacts).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).Single(item => item.Text == "Alterar").PerformClick();
                    WaitFor(() => user.Done);
                }
            }

            Assert.Equal(closedOn, Convert.ToDateTime(DataObjectRow.ExecuteScalar("SELECT FINAL_DATE FROM PERSON_CONTACT WHERE ID = ?", contact.Id)));
        }
    }
}
