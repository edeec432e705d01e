using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using ControlsLib.Text;
using ControlsLib.WebControls;
using SoftwareERP.Lib.DataObjects;
using SoftwareERP.Lib.Security;
using FirebirdSql.Data.FirebirdClient;
using TeldaRex;
using Xunit;

namespace Caldazo.Tests.Network
{
    /// <summary>
    /// The SoftwareERP library (048) jobs the gym program uses, and the ControlsLib helpers under
    /// its scrapers and importers: HTTP posts, text helpers, plan periods.
    /// </summary>
    public class ErpTests
    {
        [Fact]
        public void RijnDael_DecryptsTheStartArgumentItEncrypted()
        {
            const string key = "CRYPTO_KEY_PLACEHOLDER";
            const string data = "203.0.113.7;/srv/academia São João.fdb;3050;192.168.0.10";

            // The link the program is started with, read back as 020 Program.Main does.
            string argument = "intellibody://" + RijnDaelEncryption.Encrypt(data, key) + "xxxxxxxxxxxxxx";
            string encrypted = argument.Replace("intellibody://", "");
            encrypted = encrypted.Substring(0, encrypted.IndexOf("xxxxxxxxxxxxxx", StringComparison.Ordinal));

            Assert.DoesNotContain("academia", encrypted);
            Assert.Equal(data.Split(';'), RijnDaelEncryption.Decrypt(encrypted, key).Split(';'));
            Assert.NotEqual(data, RijnDaelEncryption.Decrypt(encrypted, "OTHER_KEY_0000000"));
        }

