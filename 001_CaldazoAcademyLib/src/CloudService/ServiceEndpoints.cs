using System;
using System.ServiceModel;
using Caldazo.Academy.Lib.RegistryData;

namespace Caldazo.Academy.Lib.CloudService
{
    /// <summary>
    /// Endpoints of the SOAP web services (cloud, database sync, maintenance, finances). Each
    /// address is a per-user setting (HKCU Caldazo\BodyBuilder, value named by the client),
    /// whose default is the service's own address, and which can point it at this machine, e.g.
    /// http://127.0.0.1:8083/Services/WebService.asmx.
    /// </summary>
    public static class ServiceEndpoints
    {
        public static EndpointAddress Address(string settingName, string defaultUrl)
        {
            var key = AppRegistry.Instance.UserKey;
            return new EndpointAddress(key == null ? defaultUrl : Convert.ToString(key.GetValue(settingName, defaultUrl)));
        }

        public static BasicHttpBinding Binding(EndpointAddress address)
        {
            var binding = address.Uri.Scheme == Uri.UriSchemeHttps
                ? new BasicHttpBinding(BasicHttpSecurityMode.Transport)
                : new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            return binding;
        }
    }
}
