/*
 * Holds a product's backup client settings (login flag, first-run state, email, password and the
 * auto free-space switch) and moves them to and from a registry key under HKEY_CURRENT_USER.
 * SaveToRegistry and LoadFromRegistry each open that key through GetSubKey and pass it to
 * RegistrySerializer, together with the caller's property expressions and this instance. Clear
 * deletes the product's whole key tree.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using Caldazo.FileServer.Client.Backup.Lib.Serialization;
using Caldazo.FileServer.Client.Backup.Lib.Serialization.Attributes;

namespace Caldazo.FileServer.Client.Backup.Lib.Registry
{
    public class GlobalParameters
    {
        private readonly string _productNs;
        private bool _hasCreatedLoginAutomatic;
        private bool _isFirstRun;
        private string _email;
        private string _password;
        private bool _isAutoFreeSpaceOn;

        public GlobalParameters(string productNs)
        {
            // A null name would format to an empty segment, pointing the path at the shared
            // CaldazoBackup key, which Clear would then delete for every product.
            if (productNs == null)
            {
                Debug.Fail("productNs == null");
                throw new ArgumentNullException("productNs");
            }

            _productNs = productNs;
            // A new instance counts as a first run until LoadFromRegistry or a caller overwrites
            // the flag.
            IsFirstRun = true;
        }

        [RegistryKey(null)]
        public bool HasCreatedLoginAutomatic
        {
            get { return _hasCreatedLoginAutomatic; }
            set { _hasCreatedLoginAutomatic = value; }
        }

        [RegistryKey(true)]
        public bool IsFirstRun
        {
            get { return _isFirstRun; }
            set { _isFirstRun = value; }
        }

        [RegistryKey(null)]
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        [RegistryKey(null)]
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        [RegistryKey(true)]
        public bool IsAutoFreeSpaceOn
        {
            get { return _isAutoFreeSpaceOn; }
            set { _isAutoFreeSpaceOn = value; }
        }

        /// <summary>
        /// Callers pick properties with lambdas such as p =&gt; p.Email. The serializer receives
        /// the GlobalParameters type and this instance, so it can locate the RegistryKey attributes
        /// on the chosen properties.
        /// </summary>
        public void SaveToRegistry(params Expression<Func<GlobalParameters, object>>[] parameters)
        {
            var serializer = new RegistrySerializer(GetSubKey());
            serializer.Serialize(typeof (GlobalParameters), this, parameters);
        }

        public void LoadFromRegistry(params Expression<Func<GlobalParameters, object>>[] parameters)
        {
            var serializer = new RegistrySerializer(GetSubKey());
            serializer.Deserialize(typeof (GlobalParameters), this, parameters);
        }

        /// <summary>
        /// This removes every stored value for the product, subkeys included. The single-argument
        /// DeleteSubKeyTree throws ArgumentException if the key does not exist yet.
        /// </summary>
        public void Clear()
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(GetKeyPath());
        }

        private Microsoft.Win32.RegistryKey GetSubKey()
        {
            // CreateSubKey opens the key if it exists and creates it otherwise, so even a load can
            // leave an empty key behind.
            return Microsoft.Win32.Registry.CurrentUser.CreateSubKey(GetKeyPath());
        }

        private string GetKeyPath()
        {
            // Each product gets its own key under HKEY_CURRENT_USER, e.g. "Pro" gives
            // SOFTWARE\Caldazo\CaldazoBackup\Pro.
            return String.Format(@"SOFTWARE\Caldazo\CaldazoBackup\{0}", _productNs);
        }
    }
}
