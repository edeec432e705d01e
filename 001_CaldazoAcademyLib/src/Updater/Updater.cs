using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Caldazo.Academy.Lib.RegistryData;
using TalnoZa.Patterns;

namespace Caldazo.Academy.Lib.Updater
{
    /// <summary>
    /// Client of the vendor's update web service (SOAP 1.1, document/literal, the contract the
    /// update program UpdateClient uses too): the last version of an application, its extra
    /// information, whether the update is unconditional and whether there are news. The address
    /// is the setting UpdateServer + "Updater.asmx".
    /// </summary>
    [WebServiceBinding(Name = "UpdaterSoap", Namespace = "http://tempuri.org/")]
    public class Updater : SoapHttpClientProtocol
    {
        /// <summary>
        /// Plain concatenation, so UpdateServer must end with a slash. A base ending in "/svc/"
        /// gives "/svc/Updater.asmx".
        /// </summary>
        public Updater()
        {
            this.Url = SingletonPattern<AppRegistry>.Instance.UpdateServer + "Updater.asmx";
        }

        [SoapDocumentMethod("http://tempuri.org/GetLastVersion", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetLastVersion(string appNamespace, string infoKey)
        {
            // Invoke finds the attributes by this method's name, so the string must equal the
            // method name. The array follows the parameter order; results[0] is the return value.
            object[] results = this.Invoke("GetLastVersion", new object[] { appNamespace, infoKey });
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetExtraInfos", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetExtraInfos(string appNamespace, string infoKey)
        {
            object[] results = this.Invoke("GetExtraInfos", new object[] { appNamespace, infoKey });
            // A missing result becomes an empty string. GetLastVersion, by contrast, can return
            // null.
            return (string)results[0] ?? string.Empty;
        }

        [SoapDocumentMethod("http://tempuri.org/HaveUnconditionalUpdate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool HaveUnconditionalUpdate(string appNamespace, string infoKey)
        {
            object[] results = this.Invoke("HaveUnconditionalUpdate", new object[] { appNamespace, infoKey });
            // Unboxes the reply. Invoke has already deserialized it as bool from this method's
            // return type.
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/HaveApplicationNews", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool HaveApplicationNews(string appNamespace, string infoKey)
        {
            object[] results = this.Invoke("HaveApplicationNews", new object[] { appNamespace, infoKey });
            return (bool)results[0];
        }
    }
}
