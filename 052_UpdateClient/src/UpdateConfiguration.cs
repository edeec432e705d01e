using System;
using System.IO;
using System.Xml.Linq;

namespace UpdateClient
{
    /// <summary>
    /// The update settings of an installation, in the file UpdateConfiguration.xml of its folder
    /// (FrmMain.BaseDirectory; the program's own folder when that is not set):
    /// &lt;UpdateConfiguration&gt;&lt;ApplicationNamespace/&gt;&lt;InfoKey/&gt;&lt;ProcessessToClose/&gt;&lt;/UpdateConfiguration&gt;
    /// where ProcessessToClose is a ';'-separated list of process names.
    /// </summary>
    public class UpdateConfiguration
    {
        public const string FILE_NAME = "UpdateConfiguration.xml";

        private static readonly UpdateConfiguration instance = new UpdateConfiguration();

        public static UpdateConfiguration Instance
        {
            get { return instance; }
        }

        public string ApplicationNamespace { get; private set; } = string.Empty;

        public string InfoKey { get; private set; } = string.Empty;

        public string ProcessessToClose { get; private set; } = string.Empty;

        private string FilePath
        {
            get { return Path.Combine(FrmMain.BaseDirectory ?? AppDomain.CurrentDomain.BaseDirectory, FILE_NAME); }
        }

        public bool ConfigFileExist()
        {
            return File.Exists(FilePath);
        }

        public void Load()
        {
            if (!ConfigFileExist())
                return;

            XElement root = XDocument.Load(FilePath).Root;
            ApplicationNamespace = (string)root.Element("ApplicationNamespace") ?? string.Empty;
            InfoKey = (string)root.Element("InfoKey") ?? string.Empty;
            ProcessessToClose = (string)root.Element("ProcessessToClose") ?? string.Empty;
        }
    }
}
