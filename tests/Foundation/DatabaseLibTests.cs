using System;
using System.Data;
using System.IO;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Updater;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Caldazo.Tests.Foundation
{
    /// <summary>
    /// The DB layer (011) against the local Firebird server, each test on a database file it creates.
    /// </summary>
    public class DatabaseLibTests : IDisposable
    {
        private readonly string _connectionString;

        public DatabaseLibTests()
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "dblib_" + Guid.NewGuid().ToString("N") + ".fdb");

            // The program's own format (001 AllThingsManager.RemoteConnectionString).
            _connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" + path +
                                ";Connection lifetime=120;Pooling=true;MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;";
            FbConnection.CreateDatabase(_connectionString, 4096, false, true);
            FactoryManager.Instance.InstallFactory(_connectionString);

            // As the program's updates create a table: generator and BEFORE INSERT trigger for ID.
            DataObjectRow.ExecuteNonQuery("CREATE TABLE PUPIL (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(100), BIRTH_DATE TIMESTAMP, " +
                                          "WEIGHT NUMERIC(9,2), ACTIVE SMALLINT, PHOTO BLOB SUB_TYPE 0)");
            DataObjectRow.ExecuteNonQuery("CREATE GENERATOR PUPIL_ID_GEN;");
            DataObjectRow.ExecuteNonQuery("CREATE TRIGGER BI_PUPIL_ID FOR PUPIL\r\n ACTIVE BEFORE INSERT\r\n POSITION 0\r\n AS\r\n BEGIN\r\n" +
                                          "   IF (NEW.ID IS NULL) THEN\r\n     NEW.ID = GEN_ID(PUPIL_ID_GEN, 1);\r\n END;");
        }

        public void Dispose()
        {
            IntelliConnection.ClearAllConnection();
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(_connectionString);
        }

        private class Pupil : DataObject
        {
            public Pupil() : base("PUPIL")
            {
            }

            public Pupil(long id) : this()
            {
                SelectInternal("SELECT * FROM PUPIL WHERE ID = ?", id);
            }

            public long Id { get { return Convert.ToInt64(this["ID"]); } }
            public string Name { get { return (string)this["NAME"]; } set { this["NAME"] = value; } }
            public DateTime BirthDate { get { return Get("BIRTH_DATE", DateTime.MinValue); } set { this["BIRTH_DATE"] = value; } }
            public decimal Weight { get { return Convert.ToDecimal(this["WEIGHT"]); } set { this["WEIGHT"] = value; } }
            public bool Active { get { return Get("ACTIVE", false); } set { this["ACTIVE"] = value; } }
            public byte[] Photo { get { return Get("PHOTO", (byte[])null); } set { this["PHOTO"] = value; } }

            protected override string[] ReadOnlyFields { get { return new[] { "ID" }; } }
            protected override string[] PrimaryKeyFields { get { return new[] { "ID" }; } }

            public override DataObject CreateNew()
            {
                return new Pupil();
            }
        }

        private static Pupil NewPupil(string name)
        {
            var pupil = new Pupil { Name = name, BirthDate = new DateTime(1990, 5, 17, 8, 30, 0), Weight = 72.5m, Active = true };
            pupil.Insert();
            return pupil;
        }

        [Fact]
        public void Insert_ReadsBackTheKeyTheTriggerGave()
        {
            Pupil first = NewPupil("Ana");
            var second = new Pupil { Name = "Bruno", BirthDate = DateTime.MinValue, Photo = new byte[] { 1, 2, 3, 250 } };
            second.Insert();

            Assert.Equal(1, first.Id);
            Assert.Equal(2, second.Id);
            Assert.Equal(2L, Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT GEN_ID(PUPIL_ID_GEN, 0) FROM RDB$DATABASE")));
            Assert.Equal(new byte[] { 1, 2, 3, 250 }, new Pupil(second.Id).Photo);
        }

        [Fact]
        public void SelectById_LoadsEveryField()
        {
            Pupil inserted = NewPupil("Carla");
            NewPupil("Diego");

            var loaded = new Pupil(inserted.Id);

            Assert.Equal("Carla", loaded.Name);
            Assert.Equal(new DateTime(1990, 5, 17, 8, 30, 0), loaded.BirthDate);
            Assert.Equal(72.5m, loaded.Weight);
            Assert.True(loaded.Active);
        }

        [Fact]
        public void Update_ChangesOnlyThatRow()
        {
            Pupil pupil = NewPupil("Eva");
            NewPupil("Fabio");

            pupil.Name = "Eva Maria";
            pupil.Weight = 60.25m;
            pupil.Active = false;
            pupil.Update();

            var loaded = new Pupil(pupil.Id);
            Assert.Equal("Eva Maria", loaded.Name);
            Assert.Equal(60.25m, loaded.Weight);
            Assert.False(loaded.Active);
            Assert.Equal(new[] { "Eva Maria", "Fabio" },
                DataObjectRow.Select("SELECT NAME FROM PUPIL ORDER BY ID").Select(r => (string)r["name"]));
        }

        [Fact]
        public void Delete_RemovesOnlyThatRow()
        {
            Pupil pupil = NewPupil("Gil");
            Pupil other = NewPupil("Helena");

            pupil.Delete();

            Assert.Null(DataObjectRow.ExecuteScalar("SELECT NAME FROM PUPIL WHERE ID = ?", pupil.Id));
            Assert.Equal("Helena", DataObjectRow.ExecuteScalar("SELECT NAME FROM PUPIL WHERE ID = ?", other.Id));
        }

        [Fact]
        public void DataObjectRow_RunsSqlWithPositionalParameters()
        {
            Assert.Equal(1L, DataObjectRow.ExecuteNonQuery("INSERT INTO PUPIL (NAME, BIRTH_DATE, WEIGHT) VALUES (?, ?, ?)", "Igor", new DateTime(2001, 1, 2), 80.5));
            DataObjectRow.ExecuteNonQuery("INSERT INTO PUPIL (NAME, BIRTH_DATE, WEIGHT) VALUES (?, ?, ?)", "Julia", new DateTime(1999, 3, 4), 55m);
            DataObjectRow.ExecuteNonQuery("INSERT INTO PUPIL (NAME, BIRTH_DATE, WEIGHT) VALUES (?, ?, ?)", "Igor", new DateTime(1980, 7, 8), 90);

            DataSet dataSet = DataObjectRow.DataSource("SELECT NAME, WEIGHT FROM PUPIL WHERE BIRTH_DATE > ? AND WEIGHT < ? ORDER BY ID",
                new DateTime(1990, 1, 1), 85L);
            Assert.Equal(new object[] { "Igor", "Julia" }, dataSet.Tables[0].Rows.Cast<DataRow>().Select(r => r["NAME"]).ToArray());

            var igors = DataObjectRow.Select("SELECT * FROM PUPIL WHERE NAME = ? ORDER BY ID", "Igor");
            Assert.Equal(2, igors.Count);
            Assert.Equal(90m, Convert.ToDecimal(igors[1]["weight"]));
            Assert.Contains("birth_date", igors[0].Keys);

            DataObjectRow julia = DataObjectRow.SelectSingle("SELECT * FROM PUPIL WHERE NAME = ?", "Julia");
            Assert.Equal(2L, Convert.ToInt64(julia["ID"]));

            Assert.Equal(2L, DataObjectRow.ExecuteNonQuery("UPDATE PUPIL SET WEIGHT = WEIGHT + ? WHERE NAME = ?", 1, "Igor"));
            Assert.Equal(172.5m, Convert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT SUM(WEIGHT) FROM PUPIL WHERE NAME = ?", "Igor")));
            Assert.Null(DataObjectRow.ExecuteScalar("SELECT NAME FROM PUPIL WHERE NAME = ?", "Nobody"));
        }

        [Fact]
        public void LimitAndOffSet_PageTheRows()
        {
            foreach (string name in new[] { "P1", "P2", "P3", "P4", "P5" })
                NewPupil(name);

            string sql = "SELECT " + SQLFormat.Limit(2) + SQLFormat.OffSet(2) + " NAME FROM PUPIL ORDER BY ID";

            Assert.Equal(new[] { "P3", "P4" }, DataObjectRow.Select(sql).Select(r => (string)r["NAME"]));
        }

        [Fact]
        public void SuperLike_FindsWordsIgnoringAccentsAndCase()
        {
            NewPupil("João da Silva");
            NewPupil("Joana Souza");
            NewPupil("Mário Silveira");

            string where = SQLFormat.SuperLike("NAME", "joao silva");
            var found = DataObjectRow.Select("SELECT NAME FROM PUPIL WHERE " + where);
            Assert.Equal(new[] { "João da Silva" }, found.Select(r => (string)r["NAME"]));

            string eitherWord = SQLFormat.SuperLike("NAME", "joao mario", SQLFormat.EnumSQLLogic.OR);
            Assert.Equal(2, DataObjectRow.Select("SELECT NAME FROM PUPIL WHERE " + eitherWord).Count);
        }

        [Fact]
        public void Transaction_RolledBack_LeavesNothing()
        {
            IntelliConnection connection = IntelliConnection.GetFreeConnection();
            IDbTransaction transaction = connection.Connection.BeginTransaction();
            try
            {
                var pupil = new Pupil { Name = "Kaio", Transaction = transaction };
                pupil.Insert();
                DataObjectRow.ExecuteNonQuery("UPDATE PUPIL SET WEIGHT = ? WHERE ID = ?", transaction, 70, pupil.Id);

                Assert.Equal(70m, Convert.ToDecimal(DataObjectRow.ExecuteScalar("SELECT WEIGHT FROM PUPIL WHERE ID = ?", transaction, pupil.Id)));
                Assert.Single(DataObjectRow.DataSource("SELECT * FROM PUPIL", transaction).Tables[0].Rows);

                transaction.Rollback();
            }
            finally
            {
                connection.Free();
            }

            Assert.Equal(0, Convert.ToInt32(DataObjectRow.ExecuteScalar("SELECT COUNT(*) FROM PUPIL")));
        }

        [Fact]
        public void SqlErrors_ThrowFromDataSourceAndExecuteNonQuery()
        {
            // The program turns recovery on once started; an SQL error is still no lost connection.
            RecoverConnection.Instance.RetryOn = true;
            try
            {
                Assert.Throws<DataObjectException>(() => DataObjectRow.DataSource("SELECT * FROM NO_SUCH_TABLE"));
                Assert.Throws<DataObjectException>(() => DataObjectRow.ExecuteNonQuery("INSERT INTO PUPIL (NO_SUCH_COLUMN) VALUES (?)", 1));
                Assert.Null(DataObjectRow.ExecuteScalar("SELECT * FROM NO_SUCH_TABLE"));
            }
            finally
            {
                RecoverConnection.Instance.RetryOn = false;
            }
        }

        [Fact]
        public void LostPooledConnection_IsRecoveredAndTheQueryRetried()
        {
            IntelliConnection.PoolingActive = true;
            RecoverConnection.Instance.RetryOn = true;
            try
            {
                NewPupil("Lara");

                // The server drops the pooled connection, as when it restarts.
                using (var admin = new FbConnection(_connectionString.Replace("Pooling=true", "Pooling=false")))
                {
                    admin.Open();
                    using (var kill = new FbCommand("DELETE FROM MON$ATTACHMENTS WHERE MON$ATTACHMENT_ID <> CURRENT_CONNECTION", admin))
                        Assert.True(kill.ExecuteNonQuery() > 0);
                }

                Assert.Equal("Lara", DataObjectRow.SelectSingle("SELECT NAME FROM PUPIL WHERE ID = ?", 1L)["NAME"]);
            }
            finally
            {
                RecoverConnection.Instance.RetryOn = false;
                IntelliConnection.PoolingActive = false;
            }
        }

        [Fact]
        public void DatabaseUpdater_AppliesEachNumberedUpdateOnce()
        {
            DatabaseUpdater updater = DatabaseUpdater.Instance;
            Assert.Equal(0, updater.GetVersionField());

            updater.AddSQL(1, "CREATE TABLE MEMBERSHIP_PLAN (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(50));");
            updater.AddSQL(2, "INSERT INTO MEMBERSHIP_PLAN (ID, NAME) VALUES (?, ?)", 1L, "Mensal");
            updater.AddMethod(3, () => DataObjectRow.ExecuteNonQuery("INSERT INTO MEMBERSHIP_PLAN (ID, NAME) VALUES (2, 'Anual')"));
            Assert.Throws<DataObjectException>(() => updater.AddSQL(4, "INSERT INTO MEMBERSHIP_PLAN (ID, NAME) VALUES (1, 'Repetido')"));
            Assert.Throws<DataObjectException>(() => updater.AddMethod(4, () => DataObjectRow.ExecuteNonQuery("INSERT INTO MEMBERSHIP_PLAN (ID, NAME) VALUES (1, 'Repetido')")));

            // The program runs the whole list again on every start: done numbers are skipped.
            updater.AddSQL(1, "CREATE TABLE MEMBERSHIP_PLAN (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(50));");
            updater.AddSQL(2, "INSERT INTO MEMBERSHIP_PLAN (ID, NAME) VALUES (?, ?)", 1L, "Mensal");
            updater.AddMethod(3, () => DataObjectRow.ExecuteNonQuery("INSERT INTO MEMBERSHIP_PLAN (ID, NAME) VALUES (2, 'Anual')"));

            Assert.Equal(3, updater.GetVersionField());
            Assert.Equal(new[] { "Mensal", "Anual" }, DataObjectRow.Select("SELECT NAME FROM MEMBERSHIP_PLAN ORDER BY ID").Select(r => (string)r["NAME"]));
        }
    }
}
