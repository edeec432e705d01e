namespace Caldazo.Academy.EquipmentIntegrationPlugin.Providers.SimpleVehicleGate
{
    /// <summary>
    /// Drives the vehicle gate as the Natso turnstile is driven (the same serial protocol); the
    /// provider stops it with CloseAll, which also closes the port.
    /// </summary>
    public class MessageHandler : ProviderMessageHandler
    {
        private readonly SimpleVehicleGateProvider _provider;

        public MessageHandler(SimpleVehicleGateProvider provider)
            : base(provider.ProviderName, () => provider.IsStateMachineStopped, () =>
            {
                if (!provider.StateConnect())
                    return false;
                if (!provider.HasSuccessfulSetDateTime)
                    provider.HasSuccessfulSetDateTime = provider.StateSetDateTime();
                var success = provider.DoProcess();
                if (provider.CurrentState == SimpleVehicleGateProvider.State.Polling)
                    provider.StatePolling();
                return success && provider.CommunicationSucess;
            })
        {
            _provider = provider;
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            _provider.StateDisconnect();
            base.OnFormClosed(e);
        }
    }
}
