// Stand-in for the vendor's backup file server ("Caldazo Backup"), because that server cannot be
// had here. It answers the calls of 013_CaldazoFileServerClient: accounts and logins (the user hash
// sent back in the ib_uhash header), files appended as versions and stored on disk under its
// folder, file info and history, downloads, disk usage against a quota, and cleanup. Statuses 432
// (disk full) and 433 (not logged in) are sent as the client expects. Run it with
// `mono CaldazoFileServerStub.exe <port> <folder> [disk size in bytes]` and point the client at it
// with CALDAZO_FILESERVER_URL=http://127.0.0.1:<port>/ ; tests start it in their own process.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;

namespace CaldazoFileServerStub
{
    public class CaldazoFileServer : IDisposable
    {
        public class Store
        {
            public List<User> Users { get; set; }
            public List<StoredFile> Files { get; set; }
            public List<Disk> Disks { get; set; }
            public long NextId { get; set; }
        }

        public class User
        {
            public string Email { get; set; }
            public string Password { get; set; }
        }

        public class Disk
        {
            public int DiskId { get; set; }
            public string Owner { get; set; }
            public string Name { get; set; }
        }

        public class StoredFile
        {
            public int FileId { get; set; }
            public string Owner { get; set; }
            public string Provider { get; set; }
            public string Path { get; set; }
            public List<Version> Versions { get; set; }
        }

        public class Version
        {
            public long Id { get; set; }
            public DateTime DateTime { get; set; }
            public long Size { get; set; }
        }

        private readonly string _folder;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private readonly JavaScriptSerializer _json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private readonly object _lock = new object();
        private readonly Store _store;
        private Thread _thread;

        public CaldazoFileServer(int port, string folder, long diskSize)
        {
            _folder = folder;
            DiskSize = diskSize;
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            var indexFile = Path.Combine(folder, "index.json");
            _store = File.Exists(indexFile)
                         ? _json.Deserialize<Store>(File.ReadAllText(indexFile))
                         : new Store { Users = new List<User>(), Files = new List<StoredFile>(), Disks = new List<Disk>(), NextId = 1 };
            BaseAddress = string.Format("http://127.0.0.1:{0}/", port);
            _listener.Prefixes.Add(BaseAddress);
        }

        public string BaseAddress { get; private set; }

