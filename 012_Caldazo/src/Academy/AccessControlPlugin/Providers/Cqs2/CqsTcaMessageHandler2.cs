using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.AccessControl.Providers.Cqs2;

namespace Caldazo.Academy.AccessControlPlugin.Providers.Cqs2
{
    /// <summary>Drives the CQS turnstile (protocol in C#) over its serial port, one state step at a time.</summary>
    public class CqsTcaMessageHandler2 : ProviderMessageHandler
    {
        public CqsTcaMessageHandler2(CqsTca2 provider)
            : base(provider.ProviderName, () => provider.IsStateMachineStopped, () => provider.StateConnect() && provider.DoProcess())
        {
        }
    }
}
