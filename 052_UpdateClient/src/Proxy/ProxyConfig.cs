/*
 * Stores proxy settings as values of a Proxy subkey under the application's user registry key,
 * applies them to the process-wide default web proxy, and tests connectivity with a plain request.
 * Each property read or write goes straight to the registry. A changed setting affects later web
 * requests only after ApplyChanges copies it into WebRequest.DefaultWebProxy.
 */
using System;
using System.Net;
using Microsoft.Win32;
using UpdateClient.RegistryData;

namespace UpdateClient.Proxy
{
    public class ProxyConfig
    {
        public const string REG_USING_PROXY_KEY = "UsingProxy";
        public const string REG_USING_LOGIN_KEY = "UsingLogin";
        public const string REG_LOGIN_KEY = "Login";
        public const string REG_PASSWORD_KEY = "Password";
        private const string PROXY_TEST_PAGE = "http://www.connectivity-check.example";
        /// <summary>
        /// Value of the "Proxy" key that, when set, replaces PROXY_TEST_PAGE (e.g. http://127.0.0.1:8081/).
        /// </summary>
        public const string REG_TEST_PAGE_KEY = "TestPage";

        /// <summary>
        /// CreateSubKey opens the subkey or creates it when absent, so every read and write finds a
        /// key, even on first run.
        /// </summary>
        private RegistryKey ProxyKey
        {
            get
            {
                return AppRegistry.Instance.UserKey.CreateSubKey("Proxy");
            }
        }

        private void SaveValue(string keyName, object val)
        {
            ProxyKey.SetValue(keyName, val);
        }

        private object LoadValue(string keyName, object defaultVal)
        {
            return ProxyKey.GetValue(keyName, defaultVal);
        }

        public bool UsingProxy
        {
            get
            {
                // SetValue stores a bool in its string form, "True" or "False", and a missing
                // value falls back to "False", so Convert.ToBoolean parses either case; any other
                // stored text makes it throw FormatException.
                return Convert.ToBoolean(LoadValue(REG_USING_PROXY_KEY, bool.FalseString));
            }
            set
            {
                SaveValue(REG_USING_PROXY_KEY, value);
            }
        }

        public bool UsingLogin
        {
            get
            {
                return Convert.ToBoolean(LoadValue(REG_USING_LOGIN_KEY, bool.FalseString));
            }
            set
            {
                SaveValue(REG_USING_LOGIN_KEY, value);
            }
        }

        public string Password
        {
            get
            {
                // A missing value yields an empty string, not null.
                return Convert.ToString(LoadValue(REG_PASSWORD_KEY, string.Empty));
            }
            set
            {
                SaveValue(REG_PASSWORD_KEY, value);
            }
        }

        public string Login
        {
            get
            {
                return Convert.ToString(LoadValue(REG_LOGIN_KEY, string.Empty));
            }
            set
            {
                SaveValue(REG_LOGIN_KEY, value);
            }
        }

        public bool VerifyConnection(ref string errorMessage)
        {
            try
            {
                // The URL is the TestPage registry value when it is present, otherwise the
                // built-in page. The body is read to the end and discarded, so success means a
                // full response arrived.
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(Convert.ToString(LoadValue(REG_TEST_PAGE_KEY, PROXY_TEST_PAGE)));

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                {
                    string waste = reader.ReadToEnd();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad URL, a timeout or an HTTP error status, is reported
                // here and returns false. On success errorMessage is left unchanged.
                errorMessage = ex.Message;
            }

            return false;
        }


        public void ApplyChanges()
        {
            // Setting DefaultWebProxy to null in the else branch makes requests go direct instead
            // of through the system proxy settings.
            if (UsingProxy)
            {
                //! Criando o proxy segundo a configuração do Internet Explorer
                IWebProxy proxy = WebRequest.GetSystemWebProxy();
                // Credentials are attached only when login is enabled; otherwise none are set on
                // the new system proxy.
                if (UsingLogin)
                {
                    NetworkCredential credential = new NetworkCredential();
                    credential.UserName = Login;
                    credential.Password = Password;
                    proxy.Credentials = credential;
                }
                WebRequest.DefaultWebProxy = proxy;
            }
            else
            {
                WebRequest.DefaultWebProxy = null;
            }
        }
    }
}