        /// <summary>
        /// Size of every virtual disk, in bytes.
        /// </summary>
        public long DiskSize { get; set; }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8081;
            var folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "caldazo-fileserver");
            var diskSize = args.Length > 2 ? long.Parse(args[2]) : 1L << 30;
            using (var server = new CaldazoFileServer(port, folder, diskSize))
            {
                server.Start();
                Console.WriteLine("Caldazo Backup stand-in on " + server.BaseAddress + ", files in " + folder);
                Thread.Sleep(Timeout.Infinite);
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
                                             try
                                             {
                                                 context = _listener.GetContext();
                                             }
                                             catch (Exception)
                                             {
                                                 return;
                                             }
                                             ThreadPool.QueueUserWorkItem(state => Serve(context));
                                         }
                                     }) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening)
                _listener.Stop();
            _listener.Close();
        }

        private void Serve(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                int status;
                var body = Handle(context.Request, out status);
                response.StatusCode = status;
                if (status == 432)
                    response.StatusDescription = "Disk Full";
                else if (status == 433)
                    response.StatusDescription = "Not Logged In";
                var bytes = body as byte[] ?? Encoding.UTF8.GetBytes(body == null ? "" : (string) body);
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                try
                {
                    response.StatusCode = 500;
                    var bytes = Encoding.UTF8.GetBytes(ex.Message);
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                response.Close();
            }
        }

        /// <summary>
        /// Returns the reply body (a string or bytes) and its status.
        /// </summary>
        private object Handle(HttpListenerRequest request, out int status)
        {
            status = 200;
            var rawUrl = request.RawUrl;
            var queryStart = rawUrl.IndexOf('?');
            var path = queryStart < 0 ? rawUrl : rawUrl.Substring(0, queryStart);
            var query = HttpUtility.ParseQueryString(queryStart < 0 ? "" : rawUrl.Substring(queryStart + 1));
            var requestBody = ReadAll(request.InputStream);

            lock (_lock)
            {
                if (request.HttpMethod == "POST" && path == "/ws/login")
                    return Login(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(requestBody)));
                if (request.HttpMethod == "POST" && path == "/ws/createuser")
                    return CreateUser(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(requestBody)));

                string owner;
                var hash = request.Headers["ib_uhash"];
                if (hash == null || !_sessions.TryGetValue(hash, out owner))
                {
                    status = 433;
                    return "";
                }

                Match match;
                if (request.HttpMethod == "POST" && (path == "/ws/append" || path == "/ws/upload"))
                {
                    var parts = ParseMultipart(request.ContentType, requestBody);
                    if (parts == null)
                    {
                        status = 400;
                        return "Corpo multipart inválido";
                    }
                    return StoreVersion(owner, parts, path == "/ws/append", out status);
                }
                if (path == "/disks")
                {
                    var files = _store.Files.Where(x => x.Owner == owner).ToArray();
                    foreach (var file in files)
                        GetDisk(owner, DiskNameOf(file.Path));
                    return _json.Serialize(new
                                               {
                                                   Disks = _store.Disks.Where(x => x.Owner == owner).Select(x => DiskInfo(x)).ToArray(),
                                                   Files = files.Select(x => FileInfo(x)).ToArray(),
                                               });
                }
                if ((match = Regex.Match(path, "^/ws/disk/(.+)/(info|cleanup)$")).Success)
                {
                    var disk = GetDisk(owner, HttpUtility.UrlDecode(match.Groups[1].Value).Trim('/'));
                    if (match.Groups[2].Value == "info")
                        return _json.Serialize(DiskInfo(disk));

                    var before = new DateTime(long.Parse(query["before"]), DateTimeKind.Local).ToUniversalTime();
                    var removed = RemoveVersions(FilesOn(disk).SelectMany(f => f.Versions.Where(v => v.DateTime < before).Select(v => Tuple.Create(f, v))).ToList());
                    return _json.Serialize(new { Removed = removed });
                }
                if (path == "/ws/fileinfo")
                {
                    var file = _store.Files.FirstOrDefault(x => x.Owner == owner && x.Path == query["path"]);
                    // No file: an empty reply, which the client reads as null.
                    return file == null ? "" : _json.Serialize(FileInfo(file));
                }
                if ((match = Regex.Match(path, "^/ws/history/([0-9]+)$")).Success)
                {
                    var file = _store.Files.FirstOrDefault(x => x.Owner == owner && x.FileId == int.Parse(match.Groups[1].Value));
                    if (file == null)
                    {
                        status = 404;
                        return "";
                    }
                    return _json.Serialize(new { file.FileId, Marks = file.Versions.Select(v => new { v.Id, v.DateTime }).ToArray() });
                }
                if ((match = Regex.Match(path, "^/ws/downloadfileref/([0-9]+)$")).Success)
                {
                    var id = long.Parse(match.Groups[1].Value);
                    if (!_store.Files.Any(x => x.Owner == owner && x.Versions.Any(v => v.Id == id)))
                    {
                        status = 404;
                        return "";
                    }
                    return File.ReadAllBytes(DataFile(id));
                }
            }
            status = 404;
            return "";
        }

        private string Login(NameValueCollection form)
        {
            var user = _store.Users.FirstOrDefault(x => x.Email == form["email"] && x.Password == form["password"]);
            if (user == null)
                return _json.Serialize(new { Hash = (string) null, Success = false });

            var hash = Guid.NewGuid().ToString("N");
            _sessions[hash] = user.Email;
            return _json.Serialize(new { Hash = hash, Success = true });
        }

        private string CreateUser(NameValueCollection form)
        {
            var email = form["email"];
            var password = form["password"];
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                return _json.Serialize(new { Success = false, ErrorMessage = "Email e senha são obrigatórios." });
            if (_store.Users.Any(x => x.Email == email))
                return _json.Serialize(new { Success = false, ErrorMessage = "Já existe um usuário com este email." });

            _store.Users.Add(new User { Email = email, Password = password });
            Save();
            return _json.Serialize(new { Success = true, ErrorMessage = (string) null });
        }

        /// <summary>
        /// Append keeps the earlier versions; upload replaces them. A version that does not fit on
        /// the disk gives 432, unless autoFree lets the oldest versions of the disk make room.
        /// </summary>
        private string StoreVersion(string owner, Dictionary<string, byte[]> parts, bool append, out int status)
        {
            status = 200;
            var filePath = Encoding.UTF8.GetString(parts["path"]);
            var autoFree = append && parts.ContainsKey("autoFree") && Encoding.UTF8.GetString(parts["autoFree"]) == "True";
            var content = parts.Where(x => x.Key != "provider" && x.Key != "path" && x.Key != "autoFree").Select(x => x.Value).Single();

            var disk = GetDisk(owner, DiskNameOf(filePath));
            var file = _store.Files.FirstOrDefault(x => x.Owner == owner && x.Path == filePath);
            var replaced = append || file == null ? new List<Tuple<StoredFile, Version>>() : file.Versions.Select(v => Tuple.Create(file, v)).ToList();
            var free = DiskSize - UsedSize(disk) + replaced.Sum(x => x.Item2.Size);
            if (free < content.Length && autoFree)
            {
                foreach (var old in FilesOn(disk).SelectMany(f => f.Versions.Select(v => Tuple.Create(f, v))).OrderBy(x => x.Item2.DateTime).ToList())
                {
                    if (free >= content.Length)
                        break;
                    replaced.Add(old);
                    free += old.Item2.Size;
                }
            }
            if (free < content.Length)
            {
                status = 432;
                return "";
            }
            RemoveVersions(replaced);

            if (file == null || !_store.Files.Contains(file))
            {
                file = new StoredFile
                           {
                               FileId = (int) _store.NextId++,
                               Owner = owner,
                               Provider = Encoding.UTF8.GetString(parts["provider"]),
                               Path = filePath,
                               Versions = new List<Version>(),
                           };
                _store.Files.Add(file);
            }
            var version = new Version { Id = _store.NextId++, DateTime = DateTime.UtcNow, Size = content.Length };
            File.WriteAllBytes(DataFile(version.Id), content);
            file.Versions.Add(version);
            Save();
            return _json.Serialize(FileInfo(file));
        }

        private int RemoveVersions(List<Tuple<StoredFile, Version>> versions)
        {
            foreach (var item in versions)
            {
                item.Item1.Versions.Remove(item.Item2);
                File.Delete(DataFile(item.Item2.Id));
                if (item.Item1.Versions.Count == 0)
                    _store.Files.Remove(item.Item1);
            }
            Save();
            return versions.Count;
        }

        private Disk GetDisk(string owner, string name)
        {
            var disk = _store.Disks.FirstOrDefault(x => x.Owner == owner && x.Name == name);
            if (disk == null)
            {
                disk = new Disk { DiskId = (int) _store.NextId++, Owner = owner, Name = name };
                _store.Disks.Add(disk);
                Save();
            }
            return disk;
        }

        private IEnumerable<StoredFile> FilesOn(Disk disk)
        {
            return _store.Files.Where(x => x.Owner == disk.Owner && DiskNameOf(x.Path) == disk.Name);
        }

        private long UsedSize(Disk disk)
        {
            return FilesOn(disk).Sum(f => f.Versions.Sum(v => v.Size));
        }

        private object DiskInfo(Disk disk)
        {
            return new { disk.Name, disk.DiskId, TotalSize = DiskSize, UsedSize = UsedSize(disk) };
        }

        private static object FileInfo(StoredFile file)
        {
            var last = file.Versions.Last();
            return new
                       {
                           file.Path,
                           Name = file.Path.Substring(file.Path.LastIndexOf('/') + 1),
                           file.FileId,
                           LastVersion = file.Versions.Count,
                           LastFileDateTime = last.DateTime,
                           FileSize = last.Size,
                       };
        }

        /// <summary>
        /// The disk is the first folder of the path: "/backup/x/f" is on disk "backup".
        /// </summary>
        private static string DiskNameOf(string filePath)
        {
            return filePath.Trim('/').Split('/')[0];
        }

        private string DataFile(long versionId)
        {
            return Path.Combine(Path.Combine(_folder, "data"), versionId + ".bin");
        }

        private void Save()
        {
            File.WriteAllText(Path.Combine(_folder, "index.json"), _json.Serialize(_store));
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// multipart/form-data as RFC 7578 writes it (lines end in CRLF). Parts by name; null when
        /// the body does not follow the format.
        /// </summary>
        private static Dictionary<string, byte[]> ParseMultipart(string contentType, byte[] body)
        {
            var boundaryMatch = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?");
            if (!boundaryMatch.Success)
                return null;
            var delimiter = Encoding.ASCII.GetBytes("\r\n--" + boundaryMatch.Groups[1].Value);
            var data = new byte[body.Length + 2];
            data[0] = (byte) '\r';
            data[1] = (byte) '\n';
            Buffer.BlockCopy(body, 0, data, 2, body.Length);

            var parts = new Dictionary<string, byte[]>();
            var position = IndexOf(data, delimiter, 0);
            if (position != 0)
                return null;
            while (true)
            {
                var start = position + delimiter.Length;
                if (start + 2 <= data.Length && data[start] == '-' && data[start + 1] == '-')
                    return parts;
                if (start + 2 > data.Length || data[start] != '\r' || data[start + 1] != '\n')
                    return null;
                var next = IndexOf(data, delimiter, start);
                var headerEnd = IndexOf(data, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (next < 0 || headerEnd < 0 || headerEnd > next)
                    return null;
                var headers = Encoding.UTF8.GetString(data, start + 2, headerEnd - start - 2);
                var name = Regex.Match(headers, "name=\"([^\"]*)\"").Groups[1].Value;
                var content = new byte[next - headerEnd - 4];
                Buffer.BlockCopy(data, headerEnd + 4, content, 0, content.Length);
                parts[name] = content;
                position = next;
            }
        }

        private static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (var i = start; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
