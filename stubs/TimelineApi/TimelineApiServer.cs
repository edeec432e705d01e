// Stand-in for the vendor's Timeline API server (passport and timeline web services), because that
// server cannot be had here. It answers the calls of 027_CaldazoTimelineApi from what it was sent,
// keeping users, entities, relations and events in memory. Run it with
// `mono TimelineApiStub.exe <port>` and point the client at it with
// CALDAZO_TIMELINE_URL=http://127.0.0.1:<port>/ ; tests start it in their own process.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace TimelineApiStub
{
    public class TimelineApiServer : IDisposable
    {
        class User
        {
            public string Email, Password, Hash, Sig;
        }

        class Relation
        {
            public string SigFrom, SigTo, RelType;
        }

        class Event
        {
            public string ProviderNs, EventNs, OwnerSig;
            public byte[] BinData;
            public long DateTimeTicks, Index;
        }

        readonly HttpListener _listener = new HttpListener();
        readonly object _sync = new object();
        readonly List<User> _users = new List<User>();
        readonly HashSet<string> _sigs = new HashSet<string>();
        readonly List<Relation> _relations = new List<Relation>();
        readonly List<Event> _events = new List<Event>();
        readonly JavaScriptSerializer _json = new JavaScriptSerializer();
        long _lastSig = 1000, _lastIndex;
        Thread _thread;

        public TimelineApiServer(int port)
        {
            BaseUrl = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(BaseUrl);
        }

        public string BaseUrl { get; private set; }

        public static void Main(string[] args)
        {
            using (var server = new TimelineApiServer(int.Parse(args[0])))
            {
                server.Start();
                Console.WriteLine("Timeline API stand-in at " + server.BaseUrl + " (Enter ends it)");
                Console.ReadLine();
            }
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    try { Handle(context); }
                    catch (Exception e) { Reply(context, 500, e.Message); }
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            lock (_sync)
            {
                User caller = _users.FirstOrDefault(u => u.Hash != null && u.Hash == request.Headers["tl_userhash"]);
                switch (path)
                {
                    case "/passport/wspassporthash":
                    {
                        var form = ReadForm(request);
                        var user = FindUser(form["Email"]);
                        if (user == null || user.Password == null || user.Password != form["Password"])
                        {
                            ReplyJson(context, new { Hash = (string)null, Sig = (string)null });
                            return;
                        }
                        user.Hash = user.Hash ?? NewHash();
                        ReplyJson(context, new { user.Hash, user.Sig });
                        return;
                    }
                    case "/passport/wscreateentity":
                        ReplyJson(context, new { Sig = NewSig() });
                        return;
                    case "/passport/wscreateuser":
                    {
                        var form = ReadForm(request);
                        string email = form["email"], pwd = form["pwd"];
                        var user = FindUser(email);
                        int code;
                        if (string.IsNullOrWhiteSpace(email))
                            code = 1;
                        else if (user == null)
                        {
                            user = new User { Email = email, Password = pwd, Hash = NewHash(), Sig = NewSig() };
                            _users.Add(user);
                            code = 0;
                        }
                        else if (user.Password == null)
                        {
                            // The e-mail is known but has no password yet: the one sent now is taken.
                            user.Password = pwd;
                            code = 3;
                        }
                        else
                            code = 2;
                        ReplyJson(context, new
                        {
                            ResultCode = new { Code = code },
                            Hash = code == 0 || code == 3 ? user.Hash : null,
                            Sig = code == 0 || code == 3 ? user.Sig : null
                        });
                        return;
                    }
                    case "/passport/wsvalidatelogin":
                    {
                        var form = ReadForm(request);
                        var user = FindUser(form["email"]);
                        int code = user == null ? 0 : user.Password == null ? 2 : user.Password == form["pwd"] ? 1 : 0;
                        ReplyJson(context, new { Code = code });
                        return;
                    }
                    case "/passport/wsresetpassword":
                    {
                        var form = ReadForm(request);
                        ReplyJson(context, new { Code = FindUser(form["email"]) == null ? 0 : 1 });
                        return;
                    }
                    case "/timeline/wsmakerel":
                    case "/timeline/wsclearrel":
                    {
                        if (caller == null) { Reply(context, 403, "Usuário não autenticado"); return; }
                        var form = ReadForm(request);
                        _relations.RemoveAll(r => r.SigFrom == form["sigFrom"] && r.SigTo == form["sigTo"] && r.RelType == form["relType"]);
                        if (path == "/timeline/wsmakerel")
                            _relations.Add(new Relation { SigFrom = form["sigFrom"], SigTo = form["sigTo"], RelType = form["relType"] });
                        ReplyJson(context, new { Code = 1 });
                        return;
                    }
                    case "/timeline/wsaddevent":
                        AddEvent(context, caller);
                        return;
                    case "/timeline/wsqueryevents":
                        QueryEvents(context, caller);
                        return;
                }
                Reply(context, 404, "Not found");
            }
        }

        void AddEvent(HttpListenerContext context, User caller)
        {
            if (caller == null) { Reply(context, 433, "Usuário não autenticado"); return; }

            byte[] binData;
            var fields = ReadMultipart(context.Request, out binData);
            string target = fields["target"], targetType = fields["targetType"];
            string owner = caller.Sig;
            if (!string.IsNullOrEmpty(target))
            {
                if (targetType == "sig")
                    owner = _sigs.Contains(target) ? target : null;
                else
                    owner = FindUser(target) != null ? FindUser(target).Sig : null;
                if (owner == null) { Reply(context, 432, "Destino do evento não encontrado"); return; }
            }
            if (binData == null) { Reply(context, 433, "Evento sem bin_data"); return; }

            long ticks;
            _events.Add(new Event
            {
                ProviderNs = fields["providerNs"],
                EventNs = fields["eventNs"],
                OwnerSig = owner,
                BinData = binData,
                DateTimeTicks = long.TryParse(fields["utcMoment"], out ticks) ? ticks : DateTime.UtcNow.Ticks,
                Index = ++_lastIndex
            });
            Reply(context, 200, "");
        }

        void QueryEvents(HttpListenerContext context, User caller)
        {
            if (caller == null)
            {
                ReplyJson(context, new { ErrorCode = 1, ErrorMessage = "Usuário não autenticado" }, 400);
                return;
            }
            var query = context.Request.QueryString;
            string providerNs = query["providerNs"], ns = query["ns"], filter = query["filter"] ?? "";

            // "inherit" adds the events of those that hold a relation to the caller (its children).
            var owners = new HashSet<string> { caller.Sig };
            if (string.Equals(query["inherit"], "true", StringComparison.OrdinalIgnoreCase))
                foreach (var r in _relations.Where(r => r.SigTo == caller.Sig)) owners.Add(r.SigFrom);

            IEnumerable<Event> events = _events
                .Where(e => owners.Contains(e.OwnerSig))
                .Where(e => string.IsNullOrEmpty(providerNs) || e.ProviderNs == providerNs)
                .Where(e => string.IsNullOrEmpty(ns) || e.EventNs == ns)
                .OrderByDescending(e => e.Index);

            if (filter == "last")
                events = events.Take(1);
            else if (filter.StartsWith("i>"))
                events = events.Where(e => e.Index > long.Parse(filter.Substring(2)));
            else if (filter.StartsWith(">"))
                events = events.Where(e => e.DateTimeTicks > long.Parse(filter.Substring(1)));

            ReplyJson(context, events.Select(e => new
            {
                e.ProviderNs,
                e.EventNs,
                e.BinData,
                e.DateTimeTicks,
                Description = (string)null,
                Label = (string)null,
                e.Index
            }).ToArray());
        }

        User FindUser(string email)
        {
            return _users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        string NewSig()
        {
            string sig = (++_lastSig).ToString();
            _sigs.Add(sig);
            return sig;
        }

        static string NewHash()
        {
            return Guid.NewGuid().ToString("N");
        }

        static NameValueCollection ReadForm(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                return HttpUtility.ParseQueryString(reader.ReadToEnd());
        }

        /// <summary>
        /// Reads a multipart/form-data body: the text fields, and the bytes of the part named bin_data.
        /// </summary>
        static NameValueCollection ReadMultipart(HttpListenerRequest request, out byte[] binData)
        {
            binData = null;
            var fields = new NameValueCollection();
            string boundary = request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            byte[] body;
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }

            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, delimiter, 0);
            while (pos >= 0)
            {
                int start = pos + delimiter.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-') break;
                start += 2; // CRLF after the delimiter
                int next = IndexOf(body, delimiter, start);
                if (next < 0) break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                string headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                int dataStart = headerEnd + 4, dataLength = next - 2 - dataStart;
                string name = HeaderParam(headers, "name");
                if (HeaderParam(headers, "filename") != null)
                {
                    if (name == "bin_data")
                    {
                        binData = new byte[dataLength];
                        Array.Copy(body, dataStart, binData, 0, dataLength);
                    }
                }
                else
                    fields[name] = Encoding.UTF8.GetString(body, dataStart, dataLength);
                pos = next;
            }
            return fields;
        }

        static string HeaderParam(string headers, string param)
        {
            string key = " " + param + "=\"";
            int i = headers.IndexOf(key, StringComparison.Ordinal);
            if (i < 0) return null;
            i += key.Length;
            return headers.Substring(i, headers.IndexOf('"', i) - i);
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        void ReplyJson(HttpListenerContext context, object value, int status = 200)
        {
            context.Response.ContentType = "application/json";
            Reply(context, status, _json.Serialize(value));
        }

        static void Reply(HttpListenerContext context, int status, string text)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = status;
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
