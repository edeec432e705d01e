using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using UpdateClient.RegistryData;

namespace UpdateClient.Caldazo.Update.WebUpdater
{
    /// <summary>
    /// Proxy of the update web service (SOAP 1.1, document/literal): the last version of an
    /// application, the files a pack must not overwrite, and whether the update is unconditional.
    /// </summary>
    [WebServiceBinding(Name = "UpdaterSoap", Namespace = "http://tempuri.org/")]
    public class Updater : SoapHttpClientProtocol
    {
        public Updater()
        {
            // The server address is joined to the page name as is, so UpdateServer must end with
            // '/'.
            this.Url = AppRegistry.Instance.UpdateServer + "Updater.asmx";
        }

        [SoapDocumentMethod("http://tempuri.org/GetLastVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLastVersion(string appNamespace, string infoKey)
        {
            // With the wrapped style, the single return value comes back at index 0 of the
            // results.
            object[] results = this.Invoke("GetLastVersion", new object[] { appNamespace, infoKey });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetIgnoreList", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetIgnoreList(string appNamespace, string infoKey)
        {
            object[] results = this.Invoke("GetIgnoreList", new object[] { appNamespace, infoKey });
            // A null list is returned as is; PackDownloader turns it into an empty one.
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/HaveUnconditionalUpdate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool HaveUnconditionalUpdate(string appNamespace, string infoKey)
        {
            object[] results = this.Invoke("HaveUnconditionalUpdate", new object[] { appNamespace, infoKey });
            return (bool)results[0];
        }
    }

    /// <summary>
    /// Result goes through RaiseExceptionIfNecessary first. A failed call rethrows its error
    /// wrapped, and a cancelled call throws, so results is read only after success.
    /// </summary>
    public class GetIgnoreListCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetIgnoreListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string[] Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string[])this.results[0];
            }
        }
    }

    public class GetLastVersionCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal GetLastVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (string)this.results[0];
            }
        }
    }

    public class HaveUnconditionalUpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly object[] results;

        internal HaveUnconditionalUpdateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public bool Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return (bool)this.results[0];
            }
        }
    }
}
