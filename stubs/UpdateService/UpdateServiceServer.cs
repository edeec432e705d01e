// Stand-in for the vendor's update server, because that server cannot be had here. It answers
// the update web service (SOAP 1.1 at <base>Updater.asmx: GetLastVersion, GetIgnoreList,
// HaveUnconditionalUpdate, GetExtraInfos, HaveApplicationNews), serves the packs
// (<base>SoftwarePack.aspx?namespace=<ns>) and the connection check (any other GET). All answers
// come from a packs folder laid out per application namespace:
//   <packs>/<ns>/<version>.zip   the packs; the highest version is the last one
//   <packs>/<ns>/ignore.txt      files a pack must not overwrite, one a line (optional)
//   <packs>/<ns>/extra.txt       text of GetExtraInfos (optional)
//   <packs>/<ns>/unconditional, <packs>/<ns>/news   marker files for the two yes/no questions
// Run it with `mono UpdateServiceStub.exe <port> <packs folder>`; its base is
// http://127.0.0.1:<port>/webupdate/ . Tests start it in their own process.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace UpdateServiceStub
{
    public class UpdateServiceServer : IDisposable
    {
        private const string SoapNs = "http://tempuri.org/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _packsFolder;

        public UpdateServiceServer(int port, string packsFolder)
        {
            _packsFolder = packsFolder;
            RootUrl = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(RootUrl);
        }

        /// <summary>Answers the connection check.</summary>
        public string RootUrl { get; private set; }

        /// <summary>Base of the web service and of the packs.</summary>
        public string BaseUrl
        {
            get { return RootUrl + "webupdate/"; }
        }

        public static void Main(string[] args)
        {
            using (var server = new UpdateServiceServer(int.Parse(args[0]), args[1]))
            {
                server.Start();
                Console.WriteLine("Update server stand-in at " + server.BaseUrl + " (Enter ends it)");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    try { Handle(context); }
                    catch (Exception e) { Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message)); }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.ToLowerInvariant();
            if (path == "/webupdate/updater.asmx" && context.Request.HttpMethod == "POST")
            {
                HandleSoap(context);
            }
            else if (path == "/webupdate/softwarepack.aspx")
            {
                string pack = LastPack(context.Request.QueryString["namespace"]);
                if (pack == null)
                    Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("Pacote não encontrado"));
                else
                    Reply(context, 200, "application/zip", File.ReadAllBytes(pack));
            }
            else
            {
                Reply(context, 200, "text/plain", Encoding.UTF8.GetBytes("OK"));
            }
        }

        private void HandleSoap(HttpListenerContext context)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XElement call = XDocument.Load(context.Request.InputStream).Root.Element(soap + "Body").Elements().First();
            string method = call.Name.LocalName;
            string appNamespace = (string)call.Elements().FirstOrDefault(e => e.Name.LocalName == "appNamespace");
            string folder = Path.Combine(_packsFolder, appNamespace ?? string.Empty);

            string result;
            switch (method)
            {
                case "GetLastVersion":
                    string pack = LastPack(appNamespace);
                    if (pack == null)
                    {
                        Fault(context, "Aplicativo sem pacotes: " + appNamespace);
                        return;
                    }
                    result = Escape(Path.GetFileNameWithoutExtension(pack));
                    break;
                case "GetIgnoreList":
                    string ignoreFile = Path.Combine(folder, "ignore.txt");
                    result = string.Concat((File.Exists(ignoreFile) ? File.ReadAllLines(ignoreFile) : new string[0])
                        .Where(line => line.Trim().Length > 0)
                        .Select(line => "<string>" + Escape(line.Trim()) + "</string>"));
                    break;
                case "HaveUnconditionalUpdate":
                    result = File.Exists(Path.Combine(folder, "unconditional")) ? "true" : "false";
                    break;
                case "HaveApplicationNews":
                    result = File.Exists(Path.Combine(folder, "news")) ? "true" : "false";
                    break;
                case "GetExtraInfos":
                    string extraFile = Path.Combine(folder, "extra.txt");
                    result = Escape(File.Exists(extraFile) ? File.ReadAllText(extraFile) : string.Empty);
                    break;
                default:
                    Fault(context, "Método desconhecido: " + method);
                    return;
            }

            string body = string.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>", method, SoapNs, result);
            Reply(context, 200, "text/xml; charset=utf-8", Envelope(body));
        }

        private string LastPack(string appNamespace)
        {
            string folder = Path.Combine(_packsFolder, appNamespace ?? string.Empty);
            if (string.IsNullOrEmpty(appNamespace) || !Directory.Exists(folder))
                return null;
            return Directory.GetFiles(folder, "*.zip")
                .OrderByDescending(file => VersionOf(file))
                .FirstOrDefault();
        }

        private static Version VersionOf(string file)
        {
            Version version;
            return Version.TryParse(Path.GetFileNameWithoutExtension(file), out version) ? version : new Version(0, 0);
        }

        private static void Fault(HttpListenerContext context, string message)
        {
            Reply(context, 500, "text/xml; charset=utf-8", Envelope(
                "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + Escape(message) + "</faultstring></soap:Fault>"));
        }

        private static byte[] Envelope(string body)
        {
            return Encoding.UTF8.GetBytes(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
                "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">" +
                "<soap:Body>" + body + "</soap:Body></soap:Envelope>");
        }

        private static string Escape(string text)
        {
            return SecurityElement.Escape(text);
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] data)
        {
            try
            {
                context.Response.StatusCode = status;
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = data.Length;
                context.Response.OutputStream.Write(data, 0, data.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
