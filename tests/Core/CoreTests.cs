using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.Print.Utils;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Security;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.Validation;
using FirebirdSql.Data.FirebirdClient;
using LicenseServerStub;
using TalnoZa.Patterns;
using Xunit;

namespace Caldazo.Tests.Core
{
    /// <summary>
    /// 001's core jobs on a database each test creates with the tables they read: login, the
    /// permission check of the logged-in user, settings read from SYSTEM_KEY_SETTINGS, and the
    /// licence check against the licence server stand-in.
    /// </summary>
    public class CoreTests : IDisposable
    {
        private readonly string _connectionString;

        public CoreTests()
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "core_" + Guid.NewGuid().ToString("N") + ".fdb");
            _connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" + path +
                                ";Connection lifetime=120;Pooling=true;MinPoolSize=0;MaxPoolSize=50;Packet Size=8192;";
            FbConnection.CreateDatabase(_connectionString, 4096, false, true);
            FactoryManager.Instance.InstallFactory(_connectionString);

            CreateTable("PERSON", "ID BIGINT NOT NULL PRIMARY KEY, CODE BIGINT, NAME VARCHAR(250), MAIL VARCHAR(250)");
            CreateTable("EMPLOYEE", "ID BIGINT NOT NULL PRIMARY KEY, PERSON_ID BIGINT, OFFICE_ID BIGINT, STATUS INTEGER");
            CreateTable("USER_PASSPORT", "ID BIGINT NOT NULL PRIMARY KEY, PERSON_ID BIGINT, USER_NAME VARCHAR(250), PWD VARCHAR(250), " +
                                         "ENCRYPTED SMALLINT, ACCESS_MODE INTEGER");
            CreateTable("USE_CASE", "ID BIGINT NOT NULL PRIMARY KEY, DESCRIPTION VARCHAR(500)");
            CreateTable("REL_EMPLOYEE_ACCESS_PROFILE", "ID BIGINT NOT NULL PRIMARY KEY, EMPLOYEE_ID BIGINT, ACCESS_PROFILE_ID BIGINT");
            CreateTable("REL_ACCESS_PROFILE_USE_CASE", "ID BIGINT NOT NULL PRIMARY KEY, ACCESS_PROFILE_ID BIGINT, USE_CASE_ID BIGINT");
            CreateTable("REL_DENIED_PROFILE_USE_CASE", "ID BIGINT NOT NULL PRIMARY KEY, ACCESS_PROFILE_ID BIGINT, USE_CASE_ID BIGINT");
            CreateTable("SYSTEM_KEY_SETTINGS", "ID BIGINT NOT NULL PRIMARY KEY, KEY_NAME VARCHAR(250), KEY_VALUE VARCHAR(4000)");
        }

        private static void CreateTable(string table, string columns)
        {
            // Generator and BEFORE INSERT trigger for ID, as the program's updates do (names cut to
            // Firebird's 31 characters).
            string name = table.Length > 24 ? table.Substring(0, 24) : table;
            DataObjectRow.ExecuteNonQuery("CREATE TABLE " + table + " (" + columns + ")");
            DataObjectRow.ExecuteNonQuery("CREATE GENERATOR GEN_" + name);
            DataObjectRow.ExecuteNonQuery("CREATE TRIGGER BI_" + name + " FOR " + table + " ACTIVE BEFORE INSERT POSITION 0 AS BEGIN " +
                                          "IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(GEN_" + name + ", 1); END");
        }

        public void Dispose()
        {
            IntelliConnection.ClearAllConnection();
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(_connectionString);
        }

        /// <summary>A user of profile 1, which has "Geral\Teste\Permitido" and denies "Geral\Teste\Negado".</summary>
        private static long AddUser(string userName, string password)
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO PERSON (CODE, NAME, MAIL) VALUES (?, ?, ?)", 1L, "Funcionário", userName);
            long personId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM PERSON WHERE MAIL = ?", userName));
            DataObjectRow.ExecuteNonQuery("INSERT INTO EMPLOYEE (PERSON_ID, OFFICE_ID, STATUS) VALUES (?, ?, ?)", personId, 1L, 1);
            long employeeId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM EMPLOYEE WHERE PERSON_ID = ?", personId));
            DataObjectRow.ExecuteNonQuery("INSERT INTO USER_PASSPORT (PERSON_ID, USER_NAME, PWD, ENCRYPTED, ACCESS_MODE) VALUES (?, ?, ?, ?, ?)",
                                          personId, userName, password, 0, 1);
            DataObjectRow.ExecuteNonQuery("INSERT INTO REL_EMPLOYEE_ACCESS_PROFILE (EMPLOYEE_ID, ACCESS_PROFILE_ID) VALUES (?, ?)", employeeId, 1L);
            foreach (string useCase in new[] { @"Geral\Teste\Permitido", @"Geral\Teste\Negado" })
            {
                DataObjectRow.ExecuteNonQuery("INSERT INTO USE_CASE (DESCRIPTION) VALUES (?)", useCase);
                long useCaseId = Convert.ToInt64(DataObjectRow.ExecuteScalar("SELECT ID FROM USE_CASE WHERE DESCRIPTION = ?", useCase));
                DataObjectRow.ExecuteNonQuery("INSERT INTO REL_ACCESS_PROFILE_USE_CASE (ACCESS_PROFILE_ID, USE_CASE_ID) VALUES (?, ?)", 1L, useCaseId);
                if (useCase.EndsWith("Negado"))
                    DataObjectRow.ExecuteNonQuery("INSERT INTO REL_DENIED_PROFILE_USE_CASE (ACCESS_PROFILE_ID, USE_CASE_ID) VALUES (?, ?)", 1L, useCaseId);
            }
            return personId;
        }

        [PermissionRequired(@"Geral\Teste\Permitido")]
        public static void AllowedOperation()
        {
        }

        [PermissionRequired(@"Geral\Teste\Negado")]
        public static void DeniedOperation()
        {
        }

        [Fact]
        public void LoginThenPermissionsOfTheLoggedInUser()
        {
            long personId = AddUser("recepcao@academia.example", "segredo");
            var login = new DefaultLoginProvider();
            Assert.False(login.IsValidLogin("recepcao@academia.example", "errada"));
            Assert.True(login.IsValidLogin("RECEPCAO@academia.example", "segredo"));

            // As DlgLogin does after a valid login.
            CurrentUser.Instance.Name = "recepcao@academia.example";
            CurrentUser.Instance.PersonId = personId;
            CurrentUser.Instance.AccessProfileId = new System.Collections.Generic.List<long> { 1L };

            var permissions = SingletonPattern<PermissionManager>.Instance;
            Assert.True(permissions.IsChecked(() => AllowedOperation()));
            Assert.False(permissions.IsChecked(() => DeniedOperation()));
            Assert.True(CurrentUser.Instance.CanLoadUseCase(@"Geral\Teste\Permitido"));
            Assert.False(CurrentUser.Instance.CanLoadUseCase(@"Geral\Teste\Negado"));
        }

        [Fact]
        public void SettingsAreReadFromSystemKeySettings()
        {
            DataObjectRow.ExecuteNonQuery("INSERT INTO SYSTEM_KEY_SETTINGS (KEY_NAME, KEY_VALUE) VALUES (?, ?)", "Smtp", "127.0.0.1");
            DataObjectRow.ExecuteNonQuery("INSERT INTO SYSTEM_KEY_SETTINGS (KEY_NAME, KEY_VALUE) VALUES (?, ?)", "UrlApiGetnet", "http://127.0.0.1:9/getnet/");
            var registry = SingletonPattern<AppRegistry>.Instance;
            registry.StartDatabaseDictionary();
            Assert.Equal("127.0.0.1", registry.Smtp);
            Assert.Equal("http://127.0.0.1:9/getnet/", registry.UrlApiGetnet);
        }

        [Fact]
        public void LicenceFailsWithoutALicence()
        {
            int port = FreePort();
            var registry = SingletonPattern<AppRegistry>.Instance;
            string previous = registry.LicenseServer;
            using (var server = new LicenseServer(port))
            {
                server.Start();
                registry.LicenseServer = server.BaseUrl;
                try
                {
                    var validator = Validator.Instance;
                    validator.ProductID = 19;
                    validator.SellerCompanyID = 2;
                    validator.LicenseParams["DATABASE"] = "20240101120000";
                    validator.LicenseParams["NAME"] = "Academia Teste";

                    // As FrmMain.VerifyLicense: offline first, then online; Warning is failure.
                    validator.RunInitialLicenseValidation(false, true);
                    Assert.Equal(Validator.EnumStatus.Warning, validator.Status);
                    Assert.Equal(0, server.Requests);

                    validator.RunInitialLicenseValidation(false, false);
                    Assert.Equal(1, server.Requests);
                    Assert.Equal(Validator.EnumStatus.Warning, validator.Status);
                    Assert.Equal(0L, validator.LicenseID);
                    Assert.Contains("Licença", validator.Message);
                }
                finally
                {
                    registry.LicenseServer = previous;
                }
            }
        }

        [Fact]
        public void FicheColumnKeepsEachLineOfTheObservations()
        {
            // PrintFiche's exercise column, its text on three lines (observations typed with line breaks).
            string rows = new TableStringBuilder().AddCol("Supino reto\nlento\n3 séries", 20, "<small>{0}</small>").ToString();
            Assert.Equal(string.Concat(new[] { "Supino reto", "lento", "3 séries" }.Select(r => "<table><small>" + r.PadRight(20) + "</small></table>" + Environment.NewLine)),
                         rows);
            // Markup further on in the text takes no room from the first row.
            Assert.StartsWith("<table><small>" + "Supino reto".PadRight(12) + "</small></table>",
                              new TableStringBuilder().AddCol("Supino reto lento <b>firme</b>", 12, "<small>{0}</small>").ToString());
        }

        [Fact]
        public void PortraitPhotoFillsThePictureBox()
        {
            // A 480x640 photo in FaceReaderFunctionsDlg's 498x349 box: filled and cropped at top and
            // bottom, or fitted with bars at the sides.
            Assert.Equal(new Rectangle(0, -157, 498, 664), CalcsUtil.GetRectInsideSameAspectRatio(480, 640, 498, 349, true));
            Assert.Equal(new Rectangle(118, 0, 261, 349), CalcsUtil.GetRectInsideSameAspectRatio(480, 640, 498, 349));
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
