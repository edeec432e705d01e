using Caldazo.Academy.EquipmentIntegrationPlugin.Providers;

namespace Caldazo.Academy.AccessControlPlugin.Providers.Cqs
{
    /// <summary>Drives the CQS turnstile through TCA.dll, one state step at a time.</summary>
    public class CqsTcaMessageHandler : ProviderMessageHandler
    {
        public CqsTcaMessageHandler(CqsTca provider)
            : base(provider.ProviderName, () => provider.IsStateMachineStopped, () =>
            {
                provider.DoProcess();
                return provider.CommunicationSucess;
            })
        {
        }
    }
}
