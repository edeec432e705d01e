/*
 * Keeps the router's UPnP static port mappings pointing at the right machines. TCP port 3050,
 * labeled Intellibody Database, goes to the given host IP, and port 8036, labeled Intellibody
 * Remote, goes to the resolved remote server address.
 */
using System;
using System.Linq;
using System.Net;
using NATUPNPLib;
using AppRegistrySingleton = TalnoZa.Patterns.SingletonPattern<Caldazo.Academy.Lib.RegistryData.AppRegistry>;

namespace Caldazo.Academy.Lib.Util
{
    public class ModemPortMap
    {
        /// <summary>
        /// Resolves the name (localhost becomes this machine's host name) and returns the last IPv4
        /// address listed. If none is found or the lookup throws, the input comes back unchanged.
        /// </summary>
        private string GetIpFromAdress(string address)
        {
            try
            {
                IPHostEntry ipHost = Dns.GetHostEntry(address.ToLower() == "localhost" ? Dns.GetHostName() : address);
                foreach (IPAddress ip in ipHost.AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        address = ip.ToString();
                    }
                }
            }
            catch
            {
            }
            return address;
        }

        public void Execute(string hostIp)
        {
            string hostIpX = hostIp;
            UPnPNAT upnpnat = new UPnPNAT();
            IStaticPortMapping[] mappings = upnpnat.StaticPortMappingCollection.Cast<IStaticPortMapping>().ToArray();
            // A mapping is rebuilt only when no entry for internal port 3050 targets this host.
            // The first other port-3050 entry is removed, keyed by its external port and protocol,
            // before the new one is added.
            if (!mappings.Any(item => (item.InternalPort == 3050) && (item.InternalClient == hostIpX)))
            {
                IStaticPortMapping mapping = mappings.FirstOrDefault(item => (item.InternalPort == 3050));
                if (mapping != null)
                {
                    upnpnat.StaticPortMappingCollection.Remove(mapping.ExternalPort, mapping.Protocol);
                }
                upnpnat.StaticPortMappingCollection.Add(3050, "TCP", 3050, hostIpX, true, "Intellibody Database");
            }
            string ipFromAdress = GetIpFromAdress(AppRegistrySingleton.Instance.RemoteServerAddress);
            // Re-read because the collection may have changed above.
            mappings = upnpnat.StaticPortMappingCollection.Cast<IStaticPortMapping>().ToArray();
            if (!mappings.Any(item => (item.InternalPort == 8036) && (ipFromAdress == item.InternalClient)))
            {
                IStaticPortMapping mapping = mappings.FirstOrDefault(item => (item.InternalPort == 8036));
                if (mapping != null)
                {
                    upnpnat.StaticPortMappingCollection.Remove(mapping.ExternalPort, mapping.Protocol);
                }
                upnpnat.StaticPortMappingCollection.Add(8036, "TCP", 8036, ipFromAdress, true, "Intellibody Remote");
            }
        }
    }
}
