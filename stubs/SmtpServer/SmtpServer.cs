// Stand-in for the mail (SMTP) servers the program sends through — the gym's own mail account
// (settings Smtp/SmtpPort), the error-mail server of IntelliTreatment (ErrorMailSmtp/ErrorMailSmtpPort)
// and the cloud-backup warning mail (BackupMailSmtp/BackupMailSmtpPort) — because no mail server runs
// on this machine and the outside ones must not be reached. It speaks plain SMTP (EHLO/HELO,
// AUTH LOGIN/PLAIN, MAIL, RCPT, DATA, RSET, NOOP, QUIT), delivers nothing onwards and keeps each
// message it takes: the account that signed in, sender, recipients and the message text (headers,
// and the body with its transfer encoding undone). Run it with
// `mono SmtpServerStub.exe <port> [folder]` (each message is also written to the folder as a .eml
// file); tests start it in their own process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpServerStub
{
    public class SmtpServer : IDisposable
    {
        public class Message
        {
            public string User { get; set; }
            public string From { get; set; }
            public List<string> To { get; } = new List<string>();
            /// <summary>The message as sent (headers and body), dot-stuffing undone.</summary>
            public string Data { get; set; }

            /// <summary>The value of the first header of that name, or null.</summary>
            public string Header(string name)
            {
                foreach (var line in Data.Split(new[] { "\r\n" }, StringSplitOptions.None).TakeWhile(l => l.Length > 0))
                    if (line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase))
                        return line.Substring(name.Length + 1).Trim();
                return null;
            }

            /// <summary>
            /// The text of a single-part message, its transfer encoding (base64 or
            /// quoted-printable) undone in its charset.
            /// </summary>
            public string Body
            {
                get
                {
                    int start = Data.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    string body = start < 0 ? string.Empty : Data.Substring(start + 4);
                    string type = Header("Content-Type") ?? string.Empty;
                    int charsetAt = type.IndexOf("charset=", StringComparison.OrdinalIgnoreCase);
                    var encoding = charsetAt < 0 ? Encoding.ASCII : Encoding.GetEncoding(type.Substring(charsetAt + 8).Trim('"', ' ', ';'));
                    switch ((Header("Content-Transfer-Encoding") ?? string.Empty).ToLowerInvariant())
                    {
                        case "base64":
                            return encoding.GetString(Convert.FromBase64String(body.Replace("\r\n", string.Empty)));
                        case "quoted-printable":
                            return DecodeQuotedPrintable(body, encoding);
                        default:
                            return body;
                    }
                }
            }

            private static string DecodeQuotedPrintable(string text, Encoding encoding)
            {
                var bytes = new List<byte>();
                text = text.Replace("=\r\n", string.Empty);
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '=' && i + 2 < text.Length && Uri.IsHexDigit(text[i + 1]) && Uri.IsHexDigit(text[i + 2]))
                    {
                        bytes.Add(Convert.ToByte(text.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                        bytes.AddRange(encoding.GetBytes(text[i].ToString()));
                }
                return encoding.GetString(bytes.ToArray());
            }
        }

        private readonly TcpListener _listener;
        private readonly string _folder;
        private readonly List<Message> _messages = new List<Message>();
        private Thread _thread;

        /// <summary>Port 0 takes a free port (see Port).</summary>
        public SmtpServer(int port, string folder = null)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _folder = folder;
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        /// <summary>The messages taken so far, oldest first.</summary>
        public IList<Message> Messages
        {
            get { lock (_messages) return _messages.ToList(); }
        }

        public static void Main(string[] args)
        {
            using (var server = new SmtpServer(int.Parse(args[0]), args.Length > 1 ? args[1] : null))
            {
                server.Start();
                Console.WriteLine("SMTP stand-in at 127.0.0.1:" + server.Port + " (Enter ends it)");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            if (_folder != null)
                Directory.CreateDirectory(_folder);
            _listener.Start();
            _thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = _listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, new UTF8Encoding(false));
                var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
                try
                {
                    Converse(reader, writer);
                }
                catch (IOException)
                {
                    // The client went away.
                }
            }
        }

        private void Converse(StreamReader reader, StreamWriter writer)
        {
            writer.WriteLine("220 127.0.0.1 SMTP stand-in ready");
            string user = null;
            Message current = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string verb = line.Split(' ')[0].ToUpperInvariant();
                string argument = line.Length > verb.Length ? line.Substring(verb.Length).Trim() : string.Empty;
                switch (verb)
                {
                    case "EHLO":
                        writer.WriteLine("250-127.0.0.1 Hello " + argument);
                        writer.WriteLine("250-AUTH LOGIN PLAIN");
                        writer.WriteLine("250 8BITMIME");
                        break;
                    case "HELO":
                        writer.WriteLine("250 127.0.0.1 Hello " + argument);
                        break;
                    case "AUTH":
                        user = Authenticate(argument, reader, writer);
                        if (user == null)
                            writer.WriteLine("535 5.7.8 Authentication failed");
                        else
                            writer.WriteLine("235 2.7.0 Authentication successful");
                        break;
                    case "MAIL":
                        // MAIL is taken before EHLO or AUTH and replaces any transaction already
                        // open, whereas SMTP answers 503 to a second MAIL.
                        current = new Message { User = user, From = Address(argument) };
                        writer.WriteLine("250 2.1.0 Ok");
                        break;
                    case "RCPT":
                        if (current == null)
                        {
                            writer.WriteLine("503 5.5.1 MAIL first");
                            break;
                        }
                        current.To.Add(Address(argument));
                        writer.WriteLine("250 2.1.5 Ok");
                        break;
                    case "DATA":
                        if (current == null || current.To.Count == 0)
                        {
                            writer.WriteLine("503 5.5.1 RCPT first");
                            break;
                        }
                        writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                        current.Data = ReadData(reader);
                        Keep(current);
                        current = null;
                        writer.WriteLine("250 2.0.0 Ok: queued");
                        break;
                    case "RSET":
                        current = null;
                        writer.WriteLine("250 2.0.0 Ok");
                        break;
                    case "NOOP":
                        writer.WriteLine("250 2.0.0 Ok");
                        break;
                    case "QUIT":
                        writer.WriteLine("221 2.0.0 Bye");
                        return;
                    default:
                        writer.WriteLine("502 5.5.2 Command not recognized");
                        break;
                }
            }
        }

        /// <summary>AUTH LOGIN or AUTH PLAIN; gives the account name, or null.</summary>
        private static string Authenticate(string argument, StreamReader reader, StreamWriter writer)
        {
            var parts = argument.Split(' ');
            string mechanism = parts[0].ToUpperInvariant();
            if (mechanism == "LOGIN")
            {
                string name = parts.Length > 1 ? parts[1] : Challenge(writer, reader, "Username:");
                string password = Challenge(writer, reader, "Password:");
                // Any password is accepted here as long as it is valid base64, and the decoded
                // name becomes the account; a real server answers 535 to a wrong password.
                return Decode(name) == null || Decode(password) == null ? null : Decode(name);
            }
            if (mechanism == "PLAIN")
            {
                string response = parts.Length > 1 ? parts[1] : Challenge(writer, reader, string.Empty);
                var fields = (Decode(response) ?? string.Empty).Split('\0');
                // PLAIN likewise takes any password: only three NUL-separated fields are required,
                // and the middle one, the account name, is kept.
                return fields.Length == 3 ? fields[1] : null;
            }
            return null;
        }

        private static string Challenge(StreamWriter writer, StreamReader reader, string text)
        {
            writer.WriteLine("334 " + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)));
            return reader.ReadLine() ?? string.Empty;
        }

        private static string Decode(string base64)
        {
            try { return Encoding.UTF8.GetString(Convert.FromBase64String(base64)); }
            catch (FormatException) { return null; }
        }

        /// <summary>"FROM:&lt;a@b&gt; SIZE=1" gives a@b.</summary>
        private static string Address(string argument)
        {
            int colon = argument.IndexOf(':');
            string value = colon >= 0 ? argument.Substring(colon + 1).Trim() : argument;
            int open = value.IndexOf('<'), close = value.IndexOf('>');
            return open >= 0 && close > open ? value.Substring(open + 1, close - open - 1) : value.Split(' ')[0];
        }

        private static string ReadData(StreamReader reader)
        {
            var data = new StringBuilder();
            string line;
            while ((line = reader.ReadLine()) != null && line != ".")
                data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
            return data.ToString();
        }

        private void Keep(Message message)
        {
            lock (_messages)
            {
                _messages.Add(message);
                if (_folder != null)
                    File.WriteAllText(Path.Combine(_folder, _messages.Count.ToString("D5") + ".eml"), message.Data);
            }
        }
    }
}
