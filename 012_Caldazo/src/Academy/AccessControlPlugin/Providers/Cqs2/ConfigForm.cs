namespace Caldazo.Academy.AccessControlPlugin.Providers.Cqs2
{
    /// <summary>CqsTca2 has the settings of the CQS serial turnstile.</summary>
    public class ConfigForm : Caldazo.Academy.EquipmentIntegrationPlugin.Providers.CqsTurnstile.ConfigForm
    {
    }
}
