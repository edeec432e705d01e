using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Util;
using CepServiceStub;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Importers
{
    /// <summary>
    /// A database built by the program's own updates, for the importers to write into, and the CEP
    /// service stand-in the importers' address lookups ask (CALDAZO_CEP_URL).
    /// </summary>
    public class ImportersDatabaseFixture : IDisposable
    {
        public string ConnectionString { get; }
        public string DatabaseLocation { get; }
        /// <summary>
        /// A local CEP service the importers' address lookups use instead of a real one.
        /// </summary>
        private readonly CepServiceServer _cep;

        public ImportersDatabaseFixture()
        {
            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            DatabaseLocation = dir + "/importers-" + Guid.NewGuid().ToString("N") + "-";
            // DatabaseLocation ends in "-", so the file the program adds gets the unique prefix.
            var args = new[] { "local", "127.0.0.1", "3050", DatabaseLocation };
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            ConnectionString = manager.RemoteConnectionString;
            // Made with a 16384-byte page size and never overwrites, because the Guid makes the
            // name new.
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
            // Builds the whole schema through the program's own updates, so the importers write
            // into real tables.
            new DatabaseUpdates().UpdateVersion();

            // Port 0 lets the system pick a free port. The listener is stopped so the stub can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _cep = new CepServiceServer(port, new[]
            {
                new CepEntry { Cep = "01001-000", Street = "Praça da Sé", District = "Sé", City = "São Paulo", Uf = "SP" }
            });
            _cep.Start();
            // Set only after the stub is running, so no lookup sees an address with no server
            // behind it.
            Environment.SetEnvironmentVariable("CALDAZO_CEP_URL", _cep.BaseUrl);
        }

        public void Dispose()
        {
            // Cleared before the stub stops, so nothing is pointed at a closed port.
            Environment.SetEnvironmentVariable("CALDAZO_CEP_URL", null);
            _cep.Dispose();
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
    /// The importers run on files and databases the tests write, each writing its pupils (PERSON and
    /// PUPIL) into the schema-built database, as the import's host would run them: its ConfigForm
    /// filled in, then Sincronize with an observer.
    /// </summary>
    public class ImporterTests : IClassFixture<ImportersDatabaseFixture>
    {
        /// <summary>
        /// One database serves every test in the class. Each test therefore uses its own names and
        /// codes (" Fenme", 7001, 7002, 7101, " Ponto") so their rows never collide.
        /// </summary>
        private readonly ImportersDatabaseFixture _db;

        public ImporterTests(ImportersDatabaseFixture db)
        {
            _db = db;
        }

        private class Observer : IMessageObserver
        {
            public readonly List<string> Messages = new List<string>();
            public bool IsRunning { get; set; }
            public void SendMessage(string message) => Messages.Add(message);
        }

        /// <summary>
        /// A new file in the temp folder for each call; the tests delete it in their finally
        /// blocks.
        /// </summary>
        private static string WriteFile(string extension, IEnumerable<string> lines)
        {
            var file = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N") + extension);
            File.WriteAllLines(file, lines, Encoding.Default);
            return file;
        }

        /// <summary>
        /// One line of count fields, each empty unless given: Columns(3, ';', {1: "x"}) gives
        /// ";x;".
        /// </summary>
        private static string Columns(int count, char separator, IDictionary<int, string> values) =>
            string.Join(separator.ToString(), Enumerable.Range(0, count).Select(i => values.TryGetValue(i, out var v) ? v : ""));

        /// <summary>
        /// The left join keeps pupils that have no district.
        /// </summary>
        private static List<DataObjectRow> Pupils(string where, params object[] values) =>
            DataObjectRow.Select("select p.code, p.name, p.city, p.gender, p.mail, p.comments, d.description district, pu.id pupil_id " +
                                 "from person p inner join pupil pu on pu.person_id = p.id left join district d on d.id = p.district_id where " + where, values);

        [Fact]
        public void FenmeTecImportsThePupilsOfItsTextFileOnce()
        {
            // Tab-separated, header first: 0 start date, 1 name, 7 CEP, 9 address, 10 mail, 11 RG, 12 CPF, 13 birth date.
            var file = WriteFile(".txt", new[]
            {
                Columns(14, '\t', new Dictionary<int, string> { { 0, "Inicio" }, { 1, "Nome" } }),
                "",
                Columns(14, '\t', new Dictionary<int, string> { { 0, "2023-02-01" }, { 1, "Ana Fenme" }, { 7, "01001-000" }, { 9, "Praça da Sé 10" },
                    { 10, "ana@fenme.com" }, { 11, "1234567" }, { 12, "11122233344" }, { 13, "1990-03-15" } }),
                Columns(14, '\t', new Dictionary<int, string> { { 0, "2023-02-02" }, { 1, "Bruno Fenme" }, { 7, "99999-999" }, { 9, "Rua Sem CEP 1" },
                    { 10, "bruno@fenme.com" }, { 13, "1985-07-01" } })
            });
            try
            {
                var importer = SingletonPattern<FenmeTec.FenmeTecImporter>.Instance;
                ((FenmeTec.ConfigForm)importer.ConfigForm).DatabaseName = file;

                // The second run on the same file is the one whose messages are checked.
                importer.Sincronize(new Observer());
                var again = new Observer();
                importer.Sincronize(again);

                // The leading space in the pattern matches only surnames of " Fenme", so people
                // from other tests are not counted.
                var pupils = Pupils("p.name like ? order by p.name", "% Fenme");
                Assert.Equal(new[] { "Ana Fenme", "Bruno Fenme" }, pupils.Select(p => (string)p["name"]));
                // The CEP lookup gives the city and the district (created when new).
                Assert.Equal("São Paulo", pupils[0]["city"]);
                Assert.Equal("Sé", pupils[0]["district"]);
                // The stub knows only 01001-000, so Bruno's city does not come from the lookup.
                Assert.Equal("Curitiba", pupils[1]["city"]);
                Assert.Equal("ana@fenme.com", pupils[0]["mail"]);
                // Run again, the same file adds nobody: each person is found by name and skipped.
                Assert.Equal(2, again.Messages.Count(m => m.StartsWith("Ignorando pessoa")));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CoralImportsThePupilsOfItsCsvByTheirCodes()
        {
            // ';'-separated with two header lines and 103 columns: 0 code, 1 name, 2 address, 4 city, 5 state,
            // 6 mail, 7 birth date, 10 gender, 11 cell phone, 32 comments.
            var file = WriteFile(".csv", new[]
            {
                "Relatório de alunos",
                Columns(103, ';', new Dictionary<int, string> { { 0, "Código" }, { 1, "Nome" } }),
                Columns(103, ';', new Dictionary<int, string> { { 0, "7001" }, { 1, "Carla Coral" }, { 2, "Praça da Sé" }, { 4, "São Paulo" },
                    { 5, "SP" }, { 6, "carla@coral.com" }, { 7, "1992-05-20" }, { 10, "f" }, { 11, "11999990000" }, { 32, "Prefere manhã" } }),
                Columns(103, ';', new Dictionary<int, string> { { 0, "0" }, { 1, "Sem Código" } })
            });
            try
            {
                var importer = SingletonPattern<Anthropo.CoralImporter>.Instance;
                ((Anthropo.ConfigForm)importer.ConfigForm).DatabaseName = file;

                // The second data row has code "0", and the import must leave that person out.
                importer.Sincronize(new Observer());

                var pupil = Pupils("p.code = ?", 7001L).Single();
                Assert.Equal("Carla Coral", pupil["name"]);
                // The gender comes in as "f" and is stored in upper case.
                Assert.Equal("F", pupil["gender"]);
                Assert.Equal("Prefere manhã", pupil["comments"]);
                Assert.Empty(Pupils("p.name = ?", "Sem Código"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CoralSyncsAgainAfterARunWhoseFileWasMissing()
        {
            // The importer is a singleton, so the failed run and the later one use the same
            // instance.
            var importer = SingletonPattern<Anthropo.CoralImporter>.Instance;
            ((Anthropo.ConfigForm)importer.ConfigForm).DatabaseName = Path.Combine(Path.GetTempPath(), "coral-" + Guid.NewGuid().ToString("N") + ".csv");
            // A missing file fails with an IOException, and the next run must still work.
            Assert.ThrowsAny<IOException>(() => importer.Sincronize(new Observer()));

            var file = WriteFile(".csv", new[]
            {
                "Relatório de alunos",
                Columns(103, ';', new Dictionary<int, string> { { 0, "Código" }, { 1, "Nome" } }),
                Columns(103, ';', new Dictionary<int, string> { { 0, "7002" }, { 1, "Davi Coral" } })
            });
            try
            {
                ((Anthropo.ConfigForm)importer.ConfigForm).DatabaseName = file;
                importer.Sincronize(new Observer());

                Assert.Equal("Davi Coral", Pupils("p.code = ?", 7002L).Single()["name"]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnthropoImportsAnAssessmentOfAPupilOnceADate()
        {
            // The person and pupil are created first, because the assessment row only names pupil
            // code 7101.
            var person = new Caldazo.Academy.Lib.DataObjects.Person { Code = 7101, Name = "Fabio Anthropo", Gender = "M", BirthDate = new DateTime(1990, 1, 1) };
            person.Insert();
            new Caldazo.Academy.Lib.DataObjects.Pupil { PersonId = person.Id, Status = Constants.PupilStatus.Normal }.Insert();
            // Tab-separated, 104 columns: 1 teacher, 3 pupil code, 4 date, 5 birth date, 78 stature, 79 mass, 80-88 skinfolds,
            // 89-103 circumferences and bone diameters.
            var values = new Dictionary<int, string> { { 0, "1" }, { 1, "Prof. Gil" }, { 3, "7101" }, { 4, "2024-03-10" }, { 5, "1990-01-01" }, { 78, "175" }, { 79, "80" } };
            // Columns 80 to 88 are skinfolds (12), and 89 to 103 are circumferences and diameters
            // (30).
            for (var i = 80; i <= 103; i++)
                values[i] = i <= 88 ? "12" : "30";
            var file = WriteFile(".txt", new[] { Columns(104, '\t', values) });
            try
            {
                var importer = SingletonPattern<Anthropo.AnthropoImporter>.Instance;
                ((Anthropo.ConfigForm)importer.ConfigForm).DatabaseName = file;

                importer.Sincronize(new Observer());
                var again = new Observer();
                // The same file and the same date a second time must not add a second assessment.
                importer.Sincronize(again);

                // As the assessment screens read it back.
                var pupil = Caldazo.Academy.Lib.DataObjects.Pupil.GetByPersonId(person.Id);
                var assessment = Caldazo.Academy.Lib.DataObjects.PhysicalAssessment.SelectByPupil(pupil.Id).Single();
                Assert.Equal(new DateTime(2024, 3, 10), assessment.PhysicalAssessmentDate);
                Assert.Equal((int)Caldazo.Academy.Lib.EnumsUtil.EnumPhysicalAssessmentType.Imported, (int)assessment.PhysicalAssessmentType);
                var model = (Caldazo.Academy.Lib.Models.PhysicalAssessment.PhysicalAssessmentModel)
                    new System.Xml.Serialization.XmlSerializer(typeof(Caldazo.Academy.Lib.Models.PhysicalAssessment.PhysicalAssessmentModel))
                        .Deserialize(new MemoryStream(assessment.PhysicalAssessmentData));
                Assert.Equal(80m, model.AnthropometryGroup.Imc.Mass);
                Assert.Equal(12m, model.AnthropometryGroup.Skinfolds.Triceps);
                // The repeat gives exactly one skip message and no second assessment.
                Assert.Single(again.Messages, m => m.StartsWith("Ignorando avaliação"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PontoFitnessImportsThePupilsOfItsFirebirdDatabase()
        {
            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            var source = dir + "/pontofitness-" + Guid.NewGuid().ToString("N") + ".fdb";
            var sourceConnection = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" + source;
            // A second, separate Firebird database plays the source program's data. Tables the
            // importer reads are created even when they stay empty.
            FbConnection.CreateDatabase(sourceConnection, 4096, true, false);
            using (var connection = new FbConnection(sourceConnection))
            {
                connection.Open();
                foreach (var sql in new[]
                {
                    "create table alunos (idaluno integer, numerocartao integer, aluno varchar(100), celular varchar(20), email varchar(100))",
                    "create table grupomuscular (idgrupomuscular integer)", "create table impressaodigital (idaluno integer)",
                    "create table exercicios (idexercicio integer)", "create table usuario (idusuario integer, nome varchar(100), tipo varchar(10))",
                    "create table fichasexercicios (idficha integer)", "create table itensfichaexercicios (idficha integer)",
                    "create table itensfichaespeciais (idficha integer)", "create table registrotreinos (idregistrotreino integer, idficha integer)"
                })
                    new FbCommand(sql, connection).ExecuteNonQuery();
                // Elisa has an empty phone and mail, and must still be imported.
                foreach (var row in new object[][] { new object[] { 1, 8101, "Diego Ponto", "11988887777", "diego@ponto.com" },
                                                     new object[] { 2, 8102, "Elisa Ponto", "", "" } })
                {
                    var insert = new FbCommand("insert into alunos values (@id, @cartao, @nome, @celular, @email)", connection);
                    insert.Parameters.AddWithValue("@id", row[0]);
                    insert.Parameters.AddWithValue("@cartao", row[1]);
                    insert.Parameters.AddWithValue("@nome", row[2]);
                    insert.Parameters.AddWithValue("@celular", row[3]);
                    insert.Parameters.AddWithValue("@email", row[4]);
                    insert.ExecuteNonQuery();
                }
            }
            try
            {
                // ConfigForm keeps its settings in private controls, so Field sets them by
                // reflection.
                var importer = SingletonPattern<LannoVex.PontoFitness>.Instance;
                var config = importer.ConfigForm;
                ((TextBox)Field(config, "tbPontoFitnessFolder")).Text = source;
                ((CheckBox)Field(config, "chkPupils")).Checked = true;
                // Where the import finds the Caldazo database once the source is read (the machine's settings).
                SingletonPattern<AppRegistry>.Instance.DatabaseLocation = _db.DatabaseLocation;
                SingletonPattern<AppRegistry>.Instance.DatabaseServerAddress = "127.0.0.1";

                importer.Sincronize(new Observer());

                var pupils = Pupils("p.name like ? order by p.code", "% Ponto");
                Assert.Equal(new[] { 8101L, 8102L }, pupils.Select(p => Convert.ToInt64(p["code"])));
                Assert.Equal(new[] { "Diego Ponto", "Elisa Ponto" }, pupils.Select(p => (string)p["name"]));
                Assert.Equal("diego@ponto.com", pupils[0]["mail"]);
            }
            finally
            {
                // The importer moves the factory to the source database, so the fixture's one is
                // installed again before the other tests run.
                IntelliConnection.ClearAllConnection();
                FactoryManager.Instance.InstallFactory(_db.ConnectionString);
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(sourceConnection);
            }
        }

        [Fact]
        public void PontoFitnessSkipsOnlyTheExerciseWhoseMuscleGroupIsMissing()
        {
            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            var source = dir + "/pontofitness-" + Guid.NewGuid().ToString("N") + ".fdb";
            var sourceConnection = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" + source;
            FbConnection.CreateDatabase(sourceConnection, 4096, true, false);
            using (var connection = new FbConnection(sourceConnection))
            {
                connection.Open();
                foreach (var sql in new[]
                {
                    "create table alunos (idaluno integer, numerocartao integer, aluno varchar(100), celular varchar(20), email varchar(100))",
                    "create table grupomuscular (idgrupomuscular integer, descricao varchar(50))", "create table impressaodigital (idaluno integer)",
                    "create table exercicios (idexercicio integer, nome varchar(50), idgrupomuscular integer)",
                    "create table usuario (idusuario integer, nome varchar(100), tipo varchar(10), login varchar(20))",
                    "create table fichasexercicios (idficha integer, idaluno integer, tipoficha varchar(1), nomeficha varchar(50), datainicio timestamp, " +
                    "datafimtreino timestamp, duracaotreinos integer, usu_inclusao varchar(20), observacao varchar(50), pausaseries varchar(20))",
                    "create table itensfichaexercicios (idficha integer, idexercicio integer, diatreino varchar(1), todosdias varchar(1), ordem integer, " +
                    "series varchar(5), repeticoes varchar(5), carga varchar(5), par_unidadecarga varchar(5), observacao varchar(50))",
                    "create table itensfichaespeciais (idficha integer)", "create table registrotreinos (idregistrotreino integer, idficha integer)"
                })
                    new FbCommand(sql, connection).ExecuteNonQuery();
                // Only muscle group 1 exists; exercise 1 points at group 99.
                new FbCommand("insert into grupomuscular values (1, 'Peito Ponto')", connection).ExecuteNonQuery();
                // The first exercise names a muscle group the source does not have (99).
                foreach (var row in new[] { new object[] { 1, "Agachamento Ponto", 99 }, new object[] { 2, "Supino Ponto", 1 } })
                {
                    var insert = new FbCommand("insert into exercicios values (@id, @nome, @grupo)", connection);
                    insert.Parameters.AddWithValue("@id", row[0]);
                    insert.Parameters.AddWithValue("@nome", row[1]);
                    insert.Parameters.AddWithValue("@grupo", row[2]);
                    insert.ExecuteNonQuery();
                    // Each exercise gets an item in sheet 1, with its ID also used as the order.
                    insert = new FbCommand("insert into itensfichaexercicios values (1, @id, '1', 'N', @id, '3', '12', '10', 'kg', '')", connection);
                    insert.Parameters.AddWithValue("@id", row[0]);
                    insert.ExecuteNonQuery();
                }
                // The sheet belongs to idaluno 0, which has no row in alunos.
                var sheet = new FbCommand("insert into fichasexercicios values (1, 0, 'P', @nome, @inicio, null, 10, '', '', '')", connection);
                sheet.Parameters.AddWithValue("@nome", "Ficha Ponto");
                sheet.Parameters.AddWithValue("@inicio", new DateTime(2024, 3, 1));
                sheet.ExecuteNonQuery();
            }
            // A failed import shows its error in a message box; it is answered.
            var timer = new Timer { Interval = 200 };
            // This is a WinForms timer, so its ticks run on the UI thread while the message box's
            // own loop is running.
            timer.Tick += (sender, e) =>
            {
                // Matched by type name, because the message box form is not a public type.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null) box.DialogResult = DialogResult.OK;
            };
            timer.Start();
            try
            {
                var importer = SingletonPattern<LannoVex.PontoFitness>.Instance;
                var config = importer.ConfigForm;
                ((TextBox)Field(config, "tbPontoFitnessFolder")).Text = source;
                ((CheckBox)Field(config, "chkPupils")).Checked = false;
                ((CheckBox)Field(config, "chkExercises")).Checked = true;
                ((CheckBox)Field(config, "chkFiches")).Checked = true;
                SingletonPattern<AppRegistry>.Instance.DatabaseLocation = _db.DatabaseLocation;
                SingletonPattern<AppRegistry>.Instance.DatabaseServerAddress = "127.0.0.1";

                var observer = new Observer();
                importer.Sincronize(observer);

                var exercises = DataObjectRow.Select("select e.name from fiche f inner join training t on t.fiche_id = f.id " +
                                                     "inner join rel_exercise_training r on r.training_id = t.id inner join exercise e on e.id = r.exercise_id where f.name = ?", "Ficha Ponto");
                // Names are stored in the program's default format, so the expected names go
                // through the same function.
                Assert.Equal(new[] { DataObjectRow.GetStringDefaultFormat("Supino Ponto") }, exercises.Select(e => (string)e["name"]));
                // The skipped exercise is named in the observer's messages, and the rest of the
                // sheet is still imported.
                Assert.Contains(observer.Messages, m => m.Contains(DataObjectRow.GetStringDefaultFormat("Agachamento Ponto")));
            }
            finally
            {
                timer.Dispose();
                IntelliConnection.ClearAllConnection();
                FactoryManager.Instance.InstallFactory(_db.ConnectionString);
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(sourceConnection);
            }
        }

        /// <summary>
        /// Reads a private instance field by its exact name; renaming the field breaks these tests.
        /// </summary>
        private static object Field(object target, string name) =>
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}
