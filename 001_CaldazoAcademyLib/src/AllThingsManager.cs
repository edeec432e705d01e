/*
 * Holds the process-wide connection settings for the academy database and works out what role this
 * machine plays in the installation. Host, port and path come from command-line arguments in
 * SetupDatabaseConnection, or from the registry. InitializeRemoteDatabase or
 * InitializeLocalDatabasex then builds a connection string, installs it in FactoryManager and
 * tests it with one open and close. On failure it retries with another user, or with an address
 * looked up through the cloud web service. Role checks such as IsDatabaseServer,
 * IsBackgroundServer and IsTimelineSyncServer compare configured addresses with this machine's own
 * through IsLocalIp. The database server exposes a net.tcp service while it copies the database
 * file for backup, and clients poll that service until it reports ready.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceProcess;
using System.Windows.Forms;
using TalnoZa.Patterns;
using Caldazo.Academy.Lib.CloudService;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.EnumsUtil;
using Caldazo.Academy.Lib.IdleProcesses;
using Caldazo.Academy.Lib.Notification;
using Caldazo.Academy.Lib.Properties;
using Caldazo.Academy.Lib.RegistryData;
using Caldazo.Academy.Lib.Remote;
using Caldazo.Academy.Lib.Singleton;
using Caldazo.Academy.Lib.Updater;
using Caldazo.Academy.Lib.Util;
using Caldazo.FileServer.Client.Backup.Lib;
using Caldazo.Timeline.Api;
using Bridevan.Biblioteca.DatabaseLib;
using Bridevan.Biblioteca.DatabaseLib.DataObject;
using Bridevan.Biblioteca.DatabaseLib.Factories;
using Bridevan.Biblioteca.DatabaseLib.Util;
using Timer = System.Timers.Timer;
using System.Threading;
using System.Diagnostics;

namespace Caldazo.Academy.Lib
{
    /// <summary>
    /// Shared through the SingletonPattern base's Instance; its fields hold connection state that
    /// the initialization methods change between retries, so one instance serves the whole process.
    /// </summary>
    public class AllThingsManager : SingletonPattern<AllThingsManager>
    {
        /// <summary>
        /// Counts failed attempts across the recursive InitializeLocalDatabasex and
        /// InitializeRemoteDatabase calls; no method of this class resets it, so the retry limits
        /// apply once per process.
        /// </summary>
        private int _triesOpenDatabase;
        /// <summary>
        /// Used by RemoteConnectionString and the recovery settings; this is the default until
        /// SetupDatabaseConnection or the DatabasePort setter replaces it.
        /// </summary>
        private int _databasePort = 3050;
        /// <summary>
        /// The binding, host and channel factory are shared between the client side
        /// (RegisterDatabaseIdleProcess) and the host side (CreateDatabaseFileToBackup) of the
        /// backup wait.
        /// </summary>
        private static NetTcpBinding _binding;
        private static ServiceHost _serviceHost;
        private static DuplexChannelFactory<IRemoteDatabase> _channelFactory;
        public static string CriptoKey = "CRYPTO_KEY_PLACEHOLDER";
        /// <summary>
        /// Relative endpoint name: the host registers its endpoint under it and clients append it
        /// to the base address, so both sides must use the same value.
        /// </summary>
        private string _endpointAddress = "35";
        /// <summary>
        /// Composite format where {0} is the host and {1} the port.
        /// </summary>
        private string _databaseServiceAddress = "net.tcp://{0}:{1}/Database/";
        private int _databaseServicePort = 8037;
        private string _databaseHost;
        private string _databasePath;
        private bool _isInternetConnected = true;
        private EnumApplicationType _applicationType;
        /// <summary>
        /// Captured when the singleton is built; the idle-process and update windows measure
        /// elapsed use from this moment.
        /// </summary>
        private readonly DateTime _firstTime;
        private List<RelActivityExamination> _relActivityExaminationsCache;

        /// <summary>
        /// Sets the default credentials and a Desktop application type; IsDatabaseInitialized stays
        /// false until InitializeRemoteDatabase opens a connection.
        /// </summary>
        public AllThingsManager()
        {
            DatabasePassword = "masterkey";
            DatabaseUser = "SYSDBA";
            _applicationType = EnumApplicationType.Desktop;
            IsDatabaseInitialized = false;
            _firstTime = DateTime.Now;
        }

        /// <summary>
        /// Connection string for InitializeLocalDatabasex; ACADEMY.FDB is joined to _databasePath
        /// with a backslash, and the port is written as a fixed value rather than taken from
        /// _databasePort.
        /// </summary>
        public string LocalConnectionString
        {
            get
            {
                return string.Format(@"ServerType=0;  User={2};  Password={3};  Dialect=3;  DataSource={0};  Port=3050;  Database={1}\ACADEMY.FDB;  ", _databaseHost, _databasePath, DatabaseUser, Instance.DatabasePassword);
            }
        }

        /// <summary>
        /// Builds the pooled connection string and, as a side effect, points RecoverConnection at
        /// the same host and port, so every read of this property refreshes those values.
        /// </summary>
        public string RemoteConnectionString
        {
            get
            {
                // ACADEMY.FDB is appended straight after _databasePath, which relies on the
                // trailing separator the DatabasePath setter adds; e.g. path D:\db\ gives
                // D:\db\ACADEMY.FDB.
                var remoteConnectionString = string.Format(@"ServerType=0;
                                            User={3};
                                            Password={4};
                                            Dialect=3;
                                            DataSource={0};
                                            Port={2};  
                                            Database={1}ACADEMY.FDB;  
                                            Connection lifetime=120;  
                                            Pooling=true;   
                                            MinPoolSize=0;  
                                            MaxPoolSize=50;  
                                            Packet Size=8192;  ", _databaseHost, _databasePath, _databasePort, DatabaseUser, Instance.DatabasePassword);

                // Embedded mode switches ServerType to 1 and names the database file without any
                // directory, so _databasePath does not reach this string.
                if (AppRegistry.Instance.IsFirebirdEmbedded)
                {
                    remoteConnectionString = string.Format(@"ServerType=1;
                                        User={3};
                                        Password={4};
                                        Dialect=3;
                                        DataSource={0};
                                        Port={2};  
                                        Database=ACADEMY.FDB;  
                                        Connection lifetime=120;  
                                        Pooling=true;   
                                        MinPoolSize=0;  
                                        MaxPoolSize=50;  
                                        Packet Size=8192;  ", _databaseHost, _databasePath, _databasePort, DatabaseUser, Instance.DatabasePassword);
                }

                RecoverConnection.IpAddress = _databaseHost;
                RecoverConnection.Port = _databasePort;
                return remoteConnectionString;
            }
        }

        public bool IsInternetConnected
        {
            get { return _isInternetConnected; }
            set { _isInternetConnected = value; }
        }

        /// <summary>
        /// Creates the folder chain on every read: Public Documents, or the application base
        /// directory when that path is empty, plus Intellibody\WorkDirectory, returned with a
        /// trailing backslash.
        /// </summary>
        public string WorkDirectory
        {
            get
            {
                var fileFolder = GetApplicationDataFolder();
                // Environment.GetFolderPath returns an empty string when the special folder is
                // unavailable on the machine.
                if (fileFolder == string.Empty)
                {
                    fileFolder = AppDomain.CurrentDomain.BaseDirectory;
                }
                fileFolder += "\\Intellibody";
                if (!Directory.Exists(fileFolder))
                {
                    Directory.CreateDirectory(fileFolder);
                }
                fileFolder += "\\WorkDirectory";
                if (!Directory.Exists(fileFolder))
                {
                    Directory.CreateDirectory(fileFolder);
                }
                return fileFolder + "\\";
            }
        }

        private string GetApplicationDataFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
        }

        public bool IsDatabaseInitialized { get; private set; }

        /// <summary>
        /// Reads a flag from update_table; any query or conversion failure reads as false. The
        /// setter updates every row of update_table and lets errors propagate.
        /// </summary>
        public bool NeedUpdatePermissionUseCases
        {
            get
            {
                try
                {
                    var result = DataConvert.ToBoolean(DataObjectRow.ExecuteScalar("select need_update_permissions from update_table"), false);
                    return result;
                }
                catch
                {
                    return false;
                }
            }
            set
            {
                DataObjectRow.ExecuteNonQuery("update  update_table set need_update_permissions =  ?", value);
            }
        }

        /// <summary>
        /// Builds on WorkDirectory and creates the Temp subfolder when it is missing; the result
        /// has no trailing separator, so callers add one, as CreateDatabaseFileToBackup does.
        /// </summary>
        public string TempDirectory
        {
            get
            {
                var fileFolder = WorkDirectory;
                if (!Directory.Exists(fileFolder + "\\Temp"))
                {
                    Directory.CreateDirectory(fileFolder + "\\Temp");
                }
                return fileFolder + "\\Temp";
            }
        }

        /// <summary>
        /// When true, IsLocalIp and the role checks answer false, and InitializeRemoteDatabase
        /// skips its initial cloud lookup.
        /// </summary>
        public bool IsCloud { get; set; }

        public int DatabasePort
        {
            get
            {
                return _databasePort;
            }
            set
            {
                _databasePort = value;
            }
        }

        public string OwnerProcessArgs { get; set; }

        public double TolerancePaymentCaldazo
        {
            get { return 3; }
        }

        /// <summary>
        /// Installs a factory for LocalConnectionString and tests it with an open and close. On a
        /// first failure it switches DatabaseUser and calls itself once; a failure on the second
        /// attempt rethrows. With no host given, it uses the last IPv4 address from GetLocalIp.
        /// </summary>
        public void InitializeLocalDatabasex(string databasePath, string host = null)
        {
            _databaseHost = host ?? GetLocalIp();
            _databasePath = databasePath;
            // The factory is installed before the open so that DefaultFactory refers to this
            // connection string.
            FactoryManager.Instance.InstallFactory(LocalConnectionString);
            try
            {
                FactoryManager.Instance.DefaultFactory.Connection.Open();
            }
            catch (Exception ex)
            {
                if (_triesOpenDatabase == 1)
                {
                    throw ex;
                }
                DatabaseUser = "localuser";
                // DatabaseUser keeps the alternate name after a successful retry, so later
                // connection strings use it too.
                _triesOpenDatabase++;

                InitializeLocalDatabasex(databasePath, host);

            }
            finally
            {
                // Also runs after the recursive call returns or throws, so the connection ends
                // closed on every path.
                FactoryManager.Instance.DefaultFactory.Connection.Close();
            }
        }

        /// <summary>
        /// Resolves host and path, installs a pooled factory with RemoteConnectionString and tests
        /// it with one open and close, setting IsDatabaseInitialized on success. Failures retry by
        /// recursion and share _triesOpenDatabase. A login error with at most one earlier try
        /// switches the user. Otherwise the first try looks the address up again in the cloud, or
        /// falls back to localhost if the cloud already supplied it. Any other failure raises
        /// DatabaseNotFoundException wrapping the error.
        /// </summary>
        public void InitializeRemoteDatabase()
        {
            FrmSplash.ShowMessage("Localizando banco de dados para conexão");
            var changedConfig = false;

            // This branch runs only when neither the arguments nor the registry gave a host. If
            // the cloud has nothing either, localhost and the default path are used. changedConfig
            // records that the cloud answer is in use, so the retry below tries localhost instead
            // of asking the cloud again.
            if (!IsCloud && string.IsNullOrEmpty(_databaseHost))
            {
                UpdateDatabaseAddressByCloud();
                if (string.IsNullOrEmpty(_databaseHost))
                {
                    _databaseHost = "localhost";
                    _databasePath = GetDefaultDatabasePath();
                }
                else
                {
                    changedConfig = true;
                }
            }

            // Read once, before the factory is installed, because the getter also updates
            // RecoverConnection.
            var remoteConnectionString = RemoteConnectionString;

            IntelliConnection.PoolingActive = true;
            FactoryManager.ExpandedEnabled = false;
            FactoryManager.Instance.InstallFactory(remoteConnectionString);

            try
            {
                FrmSplash.ShowMessage("Conectando com banco de dados");
                FactoryManager.Instance.DefaultFactory.Connection.Open();
                IsDatabaseInitialized = true;
                FactoryManager.Instance.DefaultFactory.Connection.Close();
                FrmSplash.ShowMessage("Conexão efetuada com sucesso");
            }
            catch (Exception ex)
            {
                // Closed before any retry so the recursive call starts from a closed connection.
                FactoryManager.Instance.DefaultFactory.Connection.Close();
                FrmSplash.ShowMessage("Sem conexão com banco de dados");

                // Case-sensitive search for "login". Example: with tries at 0, a login error sets
                // tries to 1 and retries; a second login error sets it to 2 and retries; a third
                // failure matches neither branch and throws.
                if (_triesOpenDatabase <= 1 && ex.Message.IndexOf("login") > 0)
                {
                    DatabaseUser = "legacyuser";
                    _triesOpenDatabase++;
                    InitializeRemoteDatabase();
                    return;
                }

                // Reached only on the first attempt with a non-login error; after it, any further
                // non-login failure throws.
                if (_triesOpenDatabase == 0)
                {
                    if (!changedConfig)
                    {
                        UpdateDatabaseAddressByCloud();
                    }
                    else
                    {
                        _databaseHost = "localhost";
                        _databasePath = GetProgramFilesFolder() + @"\caldazo\intellibody\";
                    }
                    _triesOpenDatabase++;
                    InitializeRemoteDatabase();
                    return;
                }

                throw new DatabaseNotFoundException(ex);
            }
            finally
            {
                FactoryManager.Instance.DefaultFactory.Connection.Close();
            }
        }

        /// <summary>
        /// Program Files path from GetProgramFilesFolder plus a fixed subfolder, ending in a
        /// backslash so ACADEMY.FDB can be appended.
        /// </summary>
        private string GetDefaultDatabasePath()
        {
            return GetProgramFilesFolder() + @"\caldazo\intellibody\";
        }

        /// <summary>
        /// Asks the web service for this client's public IP, then for the database location
        /// registered for that IP. Host and path change only when a non-empty LocalIp comes back;
        /// any service error leaves them as they were.
        /// </summary>
        private void UpdateDatabaseAddressByCloud()
        {
            FrmSplash.ShowMessage("Buscando dados de conexão na nuvem");
            try
            {
                var service = new WebServiceSoapClient();
                var ip = service.GetClientIp();
                var contractInfo = service.GetDatabaseInfo(ip, 0L);

                if (!string.IsNullOrEmpty(contractInfo.LocalIp))
                {
                    _databaseHost = contractInfo.LocalIp;
                    _databasePath = contractInfo.DatabaseLocation;
                }
            }
            catch (Exception)
            {
            }
        }

        public bool SyncDatabaseRequest()
        {
            return true;
        }

        #region testes database localização
        /// <summary>
        /// True when the base directory contains the user's Personal folder path or the Public
        /// Documents path, or when IsRunningInDeveloprFolder matches.
        /// </summary>
        public bool IsRunningInAppDataFolder()
        {
            if (AppDomain.CurrentDomain.BaseDirectory.IndexOf(Environment.GetFolderPath(Environment.SpecialFolder.Personal), StringComparison.Ordinal) > -1)
            {
                return true;
            }
            if (AppDomain.CurrentDomain.BaseDirectory.IndexOf(GetApplicationDataFolder(), StringComparison.Ordinal) > -1)
            {
                return true;
            }
            if (IsRunningInDeveloprFolder())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Ordinal, case-sensitive substring test, so a base directory containing "Debug" or
        /// "Release" anywhere in its path counts.
        /// </summary>
        public bool IsRunningInDeveloprFolder()
        {
            if (AppDomain.CurrentDomain.BaseDirectory.IndexOf("Debug", StringComparison.Ordinal) > -1)
            {
                return true;
            }
            if (AppDomain.CurrentDomain.BaseDirectory.IndexOf("Release", StringComparison.Ordinal) > -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lower-cased, with " (x86)" removed so a 32-bit process gets the same path as a 64-bit
        /// one; e.g. C:\Program Files (x86) becomes c:\program files.
        /// </summary>
        public string GetProgramFilesFolder()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles).ToLower().Replace(" (x86)", "");
            return path;
        }

        /// <summary>
        /// Returns the last IPv4 address in this host's DNS entry, or "?" when the entry lists
        /// none.
        /// </summary>
        public string GetLocalIp()
        {
            var hostname = "?";
            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            foreach (var p in host.AddressList)
            {
                if (p.AddressFamily.ToString() == "InterNetwork")
                {
                    hostname = p.ToString();
                }
            }
            return hostname;
        }

        /// <summary>
        /// True only when this machine holds the database file. The host must be empty, localhost,
        /// loopback or one of this machine's names or IPv4 addresses, and ACADEMY.FDB must exist
        /// under the configured path. A running application server on a non-server install gives
        /// false unless ignoreApplicationServer is set. Cloud mode always gives false.
        /// </summary>
        public bool IsDatabaseServer(bool ignoreApplicationServer = false)
        {
            if (HaveApplicationServer() && ApplicationType != EnumApplicationType.Server && !ignoreApplicationServer)
            {
                return false;
            }

            if (IsCloud)
            {
                return false;
            }

            var isLocalAddress = (DatabaseHost == string.Empty || IsLocalIp(DatabaseHost) || DatabaseHost.ToLower() == "localhost" || DatabaseHost.ToLower() == "127.0.0.1");

            var filePath = DatabasePath;

            // With no path or no host configured, the file is looked for under the default Program
            // Files location instead.
            if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(DatabaseHost))
            {
                filePath = GetDefaultDatabasePath();
            }

            filePath += "ACADEMY.FDB";

            return isLocalAddress && File.Exists(filePath);
        }

        /// <summary>
        /// Server installs always count. Desktop installs count only when a service with the named
        /// display name exists and is not stopped. Any other application type returns false.
        /// </summary>
        public bool HaveApplicationServer()
        {
            if (ApplicationType == EnumApplicationType.Desktop)
            {
                var serviceController = GetServices().FirstOrDefault(item => item.DisplayName == "JalleVex");
                if (serviceController != null && serviceController.Status != ServiceControllerStatus.Stopped)
                {
                    return true;
                }
            }
            if (ApplicationType == EnumApplicationType.Server)
            {
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// The machine's services; none where the platform has no service manager to ask (Mono
        /// throws NotImplementedException).
        /// </summary>
        private static ServiceController[] GetServices()
        {
            try
            {
                return ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                return new ServiceController[0];
            }
        }

        /// <summary>
        /// The registry value is a semicolon-separated address list; the method is true when any
        /// non-empty entry refers to this machine, e.g. "a;;localhost" matches on its last entry.
        /// Registry and DNS errors read as false.
        /// </summary>
        public bool IsBackgroundServer()
        {
            if (HaveApplicationServer() && ApplicationType != EnumApplicationType.Server)
            {
                return false;
            }

            if (IsCloud)
            {
                return false;
            }

            try
            {
                var servers = AppRegistry.Instance.BackgroudServers.Split(';');
                if (servers.Where(item => !string.IsNullOrEmpty(item)).Any(ip => ip == string.Empty || IsLocalIp(ip) || ip.ToLower() == "localhost" || ip.ToLower() == "127.0.0.1"))
                {
                    return true;
                }
            }
            catch
            {

            }
            return false;
        }

        /// <summary>
        /// Tests, in order, loopback, localhost, this machine's DNS host name and its plain host
        /// name, then each IPv4 address through SameIp. Always false in cloud mode. Errors from the
        /// DNS lookups are not caught here.
        /// </summary>
        public bool IsLocalIp(string verifyIp)
        {
            if (IsCloud)
            {
                return false;
            }
            if (SameIp(verifyIp, "127.0.0.1"))
            {
                return true;
            }
            if (verifyIp.ToLower() == "localhost")
            {
                return true;
            }
            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

            if (host.HostName.ToLower() == verifyIp.ToLower())
            {
                return true;
            }

            if (System.Net.Dns.GetHostName() == verifyIp.ToLower())
            {
                return true;
            }

            foreach (var address in host.AddressList)
            {
                if (address.AddressFamily.ToString() == "InterNetwork" && SameIp(verifyIp, address.ToString()))
                {
                    
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Splits both values on dots and compares the parts one by one as Int16 values through
        /// DataConvert rather than as text. Any exception during the comparison gives false.
        /// </summary>
        private bool SameIp(string ip1, string ip2)
        {
            var ip1Chunk = ip1.Split('.');
            var ip2Chunk = ip2.Split('.');
            // Different part counts return false only when ip2 has at least four parts; e.g.
            // "localhost" against a four-part address is false here. Otherwise the loop walks
            // ip1's parts, and running past ip2's end throws and is caught as false.
            if (ip1Chunk.Length != ip2Chunk.Length && ip2Chunk.Length >= 4)
            {
                return false;
            }
            try
            {
                for (var i = 0; i < ip1Chunk.Length; i++)
                {
                    if (DataConvert.ToInt16(ip1Chunk[i], 0) != DataConvert.ToInt16(ip2Chunk[i], 0))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The lower-cased DNS host name comes first, followed by every IPv4 address in DNS order.
        /// </summary>
        public string[] GetLocalAdresses()
        {
            var hostAdresses = new List<string>();

            var host = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());
            hostAdresses.Add(host.HostName.ToLower());
            foreach (var address in host.AddressList)
            {
                if (address.AddressFamily.ToString() == "InterNetwork")
                {
                    hostAdresses.Add(address.ToString());
                }
            }

            return hostAdresses.ToArray();
        }

        /// <summary>
        /// Looks only at the first interface the system enumerates; returns null when there is no
        /// interface or it has no gateway.
        /// </summary>
        public System.Net.IPAddress GetDefaultGateway()
        {
            var firstNetworkInterface = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault();
            if (firstNetworkInterface == null)
            {
                return null;
            }
            var gateway = firstNetworkInterface.GetIPProperties().GatewayAddresses.FirstOrDefault();
            return gateway == null ? null : gateway.Address;
        }

        /// <summary>
        /// Returns false as soon as any IPv4-capable interface has DHCP enabled, and true when none
        /// has, including when no interface exists.
        /// </summary>
        public static bool CheckStaticIp(string ip)
        {
            // Enumerate all network interfaces
            var networkInterfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            var networkProperties = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();

            foreach (var networkInterface in networkInterfaces)
            {
                // Check if this interface supports IPv4
                if (!networkInterface.Supports(System.Net.NetworkInformation.NetworkInterfaceComponent.IPv4))
                    continue;

                // Get the interface IP settings
                var ipProperties = networkInterface.GetIPProperties();
                var ipv4Properties = ipProperties.GetIPv4Properties();

                // Check if this is DHCP
                if (ipv4Properties != null && ipv4Properties.IsDhcpEnabled)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the web service for the caller's public IP. It creates and closes its own client
        /// only when none is passed, and leaves a passed client open. Any failure gives an empty
        /// string.
        /// </summary>
        public static string GetExternalIp(WebServiceSoapClient service = null)
        {
            var ip = string.Empty;
            try
            {
                if (service == null)
                {
                    service = new global::Caldazo.Academy.Lib.CloudService.WebServiceSoapClient();
                    ip = service.GetClientIp();
                    service.Close();
                }
                else
                {
                    ip = service.GetClientIp();
                }
            }
            catch
            {
            }
            return ip;
        }

        /// <summary>
        /// Consumes a leading connection option and shortens the caller's array so only the
        /// remaining arguments stay. "cloud" and "local" take host, port and path (four items
        /// removed); "mir" takes the mir host, host, port and path (five removed). Any other first
        /// argument leaves args untouched. Too few items make Dequeue throw.
        /// </summary>
        public void SetupDatabaseConnection(ref string[] args)
        {
            if (args.Length > 0)
            {
                var arguments = new Queue<string>(args);

                var arg = arguments.Dequeue();
                switch (arg)
                {
                    case ArgOptions.Cloud:
                    case ArgOptions.Local:
                        IsCloud = (arg == ArgOptions.Cloud);
                        // Example: {"local", "srv\\", "3050", "D:\\db", "-x"} gives host "srv",
                        // port 3050, path "D:\\db\\" via the setter, and args becomes {"-x"}.
                        DatabaseHost = arguments.Dequeue().Trim(new char[] { ' ', '\\' });
                        DatabasePort = arguments.Dequeue().To<int>();
                        DatabasePath = arguments.Dequeue();
                        args = args.ToList().GetRange(4, args.Length - 4).ToArray();
                        break;
                    case ArgOptions.Mir:
                        IsCloud = true;
                        IsMir = true;
                        MirHost = arguments.Dequeue();
                        DatabaseHost = arguments.Dequeue();
                        DatabasePort = arguments.Dequeue().To<int>();
                        DatabasePath = arguments.Dequeue().Trim(new char[] { ' ', '\\' });
                        args = args.Skip(5).ToArray();
                        break;

                }
            }

            // Outside cloud mode, a missing host falls back to the registry server address and
            // database location.
            if (IsCloud == false && DatabaseHost == null)
            {
                DatabaseHost = AppRegistry.Instance.DatabaseServerAddress;
                DatabasePath = AppRegistry.Instance.DatabaseLocation;
            }

        }

        /// <summary>
        /// Set only by the "mir" option, which also turns on cloud mode.
        /// </summary>
        public bool IsMir { get; set; }
        public string MirHost { get; set; }

        public IntelliContext GetIntelliContext()
        {
            return IntelliContext.Create();
        }


        #endregion

        /// <summary>
        /// Same gating as IsBackgroundServer, but checks the single registry address for timeline
        /// sync; registry or DNS errors read as false.
        /// </summary>
        public bool IsTimelineSyncServer()
        {
            if (HaveApplicationServer() && ApplicationType != EnumApplicationType.Server)
            {
                return false;
            }

            if (IsCloud)
            {
                return false;
            }

            try
            {
                var server = AppRegistry.Instance.TimelineSyncServer;

                if (IsLocalIp(server))
                {
                    return true;
                }
            }
            catch
            {
            }

            return false;
        }


        public string DatabaseHost
        {
            get { return _databaseHost; }
            set { _databaseHost = value; }
        }

        /// <summary>
        /// Trims the value and adds a trailing backslash unless it already ends in a slash or
        /// backslash. E.g. " D:\db " becomes "D:\db\"; an empty value stays empty; null throws on
        /// Trim.
        /// </summary>
        public string DatabasePath
        {
            get { return _databasePath; }
            set
            {
                _databasePath = value.Trim();
                if (_databasePath.Length > 0 && _databasePath[_databasePath.Length - 1] != '\\' && _databasePath[_databasePath.Length - 1] != '/')
                {
                    _databasePath += "\\";
                }
            }
        }

        public bool HasFingerprintReader { get; set; }

        public EnumApplicationType ApplicationType
        {
            get { return _applicationType; }
            set
            {
                _applicationType = value;
            }
        }

        public object DatabasePassword { get; set; }

        public string DatabaseUser { get; set; }

        /// <summary>
        /// False while CreateDatabaseFileToBackup prepares its copy, and true once that method
        /// finishes.
        /// </summary>
        public bool DatabaseReady { get; set; }

        public bool NeverUpdateDatabaseConfig { get; set; }

        /// <summary>
        /// Loaded from the database on the first read and then kept; assigning null makes the next
        /// read load it again.
        /// </summary>
        public List<RelActivityExamination> RelActivityExaminationsCache
        {
            get { return _relActivityExaminationsCache ?? (_relActivityExaminationsCache = RelActivityExamination.SelectAll()); }
            set
            { _relActivityExaminationsCache = value; }
        }

        public bool VerifyBetterWindowForIdleProcess()
        {
            //Depois de 24 horas em uso, somente executa idle process se a janela estiver entre meia noite até 5 da manhã
            if ((DateTime.Now - _firstTime).TotalHours >= 24)
            {
                // Example: 30 hours after start, 03:00 gives true and 14:00 gives false; within
                // the first 24 hours every hour is allowed.
                if (DateTime.Now.Hour < 5)
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        public bool VerifyWindowForUpdates()
        {
            //Depois de 12 horas em uso, verifica updates do sistema
            if ((DateTime.Now - _firstTime).TotalHours >= 12)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// On the database server it registers the backup idle process and returns. Elsewhere it
        /// probes the server's service port with a TCP connect. If the port is open, it connects a
        /// duplex WCF channel and polls IsDatabaseReady once a second for up to about two minutes,
        /// holding startup while the server backs up. Connection failures are swallowed.
        /// </summary>
        public void RegisterDatabaseIdleProcess()
        {
            if (Instance.IsDatabaseServer())
            {
                NotificationSender.Instance.RegisterIdleProcess("Backup", BackupIdleProcess.Instance);
                return;
            }
            // These send and receive timeouts do not limit how long Connect itself may take.
            var tcpClient = new System.Net.Sockets.TcpClient { ReceiveTimeout = 500, SendTimeout = 500 };
            var portIsOpened = false;
            try
            {
                tcpClient.Connect(AppRegistry.Instance.DatabaseServerAddress, _databaseServicePort);
                portIsOpened = true;
            }
            catch
            {

            }
            finally
            {
                tcpClient.Close();
            }


            if (portIsOpened)
            {
                try
                {
                    // The base format is concatenated with the endpoint name before formatting,
                    // giving the same relative address the server registers in
                    // CreateDatabaseFileToBackup.
                    var endpointAddress = new EndpointAddress(new Uri(string.Format(_databaseServiceAddress + _endpointAddress, AppRegistry.Instance.DatabaseServerAddress, _databaseServicePort)));
                    _binding = new NetTcpBinding { Security = { Mode = SecurityMode.None } };
                    _binding.ReceiveTimeout = TimeSpan.FromSeconds(1000);
                    _binding.SendTimeout = TimeSpan.FromSeconds(1000);
                    var callBack = new RemoteDatabaseCallback();
                    _channelFactory = new DuplexChannelFactory<IRemoteDatabase>(callBack, _binding, endpointAddress);

                    _channelFactory.Open();
                    if (_channelFactory.State == CommunicationState.Opened)
                    {
                        var remoteDatabase = _channelFactory.CreateChannel();
                        var tries = 0;
                        if (Instance.ApplicationType == EnumApplicationType.Desktop)
                        {
                            FrmSplash.ShowMessage("Aguardando backup do banco de dados no servidor");
                        }
                        while (!remoteDatabase.IsDatabaseReady())
                        {
                            // The post-increment compares before counting: the loop breaks on the
                            // 121st not-ready answer, after 120 one-second sleeps.
                            if (tries++ >= 120)
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                        if (Instance.ApplicationType == EnumApplicationType.Desktop)
                        {
                            FrmSplash.ShowMessage("Backup finalizado");
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Runs its work only on the database server. It opens a net.tcp host for RemoteDatabase so
        /// waiting clients can connect, makes or refreshes a copy of the database file in
        /// TempDirectory, then closes the host. It returns the temp copy's path, or the original
        /// path when that file is missing or the first copy fails. It returns an empty string on
        /// other machines or when an error comes first.
        /// </summary>
        public string CreateDatabaseFileToBackup()
        {
            //database recovery
            Instance.DatabaseReady = false;

            var file = string.Empty;
            if (Instance.IsDatabaseServer())
            {
                try
                {
                    _binding = new NetTcpBinding { Security = { Mode = SecurityMode.None } };
                    var endpointAddress = string.Format(_databaseServiceAddress, "localhost", _databaseServicePort);
                    _serviceHost = new ServiceHost(typeof(RemoteDatabase), new Uri[] { new Uri(endpointAddress) });
                    _serviceHost.AddServiceEndpoint(typeof(IRemoteDatabase), _binding, _endpointAddress);
                    // Opened on a thread of its own: Mono's net.tcp listener leaves a TransactionScope as the opening
                    // thread's ambient transaction, after which every database connection opened on that thread fails.
                    Exception openError = null;
                    var opening = new Thread(() => { try { _serviceHost.Open(); } catch (Exception ex) { openError = ex; } });
                    opening.Start();
                    opening.Join();
                    if (openError != null) throw openError;

                    if (Instance.ApplicationType == EnumApplicationType.Desktop)
                    {
                        FrmSplash.SplashState = FrmSplash.State.BackupDatabase;
                    }

                    if (AppRegistry.Instance.DatabaseServerAddress == string.Empty)
                    {
                        file = Instance.GetProgramFilesFolder() + "ACADEMY.FDB";
                    }

                    file = AppRegistry.Instance.DatabaseLocation + "ACADEMY.FDB";


                    if (File.Exists(file))
                    {
                        // An existing copy is reused unless its last access time is at least six
                        // hours old, in which case it is deleted and copied again; errors during
                        // that replacement are ignored.
                        var tempDatabaseFile = TempDirectory + "\\academy.fdb";
                        if (!File.Exists(tempDatabaseFile))
                        {
                            File.Copy(file, tempDatabaseFile);
                        }

                        var tempFile = new FileInfo(tempDatabaseFile);
                        if ((DateTime.Now - tempFile.LastAccessTime).TotalHours >= 6)
                        {
                            try
                            {
                                File.Delete(tempDatabaseFile);
                                File.Copy(file, tempDatabaseFile);
                            }
                            catch
                            {

                            }
                        }

                        file = tempDatabaseFile;
                    }
                }
                catch
                {
                }
                finally
                {
                    // Closed only when Open succeeded; a host that failed to open is left
                    // assigned.
                    if (_serviceHost != null && _serviceHost.State == CommunicationState.Opened)
                    {
                        _serviceHost.Close();
                        _serviceHost = null;
                    }
                }

                if (Instance.ApplicationType == EnumApplicationType.Desktop)
                {
                    // Moves the splash back to its waiting state once the backup step is over,
                    // whether or not it succeeded.
                    FrmSplash.SplashState = FrmSplash.State.WaitProcess;
                }
            }

            Instance.DatabaseReady = true;
            return file;
        }

        /// <summary>
        /// True when a marker file exists at a fixed path on drive C.
        /// </summary>
        public bool IsSupportComputer()
        {
            if (File.Exists("c:\\caldazo_support.txt"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// First-argument keywords recognised by SetupDatabaseConnection; the switch there matches
        /// them exactly and case-sensitively.
        /// </summary>
        public class ArgOptions
        {
            public const string Cloud = "cloud";
            public const string Local = "local";
            public const string Mir = "mir";

            public static readonly string[] AllOptions = { Cloud, Local, Mir };
        }
    }
}
