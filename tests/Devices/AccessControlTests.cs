using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.AccessControl.Providers.Simul;
using Caldazo.Academy.AccessControlPlugin.Sections;
using Caldazo.Academy.AppContainer.Plugin;
using Caldazo.Academy.AppContainerShareLib.Plugin;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Dialogs;
using Caldazo.Academy.EquipmentIntegrationPlugin;
using Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Simul;
using Caldazo.Academy.EquipmentIntegrationPlugin.Sections;
using Caldazo.Academy.EquipmentIntegrationPlugin.Turnstile;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.FingerprintReader;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Sections.Reports;
using Caldazo.Academy.Lib.Util;
using ElleFen.Persons;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.DeviceLayer
{
    /// <summary>
    /// A database built by the program's updates, with a station that drives its own devices: the
    /// "Simulador" turnstile, a "Simulador Biométrico" reader whose action releases that
    /// turnstile, and a "Teclado Numérico Padrão" keypad named as the keyboard hook names this
    /// machine's keyboard. The plugins are loaded as the program loads them, which starts the
    /// device layer.
    /// </summary>
    public class DevicesFixture : IDisposable
    {
        public string ConnectionString { get; }
        public long TurnstileId { get; }
        public long ReaderId { get; }
        public long ProductId { get; }
        public long PrinterId { get; }
        /// <summary>The generic printer's port: a file here, as a device file or a shared printer is.</summary>
        public string PrinterPort { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "impressora-" + Guid.NewGuid().ToString("N") + ".txt");
        /// <summary>The ambient transaction the thread that loaded the plugins was left with.</summary>
        public System.Transactions.Transaction AmbientTransactionAfterStart { get; }

        public DevicesFixture()
        {
            // DatabaseUpdater is a per-process singleton bound to the first database it met; this
            // class gets its own, so a fresh updater is made for it.
            var updater = typeof(DatabaseUpdater).GetField("mobjSingleton", BindingFlags.NonPublic | BindingFlags.Static);
            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/devices-" + Guid.NewGuid().ToString("N") + "-" };
            // As Program.Main does before any screen is built.
            TalnoZa.Security.Registration.Instance.SetRegistration(Caldazo.Academy.Lib.Security.BlebsGen.Generate());
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            ConnectionString = manager.RemoteConnectionString;
            FbConnection.CreateDatabase(ConnectionString, 16384, true, false);
            IntelliConnection.PoolingActive = true;
            FactoryManager.ExpandedEnabled = false;
            FactoryManager.Instance.InstallFactory(ConnectionString);
            updater.SetValue(null, Activator.CreateInstance(typeof(DatabaseUpdater), true));
            new DatabaseUpdates().UpdateVersion();
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();

            // This station is the remote-control server, on a free port of this machine.
            SingletonPattern<AppRegistry>.Instance.RemoteServerAddress = "127.0.0.1";
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            SingletonPattern<AppRegistry>.Instance.RemoteServerPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();

            // PROVIDER_CLASS as the settings screens write it: the assembly's path in the program
            // folder, then the type.
            var equipmentPath = System.IO.Path.GetFileName(typeof(TurnstileSimulator).Assembly.Location);
            TurnstileId = Insert("TURNSTILE", "PROVIDER_NAME, ADDRESS, PROVIDER_CLASS, MODEL_NAME, STATUS, MANAGER_MODE, ACTION",
                                 "Catraca Recepcao", "127.0.0.1", equipmentPath + ";" + typeof(TurnstileSimulator).FullName, "Simulador", 1, 0, "");
            ReaderId = Insert("FINGERPRINT_READER", "PROVIDER_NAME, ADDRESS, PROVIDER_CLASS, MODEL_NAME, STATUS, MANAGER_MODE, ACTION",
                              "Leitor Recepcao", "127.0.0.1", equipmentPath + ";Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Simul.FingerPrintSimulator",
                              "Simulador Biométrico", 1, 0, "AccessTurnstile:" + TurnstileId);
            Insert("KEYBOARD", "PROVIDER_NAME, ADDRESS, PROVIDER_CLASS, MODEL_NAME, STATUS, MANAGER_MODE, PROVIDER_DATA",
                   "Teclado Recepcao", "127.0.0.1", equipmentPath + ";Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Keyboard.KeyboardProvider",
                   "Teclado Numérico Padrão", 1, 0, "Teclado do computador");
            PrinterId = Insert("PRINTER", "PROVIDER_NAME, ADDRESS, PROVIDER_CLASS, MODEL_NAME, STATUS, MANAGER_MODE, PROVIDER_DATA",
                               "Impressora Recepcao", "127.0.0.1", equipmentPath + ";Caldazo.Academy.EquipmentIntegrationPlugin.Providers.GenericPrinter.GenericPrinterProvider",
                               "Impressora Genérica", 1, 0, PrinterPort + ";40;false;0;false");

            // A plan whose product is released at any time (no category schedule).
            var activityId = Insert("ACTIVITY", "NAME, PHYSICAL_ASSESSMENT_MANDATORY", "Musculação", 0);
            ProductId = Insert("PRODUCT", "ACTIVITY_ID, CATEGORY_ID, DESCRIPTION, PRODUCT_VALUE, PRODUCT_RELEASE_RULE, PRODUCT_ENROLL_RULE, STATUS",
                               activityId, 0, "Musculação Livre", 100m, Constants.ProductReleaseRule.CategorySchedule, -1, 0);

            AppLoader.Instance.LoadPlugins();
            AmbientTransactionAfterStart = System.Transactions.Transaction.Current;
        }

        public static long Insert(string table, string columns, params object[] values)
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO " + table + " (" + columns + ") VALUES (" + string.Join(", ", values.Select(v => "?")) + ")", values);
            return Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT MAX(ID) FROM " + table));
        }

        /// <summary>A pupil with a fingerprint; with a plan, one paid until next month.</summary>
        public long AddPupil(long code, string name, bool withCurrentPlan)
        {
            var personId = Insert("PERSON", "CODE, NAME, GENDER, BIRTH_DATE, ACCESS_CONTROL_MODE", code, name, "F", new DateTime(1990, 1, 15), 0);
            var pupilId = Insert("PUPIL", "PERSON_ID, REGISTRATION_DATE, DATE_INITIAL, STATUS", personId, DateTime.Today.AddMonths(-2), DateTime.Today.AddMonths(-2), Constants.PupilStatus.Normal);
            Insert("PERSON_FINGER_PRINT", "PERSON_ID, FINGER, TEMPLATE_TYPE, TEMPLATE", personId, 1, (short)FingerPrint.EnumTemplateType.Virdi30, new byte[] { 1, 2, 3 });
            if (withCurrentPlan)
            {
                var schemeId = Insert("SCHEME", "DESCRIPTION, MONTH_PERIOD, COST", "Mensal", 1, 100m);
                Insert("SCHEME_ITEM", "SCHEME_ID, PRODUCT_ID, COST", schemeId, ProductId, 100m);
                Insert("REL_PUPIL_SCHEME", "PUPIL_ID, SCHEME_ID, PAY, INITIAL_DATE, STATUS", pupilId, schemeId, DateTime.Today.AddMonths(1), DateTime.Today.AddMonths(-1), 0);
            }
            return personId;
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

    public class AccessControlTests : IClassFixture<DevicesFixture>
    {
        private readonly DevicesFixture _db;

        public AccessControlTests(DevicesFixture db)
        {
            _db = db;
        }

        /// <summary>Puts a finger with this person code on the simulated reader, as its window's button does.</summary>
        private static void FingerOnReader(long code)
        {
            var reader = (Form)FingerprintReaderManager.Instance.Providers.Values.Single();
            reader.Controls.Find("tbCode", true).Single().Text = code.ToString();
            ((Button)reader.Controls.Find("btnFingerOn", true).Single()).PerformClick();
        }

        private static DataRow WaitForTicket(long personId, int count = 1)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                var tickets = DataObjectRow.DataSource("SELECT * FROM ACCESS_TICKET WHERE PERSON_ID = ? ORDER BY ID", personId).Tables[0].Rows;
                if (tickets.Count >= count)
                    return tickets[count - 1];
                Application.DoEvents();
                Thread.Sleep(50);
            }
            throw new TimeoutException("Nenhum ticket de acesso para a pessoa " + personId);
        }

        /// <summary>
        /// A finger on the reader and the ticket it made, once the device layer has also reported
        /// that ticket to the screens, so the next access starts from a quiet device layer.
        /// </summary>
        private static DataRow Access(long code, long personId)
        {
            var updated = new System.Collections.Concurrent.ConcurrentBag<long>();
            Devices.DelegateTicketUpdated handler = id => updated.Add(id);
            AllDevicesManager.Instance.OnTicketUpdated += handler;
            try
            {
                FingerOnReader(code);
                var ticket = WaitForTicket(personId);
                var watch = Stopwatch.StartNew();
                while (!updated.Contains(Convert.ToInt64(ticket["ID"])) && watch.Elapsed < TimeSpan.FromSeconds(20))
                    Thread.Sleep(50);
                return ticket;
            }
            finally
            {
                AllDevicesManager.Instance.OnTicketUpdated -= handler;
            }
        }

        [Fact]
        public void AppLoaderFindsTheAccessControlPluginWhoseStartSetsTheDeviceManager()
        {
            var plugin = Assert.Single(AppLoader.Instance.Plugins, item => item.Name == "Controle de Acesso");
            Assert.NotNull(plugin.Icon);
            Assert.Contains(plugin.SectionList, section => section is TicketAccessSectionControl);

            Assert.Same(AllDevicesManager.Instance, SingletonPattern<Devices>.Instance.Manager);
            // The start (with its remote-control server) leaves the thread's database use as it was.
            Assert.Null(_db.AmbientTransactionAfterStart);
            Assert.Equal("Catraca Recepcao", Assert.Single(SingletonPattern<Devices>.Instance.Manager.GetTurnstiles()).Value);
            Assert.False(Assert.IsType<TurnstileSimulator>(TurnstileManager.Instance.GetProvider(_db.TurnstileId)).Stopped);
        }

        [Fact]
        public void PupilWithACurrentPlanIsLetThroughAndOneWithoutIsDenied()
        {
            var withPlan = _db.AddPupil(501, "Ana Paula", true);
            var withoutPlan = _db.AddPupil(502, "Bruno Lima", false);

            var granted = Access(501, withPlan);
            var denied = Access(502, withoutPlan);

            Assert.Equal((int)TurnstileSituation.WaitAboutToPass, Convert.ToInt32(granted["TICKET_SITUATION"]));
            Assert.Equal(_db.ProductId, Convert.ToInt64(granted["PRODUCT_ID"]));
            Assert.Equal(_db.TurnstileId, Convert.ToInt64(granted["TURNSTILE_ID"]));
            Assert.Equal((int)EnumPersonType.Pupil, Convert.ToInt32(granted["PERSON_TYPE"]));

            Assert.Equal((int)TurnstileSituation.Denied, Convert.ToInt32(denied["TICKET_SITUATION"]));
            Assert.Equal((int)EnumAccessError.NotSchemeActive, Convert.ToInt32(denied["ACCESS_ERROR"]));
            Assert.Equal("Catraca Recepcao", denied["TURNSTILE_PROVIDER_NAME"]);
        }

        [Fact]
        public void TicketAccessSectionShowsANewAccessAsItHappens()
        {
            var personId = _db.AddPupil(503, "Carla Souza", true);
            using (var form = new Form())
            {
                var section = new TicketAccessSectionControl { Dock = DockStyle.Fill };
                form.Controls.Add(section);
                form.Show();
                Application.DoEvents();
                var list = (ListView)section.Controls.Find("dlvTable", true).Single();

                FingerOnReader(503);
                var ticketId = Convert.ToInt64(WaitForTicket(personId)["ID"]);

                WaitFor(() => list.Items.Cast<ListViewItem>().Any(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == ticketId));
                var shown = list.Items.Cast<ListViewItem>().Single(item => Convert.ToInt64(((DataRow)item.Tag)["ID"]) == ticketId);
                Assert.Equal("Carla Souza", ((DataRow)shown.Tag)["PUPIL_NAME"]);
                Assert.Equal(0, list.Items.IndexOf(shown));
            }
        }

        /// <summary>Pumps the screen's messages until the condition holds (or 20 s pass).</summary>
        private static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>A button of the "Simulador" turnstile's window, with this code typed in its card box.</summary>
        private static void OnTurnstile(string button, long code)
        {
            var turnstile = Application.OpenForms.OfType<TurnstileSimul>().Single();
            turnstile.Controls.Find("tbCode", true).Single().Text = code.ToString();
            ((Button)turnstile.Controls.Find(button, true).Single()).PerformClick();
        }

        [Fact]
        public void APupilWhoPassesTheTurnstileIsListedOnceInTheAccessLog()
        {
            var personId = _db.AddPupil(506, "Fabio Nunes", true);
            using (var form = new Form())
            {
                var section = new TicketAccessSectionControl { Dock = DockStyle.Fill };
                form.Controls.Add(section);
                form.Show();
                Application.DoEvents();
                var list = (ListView)section.Controls.Find("dlvTable", true).Single();

                OnTurnstile("btnCard", 506);
                var ticketId = Convert.ToInt64(WaitForTicket(personId)["ID"]);
                Func<DataRow[]> listed = () => list.Items.Cast<ListViewItem>().Select(item => (DataRow)item.Tag).Where(row => Convert.ToInt64(row["ID"]) == ticketId).ToArray();
                WaitFor(() => listed().Length > 0);
                OnTurnstile("btnRotate", 506);
                WaitFor(() => listed().Any(row => !(row["TRANSPASSED"] is DBNull)));

                var shown = Assert.Single(listed());
                Assert.Equal((int)EnumTurnstileTranspassed.TranspassedIn, Convert.ToInt32(shown["TRANSPASSED"]));
                Assert.Equal((int)TurnstileSituation.Granted, Convert.ToInt32(shown["TICKET_SITUATION"]));
            }
        }

        [Fact]
        public void AccessReportShowsAReleasedPupilAndWhetherThePupilPassed()
        {
            _db.AddPupil(507, "Gabriela Reis", true);
            var waiting = _db.AddPupil(508, "Hugo Alves", true);
            OnTurnstile("btnCard", 507);
            OnTurnstile("btnRotate", 507);
            // Let through by the reader: waits to pass.
            Access(508, waiting);

            using (var dlg = new TicketAccessReportDlg())
            {
                dlg.Show();
                Application.DoEvents();
                ((ToolStrip)dlg.Controls.Find("toolBar", true).Single()).Items["btGenerateReport"].PerformClick();
                var html = WebUtility.HtmlDecode((string)typeof(DlgReportRazorBase).GetField("_reportHtml", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg));

                const string cell = "</td><td class=\"commom_cell\">";
                Assert.Contains("Gabriela Reis" + cell + "Catraca Recepcao" + cell + "Liberado" + cell + "Sim" + cell, html);
                Assert.Contains("Hugo Alves" + cell + "Catraca Recepcao" + cell + "Liberado" + cell + "Não" + cell, html);
            }
        }

        [Fact]
        public void ANewPrinterIsListedInThePrintersSection()
        {
            // Saved as the section's insert input saves it on "Confirmar" (driven here, the input would
            // store the path of xunit's shadow copy of the assembly, too long for PROVIDER_CLASS).
            var printerType = typeof(AllDevicesManager).Assembly.GetTypes().Single(type => type.Name == "GenericPrinterProvider");
            new Caldazo.Academy.Lib.DataObjects.Printer
            {
                ProviderName = "Impressora Balcão",
                Status = 0,
                ManagerMode = 0,
                ProviderClass = System.IO.Path.GetFileName(printerType.Assembly.Location) + ";" + printerType,
                ModelName = "Impressora Genérica",
                Address = Dns.GetHostName()
            }.Insert();

            using (var form = new Form())
            {
                // Shown as the main window shows a section.
                var section = new PrinterSectionControl { Dock = DockStyle.Fill, HasUseStarted = true };
                form.Controls.Add(section);
                form.Show();
                section.RefreshTable();
                Application.DoEvents();

                var list = (ListView)section.Controls.Find("dlvTable", true).Single();
                var shown = list.Items.Cast<ListViewItem>().Single(item => ((DataRow)item.Tag)["PROVIDER_NAME"].ToString() == "Impressora Balcão");
                Assert.Equal("Desconnectado", shown.SubItems[3].Text);
            }
        }

        /// <summary>
        /// A text the print manager gets for the station's "Impressora Genérica" goes through the equipment layer to
        /// that printer, which the module's start started, and out of its port.
        /// </summary>
        [Fact]
        public void ATextPrintedOnTheGenericPrinterLeavesThroughItsPort()
        {
            Caldazo.Tests.Plugins.BodyBuilderDatabaseFixture.WithPrintManager(() =>
            {
                SingletonPattern<Caldazo.Academy.Lib.Print.PrintManager>.Instance.Print("RECIBO DE TESTE", "Recibo", "ProviderId:" + _db.PrinterId);
                WaitFor(() => System.IO.File.Exists(_db.PrinterPort));
            });
            Assert.Contains("RECIBO DE TESTE", System.IO.File.ReadAllText(_db.PrinterPort));
        }

        [Fact]
        public void OnlyTheThirdUnidentifiedFingerInARowIsReported()
        {
            var unidentified = new System.Collections.Concurrent.ConcurrentQueue<TurnstileManager.ActionArgs>();
            EventHandler<TurnstileManager.ActionArgs> handler = (sender, e) =>
            {
                if (e.Action.PersonId == 0)
                    unidentified.Enqueue(e);
            };
            AllDevicesManager.Instance.OnTurnstileHashActionPerformed += handler;
            try
            {
                // An identified access starts the count again.
                Access(504, _db.AddPupil(504, "Daniel Rocha", true));

                FingerOnReader(999999);
                FingerOnReader(999999);
                Thread.Sleep(1500);
                Assert.Empty(unidentified);

                FingerOnReader(999999);
                var watch = Stopwatch.StartNew();
                while (unidentified.IsEmpty && watch.Elapsed < TimeSpan.FromSeconds(10))
                    Thread.Sleep(50);
                TurnstileManager.ActionArgs reported;
                Assert.True(unidentified.TryDequeue(out reported));
                Assert.Equal(TurnstileSituation.Denied, reported.Action.Situation);
                Assert.Equal(EnumAccessError.NotIdentified, reported.Action.MessageError);
                Assert.Equal(_db.TurnstileId, reported.Action.ProviderId);
                Assert.Equal(0L, reported.Action.AccessTicketId);
            }
            finally
            {
                AllDevicesManager.Instance.OnTurnstileHashActionPerformed -= handler;
            }
        }

        /// <summary>
        /// The kiosk, started as the program starts it with "musculação autoatendimento": a code
        /// and Enter typed on the keyboard (real X key events into the kiosk's window) reach it
        /// through the keypad; an unknown code is refused, the pupil's code opens the sheet and its key 1
        /// prints it on the system printer. A screen that took the keys before and was closed takes none.
        /// </summary>
        [Fact]
        public void CodesTypedIntoTheKioskReachItThroughTheKeypad()
        {
            var personId = _db.AddPupil(509, "Fabiana Reis", true);
            var pupilId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PUPIL WHERE PERSON_ID = ?", personId));
            var fiche = new Fiche { PupilId = pupilId, Name = "KIOSK", Status = (int)EnumFicheStatus.Current, InitialDate = DateTime.Today, ExpirationDate = DateTime.Today.AddDays(30), Days = 30, CreateDate = DateTime.Now, SessionMax = 1000 };
            fiche.Insert();
            var training = new Training { FicheId = fiche.Id, Name = "A", TrainingType = Constants.TraningType.Training };
            training.Insert();
            var group = new GroupMuscle { Name = "PEITORAL" };
            group.Insert();
            var exercise = new Exercise { Name = "SUPINO RETO", GroupMuscleID = group.Id, Status = 1 };
            exercise.Insert();
            new RelExerciseTraining { TrainingId = training.Id, ExerciseId = exercise.Id, ExerciseRepeat = "4x10", ExerciseLoad = "30kg", ExerciseOrder = 1 }.Insert();
            var since = DateTime.Now.AddSeconds(-1);
            // With the products' barcode reader set up, a product movement's line was opened and closed before.
            var barcodeReaderId = DevicesFixture.Insert("KEYBOARD", "PROVIDER_NAME, ADDRESS, MODEL_NAME, STATUS, KEYBOARD_TYPE",
                                                        "Leitor Boutique", "127.0.0.1", "Leitor de Código de Barras", 0, (short)Enums.KeyboardTypes.Scale);
            new Caldazo.Academy.BoutiquePlugin.Interactions.Editors.ProductMovimentationEditor().Dispose();
            DataObjectRow.ExecuteNonQuery("DELETE FROM KEYBOARD WHERE ID = ?", barcodeReaderId);

            DlgSelfService kiosk = null;
            Func<string> message = () => kiosk.Controls.Find("label1", true).Single().Text;
            Func<Form> sheet = () => Application.OpenForms.OfType<DlgSelfServiceFiche>().FirstOrDefault(f => f.Visible);
            Action<string> type = keys => Process.Start(new ProcessStartInfo("xdotool", "windowfocus --sync " + kiosk.Handle + " key --delay 50 " + keys)
                                                          { UseShellExecute = false }).WaitForExit();
            var driver = Caldazo.Tests.Plugins.BodyBuilderDatabaseFixture.Drive(
                () => (kiosk = Application.OpenForms.OfType<DlgSelfService>().FirstOrDefault()) != null && kiosk.Visible,
                () => { type("9 9 9 Return"); return true; },
                () => message().EndsWith("Aluno inexistente !!!"),
                () => { type("5 0 9 Return"); return true; },
                () => sheet() != null,
                () => { type("1"); return true; },
                () => sheet() == null,
                () => { kiosk.Close(); return true; });

            Caldazo.Tests.Plugins.BodyBuilderDatabaseFixture.WithPrintManager(() => AppLoader.Instance.LoadMainArgs(new[] { "musculação", "autoatendimento" }));
            driver.Dispose();

            var printed = Caldazo.Tests.Plugins.BodyBuilderDatabaseFixture.PrintedPdf(since, "4x10");
            Assert.Contains("Fabiana Reis", printed);
        }

        [Fact]
        public void AnAccessAtTheVirtualTurnstileIsRecordedAsAlreadyPassed()
        {
            var personId = _db.AddPupil(505, "Elisa Martins", true);
            DataObjectRow.ExecuteNonQuery("UPDATE FINGERPRINT_READER SET ACTION = ? WHERE ID = ?", "AccessTurnstile:0", _db.ReaderId);
            try
            {
                var ticket = Access(505, personId);

                Assert.Equal(0L, Convert.ToInt64(ticket["TURNSTILE_ID"]));
                Assert.Equal((int)EnumTurnstileTranspassed.TranspassedIn, Convert.ToInt32(ticket["TRANSPASSED"]));
                Assert.Equal((int)TurnstileSituation.WaitAboutToPass, Convert.ToInt32(ticket["TICKET_SITUATION"]));
            }
            finally
            {
                DataObjectRow.ExecuteNonQuery("UPDATE FINGERPRINT_READER SET ACTION = ? WHERE ID = ?", "AccessTurnstile:" + _db.TurnstileId, _db.ReaderId);
            }
        }
    }
}
