/*
 * Holds the registry of database factories keyed by string, plus the current default one. Instance
 * gives one lazily created manager per process when there is no HTTP context, and one per HTTP
 * request, kept in HttpContext.Items, when there is. InstallFactory reads the provider, then
 * database, then driver values from a connection string to choose a factory class. It registers
 * that factory under the whole connection string, which also makes it the default. ExpandEmbedded,
 * outside web requests, unpacks the Firebird package embedded for the process bitness into the
 * application base directory without overwriting existing files.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Collections;
using System.Text.RegularExpressions;

using FirebirdSql.Data.FirebirdClient;
using ICSharpCode.SharpZipLib.Zip;

using Bridevan.Biblioteca.DatabaseLib.DataObject;
using TalnoZa.Patterns;

using System.IO;
using System.Reflection;
using System.Threading;

using System.Web;

namespace Bridevan.Biblioteca.DatabaseLib.Factories
{
    /// <summary>
    /// FactoryManager uses Singleton Pattern
    /// </summary>
    public class FactoryManager
    {
        #region Constantes

        const string MUTEX_CONNECTION_NAME = "DEVICEMANAGER_DB_CONNECTION_NAME";
        /// <summary>
        /// When set to false, ExpandEmbedded does nothing.
        /// </summary>
        public static bool ExpandedEnabled = true;
        #endregion Constantes

        #region Áreas Estáticas

        private static Mutex connectionMutex = null;
        /// <summary>
        /// Lazily creates a named system mutex that is not initially owned; the name passed is the
        /// literal text "MUTEX_CONNECTION_NAME".
        /// </summary>
        public static Mutex ConnectionMutex
        {
            get
            {
                if (connectionMutex == null)
                    connectionMutex = new Mutex(false, "MUTEX_CONNECTION_NAME");

                return connectionMutex;
            }
        }

        private static FactoryManager TheManager;
        /// <summary>
        /// Get the Singleton instance object
        /// </summary>
        public static FactoryManager Instance
        {
            // Outside a request one static instance is shared; inside one, each request gets its
            // own, so factories registered in one request are not seen by another.
            get
            {
                //NOTA: para uso Windows
                if (HttpContext.Current == null)
                {
                    if (TheManager == null)
                        TheManager = new FactoryManager();

                    return TheManager;
                }


                if (!HttpContext.Current.Items.Contains("mySingleton"))
                {
                    HttpContext.Current.Items.Add("mySingleton", new FactoryManager());
                    // Runs only when the per-request instance is first created.
                    IntelliConnection.PoolingActive = false;
                }

                return (FactoryManager)HttpContext.Current.Items["mySingleton"];
            }
        }

        public bool IsWebProject()
        {
            // True only while code runs inside an HTTP request.
            if (HttpContext.Current != null)
                return true;

            return false;
        }

        #endregion Áreas Estáticas

        #region Atributos

        /// <summary>
        /// Keys are the type strings passed to RegisterFactory; InstallFactory uses the full
        /// connection string as the key.
        /// </summary>
        private Hashtable factories = new Hashtable();
        /// <summary>
        /// The factory last registered, or the one last set through DefaultFactory.
        /// </summary>
        private Factory defaultFactory;

        #endregion Atributos

        private FactoryManager()
            : base()
        {
            // Runs each time a manager is created, which in a web application is once per request.
            SingletonPattern<DataErrorsCatcher>.Instance.Start("Iniciando acesso ao banco de dados");
        }

        public void ExpandEmbedded()
        {
            if (!IsWebProject() && ExpandedEnabled)
                ExpandFirebirdEmbedded();
        }

        /// <summary>
        /// Reports the bitness of the process from pointer size: 4 bytes means 32-bit, 8 means
        /// 64-bit.
        /// </summary>
        private bool IsWin64()
        {
            if (IntPtr.Size == 4)
                return false;
            else if (IntPtr.Size == 8)
                return true;
            else
                throw new InvalidOperationException("The future is now!");
        }

        private void ExpandFirebirdEmbedded()
        {
            Stream src = null;

            if (IsWin64())
                src = GetType().Assembly.GetManifestResourceStream("Bridevan.Biblioteca.DatabaseLib.DbDependency.Win64.firebird.zip");
            else
                src = GetType().Assembly.GetManifestResourceStream("Bridevan.Biblioteca.DatabaseLib.DbDependency.Win32.firebird.zip");

            // Expand the full package !
            ZipFile zip = new ZipFile(src);
            foreach (ZipEntry zipEntry in zip)
            {
                // Entry names use '/', e.g. "intl/fbintl.conf" becomes BaseDirectory +
                // "intl\fbintl.conf".
                string filename = (AppDomain.CurrentDomain.BaseDirectory + zipEntry.Name).Replace('/', '\\');
                if (zipEntry.IsDirectory)
                {
                    if (!Directory.Exists(filename))
                        Directory.CreateDirectory(filename);
                }
                else if (zipEntry.IsFile)
                {
                    // The parent directory is everything before the last backslash.
                    string zipDir = filename.Substring(0, filename.LastIndexOf("\\"));
                    if (!Directory.Exists(zipDir))
                        Directory.CreateDirectory(zipDir);

                    // Existing files are left as they are, so repeated runs do not overwrite them.
                    if (!File.Exists(filename))
                    {
                        using (Stream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
                        {
                            using (Stream input = zip.GetInputStream(zipEntry))
                            {
                                // Copies the entry in 2048-byte chunks until Read returns 0.
                                byte[] buffer = new byte[2048];
                                int read;
                                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    output.Write(buffer, 0, read);
                                }
                            }
                        }
                    }
                }
            }
        }

        internal void RegisterFactory(string type, Factory factory)
        {
            if (type == null)
                throw new ArgumentNullException("type", "String identificador do tipo de fábrica é obrigatório");

            if (factory == null)
                throw new ArgumentNullException("factory", "Instância para a fábrica é obrigatória");

            // For a type already registered, the stored factory is kept in the table but the new
            // one still becomes the default.
            if (factories.Contains(type))
            {
                defaultFactory = factory;
                return;
            }

            factories.Add(type, factory);
            defaultFactory = factory;
        }

        internal void UnregisterFactory(string type)
        {
            if (type == null)
                throw new ArgumentNullException("type", "String identificador do tipo de fábrica é obrigatório");

            if (!factories.Contains(type))
                throw new ArgumentException("Fábrica do tipo " + type + " não foi registrada");

            // defaultFactory is not cleared, so DefaultFactory can still return the removed
            // factory.
            factories.Remove(type);
        }

        private string GetProvider(string connectionString)
        {
            // The value must be followed by ';' to match; it is returned in lower case so the
            // switch in InstallFactory ignores case.
            Regex r = new Regex("provider=([^;]*);", RegexOptions.IgnoreCase);
            Match m = r.Match(connectionString);

            if (m.Groups.Count < 1)
                return null;

            return m.Groups[1].Value.ToLower();
        }

        private void RemoveProvider(ref string connectionString)
        {
            Regex r = new Regex("provider=([^;]*);", RegexOptions.IgnoreCase);
            Match m = r.Match(connectionString);

            // Removes the whole "provider=...;" text, e.g. "Provider=PostgreSQL;Host=h;" becomes
            // "Host=h;".
            if (m.Groups.Count >= 1)
                connectionString = connectionString.Remove(m.Groups[0].Index, m.Groups[0].Length);
        }

        private string GetDriver(string connectionString)
        {
            Regex r = new Regex("driver=([^;]*);", RegexOptions.IgnoreCase);
            Match m = r.Match(connectionString);

            if (m.Groups.Count < 1)
                return null;

            return m.Groups[1].Value.ToLower();
        }


        private string GetDatabase(string connectionString)
        {
            Regex r = new Regex("database=([^;]*);", RegexOptions.IgnoreCase);
            Match m = r.Match(connectionString);

            if (m.Groups.Count < 1)
                return null;

            return m.Groups[1].Value.ToLower();
        }

        private string GetDataSource(string connectionString)
        {
            Regex r = new Regex("data source=([^;]*);", RegexOptions.IgnoreCase);
            Match m = r.Match(connectionString);

            if (m.Groups.Count < 1)
                throw new ArgumentException("O string de conexão com o banco de dados não apresenta um data source", "connectionString");

            // Lower case lets the ".mdb" check in InstallFactory ignore case.
            return m.Groups[1].Value.ToLower();
        }

        /// <summary>
        /// Example: "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=c:\a.mdb;" gives provider
        /// "microsoft.jet.oledb.4.0", the data source ends in ".mdb", and an OleDbFactory is
        /// registered under the full string.
        /// </summary>
        public void InstallFactory(string connectionString)
        {
            string provider = GetProvider(connectionString);
            if ((provider == null) || (provider == string.Empty))
                provider = GetDatabase(connectionString.ToLower());

            switch (provider)
            {
                //Em Uso
                case "microsoft.jet.oledb.4.0":
                    {
                        string dataSource = GetDataSource(connectionString);
                        // A Jet data source not ending in ".mdb" returns without registering
                        // anything.
                        if (dataSource.EndsWith(".mdb"))
                            RegisterFactory(connectionString, new OleDbFactory(connectionString));

                        return;
                    }

                //Em Uso
                case "msdasql.1":
                    {
                        RegisterFactory(connectionString, new OleDbFactory(connectionString));
                        return;
                    }

                //Em Uso
                case "sqloledb.1":
                    {
                        RegisterFactory(connectionString, new OleDbFactory(connectionString));
                        return;
                    }

                //Em Uso
                case "oracle":
                    {
                        // Drops everything up to and including the first ';', e.g.
                        // "Provider=Oracle;Data Source=x;" becomes "Data Source=x;".
                        RegisterFactory(connectionString, new OracleFactory(connectionString.Substring(connectionString.IndexOf(";") + 1)));
                        return;
                    }

                //Em Uso
                case "postgresql":
                    {
                        string npgsqlConnectionString = connectionString;
                        this.RemoveProvider(ref npgsqlConnectionString);
                        RegisterFactory(connectionString, new NpgSqlFactory(npgsqlConnectionString));
                        return;
                    }
            }

            {
                // Reached only when no provider case returned; the driver value is compared in
                // lower case.
                string driver = GetDriver(connectionString);
                if (driver != null)
                {
                    switch (driver)
                    {
                        case "postgresql":
                            {
                                RegisterFactory(connectionString, new OdbcFactory(connectionString));
                                return;
                            }

                        case "{postgresql unicode}":
                            {
                                RegisterFactory(connectionString, new OdbcFactory(connectionString));
                                return;
                            }

                        case "npgsql":
                            {
                                RegisterFactory(connectionString, new NpgSqlFactory(connectionString));
                                return;
                            }
                    }
                }
            }

            {
                string database = GetDatabase(connectionString);
                // Firebird is chosen when the database value, used as provider, ends in ".gdb" or
                // the database value ends in ".fdb"; anything else raises DataException naming the
                // provider.
                if (provider.EndsWith(".gdb") || database.EndsWith(".fdb"))
                {
                    RegisterFactory(connectionString, new FirebirdFactory(connectionString));
                    return;
                }
                else
                    throw new DataException("O provider " + provider + " não é suportado nesta versão");
            }
        }

        public Factory GetFactory(string type)
        {
            // Hashtable keys compare as exact, case-sensitive strings, so the key must match the
            // string used at registration.
            if (!factories.Contains(type))
                return null;

            return (Factory)factories[type];
        }

        public Factory DefaultFactory
        {
            get { return defaultFactory; }
            set
            {
                // ContainsValue scans every registered factory using Equals.
                if (!factories.ContainsValue(value))
                    throw new ArgumentException("A fábrica precisa ser registrada antes de se tornar default");

                defaultFactory = value;
            }
        }
    }
}
