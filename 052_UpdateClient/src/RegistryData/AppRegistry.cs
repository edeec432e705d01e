using System;
using Microsoft.Win32;

namespace UpdateClient.RegistryData
{
    /// <summary>
    /// The updater's settings in the per-user registry key HKCU\Caldazo\BodyBuilder, the key the
    /// program itself keeps its user settings in.
    /// </summary>
    public class AppRegistry
    {
        private static readonly AppRegistry instance = new AppRegistry();
        private readonly RegistryKey _userKey = Registry.CurrentUser.CreateSubKey("Caldazo").CreateSubKey("BodyBuilder");

        public static AppRegistry Instance
        {
            get { return instance; }
        }

        public RegistryKey UserKey
        {
            get { return _userKey; }
        }

        /// <summary>
        /// Address of the update server, which serves the web service (Updater.asmx) and the packs
        /// (SoftwarePack.aspx). The value "UpdateServer" replaces the default, for example
        /// http://127.0.0.1:8081/webupdate/ .
        /// </summary>
        public string UpdateServer
        {
            get { return Convert.ToString(_userKey.GetValue("UpdateServer", "http://www.updates.example/webupdate/")); }
        }
    }
}
