// Stand-in for the vendor's licence server, because that server and its licences cannot be had
// here. It ALWAYS refuses: every request (the licence check POSTs to <base>validate) gets
// HTTP 403 with {"Status":"Warning","Message":...}, so the program's licence stays not valid.
// Run it with `mono LicenseServerStub.exe <port>`; its base is http://127.0.0.1:<port>/license/ ,
// the value to put in the setting LicenseServer (HKCU Caldazo\BodyBuilder). Tests start it in
// their own process.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace LicenseServerStub
{
    public class LicenseServer : IDisposable
    {
        private const string Refusal =
            "{\"Status\":\"Warning\",\"Message\":\"Licença não encontrada para esta instalação. Entre em contato com o suporte.\"}";

        private readonly HttpListener _listener = new HttpListener();

        public LicenseServer(int port)
        {
            BaseUrl = string.Format("http://127.0.0.1:{0}/license/", port);
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        /// <summary>The value of the setting LicenseServer that points the program here.</summary>
        public string BaseUrl { get; private set; }

        /// <summary>Number of requests refused so far.</summary>
        public int Requests { get; private set; }

        public static void Main(string[] args)
        {
            using (var server = new LicenseServer(int.Parse(args[0])))
            {
                server.Start();
                Console.WriteLine("Licence server stand-in (always refuses) at " + server.BaseUrl + " (Enter ends it)");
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
                    Refuse(context);
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Refuse(HttpListenerContext context)
        {
            try
            {
                Requests++;
                byte[] body = Encoding.UTF8.GetBytes(Refusal);
                context.Response.StatusCode = 403;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
