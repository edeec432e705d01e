namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.Natso
{
    /// <summary>
    /// Drives the Natso turnstile: opens the serial port, sends the clock once, then runs the
    /// state step and polls the turnstile for cards and rotations.
    /// </summary>
    public class MessageHandler : ProviderMessageHandler
    {
        public MessageHandler(NatsoTurnstileProvider provider)
            : base(provider.ProviderName, () => provider.IsStateMachineStopped, () =>
            {
                if (!provider.StateConnect())
                    return false;
                if (!provider.HasSuccessfulSetDateTime)
                    provider.HasSuccessfulSetDateTime = provider.StateSetDateTime();
                var success = provider.DoProcess();
                if (provider.CurrentState == NatsoTurnstileProvider.State.Polling)
                    provider.StatePolling();
                return success && provider.CommunicationSucess;
            })
        {
        }
    }
}
