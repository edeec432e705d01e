// A stand-in for the vendor's cloud web service (Services/WebService.asmx), because that service is
// an outside server that no run or test may reach. It answers, on this machine, the two SOAP calls
// the launcher (021 SoldaTro) makes through 001's CloudService.WebServiceSoapClient: GetClientIp
// (the caller's address, as the service sees it) and GetAllowDatabases(email, password) (the
// databases the test has allowed for that e-mail and password). Point the client at it with the
// setting CloudServiceUrl (HKCU Caldazo\BodyBuilder) = Url.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace CloudServiceStub
{
    /// <summary>A database as the service lists it (the client's CloudService.DatabaseInfo).</summary>
    public class CloudDatabase
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string InternetIp { get; set; }
        public string LocalIp { get; set; }
        public string DatabaseLocation { get; set; }
        public int Port { get; set; }
        public long? LicenseId { get; set; }
    }

    public class CloudServiceServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Tuple<string, string, CloudDatabase>> _allowed = new List<Tuple<string, string, CloudDatabase>>();

        public CloudServiceServer(int port)
        {
            Url = "http://127.0.0.1:" + port + "/Services/WebService.asmx";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        /// <summary>The value of the setting CloudServiceUrl that points the client here.</summary>
        public string Url { get; private set; }

        /// <summary>Lets the user with this e-mail and password reach the database.</summary>
        public void Allow(string email, string password, CloudDatabase database)
        {
            lock (_allowed)
                _allowed.Add(Tuple.Create(email.ToLower(), password, database));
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
                    XDocument request;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        request = XDocument.Parse(reader.ReadToEnd());
                    var call = request.Root.Element(Soap + "Body").Elements().First();
                    var result = Answer(call, context.Request.RemoteEndPoint.Address.ToString());
                    var envelope = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                        new XElement(Soap + "Body", result)));
                    Write(context, 200, envelope.ToString(SaveOptions.DisableFormatting));
                }
                catch (Exception ex)
                {
                    var fault = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                        new XElement(Soap + "Body", new XElement(Soap + "Fault",
                            new XElement("faultcode", "s:Server"), new XElement("faultstring", ex.Message))));
                    Write(context, 500, fault.ToString(SaveOptions.DisableFormatting));
                }
            }
        }

        private XElement Answer(XElement call, string clientIp)
        {
            switch (call.Name.LocalName)
            {
                case "GetClientIp":
                    return new XElement(Tempuri + "GetClientIpResponse", new XElement(Tempuri + "GetClientIpResult", clientIp));
                case "GetAllowDatabases":
                    var email = ((string)call.Element(Tempuri + "email") ?? "").ToLower();
                    var password = (string)call.Element(Tempuri + "password") ?? "";
                    List<CloudDatabase> databases;
                    lock (_allowed)
                        databases = _allowed.Where(a => a.Item1 == email && a.Item2 == password).Select(a => a.Item3).ToList();
                    return new XElement(Tempuri + "GetAllowDatabasesResponse", new XAttribute(XNamespace.Xmlns + "i", Xsi),
                        new XElement(Tempuri + "GetAllowDatabasesResult", databases.Select(ToXml)));
                default:
                    throw new NotSupportedException("Operação não atendida por este substituto: " + call.Name.LocalName);
            }
        }

        // The members in the data contract's order; null strings are left out (EmitDefaultValue=false).
        private static XElement ToXml(CloudDatabase database)
        {
            return new XElement(Tempuri + "DatabaseInfo",
                database.Name == null ? null : new XElement(Tempuri + "Name", database.Name),
                database.Description == null ? null : new XElement(Tempuri + "Description", database.Description),
                database.InternetIp == null ? null : new XElement(Tempuri + "InternetIp", database.InternetIp),
                database.LocalIp == null ? null : new XElement(Tempuri + "LocalIp", database.LocalIp),
                database.DatabaseLocation == null ? null : new XElement(Tempuri + "DatabaseLocation", database.DatabaseLocation),
                new XElement(Tempuri + "Port", database.Port),
                database.LicenseId == null
                    ? new XElement(Tempuri + "LicenseId", new XAttribute(Xsi + "nil", "true"))
                    : new XElement(Tempuri + "LicenseId", database.LicenseId.Value));
        }

        private static void Write(HttpListenerContext context, int status, string xml)
        {
            var bytes = Encoding.UTF8.GetBytes(xml);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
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
