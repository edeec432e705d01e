// Stand-in for the SMS gateway (an HTTP API) through which SendMailIdleProcess sends the queued SMS,
// because the outside gateway must not be reached from here. The program calls
// <SmsApiUrl>?usuario=..&senha=..&destinatario=..&msg=.. (setting SmsApiUrl, HKCU Caldazo\BodyBuilder)
// and reads the first word of the reply as the result code: 0 sent, 10 bad message or number,
// 30 wrong user or password. This stand-in holds one account, checks each request against it and
// keeps the messages it takes (it delivers nothing). Run it with
// `mono SmsApiStub.exe <port> <user> <password>` and set SmsApiUrl to http://127.0.0.1:<port>/api5.php ;
// tests start it in their own process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace SmsApiStub
{
    public class SmsApiServer : IDisposable
    {
        public class Sms
        {
            public string Number { get; set; }
            public string Text { get; set; }
        }

        /// <summary>Longest text one SMS carries.</summary>
        public const int MaxLength = 160;

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _user;
        private readonly string _password;
        private readonly List<Sms> _sent = new List<Sms>();

        public SmsApiServer(int port, string user, string password)
        {
            _user = user;
            _password = password;
            Url = string.Format("http://127.0.0.1:{0}/api5.php", port);
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        /// <summary>The value of the setting SmsApiUrl that points the program here.</summary>
        public string Url { get; private set; }

        public IList<Sms> Sent
        {
            get { lock (_sent) return _sent.ToList(); }
        }

        public static void Main(string[] args)
        {
            using (var server = new SmsApiServer(int.Parse(args[0]), args[1], args[2]))
            {
                server.Start();
                Console.WriteLine("SMS gateway stand-in at " + server.Url + " (Enter ends it)");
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
                    string answer = Answer(context.Request.QueryString["usuario"], context.Request.QueryString["senha"],
                                           context.Request.QueryString["destinatario"], context.Request.QueryString["msg"]);
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    context.Response.ContentType = "text/plain; charset=utf-8";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        private string Answer(string user, string password, string number, string text)
        {
            if (user != _user || password != _password)
                return "30 Usuario ou senha incorretos";
            // A Brazilian mobile number: area code and 8 or 9 digits, with or without the country code.
            if (string.IsNullOrEmpty(number) || !number.All(char.IsDigit) || number.Length < 10 || number.Length > 13)
                return "10 Celular destinatario invalido";
            if (string.IsNullOrEmpty(text) || text.Length > MaxLength)
                return "10 Mensagem vazia ou maior que o limite";
            lock (_sent)
                _sent.Add(new Sms { Number = number, Text = text });
            return "0 Mensagem enviada";
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