        [Fact]
        public void HttpMethods_PostsTheFormFollowsTheRedirectAndKeepsTheSessionCookie()
        {
            string baseUrl = "http://127.0.0.1:" + FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            NameValueCollection login = null;
            var server = new Thread(() =>
            {
                // The login post (cookie and redirect), the page it leads to, then a later post.
                for (int i = 0; i < 3; i++)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    Cookie cookie = context.Request.Cookies["sessao"];
                    string reply = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + (cookie == null ? "-" : cookie.Value) + " " + body;
                    if (context.Request.Url.AbsolutePath == "/login")
                    {
                        login = HttpUtility.ParseQueryString(body);
                        context.Response.AppendCookie(new Cookie("sessao", "abc123", "/"));
                        context.Response.Redirect(baseUrl + "painel");
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            server.Start();
            try
            {
                var methods = new HttpMethods();
                var uri = new Uri(baseUrl + "login");
                string referer = string.Empty;
                var form = new NameValueCollection { { "userName", "joão" }, { "password", "a&b=c" } };

                string page = new StreamReader(methods.Post(ref uri, ref referer, form), Encoding.UTF8).ReadToEnd();

                Assert.Equal("joão", login["userName"]);
                Assert.Equal("a&b=c", login["password"]);
                Assert.Equal(baseUrl + "painel", uri.AbsoluteUri);
                Assert.Equal(uri.AbsoluteUri, referer);
                Assert.Equal("GET /painel abc123 ", page);

                string answer = methods.Post(1, new Uri(baseUrl + "busca"), new NameValueCollection { { "CEP", "80010-000" } });
                Assert.Equal("POST /busca abc123 CEP=80010-000", answer);
                Assert.True(server.Join(10000));
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void StringUtil_DoesTheTextJobsOfItsCallers()
        {
            // Phone and card numbers, receipt columns, cut names, the NF-e's plain names.
            Assert.Equal("41999887766", StringUtil.GetOnlyNumbers("(41) 99988-7766"));
            Assert.Equal("SãoJosédosPinhais", StringUtil.GetOnlyCharacters("São José dos Pinhais - 1"));
            Assert.Equal("Itens     ", StringUtil.BreakStringorComplete("Itens", 10, true, false));
            Assert.Equal("Café com l", StringUtil.BreakStringorComplete("  Café com leite  ", 10, true, false));
            Assert.Equal("Maria A...", StringUtil.BreakString("Maria Aparecida da Silva", 10, true, true));
            Assert.Equal("Jan", StringUtil.BreakString("Janeiro", 3, false, false));
            Assert.Equal("parana", StringUtil.RemoveAccents("paraná"));
            Assert.Equal("Joao Acai", StringUtil.RemoveAccents("João Açaí"));
            Assert.Equal(new byte[] { 0x0A, 0xFF, 0x10, 0x00 }, StringUtil.StringToByteArray("0AFF1000"));

            // 048 limits every product query to the profile's products this way.
            SoftwareErpDataObject.ProfileID = 7;
            Assert.Equal("select * from product_by_profile(7) p where p.name like 'product%'",
                SoftwareErpDataObject.MountSQL("select * from PRODUCT p where p.name like 'product%'"));

            var model = new NameValueModel { Name = "Ação", Value = 3 };
            NameValueModel back = StringUtil.FromXml<NameValueModel>(StringUtil.GetXmlFromObject(model));
            Assert.Equal("Ação", back.Name);
            Assert.Equal(3, back.Value);
        }

        [Fact]
        public void ImporterUtil_GetPeriod_MapsPlanNamesToMonths()
        {
            string description = "Musculação Trimestral";
            Assert.Equal(3, ImporterUtil.GetPeriod(ref description));
            Assert.Equal("MUSCULAÇÃO  ", description);

            Assert.Equal(1, ImporterUtil.GetPeriod("Natação mensal"));
            Assert.Equal(4, ImporterUtil.GetPeriod("Pilates Quadrimestral"));
            Assert.Equal(6, ImporterUtil.GetPeriod("Plano Semestral"));
            Assert.Equal(12, ImporterUtil.GetPeriod("Plano Anual"));
            Assert.Equal(12, ImporterUtil.GetPeriod("Spinning 1 ano"));
            Assert.Equal(1, ImporterUtil.GetPeriod("Spinning"));
            string without = "Natação sem taxa sempre";
            Assert.Equal(1, ImporterUtil.GetPeriod(ref without));
            Assert.Equal("NATAÇÃO SEM TAXA SEMPRE", without);

            string unchanged = "Plano Semestral";
            ImporterUtil.GetPeriod(unchanged);
            Assert.Equal("Plano Semestral", unchanged);
        }

        [Fact]
        public void ImporterUtil_GetPeriod_ReadsAPeriodThatOpensTheDescription()
        {
            string description = "Trimestral Musculação";
            Assert.Equal(3, ImporterUtil.GetPeriod(ref description));
            Assert.Equal("  MUSCULAÇÃO", description);
        }

        [Fact]
        public void Encryptor_DecryptsTheTextAndTheFileItEncrypted()
        {
            Assert.Equal("Licença nº 42", Encryptor.Decrypt(Encryptor.Encrypt("Licença nº 42", "senha"), "senha"));

            string folder = Path.Combine(Path.GetTempPath(), "erp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string plain = Path.Combine(folder, "plain.txt"), cipher = Path.Combine(folder, "cipher.bin"), back = Path.Combine(folder, "back.txt");
                File.WriteAllText(plain, "curta");
                // An older, longer file where the decrypted text is written.
                File.WriteAllText(back, "um texto antigo bem mais longo");

                Encryptor.Encrypt(plain, cipher, "senha");
                Encryptor.Decrypt(cipher, back, "senha");

                Assert.Equal("curta", File.ReadAllText(back));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CheckLogin_GivesTheRowOnlyForTheRightPassword()
        {
            string folder = Environment.GetEnvironmentVariable("CALDAZO_DB_DIR");
            if (string.IsNullOrEmpty(folder))
                folder = "/tmp/caldazo-db";
            Directory.CreateDirectory(folder);
            string connectionString = "ServerType=0;User=SYSDBA;Password=masterkey;Dialect=3;DataSource=127.0.0.1;Port=3050;Database=" +
                                      Path.Combine(folder, "erp_" + Guid.NewGuid().ToString("N") + ".fdb") + ";Pooling=true;";
            FbConnection.CreateDatabase(connectionString, 4096, false, true);
            FactoryManager.Instance.InstallFactory(connectionString);
            try
            {
                DataObjectRow.ExecuteNonQuery("CREATE TABLE EMPLOYEE (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(100), EMAIL VARCHAR(100), PASSWORD VARCHAR(50))");
                DataObjectRow.ExecuteNonQuery("CREATE TABLE VENDOR (ID INTEGER NOT NULL PRIMARY KEY, NAME VARCHAR(100), EMAIL VARCHAR(100), PASSWORD VARCHAR(50))");
                DataObjectRow.ExecuteNonQuery("INSERT INTO EMPLOYEE VALUES (1, 'Ana', 'ana@contoso.example', 'abc123')");
                DataObjectRow.ExecuteNonQuery("INSERT INTO VENDOR VALUES (2, 'Bruno', 'bruno@contoso.example', 'xyz789')");

                Assert.Equal(1, Convert.ToInt32(Employee.CheckLogin("ana@contoso.example", "abc123")["id"]));
                Assert.Null(Employee.CheckLogin("ana@contoso.example", "outra")["id"]);
                Assert.Equal(2, Convert.ToInt32(Vendor.CheckLogin("bruno@contoso.example", "xyz789")["id"]));
                Assert.Null(Vendor.CheckLogin("bruno@contoso.example", "outra")["id"]);
            }
            finally
            {
                IntelliConnection.ClearAllConnection();
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(connectionString);
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public class NameValueModel
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }
    }
}
