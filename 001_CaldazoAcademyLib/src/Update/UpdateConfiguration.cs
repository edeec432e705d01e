using System;
using System.IO;
using System.Xml.Linq;

namespace Caldazo.Academy.Lib.Update
{
    /// <summary>
    /// The update settings of this installation, in the file UpdateConfiguration.xml of the
    /// program folder, as the update program (UpdateClient) reads them:
    /// &lt;UpdateConfiguration&gt;&lt;ApplicationNamespace/&gt;&lt;InfoKey/&gt;&lt;ProcessessToClose/&gt;&lt;/UpdateConfiguration&gt;
    /// where ProcessessToClose is a ';'-separated list of process names. Without the file the
    /// program does not look for updates.
    /// </summary>
    public class UpdateConfiguration
    {
        public const string FILE_NAME = "UpdateConfiguration.xml";

        private static readonly UpdateConfiguration instance = new UpdateConfiguration();

        private bool _loaded;
        private string _applicationNamespace = string.Empty;
        private string _infoKey = string.Empty;
        private string _processessToClose = string.Empty;

        public static UpdateConfiguration Instance
        {
            get { return instance; }
        }

        public string ApplicationNamespace
        {
            get
            {
                EnsureLoaded();
                return _applicationNamespace;
            }
        }

        public string InfoKey
        {
            get
            {
                EnsureLoaded();
                return _infoKey;
            }
        }

        public string ProcessessToClose
        {
            get
            {
                EnsureLoaded();
                return _processessToClose;
            }
        }

        private static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FILE_NAME); }
        }

        public bool ConfigFileExist()
        {
            return File.Exists(FilePath);
        }

        /// <summary>Reads the file again; without it the values stay empty.</summary>
        public void Load()
        {
            _loaded = true;
            if (!ConfigFileExist())
                return;

            XElement root = XDocument.Load(FilePath).Root;
            _applicationNamespace = (string)root.Element("ApplicationNamespace") ?? string.Empty;
            _infoKey = (string)root.Element("InfoKey") ?? string.Empty;
            _processessToClose = (string)root.Element("ProcessessToClose") ?? string.Empty;
        }

        private void EnsureLoaded()
        {
            if (!_loaded)
                Load();
        }
    }
}
