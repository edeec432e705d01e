using System;
using System.Linq;
using System.Text;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib;
using Caldazo.Academy.Lib.Data;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Security;
using FirebirdSql.Data.FirebirdClient;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Database
{
    /// <summary>
    /// An empty database, built by the program's own updates. DatabaseUpdater is a singleton bound
    /// to the first database it meets, so the database is made once for these tests.
    /// </summary>
    public class SchemaFixture : IDisposable
    {
        public string ConnectionString { get; }
        public string AfterFirstRun { get; }

        /// <summary>
        /// Built once by xUnit and shared by every test in SchemaTests.
        /// </summary>
        public SchemaFixture()
        {
            var dir = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR") ?? "/tmp/caldazo-db";
            // The program's arguments: local <host> <port> <path>; it adds ACADEMY.FDB to the path.
            var args = new[] { "local", "127.0.0.1", "3050", dir + "/schema-" + Guid.NewGuid().ToString("N") + "-" };
            var manager = SingletonPattern<AllThingsManager>.Instance;
            manager.SetupDatabaseConnection(ref args);
            ConnectionString = manager.RemoteConnectionString;
            // Page size 16384, forced writes on and no overwrite. The Guid in the path keeps the
            // file new.
            FbConnection.CreateDatabase(ConnectionString, 16384, true, false);

            // As AllThingsManager.InitializeRemoteDatabase and FrmMain.InitializeDatabase do.
            IntelliConnection.PoolingActive = true;
            FactoryManager.ExpandedEnabled = false;
            FactoryManager.Instance.InstallFactory(ConnectionString);
            SingletonPattern<AppRegistry>.Instance.StartDatabaseDictionary();
            new DatabaseUpdates().UpdateVersion();
            // Taken here, before any test of the class adds rows, for SecondRunChangesNothing.
            AfterFirstRun = Snapshot();
        }

        /// <summary>Metadata, generator values, row counts and UPDATE_TABLE.</summary>
        public static string Snapshot()
        {
            var sb = new StringBuilder();
            // Sorted output and trimmed names make two snapshots of the same database compare
            // equal as text. A null system flag counts as a user object.
            foreach (var r in DataObjectRow.Select("select trim(rdb$relation_name) t, trim(rdb$field_name) f, trim(rdb$field_source) s from rdb$relation_fields where coalesce(rdb$system_flag, 0) = 0 order by 1, 2"))
                sb.Append(r["t"]).Append('.').Append(r["f"]).Append(' ').Append(r["s"]).Append('\n');
            foreach (var r in DataObjectRow.Select("select trim(rdb$trigger_name) n from rdb$triggers where coalesce(rdb$system_flag, 0) = 0 order by 1"))
                sb.Append("trigger ").Append(r["n"]).Append('\n');
            foreach (var r in DataObjectRow.Select("select trim(rdb$generator_name) n from rdb$generators where coalesce(rdb$system_flag, 0) = 0 order by 1"))
                sb.Append("generator ").Append(r["n"]).Append(' ').Append(DataObjectRow.ExecuteScalar("select gen_id(" + r["n"] + ", 0) from rdb$database")).Append('\n');
            // Views are left out by their null BLR, so only tables are counted.
            foreach (var r in DataObjectRow.Select("select trim(rdb$relation_name) n from rdb$relations where coalesce(rdb$system_flag, 0) = 0 and rdb$view_blr is null order by 1"))
                sb.Append("rows ").Append(r["n"]).Append(' ').Append(DataObjectRow.ExecuteScalar("select count(*) from " + r["n"])).Append('\n');
            foreach (var r in DataObjectRow.Select("select * from update_table"))
                foreach (var k in r.Keys.OrderBy(k => k))
                    sb.Append("update_table ").Append(k).Append(' ').Append(r[k]).Append('\n');
            return sb.ToString();
        }

        public void Dispose()
        {
            try
            {
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(ConnectionString);
            }
            catch (FbException)
            {
                // A connection the library still holds keeps the file; it stays in CALDAZO_DB_DIR.
            }
        }
    }

    public class SchemaTests : IClassFixture<SchemaFixture>
    {
        private readonly SchemaFixture _db;

        public SchemaTests(SchemaFixture db)
        {
            _db = db;
        }

        [Fact]
        public void UpdatesBuildTheDatabaseAndTheDefaultUserLogsIn()
        {
            // The version the last update sets; adding an update means changing this number.
            Assert.Equal(1813L, Convert.ToInt64(DataObjectRow.ExecuteScalar("select database_version from update_table")));
            Assert.Single(AcademyInfo.SelectAll());
            Assert.Equal(1L, AccessProfile.GetAdminId());
            Assert.True(new DefaultLoginProvider().IsValidLogin("caldazo", "123"));
            Assert.False(new DefaultLoginProvider().IsValidLogin("caldazo", "321"));
            Assert.True(Convert.ToInt32(DataObjectRow.ExecuteScalar("select count(*) from use_case")) > 0);
        }

        [Fact]
        public void PupilIsWrittenAndReadThroughTheDataObjects()
        {
            var person = new Person { Name = "Aluno Teste", Code = Person.GetFreeCode(1), Mail = "aluno@teste", BirthDate = new DateTime(1990, 5, 17) };
            person.Insert();
            var pupil = new Pupil { PersonId = person.Id, RegistrationDate = DateTime.Now, DateInitial = DateTime.Today, Weight = 72.35m, Status = 0 };
            pupil.Insert();
            Assert.True(pupil.Id > 0);

            var read = new Pupil(pupil.Id);
            Assert.Equal(person.Id, read.PersonId);
            Assert.Equal(72.35m, read.Weight);
            read.Status = 3;
            read.Update();
            Assert.Equal(3, new Pupil(pupil.Id).Status);
            Assert.Equal("Aluno Teste", new Person(person.Id).Name);
        }

        [Fact]
        public void SecondRunChangesNothing()
        {
            // Compared with the state right after the first run, before the other tests add rows.
            var before = SchemaFixture.Snapshot();
            // Running the updates on an up-to-date database must change neither the schema nor any
            // data.
            new DatabaseUpdates().UpdateVersion();
            Assert.Equal(before, SchemaFixture.Snapshot());
            // Rows and generator values are left out, since tests run earlier in the class may
            // have added rows. The schema and UPDATE_TABLE must still match the first run.
            Assert.Equal(_db.AfterFirstRun.Split('\n').Where(l => !l.StartsWith("rows ") && !l.StartsWith("generator ")),
                         before.Split('\n').Where(l => !l.StartsWith("rows ") && !l.StartsWith("generator ")));
        }
    }
}
