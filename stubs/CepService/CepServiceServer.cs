// A stand-in for the online CEP (postal code) service that ControlsLib.ZipCode.ZipCodeFinder asks,
// because that service is an outside server that no run or test may reach. It answers on this
// machine, from the addresses the test gives it, the two JSON calls ZipCodeFinder makes:
// GET {base}{cep}/json/ and GET {base}{UF}/{city}/{street}/json/. Point ZipCodeFinder at it with
// CALDAZO_CEP_URL = BaseUrl.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace CepServiceStub
{
    public class CepEntry
    {
        [JsonProperty("cep")] public string Cep { get; set; }
        [JsonProperty("logradouro")] public string Street { get; set; }
        [JsonProperty("bairro")] public string District { get; set; }
        [JsonProperty("localidade")] public string City { get; set; }
        [JsonProperty("uf")] public string Uf { get; set; }
        [JsonProperty("ibge")] public string IbgeCity { get; set; }
    }

    public class CepServiceServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<CepEntry> _entries;
        private Thread _thread;

        public CepServiceServer(int port, IEnumerable<CepEntry> entries)
        {
            BaseUrl = "http://127.0.0.1:" + port + "/ws/";
            _entries = entries.ToList();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public string BaseUrl { get; private set; }

        /// <summary>
        /// How many calls were answered.
        /// </summary>
        public int Calls;

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        private void Serve()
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
                Interlocked.Increment(ref Calls);
                string json = Answer(context.Request.Url.AbsolutePath);
                byte[] bytes = Encoding.UTF8.GetBytes(json);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(string path)
        {
            string[] parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            // ws/{cep}/json
            if (parts.Length == 3 && parts[0] == "ws" && parts[2] == "json")
            {
                string cep = new string(parts[1].Where(char.IsDigit).ToArray());
                CepEntry entry = _entries.FirstOrDefault(e => new string(e.Cep.Where(char.IsDigit).ToArray()) == cep);
                return entry == null ? "{\"erro\": true}" : JsonConvert.SerializeObject(entry);
            }
            // ws/{uf}/{city}/{street}/json
            if (parts.Length == 5 && parts[0] == "ws" && parts[4] == "json")
            {
                var found = _entries.Where(e => Same(e.Uf, parts[1]) && Same(e.City, parts[2])
                    && e.Street.IndexOf(parts[3], StringComparison.OrdinalIgnoreCase) >= 0);
                return JsonConvert.SerializeObject(found);
            }
            return "{\"erro\": true}";
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
