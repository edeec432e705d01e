using System;
using System.IO;
using System.Linq;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Entities.EntityQueries;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.Util;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// 001's data jobs on a database each test creates: an EF report through the Firebird
    /// provider stand-in, and a DataObject job.
    /// </summary>
    public class DataTests : IDisposable
    {
        private readonly string _connectionString;

        /// <summary>
        /// A new instance runs for each test, so every test gets its own database file, named by a
        /// Guid.
        /// </summary>
        public DataTests()
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "data_" + Guid.NewGuid().ToString("N") + ".fdb");
            // The program's connection string (AllThingsManager.RemoteConnectionString).
            _connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" + path +
                                ";Connection lifetime=120;Pooling=true;MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;";
            FbConnection.CreateDatabase(_connectionString, 4096, false, true);
            FactoryManager.Instance.InstallFactory(_connectionString);

            CreateTable("PERSON", "ID BIGINT NOT NULL PRIMARY KEY, CODE BIGINT, NAME VARCHAR(250), MAIL VARCHAR(250), MARITAL_STATUS VARCHAR(50), " +
                                  "CITY VARCHAR(250), BIRTH_DATE TIMESTAMP, CPF VARCHAR(50), INITIAL_DATE TIMESTAMP, CELLPHONE VARCHAR(50), " +
                                  "MONEY_ACCOUNT NUMERIC(18,2), ADDRESS VARCHAR(250), CEP VARCHAR(20), STATE VARCHAR(50), IS_SYNC_ON SMALLINT DEFAULT 0, " +
                                  "PHONE VARCHAR(50), GENDER VARCHAR(1), DISTRICT_ID BIGINT");
            CreateTable("PUPIL", "ID BIGINT NOT NULL PRIMARY KEY, PERSON_ID BIGINT, STATUS INTEGER, SUB_STATUS INTEGER");
            CreateTable("DISTRICT", "ID BIGINT NOT NULL PRIMARY KEY, DESCRIPTION VARCHAR(250)");
        }

        /// <summary>
        /// Names are built as &lt;table&gt;_ID_GEN and BI_&lt;table&gt;_ID. The generator name adds
        /// 7 characters, so a table name must stay within 24 to fit Firebird's 31.
        /// </summary>
        private static void CreateTable(string table, string columns)
        {
            // As the program's updates create a table: generator and BEFORE INSERT trigger for ID.
            DataObjectRow.ExecuteNonQuery("CREATE TABLE " + table + " (" + columns + ")");
            DataObjectRow.ExecuteNonQuery("CREATE GENERATOR " + table + "_ID_GEN");
            DataObjectRow.ExecuteNonQuery("CREATE TRIGGER BI_" + table + "_ID FOR " + table + " ACTIVE BEFORE INSERT POSITION 0 AS BEGIN " +
                                          "IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(" + table + "_ID_GEN, 1); END");
        }

        /// <summary>
        /// Connections and pools are closed before the drop, which Firebird refuses while
        /// attachments remain.
        /// </summary>
        public void Dispose()
        {
            IntelliConnection.ClearAllConnection();
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(_connectionString);
        }

        private static void AddPupil(string name, DateTime? birthdate, EnumPupilStatus status)
        {
            // The mail is the lower-cased name plus "@academia", e.g. Ana gives ana@academia, as
            // asserted below.
            DataObjectRow.ExecuteNonQuery("INSERT INTO PERSON (NAME, MAIL) VALUES (?, ?)", name, name.ToLower() + "@academia");
            // MAX(ID) is the row just inserted, because IDs come from the generator in rising
            // order and nothing else inserts during the test.
            long personId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT MAX(ID) FROM PERSON"));
            // Without a birthdate, BIRTH_DATE stays NULL.
            if (birthdate.HasValue)
                DataObjectRow.ExecuteNonQuery("UPDATE PERSON SET BIRTH_DATE = ? WHERE ID = ?", birthdate.Value, personId);
            DataObjectRow.ExecuteNonQuery("INSERT INTO PUPIL (PERSON_ID, STATUS) VALUES (?, ?)", personId, (int)status);
        }

        [Fact]
        public void BirthdayListQueriesThroughEntityFramework()
        {
            // Each pupil other than Ana misses one condition. Bruno has the right day but status
            // Normal, Carla is Off but born on 6 March, and Davi is Off with no birthdate.
            AddPupil("Ana", new DateTime(1990, 3, 5), EnumPupilStatus.Off);
            AddPupil("Bruno", new DateTime(2001, 3, 5), EnumPupilStatus.Normal);
            AddPupil("Carla", new DateTime(1990, 3, 6), EnumPupilStatus.Off);
            AddPupil("Davi", null, EnumPupilStatus.Off);

            // Inactive pupils born on 5 March, whatever the year; those without a birthdate are left out.
            var birthday = PersonQueries.GetPupilPersonByStatus(EnumPupilStatus.Off, new DateTime(2026, 3, 5)).ToList();
            Assert.Equal("Ana", Assert.Single(birthday).Name);
            Assert.Equal("ana@academia", birthday[0].Mail);
            Assert.Equal(5, birthday[0].Day);
            Assert.Equal(3, birthday[0].Month);
            Assert.Equal(Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT P.ID FROM PUPIL P INNER JOIN PERSON PE ON PE.ID = P.PERSON_ID WHERE PE.NAME = ?", "Ana")),
                         birthday[0].PupilId);

            // Without a date the query still leaves Davi out, so pupils lacking a birthdate are
            // excluded here too.
            Assert.Equal(new[] { "Ana", "Carla" }, PersonQueries.GetPupilPersonByStatus(EnumPupilStatus.Off).Select(p => p.Name).OrderBy(n => n));
        }

        [Fact]
        public void DuplicatedDistrictsAreJoined()
        {
            new District { Description = "Centro" }.Insert();
            // "centro" differs from "Centro" only in case and is still treated as a duplicate.
            var repeated = new District { Description = "centro" }.Insert() as District;
            new District { Description = "Boa Vista" }.Insert();
            DataObjectRow.ExecuteNonQuery("INSERT INTO PERSON (NAME, DISTRICT_ID) VALUES (?, ?)", "Ana", repeated.Id);

            DistrictUtil.JoinDuplications();

            var districts = District.SelectAll();
            // The spelling that stays is "Centro", the first one inserted.
            Assert.Equal(new[] { "Boa Vista", "Centro" }, districts.Select(d => d.Description).OrderBy(d => d));
            // The person of a removed duplicate now points to the district that stayed.
            Assert.Equal(districts.Single(d => d.Description == "Centro").Id,
                         Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT DISTRICT_ID FROM PERSON WHERE NAME = ?", "Ana")));
        }
    }
}
