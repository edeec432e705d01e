// Stand-in for the vendor's technical-support servers, because they are outside servers that no run or
// test may reach. The support request (Suporte Técnico › Solicitar suporte técnico) queues a SendDatabase
// job; the database server runs it: it posts a backup (.ibk) as multipart/form-data to
// <SendDatabaseUrl>DatabaseCatcherIbk.aspx, which answers with the name the file is kept under (the
// program links it as <SendDatabaseUrl>databases/<name>), and then adds the version and that link to
// the call through the SOAP call service UpdateCustomerCall(callId, text) at CallServiceUrl. This
// stand-in keeps each uploaded file in <folder>/databases/ and each call's texts, one line per update,
// in <folder>/calls/<callId>.txt. Run it with `mono SupportServiceStub.exe <port> <folder>` and set
// SendDatabaseUrl to http://127.0.0.1:<port>/webupdate/ and CallServiceUrl to
// http://127.0.0.1:<port>/Services/CallService.asmx (HKCU Caldazo\BodyBuilder); tests start it in their
// own process.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SupportServiceStub
{
    public class SupportServiceServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _folder;

        public SupportServiceServer(int port, string folder)
        {
            _folder = folder;
            Directory.CreateDirectory(DatabasesFolder);
            Directory.CreateDirectory(Path.Combine(folder, "calls"));
            SendDatabaseUrl = "http://127.0.0.1:" + port + "/webupdate/";
            CallServiceUrl = "http://127.0.0.1:" + port + "/Services/CallService.asmx";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>The values of the settings SendDatabaseUrl and CallServiceUrl that point the program here.</summary>
        public string SendDatabaseUrl { get; private set; }
        public string CallServiceUrl { get; private set; }

        /// <summary>Where the uploaded files are kept, under the names the upload page answered.</summary>
        public string DatabasesFolder
        {
            get { return Path.Combine(_folder, "databases"); }
        }

        /// <summary>The texts added to the call, one line per update (empty if none).</summary>
        public string CallText(long callId)
        {
            var file = CallFile(callId);
            lock (this)
                return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        public static void Main(string[] args)
        {
            using (var server = new SupportServiceServer(int.Parse(args[0]), args[1]))
            {
                server.Start();
                Console.WriteLine("Support stand-in: upload page " + server.SendDatabaseUrl + "DatabaseCatcherIbk.aspx, call service " +
                                  server.CallServiceUrl + ", files in " + args[1] + " (Enter ends it)");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    byte[] body;
                    using (var copy = new MemoryStream())
                    {
                        context.Request.InputStream.CopyTo(copy);
                        body = copy.ToArray();
                    }
                    var path = context.Request.Url.AbsolutePath;
                    if (path.EndsWith("/DatabaseCatcherIbk.aspx", StringComparison.OrdinalIgnoreCase))
                        Write(context, 200, "text/plain", KeepUpload(context.Request.ContentType, body));
                    else if (path.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                        Write(context, 200, "text/xml", Envelope(Call(XDocument.Parse(Encoding.UTF8.GetString(body)))));
                    else
                        Write(context, 404, "text/plain", "Página não encontrada");
                }
                catch (Exception ex)
                {
                    Write(context, 500, "text/xml", Envelope(new XElement(Soap + "Fault",
                        new XElement("faultcode", "s:Server"), new XElement("faultstring", ex.Message))));
                }
            }
        }

        /// <summary>Keeps the file of a multipart/form-data post and answers with the name it is kept under.</summary>
        private string KeepUpload(string contentType, byte[] body)
        {
            var boundary = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            if (boundary.Length == 0)
                throw new InvalidOperationException("Envio sem arquivo (multipart/form-data).");
            var latin = Encoding.GetEncoding("ISO-8859-1");
            var text = latin.GetString(body);  // one char per byte, so offsets are byte offsets
            var part = text.IndexOf("--" + boundary, StringComparison.Ordinal);
            var headersEnd = text.IndexOf("\r\n\r\n", part, StringComparison.Ordinal);
            var end = text.IndexOf("\r\n--" + boundary, headersEnd, StringComparison.Ordinal);
            if (part < 0 || headersEnd < 0 || end < 0)
                throw new InvalidOperationException("Envio multipart/form-data incompleto.");
            var fileName = Regex.Match(text.Substring(part, headersEnd - part), "filename=\"([^\"]*)\"").Groups[1].Value;
            var name = Path.GetFileName(fileName.Replace('\\', '/'));
            if (name.Length == 0)
                throw new InvalidOperationException("Envio sem nome de arquivo.");
            lock (this)
            {
                // A name already kept gets a number, so no upload replaces another.
                var kept = name;
                for (var i = 1; File.Exists(Path.Combine(DatabasesFolder, kept)); i++)
                    kept = Path.GetFileNameWithoutExtension(name) + "_" + i + Path.GetExtension(name);
                using (var file = File.Create(Path.Combine(DatabasesFolder, kept)))
                    file.Write(body, headersEnd + 4, end - headersEnd - 4);
                return kept;
            }
        }

        private XElement Call(XDocument request)
        {
            var call = request.Root.Element(Soap + "Body").Elements().First();
            if (call.Name != Tempuri + "UpdateCustomerCall")
                throw new NotSupportedException("Operação não atendida por este substituto: " + call.Name.LocalName);
            var callId = long.Parse((string)call.Element(Tempuri + "callId"));
            lock (this)
                File.AppendAllText(CallFile(callId), (string)call.Element(Tempuri + "text") + Environment.NewLine);
            return new XElement(Tempuri + "UpdateCustomerCallResponse");
        }

        private string CallFile(long callId)
        {
            return Path.Combine(_folder, "calls", callId + ".txt");
        }

        private static string Envelope(XElement body)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting);
        }

        private static void Write(HttpListenerContext context, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
