using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;
using Caldazo.AccessControl.Providers.CqsTurnstile;

namespace Caldazo.Academy.AccessControlPlugin.Providers.CqsTurnstile
{
    /// <summary>Drives the CQS turnstile over its serial port, one state step at a time.</summary>
    public class CqsTcaMessageHandler : ProviderMessageHandler
    {
        public CqsTcaMessageHandler(CqsTurnstileProvider provider)
            : base(provider.ProviderName, () => provider.IsStateMachineStopped, () => provider.StateConnect() && provider.DoProcess())
        {
        }
    }
}
